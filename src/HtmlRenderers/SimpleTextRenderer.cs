/*
 * Renders simple text controls through TextBoxRenderer unchanged.
 */
using ConvertHTML.Controls;

namespace HtmlRenderers {
    class SimpleTextRenderer : TextBoxRenderer {

        public SimpleTextRenderer(IControl control) : base(control) { }
    }
}
