/*
 * Renders text boxes, buttons, check boxes and option buttons as input elements, and a multiline
 * control as a textarea. For a textarea, RenderBody stores the closing tag that RenderFooter
 * returns, so the footer depends on RenderBody having run first on the same instance.
 */
using ConvertHTML.Controls;
using ControlType = ConvertHTML.Controls.ControlTypes.ControlType;

namespace HtmlWriters
{
    class InputRenderer : ControlRenderer
    {
        protected string InputTemplate = "<input type=\"{0}\" id=\"{1}\" name=\"{2}\" value=\"{3}\" {4}/>{5}";

        protected string TextAreaTemplate = "<textarea id=\"{0}\" name=\"{1}\" cols=1 rows=1 {2}>{3}{4}";
        string closingTag = "";

        public InputRenderer(IControl control)
            : base(control)
        { }

        protected override string RenderBody()
        {
            string html = "";
            string attributes = "";

            string text = this.Control.GetText();

            // A multiline control becomes a textarea whose content is the control's name, not its
            // text.
            if (this.Control.GetBoolAttribute("multiline"))
            {
                text = this.Control.GetName();
                string template = this.TextAreaTemplate;
                object[] args = new object[5];
                args[0] = this.Control.GetId();
                args[1] = this.Control.GetName();
                args[2] = attributes;
                args[3] = text;
                args[4] = ControlRenderer.LineBreak;

                html = string.Format(template, args);
                // The closing tag stays set on this instance for later renders and remains empty
                // while no multiline body has been rendered.
                this.closingTag = string.Format("</textarea>{0}", ControlRenderer.LineBreak);
            }
             else
            {
                string template = this.InputTemplate;
                object[] args = new object[6];

                args[0] = this.GetInputType();

                args[1] = this.Control.GetId();
                args[2] = this.Control.GetName();
                args[3] = text;
                args[4] = attributes;
                args[5] = ControlRenderer.LineBreak;

                html = string.Format(template, args);

            }
			  return html;
        }
        protected override string RenderFooter()
        {
            return this.closingTag;
        }

        protected string GetInputType()
        {
            string inputType = "";

            // Any other control type leaves the type empty, producing type="".
            switch (this.Control.GetControlType())
            {
                case ControlType.TextBox:
                    inputType = "text";
                    break;
                case ControlType.CommandButton:
                    inputType = "button";
                    break;
                case ControlType.CheckBox:
                    inputType = "checkbox";
                    break;
                case ControlType.OptionButton:
                    inputType = "radio";
                    break;
            }

            return inputType;
        }
    }
}
