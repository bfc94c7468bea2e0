/*
 * Renders a text box as a label element followed by a text input, positioned side by side. The
 * label's id is the control's id prefixed with lbl_, and its for attribute points at the input.
 * BuildOpenTag writes both tags, and BuildStyleBlock first emits the label's CSS, then a rule for
 * the input placed after the label.
 */
using System;
using System.Text;
using BinaryResources;
using ConvertHTML.Controls;


namespace HtmlRenderers
{
   /// <summary>
   /// Represents a renderer for a text box with its label.
   /// </summary>
    abstract class TextBoxRenderer : AlternateRenderer
   {
      /// <summary>
      /// The label template
      /// </summary>
      protected string LabelTemplate = "<label id=\"lbl_{0}\" for=\"{0}\" {1}>{2}</label>{3}";

      /// <summary>
      /// The text box template
      /// </summary>
      protected string TextBoxTemplate = "<input type=\"text\" id=\"{0}\" name=\"{1}\" value=\"{2}\" {3}/>{4}";

      /// <summary>
      /// The TextBoxRenderer constructor
      /// </summary>
      /// <param name="control">The control parameter</param>
      public TextBoxRenderer(IControl control)
         : base(control)
      {
      }

         /// <summary>
         /// This method returns the Body
         /// </summary>
         /// <returns>The String</returns>
         protected override string BuildOpenTag()
         {
             StringBuilder stringBuilder = new StringBuilder();
             string empty = "";
             string text = "";
             // Without an associated label, the label element is still written, with empty text.
             IControl label = this.Control.GetLabel();
             if (label != null)
             {
                 text = label.GetText();
             }


          stringBuilder.Append(string.Format(this.LabelTemplate, this.Control.GetId(), empty, text, AlternateRenderer.LineBreak));
          text = this.Control.GetText();
          stringBuilder.Append(string.Format(this.TextBoxTemplate, this.Control.GetId(), this.Control.GetName(), text, empty, AlternateRenderer.LineBreak));
          return stringBuilder.ToString();
         }

        /// <summary>
        /// This method returns the String
        /// </summary>
        /// <returns>The String</returns>
        protected override string BuildStyleBlock()
        {
          int top = this.Control.GetTop();
          int left = this.Control.GetLeft();
          int height = this.Control.GetHeight();
          int width = this.Control.GetWidth();
          int labelWidth = 0;
          string style = "";

          StringBuilder stringBuilder = new StringBuilder();
          // The label is moved onto the text box's top, left and height. ControlNode's getters
          // divide by scale, so the values are multiplied back before being stored in the label.
          FormControl label = (FormControl)this.Control.GetLabel();
          if (label != null)
          {
              labelWidth = label.GetWidth();
              label.Attributes["top"] = top * this.Control.GetScale();
              label.Attributes["left"] = left * this.Control.GetScale();
              label.Attributes["height"] = height * this.Control.GetScale();
              stringBuilder.Append(label.GetCss());
          }
            // The input starts after the label and is narrowed by its width. For example, left 10,
            // width 120 and a 40-wide label give a rule at left 50, width 80.
            stringBuilder.Append(this.Styles.BuildRule(top, left + labelWidth, height, width - labelWidth, style));

            return stringBuilder.ToString();
         }
   }


}
