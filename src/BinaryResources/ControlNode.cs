/*
 * Holds one control parsed from form designer code. Property lines are split into a name and a
 * value, and ApplyProperty turns known properties such as location, size, font, columns and list
 * items into entries of a single attribute table. Location and size are stored as written, then
 * shifted or shrunk by multiples of Scale depending on the control type and its parent. The
 * getters read the table back, dividing positional values by Scale. Parent, depth and children
 * link nodes into a tree, and HTML, CSS and script come from a render object that StyleFactory
 * creates lazily.
 */
namespace BinaryResources {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using ConvertHTML.Controls;
    using HtmlRenderers;
    using PropertyContracts;
    using PropertyStores;
    using RenderContracts;
    using ControlType = ConvertHTML.Controls.ControlTypes.ControlType;

    /// <summary>
    /// Represents a control read from the form designer code.
    /// </summary>
    internal class ControlNode : IControl
		{
		public const int NoneValue = 0;

		public const int ParagraphKind = 10;

		public const int FirstIndex = 1;

		public const int SidebarWidth = 15;

		#region Public Variables
		/// <summary>
		/// SetAttribute lowercases every key and the getters lowercase their lookup key, so "Left"
		/// and "left" share one entry. Values are parsed strings, ints written by
		/// AdjustForContainer, or a FontDescriptor under "font".
		/// </summary>
		public Hashtable Attributes = new Hashtable();

		/// <summary>
		/// The scale factor
		/// </summary>
		public int Scale = 1;

		/// <summary>
		/// The child controls
		/// </summary>
		public List<IControl> Children = new List<IControl>();

		public string TypeName;

		public ControlType Kind;

		public string Name;

		public string Id;

		/// <summary>
		/// Depth is 0 for a node created without a parent, otherwise one more than the parent's
		/// depth at the moment the parent is assigned. It is not refreshed if the parent later
		/// moves, and it keeps its old value when the parent is set to null.
		/// </summary>
		public int Depth;

		public IControl Parent;

		/// <summary>
		/// Styles is created by StyleFactory on the first SetControlType or GetRenderer call.
		/// </summary>
		public IRenderInfo Styles;

		public string BasePath;

		public IControl AssociatedLabel;

		#endregion

		#region Constructor               
		public ControlNode( IControl parent, string basePath)
		{
		   this.Parent = parent;
		   this.BasePath = basePath;
		   if(parent!=null)
		   {
		      this.Depth = parent.GetDepth()+1;
		   }
		}
		#endregion

		#region Public Properties                             
		public IControl GetParent()
		{
		   return this.Parent; 
		}

		/// <summary>
		/// Assigning a parent also recomputes Depth; AddChild calls this for the child it adds.
		/// </summary>
		public void SetParent(IControl parent)
		{
		   this.Parent = parent;
		   if(parent!=null)
		   {
		     this.Depth = parent.GetDepth()+1;
		   }
		}

		public string GetPath()
		{
		   return this.BasePath; 
		}

		public void SetTypeName(string typeName)
		{
			this.TypeName = typeName;
		}

		public string GetId()
		{
		   return this.Id; 
		}

		public void SetId(string id)
		{
			this.Id = id;
		}

		public string GetName()
		{
		   return this.Name; 
		}

		public void SetName( string name)
		{
			this.Name = name;
		}

		public ControlType GetControlType()
		{
		   return this.Kind; 
		}

		/// <summary>
		/// The render object is created only on the first call, after Kind is set, so a later type
		/// change keeps the render object created then.
		/// </summary>
		public void SetControlType(ControlType kind)
		{
		   this.Kind = kind;
			if (this.Styles == null)
			{
				this.Styles = StyleFactory.CreateElement(this);
			}
		}

		public int GetDepth()
		{
		   return this.Depth; 
		}

		public void SetScale(int scale)
		{
		   this.Scale = scale;
		}

		public int GetScale()
		{
		   return this.Scale; 
		}

