/*
 * Reads column widths out of a binary resource blob and turns them into pixel strings. The
 * constructor derives an integer ratio from a font size. ReadColumnWidths fetches the blob and
 * takes the column count from a fixed header offset. ReadWidths then walks the blob: the first
 * FindPosition overload finds a starting point, and the second finds each column's record. Each
 * stored double width, or 8 when a record is missing, is multiplied by the ratio and truncated.
 */
using System;
using System.Collections.Generic;

namespace BinaryResources {
    /// <summary>
    /// 列幅情報解析クラス
    /// </summary>
    class ColumnWidthCalculator {

        private const int ExtendedCountOffset = 394;
        private const double PointsPerInch = 72.0;
        private const double PixelsPerInch = 96.0;

        /// <summary>
        /// Keeps the argument exactly as passed. The "9" default below is applied only to the
        /// local, so an empty argument stays empty here.
        /// </summary>
        private string fontSize;

        /// <summary>
        /// 1ピクセル = VB6提供列幅 の比率.
        /// </summary>
        private double ratio;

        /// <summary>
        /// Throws on a null font size, because its Length is read. Through double.Parse, it also
        /// throws on text that is not a number in the current culture.
        /// </summary>
        public ColumnWidthCalculator(string fontSize) {
            
            this.fontSize = fontSize;

            // 既定の文字サイズ9を適用する
            if (fontSize.Length == 0) {
                fontSize = "9";
            }
            double fs = double.Parse(fontSize);  // 文字サイズ
            // The chain reduces to floor(0.92 * fs). Multiplying by 0.01388... and then by 72
            // gives back fs (up to rounding), and dividing by 96 then multiplying by 72 gives 0.75
            // * fs. For the default 9: 6.75 + 1.53 = 8.28, so the ratio is 8.
            double ppi = (fs) * 0.013888888888888888;
            double pp = ppi * PointsPerInch;
            double wp = pp / PixelsPerInch;   // 幅調整
            double fp = fs * 0.17; // 全体文字調整

            this.ratio = (int)(Math.Floor((wp) * (PointsPerInch) + fp));
        }

