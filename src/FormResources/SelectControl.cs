/*
 * Loads the items of a list control from a binary resource referenced as "file":hexoffset.
 * OnPropertyParsed reacts to the "list" property only while AssociatedLabel is null and hands the
 * trimmed reference to LoadList, which appends each decoded item to Items.
 */
namespace FormResources
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO;

    using RenderContracts;
    using HtmlRenderers;
    using PropertyContracts;
    using Logging;

    /** <summary>ListBoxControlのリスト定義を読み込むクラス</summary> */
    class SelectControl : ControlModel
    {
        /// <summary>
        /// Items are appended in file order and are never cleared here.
        /// </summary>
        public List<string> Items = new List<string>(); //リスト属性

        /** コンストラクタ */
        public SelectControl(ConvertHTML.Controls.IControl control, string path)
            : base(control, path)
        {
        }


        /// <summary>
        /// 特殊な属性を処理する
        /// <param name="pair">属性</param>
        /// </summary>
        protected override void OnPropertyParsed(string[] pair)
        {
            try
            {
                if (AssociatedLabel == null && "list".Equals(pair[0].Trim().ToLower()))
                {

                    LoadList(pair[1].Trim());
                }
            }
            catch (Exception e)
            {
                // Failures are logged with the control name and passed on.
                ErrorLogger.Write("ListControl.customFunction", e, "name:" + GetName());
                throw e;
            }
        }

        /** リスト定義ファイルのロード */
        private void LoadList(string reference)
        {


            // A reference without a quote followed by a colon, or one naming a missing file,
            // leaves Items unchanged.
            if (reference.IndexOf("\":") < 0)
            {
                return;
            }
            string[] parts = reference.Split(':');
            // BasePath and the file name are joined with no separator added.
            string path = BasePath + parts[0].Replace("\"", "");
            if (!File.Exists(path))
            {
                return;
            }

            // The offset is hexadecimal, so "20" means byte 32.
            int offset = Convert.ToInt32(parts[1], 16);
            FileStream stream = System.IO.File.OpenRead(path);
            try
            {
                stream.Seek(offset, System.IO.SeekOrigin.Begin);
                BinaryReader reader = new BinaryReader(stream);

                // A count of 0 or less reads no items.
                Int16 count = reader.ReadInt16();  // 行数
                //リストの行数が0より大きい場合
                if (count > 0)
                {

                    Int16 len;
                    // This Int16 follows the count and is skipped; each item then carries its own
                    // Int16 byte length.
                    len = reader.ReadInt16();

                    for (int index = 0; index < count; index++)
                    {
                        len = reader.ReadInt16();
                        // Items are Shift JIS text: a count of 2 followed by lengths 3 and 2 yields
                        // two items of 3 and 2 bytes.
                        string item = Encoding.GetEncoding("shift_jis").GetString(reader.ReadBytes(len));
                        Items.Add(item);
                    }
                }
            }
            finally
            {
                stream.Close();
            }
        }
    }
}
