using ConvertHTML.Controls;

namespace HtmlRenderers {
    class ListLayout : TextBoxRenderer {

        public ListLayout(IControl control) : base(control) { }
    }
}
