/*
 * Decodes a binary state resource for a control into a separate label control. When the "ocxstate"
 * property arrives and no label is attached yet, ReadLabelData creates the label and fetches the
 * bytes from ResxReader. It then reads alignment, font, colour, position, width, spacing and text
 * at offsets counted from a start position chosen by control kind. Each Read helper copies a
 * slice of the array and decodes it, and the results are stored as attributes of the new label.
 */
namespace BinaryResources
{
    using RenderContracts;
    using HtmlRenderers;
    using PropertyContracts;
    using PropertyStores;
    using Logging;
    using ConvertHTML.Controls;

    using System;
    using System.Text;

    /// <summary>InputManコントロールのOcxStateからラベルを読み込むクラス</summary>
    class OcxTextControl : ControlNode
    {
        private const int DefaultStartPos = 224;   // 開始位置
        /// <summary>
        /// These offsets are byte distances from the start position returned by GetStartPosition.
        /// </summary>
        private const int AlignmentOffset = 24;   // alignment pos=24
        private const int AlignVOffset = 26;   // alignv pos=26
        private const int FontInfoOffset = 28;   // Italic等のFont情報 pos=28
        private const int FontAttributeOffset = 50;   // fontconparistion pos=50
        private const int FontSizeOffset = 52;   // fontsize pos=52
        private const int FontNameOffset = 54;   // fontname size pos=54
        private const int SideMenuSpacingOffset = 74;   //  sideMenu spacing pos=74
        private const int PositionOffset = 76;   //  位置 pos=76
        private const int WidthOffset = 80;   //  幅  pos=80
        private const int SpacingOffset = 82;   //  spacing pos=82
        private const int TextSizeOffset = 84;   //  textofTabStrip size pos=84
        private const int TextOffset = 90;   //  textofTabStrip pos=90

        public OcxTextControl(IControl control, string path) : base(control, path)
        {
        }

        /// <summary>
        /// 特殊な属性を処理する
        /// <param name="vs">属性</param>
        /// </summary>
        protected override void ApplyPropertyParts(string[] vs)
        {
            try
            {
                // Only the first ocxstate line builds a label, because once AssociatedLabel is set
                // later ones are ignored; the property name is compared trimmed and
                // case-insensitively.
                if (AssociatedLabel == null && "ocxstate".Equals(vs[0].Trim().ToLower()))
                {
                    ReadLabelData(vs[1].Trim());
                }
            }
            catch (Exception e)
            {
                // Failures are logged with the control name and passed on.
                ErrorLogger.Write("ImControl.customFunction", e, "name:" + GetName());
                throw e;
            }
        }

        /// <summary>
        /// 入力を受取った時に、取得する
        /// </summary>
        private void ReadLabelData(string v)
        {
            
            // The label is created under the same parent and path as this control, with id "lbl_"
            // plus this control's id.
            FormControl newCtrl = new FormControl(Parent, Parent.GetPath());
            newCtrl.SetControlType(ControlTypes.ControlType.Label);
            newCtrl.SetId("lbl_" + GetId());
            newCtrl.Styles = new LabelRenderer(newCtrl);
            // The label is attached before the resource is read, so a missing resource still
            // leaves an empty label and blocks further ocxstate handling.
            AssociatedLabel = newCtrl;

            // Uncompress returns its input unchanged, so the trimmed property value goes straight
            // to the lookup.
            Byte[] arrByte = ResxReader.GetResource(Uncompress(v));
            if (arrByte == null)
            {
                return;
            };
            int start = GetStartPosition(arrByte.Length);
            int pos = start;

            // Each += moves pos before the read: with start 224, alignment is read at 248, alignv
            // at 250 and an Int32 at 252.
            Int16 alignment = ReadInt16(arrByte, pos += AlignmentOffset);
            Int16 alignv = ReadInt16(arrByte, pos += 2);
            ReadInt32(arrByte, pos += 2);

            //フォント情報
            pos = start + FontAttributeOffset;
            // Tracing start 224: font attributes at 274, weight at 276, size at 278, the name
            // length byte at 282 and the name from 283.
            Int16 font_att = ReadInt16(arrByte, pos);
            Int16 font_weight = ReadInt16(arrByte, pos += 2);
            Int32 fontSize = ReadInt32(arrByte, pos += 2);
            // The stored size is divided by 10000, so 90000 gives 9.
            float float_fontSize = fontSize / 10000f;
            int len_fontName = ReadByte(arrByte, pos += 4);
            string fontName = ReadShiftJis(arrByte, pos += 1, len_fontName);
            // Everything after the name shifts with its length: a length of 8 puts font3d at 291,
            // colour at 293, position at 297, width at 299, spacing at 301, text length at 303 and
            // text at 307.
            pos += len_fontName;
            Int16 font3d = ReadInt16(arrByte, pos);
            Int32 forColor = ReadInt32(arrByte, pos += 2);
            Int16 position = ReadInt16(arrByte, pos += 4);
            Int16 width = ReadInt16(arrByte, pos += 2);
            Int16 spacing = ReadInt16(arrByte, pos += 2);
            Int32 textlength = ReadInt32(arrByte, pos += 2);

            string text = "";
            // Text is read only for a positive width and a length above 2; 2 is subtracted from
            // the length, so 12 gives 10 bytes, or 5 UTF-16 characters.
            if (width > 0 && textlength > 2) {
                text = ReadUnicode(arrByte, pos += 4, textlength - 2);
            }

            newCtrl.Attributes["alignment"] = alignment.ToString();
            newCtrl.Attributes["alignv"] = alignv.ToString();

            FontDescriptor fontObj = new FontDescriptor();
            fontObj.Values["name"] = fontName;
            // Each font flag is stored as the masked int, which is either 0 or the mask value
            // itself.
            fontObj.Values["underline"] = font_att & 0x4000;
            fontObj.Values["weight"] = font_weight;
            fontObj.Values["italic"] = font_att & 0x2000;
            fontObj.Values["strikethrough"] = font_att & 0x8000;
            // The "N" format uses the current culture and two decimals, so 9 becomes "9.00" under
            // an English culture.
            fontObj.Values["size"] = float_fontSize.ToString("N");
            fontObj.Values["font3d"] = font3d;
            newCtrl.Attributes["forecolor"] = forColor;
            newCtrl.Attributes["font"] = fontObj;

            newCtrl.Attributes["position"] = position;
            // The width is stored after multiplying by the inherited Scale.
            newCtrl.Attributes["width"] = width * Scale;
            newCtrl.Attributes["spacing"] = spacing;
            newCtrl.Attributes["text"] = text;           
        }

