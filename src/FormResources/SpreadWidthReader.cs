/*
 * Turns a "file":hexoffset reference into a list of grid column widths in pixels, read from a
 * binary resource file. The constructor fixes a row-height scale from the font size.
 * ReadColumnWidths reads the column count and data size at fixed distances from the referenced
 * record, loads the leading bytes of the file and hands them to ReadWidths. ReadWidths finds the
 * first marker with the one-argument FindPosition, then finds each column's record with the
 * three-argument overload, scaling the stored factor by heightPixels or falling back to a default
 * factor.
 */
namespace FormResources
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Logging;

    class SpreadWidthReader
    {
        const double PointsPerInch = 72.0;  // インチ当たりのポイント
        const double PixelsPerInch = 96.0;  // インチ当たりのピクセル
        const int DataSizeOffset = 20;     // データサイズのオフセット
        /// <summary>
        /// Both offsets are counted from the hexadecimal record offset, not from the start of the
        /// file.
        /// </summary>
        const int ColumnCountOffset = 36;     // 列数のオフセット
        string basePath;
        /// <summary>
        /// Holds the size exactly as passed, even when empty; the default of 9 applies only to the
        /// local used below.
        /// </summary>
        string fontSize;  // 指定された高さ
        double heightPixels;  // 計算された高さのピクセル数

        public SpreadWidthReader(string path, string size)
        {
            basePath = path;
            fontSize = size;
            //文字のサイズ(ポイント) 
            if (size.Length == 0)
            {
                // An empty size becomes 9 points; any other text goes to double.Parse unchanged.
                size = "9"; //ユーザフォームで何も指定されない時のデフォルトサイズ
            }

            //文字数による調整係数
            double point = double.Parse(size);
            double ratio_len = point * 1 / PointsPerInch;
            //文字数による調整係数高さ
            double height = ratio_len * PointsPerInch;
            //文字数による調整ピクセル
            double res = height / PixelsPerInch;
            //理論上のピクセル数
            double logicalH = point * 0.17;
            // For size 9: 9/72 = 0.125, times 72 = 9, divided by 96 = 0.09375, times 72 = 6.75,
            // plus 9 × 0.17 = 1.53 gives 8.28, floored to 8.
            heightPixels = (int)Math.Floor(res * PointsPerInch + logicalH);
        }

        /**
         * 列サイズをコントロールから取得
         * */
        public List<string> ReadColumnWidths(string v)
        {
            List<string> ret = new List<string>();
            // The reference must contain a quote followed by a colon; without one, as with a
            // missing file, an empty list comes back rather than an error.
            if (v.IndexOf("\":") < 0) { return ret; }
            string[] av = v.Split(':');
            string path = basePath + av[0].Replace("\"", "");
            if (!File.Exists(path)) { return ret; }

            FileStream fs = null;
            try
            {
                // The offset is hexadecimal, so "1A0" means byte 416.
                int pos = Convert.ToInt32(av[1], 16);
                fs = System.IO.File.OpenRead(path);
                fs.Seek(pos, System.IO.SeekOrigin.Begin);
                BinaryReader reader = new BinaryReader(fs);

                reader.ReadInt32();
                fs.Seek(pos + ColumnCountOffset, System.IO.SeekOrigin.Begin);
                int count = reader.ReadInt32();  // 列数
                // Negative or oversized counts are clamped to 500, which bounds both the result
                // array and the column loop.
                if (count < 0 || count > 500)
                {
                    count = 500;
                }

                fs.Seek(pos + DataSizeOffset, System.IO.SeekOrigin.Begin);
                int size = reader.ReadInt32();  // データサイズ
                // The buffer starts at the beginning of the file, not at pos, and spans the stored
                // size plus 30 bytes, capped at the file length; the long sum keeps a huge size
                // from overflowing before the cap.
                fs.Seek(0, System.IO.SeekOrigin.Begin);
                long readLength = (long)size + 30;
                if (readLength > fs.Length)
                {
                    readLength = fs.Length;
                }
                byte[] data = reader.ReadBytes((int)readLength);

                string[] list = ReadWidths(count, data);
                foreach (string v1 in list)
                {
                    // Columns the loop never reached stay null and become empty strings here.
                    ret.Add(v1 == null ? "" : v1);
                }
            }
            catch (Exception e)
            {
                ErrorLogger.Write("SparedWidth.ColsWidth", e, "");
                throw e;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return ret;
        }

        /**
         * <summary>列データの開始位置を取得する</summary>
         */
        private int FindPosition(byte[] p_b_data)
        {
            byte[] arbyte = new byte[3]; //位置チェック用

            // Finds the first 00 06 00 byte run from offset 4 on and returns the index of the 06
            // byte, or -1 when there is none.
            for (int n = 4; n < p_b_data.Length - 7; n++)
            {
                Array.Copy(p_b_data, n, arbyte, 0, 3);
                if (arbyte[0] == 0x00 && arbyte[1] == 0x06 && arbyte[2] == 0x00)
                {
                    return n + 1;
                }
            }
            return -1;
        }
        /**
         * <summary>指定列の幅データの位置を取得する</summary>
         */
        private int FindPosition(byte[] p_b_data, int p_n_start, int p_n_col_index)
        {
            byte[] arbyte2 = new byte[2];
            byte[] arbyte4 = new byte[4];

            // A column record is an Int16 of 6, then an Int32 of 18, then an Int32 1-based column
            // index; the index of the 6 is returned.
            for (int n = p_n_start; n < p_b_data.Length - 34; n++)
            {
                Array.Copy(p_b_data, n, arbyte2, 0, 2);
                Int16 n16 = BitConverter.ToInt16(arbyte2, 0);
                if (n16 == 6)
                {
                    Array.Copy(p_b_data, n + 2, arbyte4, 0, 4);
                    Int32 nextOffset = BitConverter.ToInt32(arbyte4, 0);
                    if (nextOffset == 18)
                    {
                        Array.Copy(p_b_data, n + 6, arbyte4, 0, 4);
                        Int32 wRetIndex = BitConverter.ToInt32(arbyte4, 0);
                        if (wRetIndex == p_n_col_index)
                        {
                            return n;  // 幅の位置
                        }
                    }
                }
            }
            return -1;
        }
        private string[] ReadWidths(int p_n_cols, byte[] p_arb_data)
        {
            byte[] arbyte = new byte[8];
            int filebsize = p_arb_data.Length;

            string[] ret = new string[p_n_cols];

            int pos = FindPosition(p_arb_data); //最初アドレスを求める
            if (pos == -1)
            {
                return ret;
            }

            // pos advances only when a column is found, so a missing column leaves the next search
            // starting at the same place.
            for (int n = 0; pos < filebsize - 34 && n < p_n_cols; n++)
            {
                string v = "";

                int position = FindPosition(p_arb_data, pos, n + 1);
                if (position == -1)
                {
                    v = DefaultWidth();
                }
                else
                {
                    pos = position;
                    // The width is the 8-byte double at record +10; with a record at 100 it spans
                    // 110 to 117, and the next search starts at 118.
                    Array.Copy(p_arb_data, pos + 10, arbyte, 0, 8);
                    pos = pos + 18;
                    v = ToWidth(arbyte);


                }
                ret[n] = v;
            }
            return ret;
        }

        /*
         * コントロールの幅をByteデータから求める
         */
        private string ToWidth(byte[] arbyte)
        {
            double actualWidth = BitConverter.ToDouble(arbyte, 0);
            // The factor is scaled by heightPixels and truncated, so 12.5 × 8 gives "100".
            return ((int)(actualWidth * heightPixels)).ToString();
        }
        /*
        * デフォルトの列幅を求める
        */
        private string DefaultWidth()
        {
            // With heightPixels 8 the default factor gives "64".
            double actualWidth = 8d; //コントロールのデフォルト幅
            return ((int)(actualWidth * heightPixels)).ToString();
        }
    }
}
