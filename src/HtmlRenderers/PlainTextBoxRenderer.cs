/*
 * Adds nothing to TextBoxRenderer and renders exactly as it does.
 */
namespace HtmlRenderers {
    class PlainTextBoxRenderer : TextBoxRenderer {
        public PlainTextBoxRenderer(ConvertHTML.Controls.IControl control) : base(control) {
        }
    }
}
