/*
 * Renders a control as a plain div. The open tag carries the control's id and name, an empty
 * attribute slot and a line break, the close tag ends the div, and the style comes from
 * BuildDefaultStyle of the render info.
 */
using ConvertHTML.Controls;

namespace HtmlRenderers
{
    class DivRenderer : AlternateRenderer
    {

        string divTemplate = "<div id=\"{0}\" name=\"{1}\" {2}>{3}";

        public DivRenderer(IControl control)
            : base(control)
        {
        }

        protected override string BuildOpenTag()
        {

            string attributes = "";

            string template = this.divTemplate;
            object[] args = new object[4];
            args[0] = this.Control.GetId();
            args[1] = this.Control.GetName();
            args[2] = attributes;
            args[3] = AlternateRenderer.LineBreak;

            string html = string.Format(template, args);

            return html;

        }
        protected override string BuildCloseTag()
        {

            return string.Format("</div>{0}", AlternateRenderer.LineBreak);
        }

        protected override string BuildStyleBlock()
        {
            string style = this.Styles.BuildDefaultStyle();

            return style;
        }
    }

}