        /// <summary>
        /// 開始値を返す
        /// <param name="len">バイト長</param>
        /// <returns>切り出し開始値</returns>
        /// </summary>
        private int GetStartPosition(int len)
        {
            // ImDate resources start at 604 when exactly 1071 bytes long and at 595 otherwise;
            // ImNumber starts at 252, ImPostal at 310, and every other kind at 224.
            int pos = DefaultStartPos;
            if (Kind == ControlTypes.ControlType.ImDate)
            {
                if (len == 1071) {
                    pos = 604;
                } else {
                    pos = 595;
                }
            }
            else if (Kind == ControlTypes.ControlType.ImNumber) 
            {
                pos = 252;
            }else if (Kind == ControlTypes.ControlType.ImPostal) 
            {
                pos = 310;
            }
            return pos;
        }

        /// <summary>
        /// 文字列をそのまま返す
        /// <param name="uncompData">文字列</param>
        /// <returns>文字列</returns>
        /// </summary>
        private string Uncompress(string uncompData)
        {
            return uncompData;
        }

        /// <summary>
        /// 1バイトを整数に変換する
        /// <param name="arrByte">バイト配列</param>
        /// <param name="pos">切り出し開始位置</param>
        /// <returns>変換した値</returns>
        /// </summary>
        private int ReadByte(byte[] arrByte, int pos)
        {
            // One byte is copied into a zeroed 4-byte buffer, so the result is always 0 to 255.
            byte[] num = new byte[4];
            System.Array.Copy(arrByte, pos, num, 0, 1);
            return System.BitConverter.ToInt32(num, 0);
        }

        private int ReadInt32(byte[] arrByte, int pos)
        {
            // BitConverter reads the bytes in the machine's byte order.
            byte[] num = new byte[4];
            System.Array.Copy(arrByte, pos, num, 0, 4);
            return System.BitConverter.ToInt32(num, 0);
        }

        private short ReadInt16(byte[] arrByte, int pos)
        {
            byte[] num = new byte[2];
            System.Array.Copy(arrByte, pos, num, 0, 2);
            return System.BitConverter.ToInt16(num, 0);
        }

        private string ReadShiftJis(byte[] bs, int pos, int length)
        {
            byte[] newbs = new byte[length];
            System.Array.Copy(bs, pos, newbs, 0, length);
            // The bytes are decoded as Shift JIS; a length of 0 gives an empty string.
            return Encoding.GetEncoding("shift_jis").GetString(newbs);
        }

        private string ReadUnicode(byte[] bs, int pos, int length)
        {
            // Throws when fewer than length bytes remain after pos; ApplyPropertyParts logs the
            // exception and passes it on.
            if (length > bs.Length - pos)
            {
                throw new ArgumentOutOfRangeException("length");
            }
            byte[] newbs = new byte[length];
            System.Array.Copy(bs, pos, newbs, 0, length);
            return Encoding.GetEncoding("Unicode").GetString(newbs);
        }
    }
}
