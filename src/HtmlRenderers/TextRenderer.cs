/*
 * Renders text controls through TextBoxRenderer, adding no behavior.
 */
using System.Windows.Forms ;
using ConvertHTML.Controls;

namespace HtmlRenderers {
    class TextRenderer : TextBoxRenderer {

        public TextRenderer(IControl control) : base(control) { }
    }
}
