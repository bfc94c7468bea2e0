/*
 * Renders a list control as an HTML select. The open tag carries the id and name, with size="2"
 * added for a ListBox, Content emits one option per item, and the close tag ends the select. The
 * style comes from BuildAbsoluteStyle of the render info.
 */
using System.Text;
using BinaryResources;
using ConvertHTML.Controls;
using ControlType = ConvertHTML.Controls.ControlTypes.ControlType;


namespace HtmlRenderers
{
    class SelectRenderer : AlternateRenderer
    {
        string selectTemplate = "<select id=\"{0}\" name=\"{1}\" {2}>{3}";

        public SelectRenderer(IControl control)
            : base(control)
        { }

        protected override string BuildOpenTag()
        {

            string attributes = "";
            if (this.Control.GetControlType() == ControlType.ListBox)
            {
                attributes = "size=\"2\" ";
            }

            string template = this.selectTemplate;
            object[] args = new object[4];
            args[0] = this.Control.GetId();
            args[1] = this.Control.GetName();
            args[2] = attributes;
            args[3] = AlternateRenderer.LineBreak;

            string html = string.Format(template, args);


            return html;
        }
        protected override string Content()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The control must be a ListControlNode, or this cast throws.
            ListControlNode list = (ListControlNode)this.Control;
            foreach (string current in list.Items)
            {
                stringBuilder.Append("<option>");
                stringBuilder.Append(current);
                stringBuilder.Append("</option>");
                stringBuilder.Append(AlternateRenderer.LineBreak);
            }
            // With no items, the select still gets one option showing the control's name.
            if (stringBuilder.Length == 0)
            {
                stringBuilder.Append("<option>");
                stringBuilder.Append(list.GetName());
                stringBuilder.Append("</option>");
                stringBuilder.Append(AlternateRenderer.LineBreak);
            }


            return stringBuilder.ToString();
        }

        protected override string BuildCloseTag()
        {


            return string.Format("</select>{0}", AlternateRenderer.LineBreak);
        }

        protected override string BuildStyleBlock()
        {
            string style = this.Styles.BuildAbsoluteStyle();

            return style;
        }
    }

}
