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
        private const int AlignmentOffset = 24;
        private const int FontFlagsOffset = 50;

        public CaptionFieldHandler(IControl parent, string dat) : base(parent, dat) { }

        protected override void OnPropertyParsed(string[] arrSrc)
        {
            try
            {
                if (AssociatedLabel == null)
                {
                    if (!"caption".Equals(arrSrc[0].Trim().ToLower())) return;
                    ReadLabelData(arrSrc[1].Trim());
                }
            }
            catch (Exception loEx)
            {
                Logging.ErrorLogger.Write("ImControl.customFunction", loEx, string.Format("name:{0}", GetName()));
                throw loEx;
            }
        }

        private void ReadLabelData(string ps)
        {
            if (ps.IndexOf("\":") < 0) return;

            string fname = ps;
            string[] s_fname = fname.Split(new Char[] { ':' });
            string str = BasePath + s_fname[0].Replace("\"", "");
            if (!File.Exists(str)) return;

            ControlNode lblOutput = new ControlNode(Parent, Parent.GetPath());
            lblOutput.SetControlType(ControlTypes.ControlType.Label);
            lblOutput.SetId("lbl_" + GetId());
            lblOutput.Renderer = new LabelRenderer(lblOutput);
            AssociatedLabel = lblOutput;

            int DataPosition = Convert.ToInt32(s_fname[1], 16);
            FileStream fst;
            fst = File.OpenRead(str);
            try
            {
                fst.Seek(DataPosition, SeekOrigin.Begin);
                BinaryReader binReader = new BinaryReader(fst);
                binReader.ReadInt32(); // dwPFSize
                fst.Seek(DataPosition + AlignmentOffset, SeekOrigin.Begin);
                Int16 alignment = binReader.ReadInt16();
                Int16 alignv = binReader.ReadInt16();
                binReader.ReadInt32(); // dwReserved_1
                fst.Seek(DataPosition + FontFlagsOffset, SeekOrigin.Begin);
                Int16 flg = binReader.ReadInt16();
                Int16 Weight = binReader.ReadInt16();
                Int32 size1 = binReader.ReadInt32();
                float size2 = size1 / (float)10000;
                Int32 nByte = (int)binReader.ReadByte();
                string name = Encoding.GetEncoding("shift_jis").GetString(binReader.ReadBytes(nByte));
                Int16 font3d = binReader.ReadInt16();
                Int32 forecolor = binReader.ReadInt32();
                Int16 position = binReader.ReadInt16();
                Int16 width = binReader.ReadInt16();
                Int16 spacing = binReader.ReadInt16();
                Int32 DataSize = binReader.ReadInt32();
                string caption = "";
                if (width > 0 && DataSize > 2)
                    caption = Encoding.GetEncoding("Unicode").GetString(binReader.ReadBytes(DataSize - 2));

                lblOutput.Properties["alignment"] = alignment.ToString();
                lblOutput.Properties["alignv"] = alignv.ToString();
                FontSettings font = new FontSettings();
                font.Values["name"] = name;
                font.Values["underline"] = flg & 0x4000;
                font.Values["weight"] = Weight;
                font.Values["italic"] = flg & 0x2000;
                font.Values["strikethrough"] = flg & 0x8000;
                font.Values["size"] = size2.ToString("N");
                font.Values["font3d"] = font3d;
                lblOutput.Properties["forecolor"] = forecolor;
                lblOutput.Properties["font"] = font;
                lblOutput.Properties["position"] = position;
                lblOutput.Properties["width"] = width * ScaleFactor;
                lblOutput.Properties["spacing"] = spacing;
                lblOutput.Properties["caption"] = caption;
            }
            finally
            {
                fst.Close();
            }
        }
    }
}