        /// <summary>
        /// The line is split at the first '=' only, so a value that itself contains '=' stays
        /// whole. For example, "Text = a=b" gives "Text " and " a=b", both untrimmed. The reader is
        /// not used here, and ApplyOcxState passes null for it.
        /// </summary>
        public virtual void LoadProperties(StreamReader reader, string line)
        {
            char[] separators = new char[1];
            separators[0] = '=';
            string[] parts = line.Split(separators, 2);
            if (parts.Length == 2)
            {
                this.PreparePropertyParts(parts);
                this.ApplyPropertyParts(parts);
                return;
            }
            Console.WriteLine("Skip {0}:{1}\n", this.GetName(), line);
        }

		/// <summary>
		/// Names are matched exactly and case-sensitively. "Controls_Add" is recognised and
		/// ignored, and every unlisted name is stored by ApplyDefault.
		/// </summary>
		public virtual void ApplyProperty(string name, string value)
		{
			switch (name)
			{
				case "BackColor":
				case "ForeColor":
					this.ApplyColor(name, value);
					return;
				case "Columns_AddRange":
					this.ApplyColumns(name, value);
					return;
				case "Items_AddRange":
					this.ApplyItems(name, value);
					return;
				case "Location":
					this.ApplyLocation(name, value);
					return;
				case "ClientSize":
				case "Size":
					this.ApplySize(name, value);
					return;
				case "Font":
					this.ApplyFont(name, value);
					return;
				case "OcxState":
					this.ApplyOcxState(name, value);
					return;
				case "Controls_Add":
					break;
				default:
					this.ApplyDefault(name, value);
					break;
			}
        }

		private void ApplyColor(string name, string value)
		{
		   this.SetAttribute(name, ColorResolver.ResolveColor(value));
		}

		/// <summary>
		/// The designer wrapper is stripped, leaving only comma-separated column names, which are
		/// stored as columns0, columns1 and so on. For example, "New
		/// System.Windows.Forms.ColumnHeader() {Me.ColA, Me.ColB}" becomes " ColA, ColB", giving
		/// columns0 = ColA and columns1 = ColB.
		/// </summary>
		private void ApplyColumns(string name, string value)
		{
		   string text = value.Replace(")", "");
		   text = text.Replace("New System.Windows.Forms.ColumnHeader", "");
		   text = text.Replace("(", "");
		   text = text.Replace("{", "");
		   text = text.Replace("}", "");
		   text = text.Replace("Me.", "");
		   text = text.Replace("\"", "");
	        char[] separators = new char[1];
	        separators[0] = ',';
	        string[] columns = text.Split(separators);
	        for (int i = 0; i < columns.Length; i++)
	        {
	            string key = string.Format("Columns{0}", i);
	            this.SetAttribute(key, columns[i].Trim());
	        }
		}

		/// <summary>
		/// For example, 'New Object() {"A", "B"}' becomes "A, B" and adds "A" and "B" to Items. On
		/// a node that is not a ListControlNode the cast throws, the error is logged with the
		/// control name, and no items are added.
		/// </summary>
		private void ApplyItems(string name, string value)
		{
		   string text = value.Replace("New Object() {", "");
		   text = text.Replace("}", "");
		   text = text.Replace("(", "");
		   text = text.Replace(")", "");
		   text = text.Replace("\"", "");
		   try
	    {
		    ListControlNode list;
		    char[] separators = new char[1];
		    separators[0] = ',';
		    string[] items = text.Split(separators);
	        list = (ListControlNode) this;
	        for (int i = 0; i < items.Length; i++)
	        {
				list.Items.Add(items[i].Trim());
	        }
	    }
	    catch (Exception exception)
	    {
	        Logging.ErrorLogger.Write("PropertyItemsAddRange", exception, string.Format("name:{0}", this.GetName()));
	    }
		}

