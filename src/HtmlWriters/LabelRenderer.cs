/*
 * Renders a control as a label element with its id, name and text, closed in the footer. The text
 * is kept on one line by passing white-space: nowrap into the render info's position style.
 */
using ConvertHTML.Controls;

namespace HtmlWriters
{
    class LabelRenderer : ControlRenderer
    {
        string labelTemplate = @"<label id=""{0}"" name=""{1}"" {2}>{3}";

        public LabelRenderer(IControl control)
            : base(control)
        { }

        protected override string RenderBody()
        {
            string attributes = "";

            string text = this.Control.GetText();
            string template = this.labelTemplate;
            object[] args = new object[4];
            args[0] = this.Control.GetId();
            args[1] = this.Control.GetName();
            args[2] = attributes;
            args[3] = text;
            string html = string.Format(template, args);

            return html;
        }
        protected override string RenderFooter()
        {

            return string.Format("</label>{0}", ControlRenderer.LineBreak);
        }

        protected override string RenderStyleBlock()
        {
            string style = "    white-space: nowrap; " + ControlRenderer.LineBreak;

            return this.Styles.GetPositionStyleWith(style);
        }
    }
}
