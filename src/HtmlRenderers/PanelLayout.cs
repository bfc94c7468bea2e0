using System.Windows.Forms ;
using ConvertHTML.Controls;

namespace HtmlRenderers {
    class PanelLayout : TextBoxRenderer {

        public PanelLayout(IControl control) : base(control) { }
    }
}
