/*
 * Adds nothing to TextControlRenderer beyond passing the control to its constructor.
 */
using ConvertHTML.Controls;

namespace HtmlWriters {
    class TextBoxRenderer : TextControlRenderer {

        public TextBoxRenderer(IControl control) : base(control) { }
    }
}
