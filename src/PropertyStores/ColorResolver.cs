/*
 * Converts color text from designer code into a CSS "#RRGGBB" string, returning "" for anything it
 * cannot read. On the first call it fills the shared Colors table from the [color.net] section of
 * ConvertHTML.config beside the executable, storing each value as six hex digits. LookupColor then
 * tries, in order, a literal "#" value, a SystemColors member, Color.FromArgb with three numbers,
 * a named Color, and a plain number. The plain number is formatted as a VB6-style hex literal and
 * handed to ColorConfig.GetVb6Color.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace PropertyStores
{
    partial class ColorResolver
    {
        /// <summary>
        /// Keys are lower-case color names and values are hex digits without "#". The table stays
        /// null until the first ResolveColor call.
        /// </summary>
        public static Hashtable Colors;

        public static String ResolveColor(String value)
        {
            if (Colors == null)
            {
                LoadColors();
            }
            return LookupColor(value);
        }

        private static String LookupColor(String value)
        {
            // A null value throws here.
            String text = value.Trim();
            if (text.StartsWith("#"))
            {
                // Values that already begin with "#" are returned as they are, without checking
                // them.
                return text;
            }
            if (text.StartsWith("System.Drawing.SystemColors."))
            {
                return String.Format("#{0:X6}", ToSystemColorValue(text));
            }
            // This test has to come before the named-color test, because
            // "System.Drawing.Color.FromArgb(" also begins with "System.Drawing.Color.".
            if (text.StartsWith("System.Drawing.Color.FromArgb("))
            {
                // Only exactly three digit runs are accepted, so a four-argument form with alpha
                // returns "". For "System.Drawing.Color.FromArgb(255, 128, 0)" the result is
                // "#FF8000".
                MatchCollection rgb = Regex.Matches(text, "[0-9]+");
                if (rgb.Count != 3)
                {
                    return "";
                }
                return "#" + ToHex(String.Format("{0},{1},{2}", rgb[0].Value, rgb[1].Value, rgb[2].Value));
            }
            if (text.StartsWith("System.Drawing.Color."))
            {
                // Lower-casing matches the keys stored by LoadColors, and a name not in the table
                // gives "".
                String name = text.Substring("System.Drawing.Color.".Length).ToLower();
                return Colors.ContainsKey(name) ? "#" + Colors[name] : "";
            }
            if (IsNumeric(text))
            {
                // The number is written as eight hex digits, so 255 becomes "&H000000FF&" and
                // -2147483633 becomes "&H8000000F&".
                return PropertyFiles.ColorConfig.GetVb6Color(String.Format("&H{0:X8}&", int.Parse(text)));
            }
            return "";
        }

        private static int ToSystemColorValue(String name)
        {
            const String prefix = "System.Drawing.SystemColors.";
            // A name not listed below leaves every channel at 0, which yields "#000000".
            Color color = default(Color);
            switch (name)
            {
                case prefix + "ActiveBorder": color = SystemColors.ActiveBorder; break;
                case prefix + "ActiveCaption": color = SystemColors.ActiveCaption; break;
                case prefix + "ActiveCaptionText": color = SystemColors.ActiveCaptionText; break;
                case prefix + "AppWorkspace": color = SystemColors.AppWorkspace; break;
                case prefix + "ButtonFace": color = SystemColors.ButtonFace; break;
                case prefix + "ButtonHighlight": color = SystemColors.ButtonHighlight; break;
                case prefix + "ButtonShadow": color = SystemColors.ButtonShadow; break;
                case prefix + "Control": color = SystemColors.Control; break;
                case prefix + "ControlDark": color = SystemColors.ControlDark; break;
                case prefix + "ControlDarkDark": color = SystemColors.ControlDarkDark; break;
                case prefix + "ControlLight": color = SystemColors.ControlLight; break;
                case prefix + "ControlLightLight": color = SystemColors.ControlLightLight; break;
                case prefix + "ControlText": color = SystemColors.ControlText; break;
                case prefix + "Desktop": color = SystemColors.Desktop; break;
                case prefix + "GradientActiveCaption": color = SystemColors.GradientActiveCaption; break;
                case prefix + "GradientInactiveCaption": color = SystemColors.GradientInactiveCaption; break;
                case prefix + "GrayText": color = SystemColors.GrayText; break;
                case prefix + "Highlight": color = SystemColors.Highlight; break;
                case prefix + "HighlightText": color = SystemColors.HighlightText; break;
                case prefix + "HotTrack": color = SystemColors.HotTrack; break;
                case prefix + "InactiveBorder": color = SystemColors.InactiveBorder; break;
                case prefix + "InactiveCaption": color = SystemColors.InactiveCaption; break;
                case prefix + "InactiveCaptionText": color = SystemColors.InactiveCaptionText; break;
                case prefix + "Info": color = SystemColors.Info; break;
                case prefix + "InfoText": color = SystemColors.InfoText; break;
                case prefix + "Menu": color = SystemColors.Menu; break;
                case prefix + "MenuBar": color = SystemColors.MenuBar; break;
                case prefix + "MenuHighlight": color = SystemColors.MenuHighlight; break;
                case prefix + "MenuText": color = SystemColors.MenuText; break;
                case prefix + "ScrollBar": color = SystemColors.ScrollBar; break;
                case prefix + "Window": color = SystemColors.Window; break;
                case prefix + "WindowFrame": color = SystemColors.WindowFrame; break;
                case prefix + "WindowText": color = SystemColors.WindowText; break;
            }
            // Alpha is dropped. For a color of 240,240,240, ToHex gives "F0F0F0", which is
            // returned as 15790320, and the caller formats it back to "#F0F0F0". Values come from
            // the running machine's current system colors.
            String rgb = String.Format("{0},{1},{2}", color.R, color.G, color.B);
            return Convert.ToInt32(ToHex(rgb), 16);
        }

        private static void LoadColors()
        {
            // The table is assigned before the file is read, so if reading throws, later calls see
            // a partial table and do not reload it.
            Colors = new Hashtable();
            Boolean inSection = false;
            String fileName = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\ConvertHTML.config";
            StreamReader reader = new StreamReader(fileName, Encoding.GetEncoding("utf-8"));
            try
            {
                String line = reader.ReadLine();
                while (line != null)
                {
                    if (!IsComment(line))
                    {
                        // The section header is matched after trimming and without regard to case.
                        if ("[color.net]".Equals(line.Trim().ToLower()))
                        {
                            inSection = true;
                        }
                        else
                        {
                            // Lines before the section are ignored, and the first line after it
                            // that begins with "[" stops the reading.
                            if (inSection && line.Trim().IndexOf("[") == 0)
                            {
                                break;
                            }
                            if (inSection)
                            {
                                // "Red = 255,0,0" is stored as key "red" with value "FF0000".
                                // Lines with no "=" or with more than one are skipped.
                                String[] parts = line.Trim().Split('=');
                                if (parts.Length == 2)
                                {
                                    Colors[parts[0].Trim().ToLower()] = ToHex(parts[1].Trim());
                                }
                            }
                        }
                    }
                    line = reader.ReadLine();
                }
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Blank lines and lines starting with "#", ";" or "//" are treated as comments.
        /// </summary>
        private static Boolean IsComment(String line)
        {
            String trimmed = line.Trim();
            if (trimmed.Length == 0)
            {
                return true;
            }
            if (trimmed.IndexOf("#") == 0 || trimmed.IndexOf(";") == 0 || trimmed.IndexOf("//") == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// "255,128,0" gives "FF8000". Input without exactly three parts gives "", a non-numeric
        /// part throws, and 256 becomes "100", so the result is longer than six digits.
        /// </summary>
        private static String ToHex(String rgb)
        {
            String result = "";
            String[] parts = rgb.Split(',');
            if (parts.Length == 3)
            {
                result = String.Format("{0}{1}{2}",
                    int.Parse(parts[0]).ToString("X2"),
                    int.Parse(parts[1]).ToString("X2"),
                    int.Parse(parts[2]).ToString("X2"));
            }
            return result;
        }

        private static Boolean IsNumeric(String value)
        {
            double number;
            return double.TryParse(value, NumberStyles.Any, null, out number);
        }
    }
}
