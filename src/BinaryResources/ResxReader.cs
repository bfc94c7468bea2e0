/*
 * Loads the binary entries of the .resx file that sits beside a source file into a shared static
 * table, and hands them out by name. LoadResources clears the table, derives the .resx path and
 * reads the file line by line as Shift_JIS. Lines from a bare "<!--" line to a bare "-->" line are
 * skipped. Each "<data name=" line starts a new entry, and the value text gathered up to "</data>"
 * is decoded from base64 under that entry's name. GetResource reads the table afterwards, so every
 * load replaces whatever the previous one stored.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;

namespace BinaryResources
{
    class ResxReader
    {
        public static Hashtable Resources = new Hashtable();
        private static StreamReader reader;

        public static void LoadResources(String sourcePath)
        {
            // The table is cleared before the existence check, so a missing .resx leaves it empty
            // rather than holding the previous file's entries.
            Resources.Clear();
            String fileName = ToResxPath(sourcePath);
            if (!File.Exists(fileName))
            {
                return;
            }

            try
            {
                StringBuilder sb = new StringBuilder();
                Boolean comment = false;
                Boolean store = false;
                String name = "";
                reader = new StreamReader(fileName, System.Text.Encoding.GetEncoding("shift_jis"));
                String line = reader.ReadLine();
                while (line != null)
                {
                    line = line.Trim();
                    if (line.Equals("<!--")) 
                    {
                        comment = true;
                    }
                    else if (line.Equals("-->")) 
                    {
                        comment = false;
                    }

                    if (!comment)
                    {
                        // Value text is gathered only from lines that stand on their own between
                        // bare "<value>" and "</value>" lines.
                        if (line.IndexOf("<data name=") == 0)
                        {
                            // Only base64 data is stored; a string or typed value is not binary.
                            store = line.IndexOf(".base64\"") >= 0;
                            // Clearing here keeps text from one entry from running into the next.
                            sb.Clear();
                            name = GetResourcesName(line);
                        }
                        else if (line.Equals("</data>"))
                        { 
                            store = false;
                            var data = sb.ToString();
                            if (data.Length > 0)
                            {
                                // An entry whose value is empty stores nothing, and a repeated
                                // name overwrites the earlier bytes.
                                Resources[name] = Convert.FromBase64String(data);
                            }
                        }
                        else if (store && !line.Equals("<value>") && !line.Equals("</value>"))
                        {
                            // Lines are already trimmed, so base64 wrapped over several lines
                            // joins with no spaces between the pieces.
                            sb.Append(line);
                        }
                    }
                    line = reader.ReadLine();
                }
            }
            catch (Exception e)
            {
                // The error is logged and then passed on to the caller.
                Logging.ErrorLogger.Write("Resource.Start", e, "");
                throw e;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        private static String ToResxPath(String sourcePath)
        {
            // "Form1.Designer.vb" becomes "Form1.resx"; a path without that text comes back
            // unchanged.
            return sourcePath.Replace(".Designer.vb", ".resx");
        }

        private static String GetResourcesName(String name)
        {
            // From `<data name="pic.base64" type="x">`, removing the prefix and splitting on
            // spaces gives `"pic.base64"`, and dropping the quotes gives `pic.base64`.
            String tmp = name.Replace("<data name=", "");
            String[] work = tmp.Split(' ');
            return work[0].Replace("\"", "");
        }

        public static byte[] GetResource(String fileName)
        {
            // The key must match the stored name exactly; an unknown name gives null.
            if (Resources.ContainsKey(fileName))
            {
                return (byte[])Resources[fileName];
            }
            return null;
        }
    }
}
