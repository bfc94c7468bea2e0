using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;
using ConvertHTML.Controls;
using FileHandling;
using BinaryResources;
using ControlType = ConvertHTML.Controls.ControlTypes.ControlType;

namespace FormParsing2
{
    partial class FormPageGenerator : PageGenerator
    {
        private Boolean loded = false;
        private String[] basedonStyles = {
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
            if (!loded)
            {
                ResxReader.LoadResources(SourcePath);
                loded = true;
            }

            // partial classの出現でフォーム開始とみなす
            if (CurrentLine.IndexOf("Partial Class") >= 0)
            {
                ClassName = GetPatialClass(CurrentLine);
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
                CreateControls(CurrentLine);
                result = false;
            }
            return result;
        }

        private void CreateControls(String line)
        {
            CurrentLine = Reader.ReadLine();
            while (CurrentLine != null)
            {
                if (CheckNewControl(CurrentLine))
                {
                    IControl control = ControlFactory.CreateControl(CurrentLine, RootControl);
                    if (control != null)
                    {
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
            if (CheckSetKey(line))
            {
                return false;
            }
            String[] split = line.Split('=');
            if (split.Length != 2)
            {
                return false;
            }

            String[] keys = split[0].Split('.');
            if (keys.Length > 2)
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
            if (!CheckSetKey(line))
            {
                return;
            }
            List<String> keys = GetOperator(line);
            String val1 = keys[0];
            String val2 = keys[1];
            String val3 = keys[2];

            IControl control;
            if (val1.Equals("Me"))
            {
                control = RootControl;
            }
            else
            {
                control = (IControl)Controls[val1];
            }
            if (control == null)
            {
                return;
            }

            if (val2.Equals("Controls_Add"))
            {
                SetControl(control, val2, val3);
                return;
            }
            ControlNode ccontrol = (ControlNode)control;
            ccontrol.ApplyProperty(val2, val3);
        }

        private void SetControl(IControl control, String val2, String val3)
        {

            String param = val3.Replace(")", "");
            param = param.Replace("Me.", "");
            IControl paramControl = (IControl)Controls[param];
            control.AddChild(control, paramControl);
        }

        private String GetPatialClass(String line)
        {
            String name = line.Substring(line.IndexOf("Partial Class") + "Partial Class".Length);
            return name.Trim().Split(' ')[0];
        }

        private Boolean CheckSetKey(String line)
        {
            for (int i = 0; i < basedonStyles.Length; i++)
            {
                if (line.IndexOf(basedonStyles[i]) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        private List<String> GetOperator(String line)
        {
            List<String> result = new List<String>();
            String work = line.Replace(".Add(", "_Add = ");
            work = work.Replace(".AddRange(", "_AddRange = ");
            String[] vals = work.Split(new char[] { '=' }, 2);
            String[] val1s = vals[0].Split('.');
            if (val1s.Length == 2)
            {
                result.Add(val1s[0].Trim());
                result.Add(val1s[1].Trim());
            }
            else
            {
                result.Add(val1s[1].Trim());
                result.Add(val1s[2].Trim());
            }
            result.Add(vals[1].Trim());
            return result;
        }
    }
}
