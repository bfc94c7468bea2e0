/*
 * Writes CSS rule text for the control behind one renderer. Every public entry point ends in
 * BuildRule with "absolute" positioning. The Get*Style methods read the control's pixel geometry,
 * while BuildRuleAt takes geometry the caller has already adjusted. BuildRule writes a "tag#id"
 * selector from the renderer's tag and the control id. Then come font declarations, top and left
 * (negatives moved into margins), height (trimmed for inputs), width, alignment, colours and any
 * extra text. BuildBodyStyle is static and needs no renderer.
 */
using System;
using System.Text;

namespace Styling
{
    class StyleBuilder
    {
        protected RenderContracts.IRenderInfo Renderer = null;

        public const string DefaultPosition = "absolute";
        public const string AbsolutePosition = "absolute";

        protected static string NewLine = System.Environment.NewLine;

        public StyleBuilder(RenderContracts.IRenderInfo renderer)
        {
            Renderer = renderer;
        }

        /// <summary>
        /// Zero body margins keep absolute coordinates aligned with the page origin.
        /// </summary>
        public static string BuildBodyStyle()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("body {");
            builder.Append(NewLine);
            builder.Append("    margin-top: 0px;");
            builder.Append(NewLine);
            builder.Append("    margin-left: 0px;");
            builder.Append(NewLine);
            builder.Append("}");
            builder.Append(NewLine);

            return builder.ToString();
        }
        /// <summary>
        /// The Absolute, Position and Default variants all pass "absolute", so they produce
        /// identical rules.
        /// </summary>
        public string GetAbsoluteStyle()
        {
            return GetAbsoluteStyleWith("");
        }
        public string GetAbsoluteStyleWith(string extra)
        {
            return BuildStyle("absolute",extra);
        }

        public string GetPositionStyle()
        {
            return GetPositionStyleWith("");
        }

        public string GetPositionStyleWith(string extra)
        {
            return BuildStyle("absolute", extra);
        }

        public string GetDefaultStyle()
        {
            return GetDefaultStyleWith("");
        }

        public string GetDefaultStyleWith(string extra)
        {
            return BuildStyle("absolute", extra);
        }

        /// <summary>
        /// Takes explicit pixel geometry, for callers that shift or narrow the control.
        /// </summary>
        public string BuildRuleAt(int top, int left, int height, int width, string extra)
        {
            return BuildRuleWithOffsets("absolute",top, left, height, width, extra);
        }

        public string BuildRuleWithOffsets(string position, int top, int left, int height, int width, string extra)
        {
            // Font comes from the control's Font block; no block means no font declarations.
            return BuildRule(Renderer.GetTagName(), Renderer.GetControl().GetId(), position, top, left, height, width, this.GetFontStyle(), extra);
        }

        public string BuildRule(string tag,string id, string position, int top, int left, int height, int width, string fontStyle, string extra)
        {
            StringBuilder builder = new StringBuilder();
            
            builder.Append(tag);
            builder.Append("#");
            builder.Append(id);
            builder.Append(" { ");
            builder.Append(NewLine);

            builder.Append("    position: ");
            builder.Append(position);
            builder.Append("; ");
            builder.Append(NewLine);

            builder.Append(fontStyle);

            // A negative offset is pinned to 0 and moved into a margin: top −8 writes "top: 0px;"
            // and "margin-top: -8px;".
            if (top >= 0)
            {
                builder.Append("    top: ");
                builder.Append(top);
            }
            else
            {
                builder.Append("    top: 0px; ");
                builder.Append(NewLine);
                builder.Append("    margin-top: ");
                builder.Append(top);
            }
            // Closes whichever declaration the branch above left open.
            builder.Append("px; ");
            builder.Append(NewLine);

            if (left >= 0)
            {
                builder.Append("    left: ");
                builder.Append(left);
            }
            else
            {
                builder.Append("    left: 0px; ");
                builder.Append(NewLine);
                builder.Append("    margin-left: ");
                builder.Append(left);
            }
            builder.Append("px; ");
            builder.Append(NewLine);

            // Height goes through BuildHeightStyle, which may trim it; width is written unchanged.
            builder.Append(BuildHeightStyle(height));

            builder.Append("    width: ");
            builder.Append(width);
            builder.Append("px; ");
            builder.Append(NewLine);

            builder.Append(BuildAlignmentStyle());
            builder.Append(BuildBackColorStyle());
            builder.Append(BuildForeColorStyle());
            // Appended verbatim, so it must be complete declarations with their own line breaks.
            builder.Append(extra);
            builder.Append("}");
            builder.Append(NewLine);

            return builder.ToString();
        }

