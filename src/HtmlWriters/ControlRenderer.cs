/*
 * Renders a control's HTML and CSS through overridable hooks. GetHtml joins RenderBody, the
 * children's markup and RenderFooter, and turns everything into an HTML comment when the control
 * is hidden or zero-width. GetCss emits this control's absolute-position rule, then recurses into
 * each child's renderer in TabIndex order. The StyleBuilder is handed this renderer, and its
 * selectors come from GetTagName plus the control id. For a rule to match, the tag a subclass
 * writes must agree with GetTagName.
 */
using System;
using System.Text;
using ConvertHTML.Controls;
using System.Text.RegularExpressions;

namespace HtmlWriters
{
    abstract partial class ControlRenderer : RenderContracts.IRenderInfo
    {
        public const int ModeDefault = 0;
        public const int ModeHidden = 1;
        public const int ModeZeroWidth = 2;
        public const int ModeCollapsed = 3;

        /// <summary>
        /// Source of geometry, visibility, name and children for all output.
        /// </summary>
        public ConvertHTML.Controls.IControl Control = null;
        protected Styling.StyleBuilder Styles = null;
        public static string LineBreak = System.Environment.NewLine;

        public ControlRenderer(ConvertHTML.Controls.IControl control)
        {
            Control = control;
            // The builder calls back into GetTagName and GetControl when it builds rules.
            Styles = new Styling.StyleBuilder(this);
        }
        /// <summary>
        /// The visibility check runs before the width check, so a hidden zero-width control is
        /// reported only as hidden.
        /// </summary>
        public virtual string GetHtml()
        {
            StringBuilder builder = new StringBuilder();
            if (!Control.IsVisible())
            {
                builder.Append(string.Format("<!-- {0} Visible: False ",Control.GetName()));
                builder.Append(LineBreak);
            }
            else if (Control.GetWidth() <= 0)
            {
                builder.Append(string.Format("<!-- {0} Width: 0 ",Control.GetName()));
                builder.Append(LineBreak);
            }

            // Markup is produced even for hidden controls; it is only commented out.
            builder.Append(RenderBody());
            builder.Append(Content());
            builder.Append(RenderFooter());

            // Repeats the opening test so the closing "-->" pairs with the marker written above.
            if (!Control.IsVisible() || Control.GetWidth() <= 0)
            {
                builder.Append(string.Format("-->"));
                builder.Append(LineBreak);

                bool allVisible = true;
                string hiddenName = "";
                IControl ancestor = null;
                // Stops at the nearest hidden ancestor and writes an opening marker naming it.
                for (ancestor = Control.GetParent(); ancestor != null; ancestor = ancestor.GetParent())
                {
                    if (ancestor.IsVisible() == false)
                    {
                        allVisible = false;
                        hiddenName = ancestor.GetName();
                        break;
                    }
                }
                if (allVisible == false)
                {
                    builder.Append(string.Format("<!-- {0} Visible: False ",hiddenName));
                    builder.Append(LineBreak);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Each child's renderer is dereferenced, so every child needs one.
        /// </summary>
        public virtual string GetCss()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(this.RenderStyleBlock());
            foreach (IControl child in Control.GetChildren())
            {
                builder.Append(child.GetRenderer().GetCss());
            }
            return builder.ToString();
        }

        /// <summary>
        /// An absolute rule built from the control's pixel top, left, height and width.
        /// </summary>
        protected virtual string RenderStyleBlock()
        {
            return Styles.GetDefaultStyle();
        }

        /// <summary>
        /// Empty by default, so a plain container renders only its children.
        /// </summary>
        protected virtual string RenderBody()
        {
            return "";
        }
        protected virtual string RenderFooter()
        {
            return "";
        }
        protected virtual string Content()
        {
            StringBuilder builder = new StringBuilder();
            foreach (IControl child in Control.GetChildren())
            {
                builder.Append(child.GetHtml());
            }
            return builder.ToString();
        }

        /// <summary>
        /// The returned tag becomes the CSS selector prefix, e.g. "input#txt1". It also makes
        /// StyleBuilder trim the height of input tags.
        /// </summary>
        public virtual string GetTagName()
        {
            string tag = "";
            switch (Control.GetControlType())
            {
                case ConvertHTML.Controls.ControlTypes.ControlType.Form:
                case ConvertHTML.Controls.ControlTypes.ControlType.UserControl:
                case ConvertHTML.Controls.ControlTypes.ControlType.PictureBox:
                    tag = "div";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.Label:
                    tag = "label";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.ImText:
                case ConvertHTML.Controls.ControlTypes.ControlType.ImNumber:
                case ConvertHTML.Controls.ControlTypes.ControlType.ImDate:
                case ConvertHTML.Controls.ControlTypes.ControlType.ImMask:
                case ConvertHTML.Controls.ControlTypes.ControlType.ImTime:
                case ConvertHTML.Controls.ControlTypes.ControlType.ImPostal:
                    tag = "input";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.TextBox:
                    if(Control.GetBoolAttribute("multiline"))
                    {
                        tag = "textarea";
                    }
                    else
                    {
                        tag = "input";
                    }
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.CommandButton:
                    tag = "input";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.ComboBox:
                    tag = "select";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.CheckBox:
                    tag = "input";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.OptionButton:
                    tag = "input";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.Frame:
                    tag = "fieldset";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.Tab:
                    tag = "div";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.Spread:
                    tag = "table";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.ListBox:
                    tag = "select";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.DataGrid:
                    tag = "table";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.FlexGrid:
                    tag = "table";
                    break;
                // MaskText, ListView, Link, Page and ColumnHeader fall here and get div.
                default:
                    tag = "div";
                    break;
            }
            return tag;
        }

        public virtual IControl GetControl()
        {
            return Control;
        }
    }
}
