/*
 * Adds nothing to TextControlRenderer and renders exactly as it does.
 */
namespace HtmlWriters {
    class DateRenderer : TextControlRenderer {
        public DateRenderer(ConvertHTML.Controls.IControl control) : base(control) {
        }
    }
}
