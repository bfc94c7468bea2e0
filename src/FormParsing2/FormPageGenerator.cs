/*
 * Builds a tree of control objects from a Visual Basic .Designer.vb file, read one line at a time.
 * ProcessLine loads the matching .resx resources once and creates the root form at the "Partial
 * Class" line. An exact "Inherits System.Windows.Forms.UserControl" line retypes that root as a
 * UserControl. At "Private Sub InitializeComponent()", ProcessLine hands reading over to
 * CreateControls and returns false. CreateControls reads up to "End Sub": it registers each "Me.x
 * = New ..." control through ControlFactory and sends other "Me." lines to SetAttribute, which
 * sets a property or, for Controls.Add, attaches a child. A property line for a name not yet in
 * Controls is skipped.
 */
using System;
using System.Collections.Generic;
using ConvertHTML.Controls;
using FileHandling;
using BinaryResources;
using ControlType = ConvertHTML.Controls.ControlTypes.ControlType;

namespace FormParsing2
{
    partial class FormPageGenerator : PageGenerator
    {
        /// <summary>
        /// Keeps resource loading to the first ProcessLine call for this generator.
        /// </summary>
        private Boolean loaded = false;
        /// <summary>
        /// These are substrings that mark a property assignment or collection call. They match
        /// anywhere in the line, and any match stops a line from counting as a new control.
        /// </summary>
        private String[] propertyKeys = {
            ".AutoScaleDimensions =",
            ".AutoScaleMode =",
            ".AutoSize =",
            ".BackColor =",
            ".ClientSize =",
            ".Columns.AddRange(",
            ".Controls.Add(",
            ".Cursor =",
            ".Enabled =",
            ".Font =",
            ".ForeColor =",
            ".FormattingEnabled =",
            ".ItemHeight =",
            ".Items.AddRange(",
            ".Location =",
            ".Mask =",
            ".Name =",
            ".OcxState =",
            ".Padding =",
            ".RightToLeft =",
            ".Size =",
            ".TabIndex =",
            ".TabStop =",
            ".Text =",
            ".TextAlign =",
            ".UseVisualStyleBackColor =",
            ".Visible ="
        };

        public FormPageGenerator()
        {
        }

        protected override Boolean ProcessLine()
        {
            Boolean result = true;

            // 1回だけ実行（リソース読み込み）
            if (!loaded)
            {
                ResxReader.LoadResources(SourcePath);
                loaded = true;
            }

            // partial classの出現でフォーム開始とみなす
            if (CurrentLine.IndexOf("Partial Class") >= 0)
            {
                ClassName = GetPartialClass(CurrentLine);
                // The root is also stored under the class name, but SetAttribute resolves "Me"
                // straight to RootControl.
                RootControl = new FormControl(null, OutputDirectory);
                RootControl.SetTypeName("System.Windows.Forms.Form");
                RootControl.SetId(ClassName);
                RootControl.SetName(ClassName);
                RootControl.SetControlType(ControlType.Form);
                Controls[ClassName] = RootControl;
            }
            else if (CurrentLine.Trim().Equals("Inherits System.Windows.Forms.UserControl"))
            {
                if (RootControl != null)
                {
                    RootControl.SetTypeName("System.Windows.Forms.UserControl");
                    RootControl.SetControlType(ControlType.UserControl);
                }
            }
            else if (CurrentLine.IndexOf("Private Sub InitializeComponent()") >= 0)
            {
                // CreateControls takes over the reader, so the lines up to "End Sub" never come
                // back through ProcessLine.
                CreateControls(CurrentLine);
                result = false;
            }
            return result;
        }