		/// <summary>
		/// The value "New System.Drawing.Point(x, y)" becomes left and top. A value that does not
		/// split into exactly two parts is ignored.
		/// </summary>
		private void ApplyLocation(string name, string value)
		{
			string text = value.Replace("New System.Drawing.Point(", "");
			text = text.Replace(")", "").Trim();
			char[] separators = new char[1];
			separators[0] = ',';
			string[] parts = text.Split(separators);
			if (parts.Length == 2)
			{
				this.SetAttribute("Left", parts[0].Trim());
				this.SetAttribute("Top", parts[1].Trim());
				this.AdjustLocation();
			}
		}

		/// <summary>
		/// For a Frame, a positive left is pulled back by 2 * Scale before any Page offset is
		/// applied.
		/// </summary>
		private void AdjustLocation()
		{
			if (this.GetControlType() == ControlType.Frame)
			{
				int left = this.GetLeft();
				if (left > 0)
				{
					left -= 2 * this.Scale;
					string text = string.Format("{0}", left);
					this.SetAttribute("Left", text);
				}
			}
			this.AdjustForContainer();
		}

		/// <summary>
		/// Inside a Page parent, the control moves 2 * Scale right and down. For example, with
		/// Scale 1, a Frame at "10, 20" on a Page goes from left 10 to 8 and back to 10, and from
		/// top 20 to 22.
		/// </summary>
		private void AdjustForContainer()
		{
			if (this.Parent != null && this.Parent.GetControlType() == ControlType.Page)
			{
				int top = this.GetTop();
				this.SetAttribute("Top", top + 2 * this.Scale);
				int left = this.GetLeft();
				this.SetAttribute("Left", left + 2 * this.Scale);
			}
		}

		/// <summary>
		/// Size and ClientSize both land in width and height; the name argument is not used.
		/// </summary>
		private void ApplySize(string name, string value)
		{
			string text = value.Replace("New System.Drawing.Size(", "");
			text = text.Replace(")", "").Trim();
			char[] separators = new char[1];
			separators[0] = ',';
			string[] parts = text.Split(separators);
			if (parts.Length == 2)
			{
				this.SetAttribute("Width", parts[0].Trim());
				this.SetAttribute("Height", parts[1].Trim());
				this.AdjustSize();
			}
		}

		/// <summary>
		/// The size shrinks by 6 * Scale per dimension. Tab and Frame lose this on both width and
		/// height, the types in IsWidthAdjusted only on width, and other types are unchanged. A
		/// dimension of 0 or less is left alone. For example, with Scale 1, a Frame of "100, 50"
		/// becomes 94 by 44.
		/// </summary>
		private void AdjustSize()
		{
			string text;
			if (this.GetControlType() == ControlType.Tab)
			{
				int width = this.GetWidth();
				if (width > 0)
				{
					width -= 6 * this.Scale;
					text = string.Format("{0}", width);
					this.SetAttribute("width", text);
				}
				int height = this.GetHeight();
				if (height > 0)
				{
					height -= 6 * this.Scale;
					text = string.Format("{0}", height);
					this.SetAttribute("height", text);
				}
			}
			else if (this.GetControlType() == ControlType.Frame)
			{
				int width = this.GetWidth();
				if (width > 0)
				{
					width -= 6 * this.Scale;
					text = string.Format("{0}", width);
					this.SetAttribute("width", text);
				}
				int height = this.GetHeight();
				if (height > 0)
				{
					height -= 6 * this.Scale;
					text = string.Format("{0}", height);
					this.SetAttribute("height", text);
				}
			}
			else if (this.IsWidthAdjusted())
			{
				int width = this.GetWidth();
				if (width > 0)
				{
					width -= 6 * this.Scale;
					text = string.Format("{0}", width);
					this.SetAttribute("width", text);
				}
			}
		}

