/*
 * Turns one designer assignment line such as "Me.ColumnHeader2 = New
 * System.Windows.Forms.ColumnHeader" into a control node. The public overloads settle the parent
 * form and path and pass both to the private overload. That overload takes the control name from
 * the first space-separated token and the type name from the fourth. It picks a node class and a
 * ControlType by exact type name, then stamps the node with type name, id, name, control type and
 * scale. Scale is copied from the parent form when there is one, otherwise it is 1.
 */
using System;
using ConvertHTML.Controls;
using ControlType = ConvertHTML.Controls.ControlTypes.ControlType;


namespace BinaryResources
{
    /// <summary>
    /// A ControlNode that adds nothing beyond its constructor; most standard and unknown types are
    /// built as this class.
    /// </summary>
    class FormControl : ControlNode
    {
        public FormControl(IControl parent, String path) : base(parent, path)
        {
        }
    }

    class ControlFactory
    {
        /// <summary>
        /// Passes a null parent, so the node's scale stays 1 and only the given path places it.
        /// </summary>
        public static IControl CreateControl(String line, String path)
        {
            return CreateControl(line, null, path);
        }

        /// <summary>
        /// プロパティの無いパターン
        /// Me.ColumnHeader2 = New System.Windows.Forms.ColumnHeader
        /// </summary>
        public static IControl CreateControl(String line, IControl form)
        {
            // Without a parent form the node gets an empty path.
            String path = "";
            if (form != null)
            {
                path = form.GetPath();
            }
            return CreateControl(line, form, path);
        }

        private static IControl CreateControl(String line, IControl form, String path)
        {

            // An empty trim array makes TrimStart remove leading whitespace, so indentation cannot
            // turn the first token into an empty string.
            String work = line.TrimStart(new char[] { });
            // For "Me.Label1 = New System.Windows.Forms.Label" the tokens are "Me.Label1", "=",
            // "New" and the type name. A line with fewer than four tokens makes parts[3] throw,
            // and a doubled space shifts the type name to a different index.
            String[] parts = work.Split(' ');
            String typeName = parts[3].Trim();
            // Removing parentheses turns "System.Windows.Forms.Label()" into
            // "System.Windows.Forms.Label", so it matches a case below.
            typeName = typeName.Replace("(", "");
            typeName = typeName.Replace(")", "").Trim();
            // Every "Me." in the token is removed, and the result serves as both id and name.
            String controlName = parts[0].Trim().Replace("Me.", "");

            IControl result = null;
            // Every branch below, including default, overwrites this starting value.
            ControlType controlType = ControlType.Form;

            int scale = 1;
            if (form != null)
            {
                scale = form.GetScale();
            }
            // Matching is exact and case-sensitive. OCX grid and text types get Ocx nodes,
            // ComboBox and ListBox get ListControlNode, and everything else gets FormControl.
            switch (typeName)
            {
                case "AxFPSpread.AxvaSpread":
                    result = new OcxGridControl(form, path);
                    controlType = ControlType.Spread;
                    break;

                case "AximDate6.AximDate":
                    result = new OcxTextControl(form, path);
                    controlType = ControlType.ImDate;
                    break;

                case "AximMask6.AximMask":
                    result = new OcxTextControl(form, path);
                    controlType = ControlType.ImMask;
                    break;

                case "AximNumber6.AximNumber":
                    result = new OcxTextControl(form, path);
                    controlType = ControlType.ImNumber;
                    break;

                case "AximText6.AximText":
                    result = new OcxTextControl(form, path);
                    controlType = ControlType.ImText;
                    break;

                case "AximTime6.AximTime":
                    result = new OcxTextControl(form, path);
                    controlType = ControlType.ImTime;
                    break;

                case "AximPostal6Ctl.AximPostal":
                    result = new OcxTextControl(form, path);
                    controlType = ControlType.ImPostal;
                    break;

                case "System.Windows.Forms.TabControl":
                    result = new FormControl(form, path);
                    controlType = ControlType.Tab;
                    break;

                case "System.Windows.Forms.CheckBox":
                    result = new FormControl(form, path);
                    controlType = ControlType.CheckBox;
                    break;

                case "System.Windows.Forms.RadioButton":
                    result = new FormControl(form, path);
                    controlType = ControlType.OptionButton;
                    break;

                case "System.Windows.Forms.ComboBox":
                    result = new ListControlNode(form, path);
                    controlType = ControlType.ComboBox;
                    break;

                case "System.Windows.Forms.Button":
                    result = new FormControl(form, path);
                    controlType = ControlType.CommandButton;
                    break;

                case "System.Windows.Forms.GroupBox":
                    result = new FormControl(form, path);
                    controlType = ControlType.Frame;
                    break;

                case "System.Windows.Forms.Label":
                    result = new FormControl(form, path);
                    controlType = ControlType.Label;
                    break;

                case "System.Windows.Forms.TextBox":
                    result = new FormControl(form, path);
                    controlType = ControlType.TextBox;
                    break;

                case "System.Windows.Forms.Form":
                    result = new FormControl(form, path);
                    controlType = ControlType.Form;
                    break;

                case "System.Windows.Forms.UserControl":
                    result = new FormControl(form, path);
                    controlType = ControlType.UserControl;
                    break;

                case "System.Windows.Forms.ListBox":
                    result = new ListControlNode(form, path);
                    controlType = ControlType.ListBox;
                    break;

                case "System.Windows.Forms.TabPage":
                    result = new FormControl(form, path);
                    controlType = ControlType.Page;
                    break;

                case "System.Windows.Forms.ColumnHeader":
                    result = new FormControl(form, path);
                    controlType = ControlType.ColumnHeader;
                    break;

                case "System.Windows.Forms.ListView":
                    result = new FormControl(form, path);
                    controlType = ControlType.ListView;
                    break;

                case "System.Windows.Forms.LinkLabel":
                    result = new FormControl(form, path);
                    controlType = ControlType.Link;
                    break;

                case "System.Windows.Forms.MaskedTextBox":
                    result = new FormControl(form, path);
                    controlType = ControlType.MaskText;
                    break;

                // Unmatched type names are typed as ColumnHeader, the same as a real ColumnHeader,
                // and only the type name stored below tells them apart.
                default:
                    result = new FormControl(form, path);
                    controlType = ControlType.ColumnHeader;
                    break;
            }

            // The stored type name is the parenthesis-free text, including for types that reached
            // the default case.
            result.SetTypeName(typeName);
            result.SetId(controlName);
            result.SetName(controlName);
            result.SetControlType(controlType);
            result.SetScale(scale);

            return result;
        }
    }
}
