/*
 * Reads one control's block from a form description into a tree of controls. LoadProperties
 * consumes lines until the matching "End". A nested "Begin" creates a child that reads its own
 * block, "BeginProperty" blocks become font or column objects, and "key = value" lines land in a
 * lowercase-keyed Properties table. ApplyProperty rewrites some values as they arrive: it adds an
 * index suffix to the id, trims widths and heights of 3-D kinds, wraps negative lefts under a Tab
 * and loads resource captions. Typed getters then read the table, dividing sizes by ScaleFactor to
 * get pixels. HTML and CSS go through the Renderer, which only exists once LoadProperties has
 * started.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ConvertHTML.Controls;
using System.Collections;

namespace FormResources
{
    /// <summary>
    /// Base node of the control tree: parsed properties, parent link, depth and children in file
    /// order.
    /// </summary>
    abstract class ControlModel : IControl
    {
        public const int ModeNone = 0;
        public const int ModeOffset = 10;
        public const int ModeStart = 1;
        /// <summary>
        /// Default pixel divisor: with 15, a stored width of 1500 reads back as 100 pixels.
        /// </summary>
        public const int ModeTwips = 15;

        public string TypeName = null;
        public ControlTypes.ControlType Kind = ControlTypes.ControlType.Form;
        public string Name = null;
        public string ClientId = null;
        public int ScaleFactor = ModeTwips;
        /// <summary>
        /// Values are the trimmed text after '=', quotes kept, or FontSettings/CellValue objects
        /// from property blocks. Keys are lowercased, so every accessor here lowercases the name it
        /// is given.
        /// </summary>
        public Hashtable Properties = new Hashtable();
        /// <summary>
        /// Zero for a root; each child gets its parent's depth plus one when the parent is
        /// assigned.
        /// </summary>
        public int Depth = 0;
        public IControl Parent = null;
        public List<IControl> Children = new List<IControl>();
        /// <summary>
        /// Null until LoadProperties runs; GetHtml and GetCss dereference it.
        /// </summary>
        public RenderContracts.IRenderInfo Renderer = null;
        public string BasePath = null;
        /// <summary>
        /// Returned by GetLabel; nothing in this class assigns it.
        /// </summary>
        public IControl AssociatedLabel = null;

        /// <summary>
        /// Depth is copied from the parent once, so later depth changes of the parent do not reach
        /// this node.
        /// </summary>
        public ControlModel(IControl parent,string basePath)
        {
            Parent = parent;
            BasePath = basePath;
            if (parent != null)
            {
                Depth = parent.GetDepth() + 1;
            }
        }

        public IControl GetParent()
        {
            return Parent;
        }

        /// <summary>
        /// A null parent leaves Depth unchanged, and this node's children keep their old depths.
        /// </summary>
        public void SetParent(IControl parent)
        {
            Parent = parent;
            if (parent != null)
            {
                Depth = parent.GetDepth() + 1;
            }
        }

        public string GetPath()
        {
            return BasePath;
        }

        public void SetTypeName(string typeName)
        {
            TypeName = typeName;
        }

        public string GetId()
        {
            return ClientId;
        }


        public void SetId(string id)
        {
            ClientId = id;
        }

        public string GetName()
        {
            return Name;
        }

        public void SetName(string name)
        {
            Name = name;
        }

        public ControlTypes.ControlType GetControlType()
        {
            return Kind;
        }

        public void SetControlType(ControlTypes.ControlType kind)
        {
            Kind = kind;
        }

        public int GetDepth()
        {
            return Depth;
        }

        public void SetScale(int scale)
        {
            ScaleFactor = scale;
        }

        public int GetScale()
        {
            return ScaleFactor;
        }

        /// <summary>
        /// Expects the "Begin" line of this control to have been read already. It consumes lines
        /// through the matching "End", or to end of stream. Each nested "Begin" hands the same
        /// reader to the child, which eats its own block, so this loop resumes after it. The line
        /// argument only has to be non-null for the loop to start.
        /// </summary>
        public virtual void LoadProperties(StreamReader reader, string line)
        {
            // Created before any line is read, so even an empty block has a renderer.
            Renderer = HtmlWriters.RendererFactory.CreateRenderer(this);
            while (line != null)
            {
                line = reader.ReadLine();
                if (line == null)
                {
                    break;
                }

                // An empty char array trims whitespace, so indented child headers match;
                // "BeginProperty" does not, because "Begin " requires the space.
                if (line.TrimStart(new char[0]).IndexOf("Begin ") == 0)
                {
                    // The child is added before it reads its properties, so Children keeps file
                    // order.
                    IControl child = ControlBuilder.Create(line, this);
                    Children.Add(child);
                    child.LoadProperties(reader, line);
                    continue;
                }

                // Only this level's "End" reaches here; nested ones are consumed by the children.
                if (line.Trim().Equals("End"))
                {
                    break;
                }

                if (line.Trim().IndexOf("BeginProperty ") == 0)
                {
                    ReadPropertyBlock(reader, line);
                    continue;
                }

                // Splits at the first '=' only, so "Caption = "a=b"" keeps the value "a=b" with
                // its quotes intact.
                string[] pair = line.Split(new Char[] { '=' }, 2);
                if (pair.Length == 2)
                {
                    // The raw value is stored first, so ApplyProperty can overwrite it with an
                    // adjusted one.
                    Properties[pair[0].Trim().ToLower()] = pair[1].Trim().ToString();
                    ApplyProperty(pair);
                    OnPropertyParsed(pair);
                    continue;
                }
                else
                {
                    // Lines with no '=' are logged and ignored.
                    Console.WriteLine("Skip {0}:{1}\n", GetName(), line);
                }
            }
        }

        /// <summary>
        /// Font and HeadFont blocks are stored under "font" and "headfont". For any other block
        /// name no lines are consumed here, so its inner lines return to LoadProperties and are
        /// read as this control's own properties.
        /// </summary>
        private void ReadPropertyBlock(StreamReader reader, string line)
        {
            if (line.Trim().IndexOf("BeginProperty Font") == 0)
            {
                PropertyFiles.FontSettings font = new PropertyFiles.FontSettings();
                font.ReadProperties(reader, line);
                Properties["font"] = font;
                return;
            }
            if (line.Trim().IndexOf("BeginProperty HeadFont") == 0)
            {
                PropertyFiles.FontSettings font = new PropertyFiles.FontSettings();
                font.ReadProperties(reader, line);
                Properties["headfont"] = font;
                return;
            }
            if (line.Trim().IndexOf("BeginProperty Column") == 0)
            {
                PropertyFiles.CellValue column = new PropertyFiles.CellValue();
                column.ReadProperties(reader, line);
                // The key is the second space-separated word, lowercased, e.g. "BeginProperty
                // Column01" gives "column01".
                string[] parts = line.Trim().Split(new char[]{' '});
                if (parts.Length > 1)
                {
                    // The first column block with a given name wins; later ones are still read
                    // from the stream but are discarded.
                    if (!Properties.ContainsKey(parts[1].Trim().ToLower()))
                    {
                        Properties[parts[1].Trim().ToLower()] = column;
                    }
                }
            }
        }

        /// <summary>
        /// Hook run after ApplyProperty for every key=value line; it does nothing here.
        /// </summary>
        protected virtual void OnPropertyParsed(string[] pair)
        {
        }

        /// <summary>
        /// Runs once per property line, in file order, so each rule sees only properties read
        /// earlier in the block. Index, Width, Left under a Tab and Height go through int.Parse,
        /// which throws on non-integer text.
        /// </summary>
        protected virtual void ApplyProperty(string[] pair)
        {
            string key = pair[0].Trim().ToLower();

            // Any ScaleMode line resets the divisor to ModeTwips, whatever its value.
            if ("scalemode".Equals(key))
            {
                ScaleFactor = ModeTwips;
            }

            // "txt" with Index 2 becomes "txt_2", and Index 0 leaves the id alone. A null id gives
            // "_2", because the id must be set before this line.
            if ("index".Equals(key))
            {
                int index = int.Parse(pair[1].Trim());
                if (index > 0)
                {
                    ClientId = string.Format("{0}_{1}", ClientId, index);
                }
            }

            // Uses Kind, ScaleFactor and Appearance as they stand when Width is read. With scale
            // 15, a width of 1500 becomes 1410, or 1170 for a Frame (1500 − 240 − 90).
            if ("width".Equals(key))
            {
                int width = int.Parse(pair[1].Trim());
                if(width > 0 && IsThreeDimensional())
                {
                    if (Kind == ControlTypes.ControlType.Frame)
                    {
                        width -= (ScaleFactor *16);
                        Properties[key] = string.Format("{0}",width - (ScaleFactor * 6));
                    }
                    else
                    {
                        Properties[key] = string.Format("{0}", width - (ScaleFactor * 6));
                    }
                }
            }

            // Left and height rules apply only to controls with a parent, so a root keeps its
            // height while its width can still be trimmed.
            if(Parent != null)
            {
                if (Parent.GetControlType() == ControlTypes.ControlType.Tab)
                {
                    if ("top".Equals(key))
                    {
                        int top = int.Parse(pair[1].Trim());
                        int tabHeight = Parent.GetIntAttribute("tabheight");
                    }
                    if ("left".Equals(key))
                    {
                        // A negative left under a Tab is wrapped: −74000 becomes 1000.
                        int left = int.Parse(pair[1].Trim());
                        if (left < 0)
                        {
                            left = 75000 + left;
                        }
                        Properties[key] = string.Format("{0}", left);
                    }
                }

                // With scale 15, a height of 900 becomes 885, or 690 for a Frame (900 − 150 − 60).
                if ("height".Equals(key) && IsThreeDimensional())
                {
                    int height = int.Parse(pair[1].Trim());
                    if (Kind == ControlTypes.ControlType.Frame)
                    {
                        height -= (ScaleFactor * 10);
                        Properties[key] = string.Format("{0}", height - (ScaleFactor * 4));
                    }
                    else
                    {
                        Properties[key] = string.Format("{0}", height - ScaleFactor);
                    }
                }
            }

            // Only captions holding $" are resolved from a file; the raw quoted value stays
            // otherwise.
            if ("caption".Equals(key) && pair[1].IndexOf("$\"") >= 0)
            {
                LoadCaptionResource(pair[1]);
            }
        }

        /// <summary>
        /// Parses a value shaped like $"name":hex. The file is BasePath joined directly to the
        /// name, so BasePath must end with a separator. A missing ":" after the name, or a missing
        /// file, leaves the raw caption.
        /// </summary>
        private void LoadCaptionResource(string value)
        {
            if (value.IndexOf("\":") < 0)
            {
                return;
            }
            string[] parts = value.Split(new char[] { ':' });
            parts[0] = parts[0].Replace("$", "").Trim();
            string path = this.BasePath + parts[0].Replace("\"", "");
            if (!File.Exists(path))
            {
                return;
            }
            // The hex offset is the byte position of the caption record, e.g. "1A" is 26.
            int offset = System.Convert.ToInt32(parts[1], 16);
            FileStream stream = File.OpenRead(path);
            try
            {
                stream.Seek(offset, SeekOrigin.Begin);
                BinaryReader reader = new BinaryReader(stream);
                // The record is a 4-byte little-endian length followed by that many Shift_JIS
                // bytes. A length of zero or less keeps the raw caption.
                int length = reader.ReadInt32();
                string caption = "";
                if (length > 0)
                {
                    caption = Encoding.GetEncoding("shift_jis").GetString(reader.ReadBytes(length));
                    if (caption.IndexOf("\r\n") >= 0)
                    {
                        // Line breaks become <br> so a multi-line caption keeps its layout in
                        // HTML.
                        caption = caption.Replace("\r\n", "<br>");
                    }
                    Properties["caption"] = caption;
                }
            }
            finally
            {
                stream.Close();
            }
        }

        private bool IsContainer()
        {
            if (Kind == ControlTypes.ControlType.Frame || Kind == ControlTypes.ControlType.PictureBox)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the listed kinds can count as 3-D, and only when Appearance is absent or equals 1;
        /// a TextBox with Appearance 0 keeps its full size.
        /// </summary>
        private bool IsThreeDimensional()
        {
            bool result = false;
            switch (Kind)
            {
                case ControlTypes.ControlType.PictureBox:
                case ControlTypes.ControlType.TextBox:
                case ControlTypes.ControlType.Frame:
                case ControlTypes.ControlType.Tab:
                case ControlTypes.ControlType.Spread:
                case ControlTypes.ControlType.ImText:
                case ControlTypes.ControlType.ImNumber:
                case ControlTypes.ControlType.ImDate:
                case ControlTypes.ControlType.ImMask:
                case ControlTypes.ControlType.ImTime:
                    if (!Properties.ContainsKey("appearance") || this.GetIntAttribute("Appearance") == 1)
                    {
                        result = true;
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Falls back to ClientWidth. With neither present the result is 0, which renderers treat
        /// as a zero-width control.
        /// </summary>
        public virtual int GetWidth()
        {
            if (Properties.ContainsKey("width"))
            {
                return GetPixelAttribute("width");
            }
            else
            {
                return GetPixelAttribute("clientwidth");
            }
        }

        public virtual int GetHeight()
        {
           if (Properties.ContainsKey("height"))
            {
                return GetPixelAttribute("height");
            }
            else
            {
                return GetPixelAttribute("clientheight");
            }
        }

        /// <summary>
        /// A missing Top gives 0, not the parent's offset.
        /// </summary>
        public virtual int GetTop()
        {
           if (Properties.ContainsKey("top"))
            {
                return GetPixelAttribute("top");
            }
            else
            {
                return 0;
            }
        }

        public virtual int GetLeft()
        {
           if (Properties.ContainsKey("left"))
            {
                return GetPixelAttribute("left");
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// With no Visible property the control is visible. Otherwise only a value containing
        /// "True" (case-sensitive) counts, so "False" or "0" hides it.
        /// </summary>
        public virtual bool IsVisible()
        {
            string visible = "";
            if (Properties.ContainsKey("visible"))
            {
                visible = Properties["visible"].ToString();
            }
            else
            {
                return true;
            }
            if (visible.IndexOf("True") >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks caption, text or format by kind, with quotes stripped. Kinds not listed, such as
        /// ListBox, the grids, Link or Page, return "".
        /// </summary>
        public virtual string GetText()
        {
            string text = "";

            switch (Kind)
            {
                case ControlTypes.ControlType.Form:
                    text = GetCaptionText();
                    break;
                case ControlTypes.ControlType.UserControl:
                    text = GetCaptionText();
                    break;
                case ControlTypes.ControlType.PictureBox:
                    text = GetCaptionText();
                    break;
                case ControlTypes.ControlType.Label:
                    text = GetCaptionText();
                    break;
                case ControlTypes.ControlType.TextBox:
                    text = GetTextValue();
                    break;
                case ControlTypes.ControlType.CommandButton:
                    text = GetCaptionText();
                    break;
                case ControlTypes.ControlType.ComboBox:
                    text = GetTextValue();
                    break;
                case ControlTypes.ControlType.CheckBox:
                    text = GetCaptionText();
                    break;
                case ControlTypes.ControlType.OptionButton:
                    text = GetCaptionText();
                    break;
                case ControlTypes.ControlType.Frame:
                    text = GetCaptionText();
                    break;
                case ControlTypes.ControlType.Tab:
                    text = GetCaptionText();
                    break;
                case ControlTypes.ControlType.Spread:
                    text = GetCaptionText();
                    break;
                case ControlTypes.ControlType.ImText:
                    text = GetFormatText();
                    break;
                case ControlTypes.ControlType.ImNumber:
                    text = GetFormatText();
                    break;
                case ControlTypes.ControlType.ImDate:
                    text = GetFormatText();
                    break;
                case ControlTypes.ControlType.ImMask:
                    text = GetTextValue();
                    break;
                case ControlTypes.ControlType.ImTime:
                    text = GetFormatText();
                    break;
                case ControlTypes.ControlType.ImPostal:
                    text = GetTextValue();
                    break; 
            }

            return text;
        }

        /// <summary>
        /// Sorts children by ascending TabIndex and keeps file order within equal indexes. A
        /// missing or non-numeric TabIndex counts as −1, so A(2), B(none), C(0), D(2) yields B, C,
        /// A, D. With one child or none, the live Children list itself is returned.
        /// </summary>
        public virtual List<IControl> GetChildren()
        {
            if (Children.Count <= 1)
            {
                return Children;
            }

            Hashtable groups = new Hashtable();
            List<int> tabIndexes = new List<int>();

            List<IControl> group = null;

            List<IControl> ordered = new List<IControl>();

            try
            {
                string tabIndexText = null;
                int tabIndex = 0;
                foreach (IControl child in Children)
                {
                    // A missing TabIndex comes back as "", which fails IsNumeric.
                    tabIndexText = child.GetStringAttribute("TabIndex");
                    if (!IsNumeric(tabIndexText))
                    {
                        tabIndexText = "-1";
                    }
                    // A value like "1.5" passes IsNumeric but makes int.Parse throw; the catch
                    // logs it with this control's name and rethrows.
                    tabIndex = int.Parse(tabIndexText);
                    if (!groups.ContainsKey(tabIndex))
                    {
                        group = new List<IControl>();
                        tabIndexes.Add(tabIndex);
                    }
                    else
                    {
                        group = (List<IControl>)groups[tabIndex];
                    }
                    group.Add(child);
                    groups[tabIndex] = group;
                }
                // Sorting the distinct indexes, not the children, keeps the order stable within
                // each group.
                tabIndexes.Sort();
                foreach (int index in tabIndexes)
                {
                    group = (List<IControl>)groups[index];
                    foreach (IControl child in group)
                    {
                        ordered.Add(child);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.ErrorLogger.Write("GetChilds", ex, string.Format("name:{0}",GetName()));
                throw ex;
            }
            return ordered;
        }

        /// <summary>
        /// The child records the given parent, but it is always appended to this node's list.
        /// </summary>
        public void AddChild(IControl parent, IControl child)
        {
            child.SetParent(parent);
            Children.Add(child);
        }

        public virtual RenderContracts.IRenderInfo GetRenderer()
        {
            return Renderer;
        }

        public virtual IControl GetLabel()
        {
            return AssociatedLabel;
        }

        public virtual string GetExtraText()
        {
            return "";
        }        

        /// <summary>
        /// Returns null when there is no Font block, or when "font" holds something other than
        /// FontSettings; the failed cast is logged.
        /// </summary>
        public virtual PropertyContracts.IPropertyReader GetFont()
        {
            PropertyFiles.FontSettings font = null;
            if (Properties.ContainsKey("font"))
            {
                try
                {
                    font = (PropertyFiles.FontSettings)Properties["font"];
                }
                catch (Exception ex)
                {
                    Logging.ErrorLogger.Write("GetFont", ex, string.Format("name:{0}",GetName()));
                }
            }
            return font;
        }

        /// <summary>
        /// Throws if LoadProperties was never called, since Renderer is still null.
        /// </summary>
        public virtual string GetHtml()
        {
            return Renderer.GetHtml();
        }

        public virtual string GetCss()
        {
            return Renderer.GetCss();
        }

        /// <summary>
        /// A Tab emits a tabs() call on the ul directly under its element. Children's scripts
        /// follow in file order, not TabIndex order.
        /// </summary>
        public virtual string GetScript()
        {
            StringBuilder builder = new StringBuilder();
            if (Kind == ControlTypes.ControlType.Tab)
            {
                builder.Append(string.Format("    $('#{0} > ul').tabs();{1}", ClientId, Environment.NewLine));
            }
            foreach (IControl child in Children)
            {
                builder.Append(child.GetScript());
            }
            return builder.ToString();
        }

        protected virtual string GetCaptionText()
        {
            return GetStringAttribute("caption");
        }

        protected virtual string GetFormatText()
        {
            return GetStringAttribute("format");
        }

        protected virtual string GetTextValue()
        {
            return GetStringAttribute("text");
        }

        /// <summary>
        /// Every double quote is removed, so "OK" in quotes returns OK; a missing property returns
        /// "".
        /// </summary>
        public virtual string GetStringAttribute(string name)
        {
            string value = "";
            if (Properties.ContainsKey(name.ToLower()))
            {
                value = Properties[name.ToLower()].ToString().Replace("\"", "");
            }
            return value;
        }

        /// <summary>
        /// Reads only the text before the first space, so "2 xyz" gives 2. Missing or non-numeric
        /// text gives 0, while "1.5" throws and is logged and rethrown.
        /// </summary>
        public virtual int GetIntAttribute(string name)
        {
            try
            {
                if (Properties.ContainsKey(name.ToLower()))
                {
                    int value = ParseLeadingInt(Properties[name.ToLower()].ToString());
                    return value;
                }
            }
            catch (Exception ex)
            {
                Logging.ErrorLogger.Write("GetPropertyIntValue", ex, Properties[name.ToLower()].ToString());
                throw ex;
            }
            return 0;
        }

        /// <summary>
        /// Text with no space is checked whole.
        /// </summary>
        private int ParseLeadingInt(string text)
        {
            int value = 0;

            string number = text;

            string[] parts = text.Split(new char[] { ' ' });
            if (parts.Length > 1)
            {
                number = parts[0].Trim();
            }

            if (IsNumeric(number))
            {
                value = int.Parse(number);
            }
            return value;
        }
        /// <summary>
        /// Any number style in the current culture is accepted, including decimals and group
        /// separators.
        /// </summary>
        private bool IsNumeric(string text)
        {
            double number;
            return Double.TryParse(text, System.Globalization.NumberStyles.Any, null, out number);
        }

        /// <summary>
        /// Integer division truncates: 1410 / 15 = 94 pixels. Non-integer text throws and is logged
        /// and rethrown. Stored ints from SetAttribute-style writes work through ToString.
        /// </summary>
        public virtual int GetPixelAttribute(string name)
        {
            try
            {
                if (Properties.ContainsKey(name.ToLower()))
                {
                    int value = int.Parse(Properties[name.ToLower()].ToString()) / ScaleFactor;
                    return value;
                }
            }
            catch (Exception ex)
            {
                Logging.ErrorLogger.Write("GetPropertyPixelValue", ex, Properties[name.ToLower()].ToString());
                throw ex;
            }
            return 0;
        }

        /// <summary>
        /// A missing property is false, and only text containing "True" (case-sensitive) is true.
        /// </summary>
        public virtual bool GetBoolAttribute(string name)
        { 
            string value = "";
            if (Properties.ContainsKey(name.ToLower()))
            {
                value = Properties[name.ToLower()].ToString();
            }
            if (value.IndexOf("True") >= 0)
            {
                return true;
            }
            return false;
        }

        public virtual object GetObjectAttribute(string name)
        {
            if (Properties.ContainsKey(name.ToLower()))
            {
                return Properties[name.ToLower()];
            }
            return null;
        }

        /// <summary>
        /// Overwrites any value read from the file, under the lowercased key.
        /// </summary>
        public virtual void SetAttribute(string name, object value)
        {
            Properties[name.ToLower()] = value;
        }
    }
}