		private bool IsWidthAdjusted()
		{
			switch (this.GetControlType())
			{
				case ControlType.TextBox:
				case ControlType.ImText:
				case ControlType.ImNumber:
				case ControlType.ImDate:
				case ControlType.ImMask:
				case ControlType.ImTime:
				case ControlType.ImPostal:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// After "System.Drawing.FontStyle)," is removed, the value must split into exactly six
		/// comma-separated parts. Part 0 holds the family, part 1 the size with '!' removed, and
		/// part 2 the style flags. Any other shape leaves the font unset.
		/// </summary>
		private void ApplyFont(string name, string value)
		{
			string text = value.Replace("System.Drawing.FontStyle),", "");
			char[] separators = new char[1];
			separators[0] = ',';
			string[] parts = text.Split(separators);
			if (parts.Length == 6)
			{
				string fontName = parts[0].Replace("System.Drawing.Font(", "");
				fontName = fontName.Replace("New", "");
				fontName = fontName.Replace("\"", "").Trim();
				string size = parts[1].Replace("!", "");
				// Bold maps to weight 700 and anything else to 400. Italic, strikeout and
				// underline become the strings "True" or "False".
				string weight = "400";
				if (parts[2].IndexOf(".Bold") >= 0)
				{
					weight = "700";
				}
				string italic = "False";
				if (parts[2].IndexOf(".Italic") >= 0)
				{
					italic = "True";
				}
				string strikethrough = "False";
				if (parts[2].IndexOf(".Strikeout") >= 0)
				{
					strikethrough = "True";
				}
				string underline = "False";
				if (parts[2].IndexOf(".Underline") >= 0)
				{
					underline = "True";
				}
				FontDescriptor font = new FontDescriptor();
				font.Values["name"] = fontName;
				font.Values["size"] = size;
				font.Values["weight"] = weight;
				font.Values["underline"] = underline;
				font.Values["italic"] = italic;
				font.Values["strikethrough"] = strikethrough;
				this.SetAttribute("font", font);
			}
		}

		/// <summary>
		/// The value is rewritten into a short property line and fed back through LoadProperties
		/// with a null reader. For example, 'CType(resources.GetObject("Grid1.OcxState"),
		/// System.Windows.Forms.AxHost.State)' splits into two parts. Adding 11 skips 'GetObject('
		/// plus the opening quote, the text up to ".OcxState" is "Grid1", and the new line is
		/// "OcxState = Grid1.OcxState". A value without exactly one comma is ignored.
		/// </summary>
		private void ApplyOcxState(string name, string value)
		{
		   char[] separators = new char[1];
		   separators[0] = ',';
		   string[] parts = value.Split(separators);
		   if (parts.Length == 2)
		   {
		       int end = parts[0].IndexOf(".OcxState");
		       if (end >= 0)
		       {
		           int start = parts[0].IndexOf("GetObject(");
		           if (start >= 0)
		           {
		               start += 11;
		               string state = parts[0].Substring(start, end - start) + ".OcxState";
		               this.LoadProperties(null, string.Format("{0} = {1}", name, state));
		           }
		       }
		   }
		}

		/// <summary>
		/// Quotes are removed anywhere in the value, not only at its ends. A "Name" property also
		/// sets the node's Name.
		/// </summary>
		private void ApplyDefault(string name, string value)
		{
		   string text = value.Replace("\"", "").Trim();
		   this.SetAttribute(name, text);
		   if (name.Equals("Name"))
		   {
		       this.SetName(text);
		   }
		}

		#endregion

		#region Protected Methods                          
		/// <summary>
		/// LoadProperties calls PreparePropertyParts first and then ApplyPropertyParts, passing the
		/// untrimmed name and value. Both do nothing in this class, so a parsed line only takes
		/// effect through a subclass override.
		/// </summary>
		protected virtual void ApplyPropertyParts(string[] parts)
		{
		}

		protected virtual void PreparePropertyParts(string[] parts)
		{
		}

		public void ClearState()
		{
		}
		#endregion

		#region Public Methods                              
		/// <summary>
		/// Get the Width
		/// </summary>
		/// <returns>The Width value</returns>
		public virtual int GetWidth()
		{
			// The "width" entry is used if present, otherwise "clientwidth". Either is divided by
			// Scale, and the result is 0 when neither exists.
			if (this.Attributes.ContainsKey("width"))
			{
				return this.GetPixelAttribute("width");
			}
			return this.GetPixelAttribute("clientwidth");
		}

		/// <summary>
		/// Get the Height
		/// </summary>
		/// <returns>The Height value</returns>
		public virtual int GetHeight()
		{
			if (this.Attributes.ContainsKey("height"))
			{
				return this.GetPixelAttribute("height");
			}
			return this.GetPixelAttribute("clientheight");
		}

		/// <summary>
		/// Get the Top
		/// </summary>
		/// <returns>The Top value</returns>
		public virtual int GetTop()
		{
			if (this.Attributes.ContainsKey("top"))
			{
				return this.GetPixelAttribute("top");
			}
			return 0;
		}

		/// <summary>
		/// Get the Left
		/// </summary>
		/// <returns>The Left value</returns>
		public virtual int GetLeft()
		{
			if (this.Attributes.ContainsKey("left"))
			{
				return this.GetPixelAttribute("left");
			}
			return 0;
		}

		/// <summary>
		/// Determines whether Visible
		/// </summary>
		/// <returns>The value indicating whether Visible</returns>
		public virtual bool IsVisible()
		{
			// A control is visible unless a "visible" entry exists. If it does, the entry must
			// contain the case-sensitive text "True", so "true" reads as hidden.
			string text = "";
			if (this.Attributes.ContainsKey("visible"))
			{
				text = this.Attributes["visible"].ToString();
			}
			else
			{
				return true;
			}
			return text.IndexOf("True") >= 0;
		}

		/// <summary>
		/// Get the displayed text
		/// </summary>
		/// <returns>The text value</returns>
		public virtual string GetText()
		{
			string text = "";
			// One of three text sources is picked by Kind. In this class all three read the "text"
			// attribute, so they differ only where a subclass overrides GetCaptionText or
			// GetFormatText. A Kind not listed yields "".
			switch (this.Kind)
			{
			case ControlType.Form:
				text = this.GetCaptionText();
				break;
			case ControlType.UserControl:
				text = this.GetCaptionText();
				break;
			case ControlType.PictureBox:
				text = this.GetCaptionText();
				break;
			case ControlType.Label:
				text = this.GetCaptionText();
				break;
			case ControlType.TextBox:
				text = this.GetTextAttribute();
				break;
			case ControlType.CommandButton:
				text = this.GetCaptionText();
				break;
			case ControlType.ComboBox:
				text = this.GetTextAttribute();
				break;
			case ControlType.CheckBox:
				text = this.GetCaptionText();
				break;
			case ControlType.OptionButton:
				text = this.GetCaptionText();
				break;
			case ControlType.Frame:
				text = this.GetCaptionText();
				break;
			case ControlType.Tab:
				text = this.GetCaptionText();
				break;
			case ControlType.Spread:
				text = this.GetCaptionText();
				break;
			case ControlType.ImText:
				text = this.GetFormatText();
				break;
			case ControlType.ImNumber:
				text = this.GetFormatText();
				break;
			case ControlType.ImDate:
				text = this.GetFormatText();
				break;
			case ControlType.ImMask:
				text = this.GetTextAttribute();
				break;
			case ControlType.ImTime:
				text = this.GetFormatText();
				break;
			case ControlType.ImPostal:
				text = this.GetTextAttribute();
				break;
			}
			return text;
		}

		/// <summary>
		/// Gets the child controls ordered by tab index
		/// </summary>
		/// <returns>The list containing the children</returns>
		public virtual List<IControl> GetChildren()
		{
		   // Children are ordered by ascending numeric TabIndex, and children with equal index
		   // keep insertion order. A missing or non-numeric TabIndex counts as -1 and sorts first;
		   // for example, values 2, none and 0 give the order none, 0, 2. With zero or one child
		   // the Children list itself is returned, not a copy.
		   if(this.Children.Count<=1)
		   {
				return this.Children;
			}
			Hashtable hashtable = new Hashtable();
			List<int> tabIndexes = new List<int>();
			List<IControl> controls;
			List<IControl> sorted = new List<IControl>();
			try
			{
				foreach(IControl child in this.Children)
				{
					string value = child.GetStringAttribute("TabIndex");
					if (!this.IsNumeric(value))
					{
						value = "-1";
					}
					int tabIndex = int.Parse(value);
					if (!hashtable.ContainsKey(tabIndex))
					{
						controls = new List<IControl>();
						tabIndexes.Add(tabIndex);
					}
					else
					{
						controls = (List<IControl>)hashtable[tabIndex];
					}
					controls.Add(child);
					hashtable[tabIndex] = controls;
				}
				tabIndexes.Sort();
				foreach(int key in tabIndexes)
				{
					controls = (List<IControl>)hashtable[key];
					foreach(IControl control in controls)
					{
						sorted.Add(control);
					}
				}
			}
			catch (Exception exception)
			{
				Logging.ErrorLogger.Write("GetChilds", exception, string.Format("name:{0}", this.GetName()));
				throw;
			}
		    return sorted;
		}

		/// <summary>
		/// The child's parent becomes the argument, which need not be this node, but the child is
		/// always added to this node's list.
		/// </summary>
		public void AddChild(IControl parent, IControl child)
		{
			child.SetParent(parent);
			this.Children.Add(child);
		}

		public virtual IRenderInfo GetRenderer()
		{
			if (this.Styles == null)
			{
				this.Styles = StyleFactory.CreateElement(this);
			}
			return this.Styles;
		}

		public virtual IControl GetLabel()
		{
			return this.AssociatedLabel;
		}

		public virtual string GetTagName()
		{
			return "";
		}

		/// <summary>
		/// Gets Font
		/// </summary>
		/// <returns>The Font</returns>
		public virtual IPropertyReader GetFont()
		{
			FontDescriptor font = null;
			if (this.Attributes.ContainsKey("font"))
			{
				try
				{
					font = (FontDescriptor)this.Attributes["font"];
				}
				catch (Exception exception)
				{
					Logging.ErrorLogger.Write("GetFont", exception, string.Format("name:{0}", this.GetName()));
				}
			}
			return font;
		}

		public virtual string GetHtml()
		{
			return this.GetRenderer().GetHtml();
		}

		/// <summary>
		/// Styles is read directly, so SetControlType or GetRenderer must have created it first.
		/// </summary>
		public virtual string GetCss()
		{
			return this.Styles.GetCss();
		}

		/// <summary>
		/// This method returns the script of the control and its children
		/// </summary>
		/// <returns>The String</returns>
		public virtual string GetScript()
		{
			// Only a Tab adds code of its own: a jQuery UI tabs() call on the list under its
			// element. Children follow in insertion order, not tab order, each adding its own
			// script recursively.
			StringBuilder stringBuilder = new StringBuilder();
			if (this.Kind == ControlType.Tab)
			{
				stringBuilder.Append(string.Format("    $('#{0} > ul').tabs();{1}", this.Id, Environment.NewLine));
			}
			foreach (IControl child in this.Children)
				{
					stringBuilder.Append(child.GetScript());
				}
		    return stringBuilder.ToString();
		}

		protected virtual string GetCaptionText()
		{
			return this.GetTextAttribute();
		}

		protected virtual string GetFormatText()
		{
			return this.GetTextAttribute();
		}

		/// <summary>
		/// Get the InputText
		/// </summary>
		/// <returns>The InputText value</returns>
		protected virtual string GetTextAttribute()
		{
			return this.GetStringAttribute("text");
		}

		/// <summary>
		/// Gets Attribute property. Provides the property to retrieve attribute value. 
		/// </summary>
		/// <param name = "key">The attribute key.</param>
		/// <returns>The string containing Attribute</returns>
		public virtual string GetStringAttribute( string key)
		{
			string text = "";
			if (this.Attributes.ContainsKey(key.ToLower()))
			{
				text = this.Attributes[key.ToLower()].ToString().Replace("\"", "");
			}
			return text;
		}

		/// <summary>
		/// Get the Value
		/// </summary>
		/// <param name = "key">The attribute key.</param>
		/// <returns>The Value value</returns>
		public virtual int GetIntAttribute( string key)
		{
			try
			{
				if (this.Attributes.ContainsKey(key.ToLower()))
				{
					int value = this.ParseLeadingInt(this.Attributes[key.ToLower()].ToString());
					return value;
				}
			}
			catch (Exception exception)
			{
				Logging.ErrorLogger.Write("GetPropertyIntValue", exception, this.Attributes[key.ToLower()].ToString());
				throw;
			}
			return 0;
		}

		/// <summary>
		/// Parses the leading number of a value
		/// </summary>
		/// <param name = "text">The string value</param>
		/// <returns>The Int32 value</returns>
		private int ParseLeadingInt( string text)
		{
			// When the text has more than one space-separated token, only the first is used, so
			// "12 34" gives 12 and a non-numeric token gives 0. A token such as "2.5" passes
			// IsNumeric but makes int.Parse throw; GetIntAttribute logs the error and rethrows it.
			int value = 0;
			string number = text;
			char[] separators = new char[1];
			separators[0] = ' ';
			string[] parts = text.Split(separators);
			if (parts.Length > 1)
			{
				number = parts[0].Trim();
			}
			if (this.IsNumeric(number))
			{
				value = int.Parse(number);
			}
			return value;
		}

		/// <summary>
		/// Returns a value indicating whether Number
		/// </summary>
		/// <param name = "text">The string value</param>
		/// <returns>True if Number; otherwise, False.</returns>
		private bool IsNumeric( string text)
		{
			double number;
			// NumberStyles.Any with the current culture accepts decimals, signs and thousands
			// separators, which is wider than the int.Parse calls that follow.
			return double.TryParse(text, NumberStyles.Any, null, out number);
		}

		/// <summary>
		/// Get the PixelValue
		/// </summary>
		/// <param name = "key">The attribute key.</param>
		/// <returns>The PixelValue value</returns>
		public virtual int GetPixelAttribute( string key)
		{
			try
			{
				if (this.Attributes.ContainsKey(key.ToLower()))
				{
					// Integer division truncates: with Scale 15, "300" and "310" both give 20. A
					// value that is not a plain integer throws; the error is logged and rethrown.
					int value = int.Parse(this.Attributes[key.ToLower()].ToString()) / this.Scale;
					return value;
				}
			}
			catch (Exception exception)
			{ 
				Logging.ErrorLogger.Write("GetPropertyPixelValue", exception, this.Attributes[key.ToLower()].ToString());
				throw;
			}
			return 0;
		}

		/// <summary>
		/// Determines whether True
		/// </summary>
		/// <param name = "key">The attribute key.</param>
		/// <returns>The value indicating whether True</returns>
		public virtual bool GetBoolAttribute( string key)
		{
			string text = "";
			if (this.Attributes.ContainsKey(key.ToLower()))
			{
				text = this.Attributes[key.ToLower()].ToString();
			}
			// The test is a case-sensitive search for "True", so "true" or a missing key read as
			// false.
			return text.IndexOf("True") >= 0;
		}

		/// <summary>
		/// This method returns the Object
		/// </summary>
		/// <param name = "key">The attribute key.</param>
		/// <returns>The Object value</returns>
		public virtual object GetObjectAttribute( string key)
		{
			if (this.Attributes.ContainsKey(key.ToLower()))
			{
				return this.Attributes[key.ToLower()];
			}
			return null;
		}

		/// <summary>
		/// Set the attribute
		/// </summary>
		/// <param name="key">The attribute key.</param>
		/// <param name="value">The attribute value.</param>
		public virtual void SetAttribute(string key, object value)
		{
			// A second write to the same lowercased key replaces the first.
			this.Attributes[key.ToLower()] = value;
		}
		#endregion
	}
}
