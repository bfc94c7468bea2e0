/*
 * Builds a companion label for a field whose "caption" property points into a binary file as
 * "file":hexoffset. OnPropertyParsed acts only until AssociatedLabel is set, so only the first
 * such reference is used. ReadLabelData seeks to the offset, reads alignment, font and caption
 * fields at fixed positions, and stores them in the label's Properties for LabelRenderer.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ConvertHTML.Controls;
using HtmlRenderers;
using PropertyFiles;

namespace FormResources
{
    class CaptionFieldHandler : ControlModel
    {
        /// <summary>
        /// Byte offsets from the record start of the alignment pair and of the font block.
        /// </summary>
        private const int AlignmentOffset = 24;
        private const int FontFlagsOffset = 50;

        public CaptionFieldHandler(IControl parent, string basePath) : base(parent, basePath) { }

        protected override void OnPropertyParsed(string[] pair)
        {
            try
            {
                if (AssociatedLabel == null)
                {
                    if (!"caption".Equals(pair[0].Trim().ToLower())) return;
                    ReadLabelData(pair[1].Trim());
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the control name, then rethrown to the caller.
                Logging.ErrorLogger.Write("ImControl.customFunction", ex, string.Format("name:{0}", GetName()));
                throw ex;
            }
        }

        private void ReadLabelData(string reference)
        {
            // Only a quote followed by a colon marks a file reference, e.g. "res.bin":1A0 gives
            // path BasePath + res.bin and offset 0x1A0 (416).
            if (reference.IndexOf("\":") < 0) return;

            string[] parts = reference.Split(new Char[] { ':' });
            string path = BasePath + parts[0].Replace("\"", "");
            if (!File.Exists(path)) return;

            // The label is attached before the file is read, so a read failure still leaves
            // AssociatedLabel set, with no properties.
            ControlNode label = new ControlNode(Parent, Parent.GetPath());
            label.SetControlType(ControlTypes.ControlType.Label);
            label.SetId("lbl_" + GetId());
            label.Renderer = new LabelRenderer(label);
            AssociatedLabel = label;

            int offset = Convert.ToInt32(parts[1], 16);
            FileStream stream;
            stream = File.OpenRead(path);
            try
            {
                stream.Seek(offset, SeekOrigin.Begin);
                BinaryReader reader = new BinaryReader(stream);
                // The size field is read and discarded; the explicit seeks below fix the field
                // positions whatever it holds.
                reader.ReadInt32(); // dwPFSize
                stream.Seek(offset + AlignmentOffset, SeekOrigin.Begin);
                Int16 alignment = reader.ReadInt16();
                Int16 alignv = reader.ReadInt16();
                reader.ReadInt32(); // dwReserved_1
                stream.Seek(offset + FontFlagsOffset, SeekOrigin.Begin);
                Int16 flg = reader.ReadInt16();
                Int16 weight = reader.ReadInt16();
                Int32 size1 = reader.ReadInt32();
                // Size is stored times 10000, e.g. 90000 becomes 9.
                float size2 = size1 / (float)10000;
                Int32 nByte = (int)reader.ReadByte();
                // Font name is a one-byte length followed by that many Shift JIS bytes.
                string name = Encoding.GetEncoding("shift_jis").GetString(reader.ReadBytes(nByte));
                Int16 font3d = reader.ReadInt16();
                Int32 forecolor = reader.ReadInt32();
                Int16 position = reader.ReadInt16();
                Int16 width = reader.ReadInt16();
                Int16 spacing = reader.ReadInt16();
                Int32 dataSize = reader.ReadInt32();
                string caption = "";
                // Caption is UTF-16 text of dataSize minus 2 bytes, read only when width is
                // positive; the last two bytes are not read.
                if (width > 0 && dataSize > 2)
                    caption = Encoding.GetEncoding("Unicode").GetString(reader.ReadBytes(dataSize - 2));

                label.Properties["alignment"] = alignment.ToString();
                label.Properties["alignv"] = alignv.ToString();
                FontSettings font = new FontSettings();
                font.Values["name"] = name;
                // Style flags are bit masks on flg (0x2000 italic, 0x4000 underline, 0x8000
                // strikethrough); the stored values are the masked ints, not booleans.
                font.Values["underline"] = flg & 0x4000;
                font.Values["weight"] = weight;
                font.Values["italic"] = flg & 0x2000;
                font.Values["strikethrough"] = flg & 0x8000;
                font.Values["size"] = size2.ToString("N");
                font.Values["font3d"] = font3d;
                label.Properties["forecolor"] = forecolor;
                label.Properties["font"] = font;
                label.Properties["position"] = position;
                // Width is scaled by ScaleFactor; the other numeric fields are stored as read.
                label.Properties["width"] = width * ScaleFactor;
                label.Properties["spacing"] = spacing;
                label.Properties["caption"] = caption;
            }
            finally
            {
                stream.Close();
            }
        }
    }
}
