/*
 * Maps legacy colour values to HTML hex colours using a table read once from ConvertHTML.config
 * beside the entry assembly. GetVb6Color loads the table on first use and then converts through
 * LookupColor. LoadColorMap reads only the [color.vb6] section, where each line has the form key=r,g,b.
 */
namespace PropertyFiles
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Globalization;

    partial class ColorConfig
    {
        public static Hashtable ColorMap; // キーはColor値、値はHEXカラーコード

        /**  VB6の色をHTMLの色に変換する */
        public static string GetVb6Color(string value)
        {
            // The table is loaded on the first call only; later calls reuse the static map.
            if (ColorMap == null) { LoadColorMap(); }
            return LookupColor(value);
        }

        /** &H00BBGGRR&を#RRGGBBに、システムカラーは辞書から変換する */
        private static string LookupColor(string value)
        {
            int key;
            string hex = value.Replace("&H", "").Replace("&", "").Trim();
            if (!int.TryParse(hex, NumberStyles.HexNumber, null, out key)) { return ""; }
            if (ColorMap.ContainsKey(key)) { return (string)ColorMap[key]; }
            return string.Format("#{0:X2}{1:X2}{2:X2}", key & 0xFF, (key >> 8) & 0xFF, (key >> 16) & 0xFF);
        }

        /** カラー辞書を作成 */
        private static void LoadColorMap()
        {
            ColorMap = new Hashtable();

            bool inSection = false;

            // 設定取得先のファイルをストリームに渡し、変数に設定を代入
            string configpath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\ConvertHTML.config";
            StreamReader sr = new System.IO.StreamReader(configpath, System.Text.Encoding.GetEncoding("utf-8"));
            try
            {
                string text = sr.ReadLine();
                while (text != null)
                {
                    if (IsSkipLine(text) != true)
                    {
                        // Section names are compared after trimming and lowercasing, so [Color.VB6]
                        // also matches.
                        if ("[color.vb6]".Equals(text.Trim().ToLower()))
                        {
                            inSection = true;
                        }
                        else
                        {
                            // The next section header ends reading, so the rest of the file is never
                            // read.
                            if (inSection == true && text.Trim().IndexOf("[") == 0)
                            {
                                break;
                            }
                            if (inSection == true)
                            {
                                string data = text.Trim();
                                string[] arr = data.Split('=');
                                // Lines without exactly one '=' are ignored.
                                if (arr.Length == 2)
                                {
                                    string str_key = arr[0].Replace("&H", "");
                                    str_key = str_key.Replace("&", "");
                                    // The key is hexadecimal once &H and & are removed, so
                                    // "&HFF&=255,0,0" stores key 255 with value "#FF0000"; a repeated
                                    // key overwrites the earlier one.
                                    int key = Convert.ToInt32(str_key, 16);
                                    ColorMap[key] = ToHexColor(arr[1].Trim());
                                }
                            }
                        }
                    }
                    text = sr.ReadLine();
                }
            }
            finally
            {
                sr.Close();
            }
        }

        /** 空彙行、コメントを除去 */
        private static bool IsSkipLine(string buffer)
        {
            if (buffer.Trim().Length == 0) { return true; }
            // Lines that start with #, ; or // after trimming are treated as comments.
            String msx = buffer.Trim().Substring(0, 1); //文字チェック
            if (msx.IndexOf("#") == 0 || msx.IndexOf(";") == 0 || buffer.Trim().IndexOf("//") == 0)
            {
                return true;
            }
            return false;
        }
        private static string ToHexColor(string rgb)
        {
            string ret = "";
            string[] parts;
            parts = rgb.Split(',');
            // Anything other than three comma-separated parts gives an empty string; X2 gives at
            // least two digits per part, so 255,128,0 becomes "#FF8000".
            if (parts.Length == 3)
            {
                ret = string.Format("#{0}{1}{2}", int.Parse(parts[0]).ToString("X2"), int.Parse(parts[1]).ToString("X2"), int.Parse(parts[2]).ToString("X2"));
            }
            return ret;
        }
        private static bool IsNumeric(string s)
        {
            double num;
            return double.TryParse(s, NumberStyles.Any, null, out num);
        }

    }
}
