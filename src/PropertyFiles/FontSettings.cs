/*
 * Collects the settings of a font property block and exposes the name, size, weight and style
 * flags; every missing setting reads as an empty string or false.
 */
namespace PropertyFiles {
    class FontSettings : PropertyContracts.IPropertyReader {
        public System.Collections.Hashtable Values = new System.Collections.Hashtable();
        public void ReadProperties(System.IO.StreamReader reader, string line) {
            while (line != null) {
                line = reader.ReadLine();
                if (line == null || line.Trim().Equals("EndProperty")) {
                    return;
                }
                string[] parts;
                char[] separators = new char[] { '=' };
                // Splits on every '=' and keeps only the second piece, so text after a second '='
                // is dropped. A line with no '=' throws.
                parts = line.Split(separators);
                Values[parts[0].Trim().ToLower()] = parts[1].Trim();
            }
        }
        public string GetName() {
            return GetValue("name");
        }
        public string GetSize() {
            string size = GetValue("size");
            return size;
        }
        public string GetWeight() {
            return GetValue("weight");
        }
        public bool IsUnderline() {
            return GetFlag("underline");
        }
        public bool IsItalic() {
            return GetFlag("italic");
        }
        public bool IsStrikethrough() {
            return GetFlag("strikethrough");
        }
        /// <summary>
        /// Unlike CellValue, this does not lower-case the key, so callers must pass lowercase
        /// names, as every getter here does.
        /// </summary>
        string GetValue(string key) {
            string value = "";
            if (Values.ContainsKey(key)) {
                value = Values[key].ToString().Replace("\"", "");
            }
            return value;
        }
        /// <summary>
        /// A flag is true only when its stored text contains the exact "True", so a value of "-1
        /// 'True" gives true and "0 'False" gives false.
        /// </summary>
        bool GetFlag(string key) {
            string value = "";
            if (Values.ContainsKey(key)) {
                value = Values[key].ToString();
            }
            if (value.IndexOf("True") >= 0) {
                return true;
            }
            return false;
        }
    }
}
