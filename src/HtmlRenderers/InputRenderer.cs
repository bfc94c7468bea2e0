/*
 * Renders an input-style control as a single input element or, when the multiline attribute is
 * set, as a textarea. BuildOpenTag picks the form and, for a textarea, stores the closing tag in
 * endBody. BuildCloseTag returns that stored tag, so its result depends on the last BuildOpenTag
 * call. InputType maps the control kind to the input's type attribute.
 */
using System;
using ConvertHTML.Controls;
using ControlType = ConvertHTML.Controls.ControlTypes.ControlType;

namespace HtmlRenderers
{
    class InputRenderer : AlternateRenderer
    {
        /// <summary>
        /// The placeholders are type, id, name, value, extra attributes and line break; subclasses
        /// reuse this template directly.
        /// </summary>
        protected String InputTemplate = "<input type=\"{0}\" id=\"{1}\" name=\"{2}\" value=\"{3}\" {4}/>{5}";
        protected String TextareaTemplate = "<textarea id=\"{0}\" name=\"{1}\" cols=1 rows=1 {2}>{3}{4}";
        /// <summary>
        /// Stays empty for single-line inputs, which close themselves.
        /// </summary>
        private String endBody = "";

        public InputRenderer(IControl control) : base(control)
        {
        }

        protected override String BuildOpenTag()
        {
            String result = "";
            String hookStyle = "";
            String baseStr = Control.GetText();
            if (Control.GetBoolAttribute("multiline"))
            {
                // The textarea body is filled from the control name, not from GetText.
                baseStr = Control.GetName();
                result = String.Format(TextareaTemplate, Control.GetId(), Control.GetName(), hookStyle, baseStr, LineBreak);
                endBody = String.Format("</textarea>{0}", LineBreak);
            }
            else
            {
                result = String.Format(InputTemplate, InputType(), Control.GetId(),
                Control.GetName(),
                baseStr, hookStyle, LineBreak);
            }
            return result;
        }

        protected override String BuildCloseTag()
        {
            return endBody;
        }

        protected String InputType()
        {
            String result = "";
            // Any kind not listed here yields an empty type.
            switch (Control.GetControlType())
            {
                case ControlType.TextBox:
                    result = "text";
                    break;
                case ControlType.CommandButton:
                    result = "button";
                    break;
                case ControlType.CheckBox:
                    result = "checkbox";
                    break;
                case ControlType.OptionButton:
                    result = "radio";
                    break;
            }
            return result;
        }
    }
}
