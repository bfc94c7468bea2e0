/*
 * Renders a control as a div with its id and name, closed in the footer, and a style block that
 * adds a solid one-pixel border to the default style.
 */
using ConvertHTML.Controls;

namespace HtmlWriters
{
    class DivWriter : ControlRenderer
    {
        string str = "<div id=\"{0}\" name=\"{1}\" {2}>{3}";

        public DivWriter(IControl parent) : base(parent) { }

        protected override string RenderBody()
        {
            string style = "";
            // The style slot is always empty, so only id and name appear as attributes.
            return string.Format(str, Control.GetId(), Control.GetName(), style, LineBreak);
        }
        protected override string RenderFooter()
        {
            return string.Format("</div>{0}", LineBreak);
        }
        protected override string RenderStyleBlock()
        {
            string style = "";
            style = "    border: solid 1px;" + LineBreak;
            return Styles.GetDefaultStyleWith(style);
        }
    }
}
