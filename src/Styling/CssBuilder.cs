/*
 * Builds CSS rule text for one control, taking the tag name and the control from the IRenderInfo
 * passed at construction. The Default, Absolute and Positioned style builders all read the
 * control's top, left, height and width and call BuildRule with "absolute". BuildRule writes
 * "tag#id { ... }" with position, font, top, left, height, width, alignment and colors, then the
 * caller's hookStyle just before the closing brace. Each color declaration is left out when
 * ColorResolver returns "". GetBodyStyle is static and does not use the context.
 */
using System;
using System.Text;
using ConvertHTML.Controls;
using PropertyContracts;
using PropertyStores;
using RenderContracts;

using ControlType = ConvertHTML.Controls.ControlTypes.ControlType;

namespace Styling
{
    partial class CssBuilder
    {
        protected static String NewLine = Environment.NewLine;
        protected IRenderInfo Context;
        public CssBuilder(IRenderInfo context)
        {
            this.Context = context;
        }

        public static string GetBodyStyle()
        {
            StringBuilder result = new StringBuilder();
            result.Append("body {");
            result.Append(NewLine);
            result.Append("    margin-top: 0px;");
            result.Append(NewLine);
            result.Append("    margin-left: 0px;");
            result.Append(NewLine);
            result.Append("}");
            result.Append(NewLine);
            return result.ToString();
        }

        /// <summary>
        /// #name {}を作成する
        /// </summary>
        public String BuildDefaultStyle()
        {
            return BuildDefaultStyle("");
        }

        /// <summary>
        /// hookStyle is inserted unchanged before "}", so it must be complete declarations with
        /// their own line breaks.
        /// </summary>
        public String BuildDefaultStyle(String hookStyle)
        {
            return BuildStyle(AbsolutePosition, hookStyle);
        }

        public String BuildAbsoluteStyle()
        {
            return BuildAbsoluteStyle("");
        }

        /// <summary>
        /// Gives the same output as BuildDefaultStyle, since both pass AbsolutePosition.
        /// </summary>
        public String BuildAbsoluteStyle(String hookStyle)
        {
            return BuildStyle(AbsolutePosition, hookStyle);
        }

        public String BuildPositionedStyle()
        {
            return BuildPositionedStyle("");
        }

        /// <summary>
        /// Also uses AbsolutePosition, so the output matches the other two builders.
        /// </summary>
        public String BuildPositionedStyle(String hookStyle)
        {
            return BuildStyle(AbsolutePosition, hookStyle);
        }

        public String BuildRule(int top, int left, int height, int width, string hookStyle)
        {
            return BuildRule(AbsolutePosition, top, left, height, width, hookStyle);
        }

        public String BuildRule(String position, int top, int left, int height, int width, String hookStyle)
        {
            // The tag, id and font all come from the context's current control.
            return BuildRule(Context.GetTagName(), Context.GetControl().GetId(), position, top, left, height, width, FontDeclaration(), hookStyle);
        }

        public String BuildRule(String tag, String id, String position, int top, int left, int height, int width, String fontStyle, String hookStyle)
        {
            StringBuilder result = new StringBuilder();
            result.Append(tag);
            result.Append("#");
            result.Append(id);
            result.Append(" { ");
            result.Append(NewLine);

            result.Append("    position: ");
            result.Append(position);
            result.Append("; ");
            result.Append(NewLine);

            result.Append(fontStyle);

            // A negative top, for example -10, is written as "top: 0px;" followed by "margin-top:
            // -10px;". The "px; " appended after the branch ends either form.
            if (top >= 0)
            {
                result.Append("    top: ");
                result.Append(top);
            }
            else
            {
                result.Append("    top: 0px; ");
                result.Append(NewLine);

                result.Append("    margin-top: ");
                result.Append(top);
            }
            result.Append("px; ");
            result.Append(NewLine);

            // Negative left values follow the same pattern, producing "left: 0px;" plus a negative
            // margin-left.
            if (left >= 0)
            {
                result.Append("    left: ");
                result.Append(left);
            }
            else
            {
                result.Append("    left: 0px; ");
                result.Append(NewLine);

                result.Append("    margin-left: ");
                result.Append(left);
            }
            result.Append("px; ");
            result.Append(NewLine);

            result.Append(HeightDeclaration(height));

            // Width is written as given, while height may be reduced first.
            result.Append("    width: ");
            result.Append(width);
            result.Append("px; ");
            result.Append(NewLine);

            result.Append(AlignmentDeclaration());
            result.Append(BackColorDeclaration());
            result.Append(ForeColorDeclaration());
            result.Append(hookStyle);
            result.Append("}");
            result.Append(NewLine);

            return result.ToString();
        }

