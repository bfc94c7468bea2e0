using System;
using System.Windows.Forms;
using System.IO;

namespace PropertyFiles
{
    class PropertyBlockReader
    {
        public System.Collections.Hashtable properties = new System.Collections.Hashtable();
        
        public void ReadPropertyBlock(StreamReader sr, String path)
        {
            // プロパティ群を読込
            while (path != null)
            {
                path = sr.ReadLine();
                if (path == null || path.Trim().Equals("EndProperty")) break;

                string org_s = path;
                string[] s_line;
                s_line = org_s.Split(new Char[] {'='});

                properties[s_line[0].Trim().ToLower()] = s_line[1].Trim();
            }
        }
    }
}
