/*
 * Collects key=value lines from a stream into a hashtable with trimmed, lowercased keys, until an
 * EndProperty line or the end of the stream.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace PropertyFiles
{
    class PropertyBlockReader
    {
        public System.Collections.Hashtable properties = new System.Collections.Hashtable();
        
        public void ReadPropertyBlock(StreamReader sr, String line)
        {
            // プロパティ群を読込
            while (line != null)
            {
                line = sr.ReadLine();
                if (line == null || line.Trim().Equals("EndProperty")) break;

                string[] parts;
                parts = line.Split(new Char[] {'='});

                // Text after a second '=' is dropped, and a repeated key keeps its last value.
                properties[parts[0].Trim().ToLower()] = parts[1].Trim();
            }
        }
    }
}