        public const String AbsolutePosition = "absolute";
        public const String DefaultPosition = "absolute";

        private String BuildStyle(String position, String hookStyle)
        {
            int width = Context.GetControl().GetWidth();
            int height = Context.GetControl().GetHeight();
            int top = Context.GetControl().GetTop();
            int left = Context.GetControl().GetLeft();
            return BuildRule(position, top, left, height, width, hookStyle);
        }

        private String AlignmentDeclaration()
        {
            IControl control = Context.GetControl();
            String textAlign = control.GetStringAttribute("TextAlign");
            // An alignment of 1 or a TextAlign ending in "Right" (such as "MiddleRight") gives
            // right alignment. An alignment of 2 or a TextAlign ending in "Center" gives center
            // alignment. Right is checked first.
            int alignment = control.GetIntAttribute("alignment");
            if (alignment == 1 || textAlign.EndsWith("Right"))
            {
                return String.Format("    text-align: right; {0}", NewLine);
            }
            if (alignment == 2 || textAlign.EndsWith("Center"))
            {
                return String.Format("    text-align: center; {0}", NewLine);
            }
            return "";
        }

        private String HeightDeclaration(int height)
        {
            String result = "";
           
            // Input tags other than command buttons get 5px less height, so 20 becomes 15.
            if ("input".Equals(Context.GetTagName()) && Context.GetControl().GetControlType() != ControlType.CommandButton) 
            {
                height = height - 5;
            }
            result = String.Format("    height: {0}px; {1}", height, NewLine);
            return result;
        }

        public String ForeColorDeclaration()
        {
            String result = "";
            String color = ColorResolver.ResolveColor(Context.GetControl().GetStringAttribute("ForeColor"));
            if (color.Length > 0)
            {
                result = String.Format("    color: {0}; {1}", color, NewLine);
            }
            return result;
        }

        public String BackColorDeclaration()
        {
            String result = "";
            String color = ColorResolver.ResolveColor(Context.GetControl().GetStringAttribute("BackColor"));
            if (color.Length > 0)
            {
                result = String.Format("    background-color: {0}; {1}", color, NewLine);
            }
            return result;
        }

        public String FontDeclaration()
        {
            return FontDeclaration(Context.GetControl().GetFont());
        }

        public String FontDeclaration(IPropertyReader font)
        {
            // A control without a font gets no font declarations.
            if (font == null)
            {
                return "";
            }

            StringBuilder result = new StringBuilder();
            result.Append(String.Format("    font-family: \"{0}\";", font.GetName()));
            result.Append(NewLine);
            result.Append(String.Format("    font-size: {0}pt;", font.GetSize()));
            result.Append(NewLine);

            if (font.IsItalic())
            {
                result.Append("    font-style: italic;");
                result.Append(NewLine);
            }

            // Any weight other than the string "400" becomes bold, including "300".
            if (!font.GetWeight().Equals("400"))
            {
                result.Append("    font-weight: bold;");
                result.Append(NewLine);
            }

            // Underline is written alone only when there is no strikethrough; otherwise the block
            // below combines both, so at most one text-decoration line is emitted.
            if (font.IsUnderline() && !font.IsStrikethrough())
            {
                result.Append("    text-decoration: underline;");
                result.Append(NewLine);
            }

            if (font.IsStrikethrough())
            {
                result.Append(font.IsUnderline() ? "    text-decoration: underline line-through;" : "    text-decoration: line-through;");
                result.Append(NewLine);
            }
            return result.ToString();
        }
    }
}
