/*
 * Holds the key-value lines of one property block, read from a stream up to the matching
 * EndProperty.
 */
namespace PropertyFiles {
    class CellValue {
        public System.Collections.Hashtable Values = new System.Collections.Hashtable();
        /// <summary>
        /// The line passed in only starts the loop and is not parsed itself. A nested DataFormat
        /// block is read to its own end by PropertyBlockReader and stored under "dataformat".
        /// </summary>
        public void ReadProperties(System.IO.StreamReader reader, string line) {
            while (line != null) {
                line = reader.ReadLine();
                if (line == null || line.Trim().Equals("EndProperty")) {
                    return;
                }
                if (line.Trim().IndexOf("BeginProperty DataFormat") == 0) {
                    PropertyBlockReader blockReader = new PropertyBlockReader();
                    blockReader.ReadPropertyBlock(reader, line);
                    Values["dataformat"] = blockReader;
                } else {
                    string[] parts;
                    char[] separators = new char[] { '=' };
                    // The split is at the first '=' only, so values that contain '=' stay whole.
                    // For example, a line reading Caption = "Name" is stored under the key
                    // "caption" with the value "Name" in its quotes, and a line with no '='
                    // throws.
                    parts = line.Split(separators, 2);
                    Values[parts[0].Trim().ToLower()] = parts[1].Trim();
                }
            }
        }
        public string GetCaption() {
            return GetValue("caption");
        }
        /// <summary>
        /// The key is lower-cased to match the stored keys, quotes are removed, and a missing key
        /// gives an empty string.
        /// </summary>
        public string GetValue(string key) {
            string value = "";
            if (Values.ContainsKey(key.ToLower())) {
                value = Values[key.ToLower()].ToString().Replace("\"", "");
            }
            return value;
        }
    }
}