        /// <summary>
        /// Reads geometry from the control's pixel getters, where missing values become 0.
        /// </summary>
        private string BuildStyle(string position,string extra)
        {
            int width = Renderer.GetControl().GetWidth();
            int height = Renderer.GetControl().GetHeight();
            int top = Renderer.GetControl().GetTop();
            int left = Renderer.GetControl().GetLeft();
            return BuildRuleWithOffsets(position, top, left, height, width, extra);
        }

        /// <summary>
        /// Alignment is preferred; AlignHorizontal is read only when Alignment is absent or empty.
        /// A non-numeric value counts as 0.
        /// </summary>
        private string BuildAlignmentStyle()
        {
            string style = "";
            int alignment = 0;
            string value = Renderer.GetControl().GetStringAttribute("alignment");
            if (value.Length > 0)
            {
                alignment = Renderer.GetControl().GetIntAttribute("alignment");
            }
            else
            {
                value = Renderer.GetControl().GetStringAttribute("AlignHorizontal");
                if (value.Length > 0)
                {
                    alignment = Renderer.GetControl().GetIntAttribute("AlignHorizontal");
                }
            }
            // 1, 2 and 3 map to right, center and justify; 0 or any other value writes nothing.
            switch (alignment)
            {
                case 1:
                    style = string.Format("    text-align: right; {0}",NewLine);
                    break;
                case 2:
                    style = string.Format("    text-align: center; {0}",NewLine);
                    break;
                case 3:
                    style = string.Format("    text-align: justify; {0}",NewLine);
                    break;
            }
            return style;
        }

        private string BuildHeightStyle(int height)
        {
            string style = "";
            // Input tags except CommandButton lose 5 pixels: 25 becomes 20, and heights under 5 go
            // negative.
            if ("input".Equals(Renderer.GetTagName()) && Renderer.GetControl().GetControlType() != ConvertHTML.Controls.ControlTypes.ControlType.CommandButton)
            {
                height -= 5;
            }
            style = string.Format("    height: {0}px; {1}",height,NewLine);
            return style;
        }

        public string BuildForeColorStyle()
        {
            string style = "";
            // If the colour conversion returns an empty string, no declaration is written.
            string color = PropertyFiles.ColorConfig.GetVb6Color(Renderer.GetControl().GetStringAttribute("ForeColor"));
            if (color.Length > 0)
            {
                style = string.Format("    color: {0}; {1}", color, NewLine);
            }
            return style;
        }

        public string BuildBackColorStyle()
        {
            string style = "";
            string color = PropertyFiles.ColorConfig.GetVb6Color(Renderer.GetControl().GetStringAttribute("BackColor"));
            if (color.Length > 0)
            {
                style = string.Format("    background-color: {0}; {1}", color, NewLine);
            }
            return style;
        }

        public string GetFontStyle()
        {
             return this.BuildFontStyle(Renderer.GetControl().GetFont());
        }

        /// <summary>
        /// A null font yields ""; otherwise family and point size are always written.
        /// </summary>
        public string BuildFontStyle(PropertyContracts.IPropertyReader font)
        {
            if (font == null)
            {
                return "";
            }

            StringBuilder builder = new StringBuilder();

            builder.Append(string.Format("    font-family: \"{0}\";", font.GetName()));
            builder.Append(NewLine);
            builder.Append(string.Format("    font-size: {0}pt;", font.GetSize()));
            builder.Append(NewLine);

            if (font.IsItalic())
            {
                builder.Append("    font-style: italic;");
                builder.Append(NewLine);
            }
            // Any weight text other than exactly "400" is written as bold.
            if (!font.GetWeight().Equals("400"))
            {
                builder.Append("    font-weight: bold;");
                builder.Append(NewLine);
            }
            // Only one text-decoration line is written: underline alone, line-through alone, or
            // both combined when both flags are set.
            if (font.IsUnderline() && !font.IsStrikethrough())
            {
                builder.Append("    text-decoration: underline;");
                builder.Append(NewLine);
            }
            if (font.IsStrikethrough())
            {
                builder.Append(font.IsUnderline() ? "    text-decoration: underline line-through;" : "    text-decoration: line-through;");
                builder.Append(NewLine);
            }

            return builder.ToString();
        }
    }
}
