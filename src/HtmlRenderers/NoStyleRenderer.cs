/*
 * Renders like its base class but with an empty style block.
 */
namespace HtmlRenderers {
    class NoStyleRenderer : AlternateRenderer {
        public NoStyleRenderer(ConvertHTML.Controls.IControl control) : base(control) {
        }
        protected override string BuildStyleBlock() {
            return "";
        }
    }
}
