/*
 * Turns one control header line of a VB form into a control object, choosing the object's class,
 * its control type and its scale mode from the type name on that line. The two public overloads
 * differ only in where the base path comes from: the caller supplies it, or it is taken from the
 * parent control. Both go through the private overload, which also sets the type name, id, name,
 * control type and scale on the new object before returning it.
 */
namespace FormResources {
    class ControlBuilder {
        public ControlBuilder() {
        }
        /// <summary>
        /// Used for a top-level control: there is no parent, so the scale starts at
        /// ControlModel.ModeTwips unless the type switch sets it.
        /// </summary>
        public static ConvertHTML.Controls.IControl Create(string line, string basePath) {
            return Create(line, null, basePath);
        }
        /// <summary>
        /// Used for a nested control: the base path is taken from the parent, or is empty when the
        /// parent is null.
        /// </summary>
        public static ConvertHTML.Controls.IControl Create(string line, ConvertHTML.Controls.IControl parent) {
            string basePath = "";
            if (parent != null) {
                basePath = parent.GetPath();
            }
            return Create(line, parent, basePath);
        }
        private static ConvertHTML.Controls.IControl Create(string line, ConvertHTML.Controls.IControl parent, string basePath) {
            // TrimStart with an empty array removes leading white space, so an indented nested
            // line parses the same way as a top-level one.
            string trimmed = line.TrimStart(new char[] {
            });
            string text = trimmed;
            string[] parts;
            string typeName, controlName;
            ConvertHTML.Controls.IControl control;
            ConvertHTML.Controls.ControlTypes.ControlType controlType;
            int scale;
            char[] separators = new char[] { ' ' };
            // The split is on single spaces and takes the second and third words. For example,
            // "Begin VB.TextBox Text1" gives the type "VB.TextBox" and the name "Text1". A line
            // with fewer than three words throws IndexOutOfRangeException.
            parts = text.Split(separators);
            typeName = parts[1].Trim();
            controlName = parts[2].Trim();
            control = null;
            scale = ControlModel.ModeTwips;
            // A child inherits its parent's scale unless its type sets its own in the switch
            // below.
            if (parent != null) {
                scale = parent.GetScale();
            }
            string key = typeName;
            // The six im* types share one class but keep distinct control types. The three combo
            // and the two list types share SelectControl, and most other types use ControlNode.
            switch (key) {
                case "FPSpread.vaSpread":
                    control = new SpreadControl(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.Spread;
                    break;
                case "imDate6Ctl.imDate":
                    control = new CaptionFieldHandler(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.ImDate;
                    break;
                case "imMask6Ctl.imMask":
                    control = new CaptionFieldHandler(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.ImMask;
                    break;
                case "imNumber6Ctl.imNumber":
                    control = new CaptionFieldHandler(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.ImNumber;
                    break;
                case "imText6Ctl.imText":
                    control = new CaptionFieldHandler(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.ImText;
                    break;
                case "imTime6Ctl.imTime":
                    control = new CaptionFieldHandler(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.ImTime;
                    break;
                case "imPostal6Ctl.imPostal":
                    control = new CaptionFieldHandler(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.ImPostal;
                    break;
                case "TabDlg.SSTab":
                    control = new ControlNode(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.Tab;
                    break;
                case "VB.CheckBox":
                    control = new ControlNode(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.CheckBox;
                    break;
                case "VB.OptionButton":
                    control = new ControlNode(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.OptionButton;
                    break;
                case "MSDataListLib.DataCombo":
                case "MSDBCtls.DBCombo":
                case "VB.ComboBox":
                    control = new SelectControl(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.ComboBox;
                    break;
                case "VB.CommandButton":
                    control = new ControlNode(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.CommandButton;
                    break;
                case "VB.Frame":
                    control = new ControlNode(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.Frame;
                    // Frame, Form, UserControl and PictureBox always use ModeTwips, whatever their
                    // parent's scale, so their children inherit twips from them.
                    scale = ControlModel.ModeTwips;
                    break;
                case "VB.Label":
                    control = new ControlNode(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.Label;
                    break;
                case "VB.TextBox":
                    control = new ControlNode(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.TextBox;
                    break;
                case "VB.Form":
                    control = new ControlNode(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.Form;
                    scale = ControlModel.ModeTwips;
                    break;
                case "VB.UserControl":
                    control = new ControlNode(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.UserControl;
                    scale = ControlModel.ModeTwips;
                    break;
                case "VB.PictureBox":
                    control = new ControlNode(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.PictureBox;
                    scale = ControlModel.ModeTwips;
                    break;
                case "MSDBCtls.DBList":
                case "VB.ListBox":
                    control = new SelectControl(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.ListBox;
                    break;
                case "MSDataGridLib.DataGrid":
                    control = new ControlNode(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.DataGrid;
                    break;
                case "MSFlexGridLib.MSFlexGrid":
                    control = new ControlNode(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.FlexGrid;
                    break;
                // An unrecognised type becomes a ControlNode marked as PictureBox but keeps the
                // inherited scale; its real type name is still recorded by SetTypeName below.
                default:
                    control = new ControlNode(parent, basePath);
                    controlType = ConvertHTML.Controls.ControlTypes.ControlType.PictureBox;
                    break;
            }
            control.SetTypeName(typeName);
            control.SetId(controlName);
            // Id and name are both set from the same control name.
            control.SetName(controlName);
            control.SetControlType(controlType);
            control.SetScale(scale);
            return control;
        }
    }
}
