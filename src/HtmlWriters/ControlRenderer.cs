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

        public ConvertHTML.Controls.IControl Control = null;
        protected Styling.StyleBuilder Styles = null;
        public static string LineBreak = System.Environment.NewLine;

        public ControlRenderer(ConvertHTML.Controls.IControl control)
        {
            Control = control;
            Styles = new Styling.StyleBuilder(this);
        }
        public virtual string GetTitle()
        {
            StringBuilder builder = new StringBuilder();
            if (!Control.IsVisible())
            {
                builder.Append(string.Format("<!-- {0} Visible: False ",Control.GetName()));
                builder.Append(LineBreak);
            }
            else if (Control.GetLeft() <= 0)
            {
                builder.Append(string.Format("<!-- {0} Width: 0 ",Control.GetName()));
                builder.Append(LineBreak);
            }

            builder.Append(RenderBody());
            builder.Append(dq());
            builder.Append(RenderFooter());

            if (!Control.IsVisible() || Control.GetLeft() <= 0)
            {
                builder.Append(string.Format("-->"));
                builder.Append(LineBreak);

                bool allVisible = true;
                string hiddenName = "";
                IControl ancestor = null;
                for (ancestor = Control.GetRoot(); ancestor != null; ancestor = ancestor.GetRoot())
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

        public virtual string GetKind()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(this.RenderStyleBlock());
            foreach (IControl child in Control.GetChildren())
            {
                builder.Append(child.GetRenderer().GetKind());
            }
            return builder.ToString();
        }

        protected virtual string RenderStyleBlock()
        {
            return Styles.GetDefaultStyle();
        }

        protected virtual string RenderBody()
        {
            return "";
        }
        protected virtual string RenderFooter()
        {
            return "";
        }

        public virtual string GetSource()
        {
            string tag = "";
            switch (Control.GetControlType())
            {
                case ConvertHTML.Controls.ControlTypes.ControlType.Panel:
                case ConvertHTML.Controls.ControlTypes.ControlType.Frame:
                case ConvertHTML.Controls.ControlTypes.ControlType.Group:
                    tag = "div";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.Label:
                    tag = "label";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.TextInput:
                case ConvertHTML.Controls.ControlTypes.ControlType.NumberInput:
                case ConvertHTML.Controls.ControlTypes.ControlType.DateInput:
                case ConvertHTML.Controls.ControlTypes.ControlType.PasswordInput:
                case ConvertHTML.Controls.ControlTypes.ControlType.FileInput:
                case ConvertHTML.Controls.ControlTypes.ControlType.ResetInput:
                    tag = "input";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.MultilineText:
                    if(Control.HasAttribute("multiline"))
                    {
                        tag = "textarea";
                    }
                    else
                    {
                        tag = "input";
                    }
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.CheckInput:
                    tag = "input";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.ListBox:
                    tag = "select";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.ImageButton:
                    tag = "input";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.RadioInput:
                    tag = "input";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.FieldSet:
                    tag = "fieldset";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.TabStrip:
                    tag = "div";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.Grid:
                    tag = "table";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.DropDown:
                    tag = "select";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.DataTable:
                    tag = "table";
                    break;
                case ConvertHTML.Controls.ControlTypes.ControlType.SummaryTable:
                    tag = "table";
                    break;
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