        private void CreateControls(String line)
        {
            // Reading starts at the line after the Sub header.
            CurrentLine = Reader.ReadLine();
            while (CurrentLine != null)
            {
                // The order of these tests matters: a control declaration is checked first, then
                // the end of the Sub, and only then a "Me." property line.
                if (CheckNewControl(CurrentLine))
                {
                    IControl control = ControlFactory.CreateControl(CurrentLine, RootControl);
                    if (control != null)
                    {
                        // Controls are keyed by name, so a second declaration under the same name
                        // replaces the first.
                        Controls[control.GetName()] = control;
                    }
                }
                else if (CurrentLine.Trim().Equals("End Sub"))
                {
                    return;
                }
                else if (CurrentLine.Trim().IndexOf("Me.") == 0)
                {
                    SetAttribute(CurrentLine);
                }
                CurrentLine = Reader.ReadLine();
            }
        }

        private Boolean CheckNewControl(String line)
        {
            if (IsPropertyLine(line))
            {
                return false;
            }
            // "Me.Button1 = New Button()" splits into two sides, and its left side into "Me" and
            // "Button1", so it passes. A second '=' in the line, or a left side with three or more
            // dotted parts, rejects it.
            String[] split = line.Split('=');
            if (split.Length != 2)
            {
                return false;
            }

            String[] parts = split[0].Split('.');
            if (parts.Length > 2)
            {
                return false;
            }

            if (line.Trim().IndexOf("Me.") == 0
                && line.IndexOf(" = New ") > 0)
            {
                return true;
            }
            return false;
        }

        private void SetAttribute(String line)
        {
            if (!IsPropertyLine(line))
            {
                return;
            }
            // Yields owner name, property and value.
            List<String> parts = SplitAssignment(line);
            String controlName = parts[0];
            String property = parts[1];
            String value = parts[2];

            IControl control;
            if (controlName.Equals("Me"))
            {
                control = RootControl;
            }
            else
            {
                control = (IControl)Controls[controlName];
            }
            if (control == null)
            {
                return;
            }

            // "Controls_Add" is the name SplitAssignment gives to a ".Controls.Add(" call.
            if (property.Equals("Controls_Add"))
            {
                AddControl(control, property, value);
                return;
            }
            // Every control reached here must be a ControlNode, or the cast throws
            // InvalidCastException.
            ControlNode node = (ControlNode)control;
            node.ApplyProperty(property, value);
        }

        private void AddControl(IControl control, String property, String value)
        {

            // The value "Me.Button1)" becomes the key "Button1".
            String childName = value.Replace(")", "");
            childName = childName.Replace("Me.", "");
            IControl child = (IControl)Controls[childName];
            control.AddChild(control, child);
        }

        private String GetPartialClass(String line)
        {
            // "Partial Class Form1" gives "Form1"; only the first word after the keyword is kept.
            String name = line.Substring(line.IndexOf("Partial Class") + "Partial Class".Length);
            return name.Trim().Split(' ')[0];
        }

        private Boolean IsPropertyLine(String line)
        {
            for (int i = 0; i < propertyKeys.Length; i++)
            {
                if (line.IndexOf(propertyKeys[i]) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        private List<String> SplitAssignment(String line)
        {
            List<String> result = new List<String>();
            // "Me.Panel1.Controls.Add(Me.Button1)" becomes "Me.Panel1.Controls_Add = Me.Button1)".
            // ".AddRange(" is rewritten separately because ".Add(" does not match inside it.
            String work = line.Replace(".Add(", "_Add = ");
            work = work.Replace(".AddRange(", "_AddRange = ");
            // Only the first '=' splits the line, so a value such as "a=b" stays whole.
            String[] sides = work.Split(new char[] { '=' }, 2);
            String[] names = sides[0].Split('.');
            // Two parts mean a property of the form itself, with "Me" as owner. Otherwise the
            // second and third parts are used, so "Me.Button1.FlatAppearance.BorderSize" yields
            // owner Button1 and property FlatAppearance.
            if (names.Length == 2)
            {
                result.Add(names[0].Trim());
                result.Add(names[1].Trim());
            }
            else
            {
                result.Add(names[1].Trim());
                result.Add(names[2].Trim());
            }
            result.Add(sides[1].Trim());
            return result;
        }
    }
}
