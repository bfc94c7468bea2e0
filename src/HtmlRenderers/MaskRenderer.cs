/*
 * Renders a masked control as a single text input, using the control's id and name and putting its
 * Mask attribute into the value attribute.
 */
namespace HtmlRenderers {
    class MaskRenderer : AlternateRenderer {
        protected string inputFormat = "<input type=\"text\" id=\"{0}\" name=\"{1}\" value=\"{2}\" {3}/>{4}";
        public MaskRenderer(ConvertHTML.Controls.IControl control) : base(control) {
        }
        protected override string BuildOpenTag() {
            string attributes = "";
            // The mask text goes into value exactly as it is returned, with no escaping.
            string mask = Control.GetStringAttribute("Mask");
            string format = inputFormat;
            object[] args = new object[] { Control.GetId(), Control.GetName(), mask, attributes, LineBreak };
            return string.Format(format, args);
        }
    }
}
