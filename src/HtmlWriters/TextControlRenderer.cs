/*
 * Renders a text-style control as a label followed by a text input, and places them side by side.
 * RenderBody always writes both elements, leaving the label text empty when no associated label
 * exists. RenderStyleBlock moves the associated label onto the control's top, left and height,
 * emits the label's CSS, then gives the input the remaining width to the label's right. GetLabel
 * must return a ControlNode or null.
 */
using System.Text;
using Styling;
using ConvertHTML.Controls;

namespace HtmlWriters
{
    abstract class TextControlRenderer : ControlRenderer
    {
        /// <summary>
        /// {0} is the control id, prefixed for the label's own id and used bare in "for" to tie it
        /// to the input; {1} attributes, {2} text, {3} line break.
        /// </summary>
        protected string LabelFormat = "<label id=\"lbl_{0}\" for=\"{0}\" {1}>{2}</label>{3}";

        /// <summary>
        /// {0} id, {1} name, {2} value, {3} attributes, {4} line break.
        /// </summary>
        protected string InputFormat = "<input type=\"text\" id=\"{0}\" name=\"{1}\" value=\"{2}\" {3}/>{4}";
        public TextControlRenderer(IControl control)
            : base(control)
        {

        }

        protected override string RenderBody()
        {
            StringBuilder builder = new StringBuilder();
            // Stays empty for both elements.
            string attributes = "";
            string text = "";
            IControl label = Control.GetLabel();
            if (label != null)
            {
                text = label.GetText();
            }

            // The label is written even when there is no associated label, with empty text.
            builder.Append(string.Format(LabelFormat, Control.GetId(),attributes, text, ControlRenderer.LineBreak));
            
            text = Control.GetText();
            builder.Append(string.Format(InputFormat, Control.GetId(), Control.GetName(), text, attributes, ControlRenderer.LineBreak));
            return builder.ToString();
        }

        protected override string RenderStyleBlock()
        {
            int top = Control.GetTop();
            int left = Control.GetLeft();
            int height = Control.GetHeight();
            int width = Control.GetWidth();
            int labelWidth = 0;
            string extra = "";
            StringBuilder builder = new StringBuilder();
            // Throws InvalidCastException if the associated label is not a ControlNode.
            FormResources.ControlNode label = (FormResources.ControlNode) Control.GetLabel();
            if (label != null)
            {
                labelWidth = label.GetWidth();
                // Pixel values are multiplied back by the scale, so the label's GetPixelAttribute
                // divides them into the same pixels: top 20 at scale 15 is stored as 300. The
                // label's own width is kept.
                label.Properties["top"] = top * Control.GetScale();
                label.Properties["left"] = left * Control.GetScale();
                label.Properties["height"] = height * Control.GetScale();
                builder.Append(label.GetCss());
            }
            extra = "";
            // The input starts after the label and loses its width: left 10, width 200, label 80
            // gives left 90 and width 120.
            builder.Append(Styles.BuildRuleAt(top,left + labelWidth,height,(width - labelWidth),extra));
            return builder.ToString();
        }
    }
}
