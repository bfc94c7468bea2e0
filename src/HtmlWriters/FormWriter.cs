/*
 * Renders a control as a form named after the control, wrapping an inner div whose id is that same
 * name. The footer closes both in reverse order, and styling is the unchanged default.
 */
using ConvertHTML.Controls;

namespace HtmlWriters
{
    class FormWriter : ControlRenderer
    {
        string str = "<form name=\"{0}\" {1}>{2}<div id=\"{0}\">{2}";

        public FormWriter(IControl parent) : base(parent) { }

        protected override string RenderBody()
        {
            string style = "";
            return string.Format(str, Control.GetName(), style, LineBreak);
        }
        protected override string RenderFooter()
        {
            return string.Format("</div>{0}</form>{0}", LineBreak);
        }
        protected override string RenderStyleBlock() { return Styles.GetDefaultStyle(); }
    }
}
