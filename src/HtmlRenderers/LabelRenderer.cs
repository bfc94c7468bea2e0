/*
 * Renders a control as a label showing its text, with a positioned style that keeps the text on
 * one line.
 */
using System;
using ConvertHTML.Controls;

namespace HtmlRenderers
{
    class LabelRenderer : AlternateRenderer
    {
        /// <summary>
        /// There is no line-break slot, so the text runs straight into "&lt;/label&gt;", and the
        /// close tag adds the break.
        /// </summary>
        private String template = "<label id=\"{0}\" name=\"{1}\" {2}>{3}";
        public LabelRenderer(IControl control) : base(control)
        {
        }

        protected override String BuildOpenTag()
        {
            String hookStyle = "";
            String baseStr = Control.GetText();
            String result = String.Format(template, Control.GetId(),
                Control.GetName(), hookStyle, baseStr);
            return result;
        }

        protected override String BuildCloseTag()
        {
            return String.Format("</label>{0}", LineBreak);
        }

        protected override String BuildStyleBlock()
        {
            // The nowrap rule is handed to BuildPositionedStyle, which wraps it as the control's
            // style.
            String result = "    white-space: nowrap; " + LineBreak;
            return Styles.BuildPositionedStyle(result);
        }
    }
}
