/*
 * Holds font settings as raw values keyed by name and exposes them through the IPropertyReader
 * methods: the name, the size, the weight, and three flags for underline, italic and
 * strikethrough. Callers such as OcxTextControl fill Values directly.
 */
namespace PropertyStores
{
    using PropertyContracts;
    using System;
    using System.Collections;
    using System.IO;

    /// <summary>Fontのプロパティを格納するクラス</summary>
    class FontDescriptor : IPropertyReader
    {
        /// <summary>
        /// The keys read here are name, size, weight, underline, italic and strikethrough; any
        /// other key is kept but never read by this class.
        /// </summary>
        public Hashtable Values = new Hashtable();

        public void ReadProperties(StreamReader sr, string line)
        {
        }

        public string GetName()
        {
            return getAttribute("name");
        }

        public string GetSize()
        {
            string val = getAttribute("size");
            return val;
        }
        public string GetWeight()
        {
            return getAttribute("weight");
        }

        /** 下線付き */
        public bool IsUnderline()
        {
            return getBoolean("underline");
        }

        /** 斜線付き */
        public bool IsItalic()
        {
            return getBoolean("italic");
        }

        /** 取消之線付き */
        public bool IsStrikethrough()
        {
            return getBoolean("strikethrough");
        }

        private string getAttribute(string name)
        {
            string val = "";
            if (Values.ContainsKey(name))
            {
                // Double quotes are stripped from the stored text; a missing key gives an empty
                // string.
                val = Values[name].ToString().Replace("\"", "");
            }
            return val;
        }

        private bool getBoolean(string name)
        {
            string val = "";
            if (Values.ContainsKey(name))
            {
                val = Values[name].ToString();
            }
            // A flag counts as set only when its string form contains "True"; a missing key gives
            // false.
            if (val.IndexOf("True") >= 0) { return true; }
            return false;
        }
    }
}
