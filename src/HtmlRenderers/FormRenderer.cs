/*
 * Renders a form as an opening form tag plus a div, both named from the control name, and closes
 * them in the reverse order. Styles come from the default style builder.
 */
namespace HtmlRenderers {
    class FormRenderer : AlternateRenderer {
        public FormRenderer(ConvertHTML.Controls.IControl control) : base(control) {
        }
        private string formFormat = "<form name=\"{0}\" {1}>{2}<div id=\"{0}\">{2}";
        protected override string BuildOpenTag() {
            string attributes = "";
            // For a control named Form1 this gives a form tag named Form1, a line break, a div
            // with id Form1, and another line break; the empty attributes leave a space before the
            // form tag's closing bracket.
            return string.Format(formFormat, Control.GetName(), attributes, LineBreak);
        }
        protected override string BuildCloseTag() {
            return string.Format("</div>{0}</form>{0}", LineBreak);
        }
        protected override string BuildStyleBlock() {
            return Styles.BuildDefaultStyle();
        }
    }
}
