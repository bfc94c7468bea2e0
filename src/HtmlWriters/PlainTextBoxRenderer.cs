/*
 * Renders plain text boxes through TextControlRenderer unchanged.
 */
using ConvertHTML.Controls;

namespace HtmlWriters {
    class PlainTextBoxRenderer : TextControlRenderer {

        public PlainTextBoxRenderer(IControl control) : base(control) { }
    }
}
