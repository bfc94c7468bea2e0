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

        public static void LoadResources(String excel)
        {
            Resources.Clear();
            String fileName = ReplaceExcel(excel);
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
                String wk = reader.ReadLine();
                while (wk != null)
                {
                    wk = wk.Trim();
                    if (wk.Equals("<!--")) 
                    {
                        comment = true;
                    }
                    else if (wk.Equals("-->")) 
                    {
                        comment = false;
                    }

                    if (!comment)
                    {
                        if (wk.IndexOf("<data name=") == 0)
                        {
                            // Only base64 data is stored; a string or typed value is not binary.
                            store = wk.IndexOf(".base64\"") >= 0;
                            sb.Clear();
                            name = GetResourcesName(wk);
                        }
                        else if (wk.Equals("</data>"))
                        { 
                            store = false;
                            var data = sb.ToString();
                            if (data.Length > 0)
                            {
                                Resources[name] = Convert.FromBase64String(sb.ToString());
                            }
                        }
                        else if (store && !wk.Equals("<value>") && !wk.Equals("</value>"))
                        {
                            sb.Append(wk);
                        }
                    }
                    wk = reader.ReadLine();
                }
            }
            catch (Exception e)
            {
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

        private static String ReplaceExcel(String name)
        {
            return name.Replace(".Designer.vb", ".resx");
        }

        private static String GetResourcesName(String name)
        {
            String tmp = name.Replace("<data name=", "");
            String[] work = tmp.Split(' ');
            return work[0].Replace("\"", "");
        }

        public static byte[] GetResource(String fileName)
        {
            if (Resources.ContainsKey(fileName))
            {
                return (byte[])Resources[fileName];
            }
            return null;
        }
    }
}