        /// <summary>
        /// Returns one string per column, with nulls left by ReadWidths turned into empty strings.
        /// When no resource data is found, the list is empty. Any exception is logged and then
        /// rethrown.
        /// </summary>
        public List<string> ReadColumnWidths(string name) {

            List<string> result = new List<string>();

            try {

                byte[] data = ResxReader.GetResource((this.ConvertFileName(name)));

                if (data != null) {

                    int columnCount = ReadColumnCount(data);

                    // 列幅の取得
                    string[] widths = this.ReadWidths(columnCount, data);

                    // to list
                    foreach (string width in widths) {
                        result.Add(width == null ? "" : width);
                    }
                }

            } catch (Exception ex) {

                Logging.ErrorLogger.Write("SparedWidth.ColsWidth", ex, "");
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// OcxStateの列数（最大500）.
        /// </summary>
        public static int ReadColumnCount(byte[] data) {
            // The count is a 4-byte integer in machine byte order. It is read at offset 394 when
            // the blob is exactly 996 bytes long, and at offset 352 otherwise. A blob too short
            // for the chosen offset plus 4 makes Array.Copy throw.
            Byte[] bufValue = new Byte[4];
            if (data.Length == 996) {

                Array.Copy(data, ExtendedCountOffset, bufValue, 0, 4);
            }
            else {

                Array.Copy(data, 352, bufValue, 0, 4);
            }

            int columnCount = BitConverter.ToInt32(bufValue, 0);  // 列数
            // The result is always 0 to 500. For example, bytes 03 00 00 00 give 3, while FF FF FF
            // FF give -1, which becomes 500.
            if ((columnCount < 0) || (columnCount > 500)) {
                columnCount = 500;  // 最大500
            }
            return columnCount;
        }

        /// <summary>
        /// ファイル名の変換.
        /// </summary>
        /// <param name="name">対象とするファイル名</param>
        /// <returns>対象とするファイル名を返す</returns>
        private string ConvertFileName(string name) {
            return name;
        }

        /// <summary>
        /// 開始パターンの判定を行う位置を取得する.
        /// </summary>
        /// <param name="data">列幅情報などのバイナリ情報</param>
        /// <returns>初回の列の座標情報位置(発見できなければ-1)</returns>
        private int FindPosition(Byte[] data) {

            // 3バイトを読み込むので...
            byte[] buf = new byte[3];

            // ヘッダ部に"00 06 00"が存在しない場合はありえないので
            for (int i = 4; i < data.Length - 7; i++) {

                // 比較用に3バイト取得
                Array.Copy(data, i, buf, 0, 3);

                //00 06 00を発見したら、最も近い座標で返す
                if ((buf[0] == 0)
                    &&
                    (buf[1] == 6)
                    &&
                    (buf[2] == 0)) {
                    // Returns the index of the 06 byte, so the two bytes there read as the Int16
                    // value 6 that the second overload checks first. The scan starts at index 4
                    // and stops before the last 7 bytes.
                    return (i + 1);
                }
            }

            return -1;
        }

        /// <summary>
        /// offset位置を取得する
        /// </summary>
        /// <param name="data">列幅情報などのバイナリ情報</param>
        /// <param name="offsetPoint">offset判定の検索を開始するバイナリ位置</param>
        /// <param name="colNum">列番号</param>
        /// <returns>列の座標情報位置(発見できなければ-1)</returns>
        private int FindPosition(byte[] data, int offsetPoint, int colNum) {

            // 16ビットの数値
            byte[] widthBuf = new byte[2];

            // offsetを識別するのは4バイト
            // " 数値 00 00 "
            byte[] buf = new byte[4];

            // readしていくbyteの総数
            int readMax = data.Length;

            // A match needs, from i, the 16-bit value 6, then the 32-bit value 18, then the 32-bit
            // column number. ReadWidths then takes the 8 bytes at i + 10 as the width, so a record
            // spans 2 + 4 + 4 + 8 = 18 bytes. Stopping 34 bytes short of the end keeps these reads
            // inside the array.
            for (int i = offsetPoint; i < readMax - 34; i++) {
                Array.Copy(data, i, widthBuf, 0, 2);

                // 数値が6ならやる
                int c = BitConverter.ToInt16(widthBuf, 0);
                if (c == 6) {

                    Array.Copy(data, i + 2, buf, 0, 4);
                    int f1 = BitConverter.ToInt32(buf, 0);
                    if (f1 == 18) { //12 00

                        Array.Copy(data, i + 6, buf, 0, 4);
                        int f2 = BitConverter.ToInt32(buf, 0);
                        if (f2 == colNum) { //列数がここから始まる

                            // ここからなら大丈夫 --> 座標を返す                        
                            return i;
                        }
                    }
                }
            }

            // 列送りは発見できず
            return -1;
        }

        /// <summary>
        /// 指定の列幅を取得する(推定列数、読み込みバイト配列)
        /// </summary>
        /// <param name="estiNum">推定列数</param>
        /// <param name="data">列幅などの情報が記載される</param>
        /// <returns>列幅配列を返す</returns>
        private string[] ReadWidths(int estiNum, byte[] data) {

            // 8バイト分取得
            byte[] blWidthBuf = new byte[8];

            // バイナリファイルサイズ
            int collen = data.Length;

            // 戻り配列
            string[] ret = new string[estiNum];

            // 開始位置の固定値を指定
            int vl = this.FindPosition(data);
            // With no start pattern, every entry stays null, and ReadColumnWidths turns each into
            // an empty string.
            if (vl == -1) {
                return ret;
            }

            // Columns are numbered from 1 in the blob (i + 1), and each search starts where the
            // previous record ended. A column without a record gets the default width and leaves
            // vl unchanged. Once vl comes within 34 bytes of the end, the loop stops and the
            // remaining entries stay null.
            for (int i = 0; ((vl < (collen - 34)) && (i < estiNum)); i++) {

                // 対象領域内の有効値文字列
                string retLabel = "";

                int vf = this.FindPosition(data, vl, (i + 1));
                if (vf == -1) {
                    // デフォルト列幅
                    retLabel = DefaultWidth();

                } else {
                    vl = vf;

                    Array.Copy(data, vl + 10, blWidthBuf, 0, 8);

                    vl += 18;

                    // データ取得
                    retLabel = this.ToWidth(blWidthBuf);
                }

                ret[i] = retLabel;
            }

            return ret;
        }

        /// <summary>
        /// z単位による列幅の取得
        /// </summary>
        /// <param name="bcWidth">幅</param>
        /// <returns>文字列</returns>
        private string ToWidth(byte[] bcWidth) {
            double datp = BitConverter.ToDouble(bcWidth, 0);

            // The int cast truncates toward zero; for example, 12.5 with ratio 8 gives "100".
            return ((int)(datp * this.ratio)).ToString();
        }

        /// <summary>
        /// z単位列幅 デフォルト
        /// </summary>
        /// <returns>文字列</returns>
        private string DefaultWidth() {

            //z座標判定が正確にできていない場合
            double width = 8;

            // With the default ratio of 8, this is "64".
            return ((int)(width * this.ratio)).ToString();
        }
    }
}
