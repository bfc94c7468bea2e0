/*
 * Adds nothing to TextControlRenderer beyond passing the control to its constructor.
 */
using ConvertHTML.Controls;

namespace HtmlWriters {
    class SimpleTextRenderer : TextControlRenderer {

        public SimpleTextRenderer(IControl control) : base(control) { }
    }
}
