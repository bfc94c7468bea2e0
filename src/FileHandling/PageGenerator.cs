/*
 * Base for turning one source file into an HTML page, a CSS file and supporting script and style
 * resources. The constructor loads the HTML and CSS templates from the html folder beside the
 * running executable. LoadSource reads the source as Shift_JIS one line at a time, exposes each
 * line through CurrentLine, and calls the overridable ProcessLine until it returns false or the
 * file ends. It then renders RootControl into an html subfolder of the source's directory and
 * copies the resources into that same folder. RootControl is never assigned in this class, so a
 * subclass's line handling has to set it before output is written.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using ConvertHTML.Controls;

namespace FileHandling
{
    class PageGenerator : IContentSource
    {
        protected const int LabelHeight = 22;
        protected const int RowHeight = 15;
        protected const int BorderWidth = 2;
        protected const int PaddingSize = 6;

        public String SourcePath;
        public String OutputDirectory;
        protected IControl RootControl;
        public String CurrentLine;

        protected String FormTemplate;
        protected String CssTemplate;
        protected String ClassName;

        protected StreamReader Reader;
        protected StringBuilder HtmlBuffer = new StringBuilder();
        protected StringBuilder CssBuffer = new StringBuilder();
        public Hashtable Controls = new Hashtable();


        public PageGenerator()
        {
            FormTemplate = ReadTemplate("\\html\\Form.html");
            CssTemplate = ReadTemplate("\\html\\Form.css");
        }

        public virtual void LoadSource(String source)
        {
            this.SourcePath = source;
            OutputDirectory = GetDirectory(source);

            // The source is decoded as Shift_JIS, while templates and output use UTF-8.
            Reader = new StreamReader(source, System.Text.Encoding.GetEncoding("shift_jis"));
            try
            {
                CurrentLine = Reader.ReadLine();
                while (CurrentLine != null)
                {
                    // The base ProcessLine returns false, so without an override only the first
                    // line is read.
                    if (!ProcessLine())
                    {
                        break;
                    }
                    CurrentLine = Reader.ReadLine();
                }
            }
            finally
            {
                // The reader is closed even when ProcessLine throws, and in that case no output is
                // written.
                Reader.Close();
            }
            // After reading, GetCurrentLine returns an empty string rather than the null that
            // ended the loop.
            CurrentLine = "";

            // This has to run before the copies below, because it creates the html folder they are
            // copied into.
            WriteOutputFiles();
            
            String[] resources = {
                "\\html\\jquery-1.2.6.js",
                "\\html\\ui.core.js",
                "\\html\\ui.tabs.js",
                "\\html\\ui.tabs.css",
                "\\html\\tab.png"
             };
            // The destination is the source's directory plus "\html\...", which is the folder
            // WriteOutputFiles just created.
            foreach (String file in resources)
            {
                CopyResource(file, OutputDirectory + file);
            }
        }

        public String GetCurrentLine()
        {
            return CurrentLine;
        }

        // 1行仕分け
        protected virtual bool ProcessLine() { return false; }

        protected virtual void WriteOutputFiles()
        {
            // For "C:\work\Form1.vb" this writes "C:\work\html\Form1.html" and
            // "C:\work\html\Form1.css".
            String filePath = GetDirectory(SourcePath);
            filePath += "html\\";
            EnsureDirectory(filePath);
            String name = System.IO.Path.GetFileNameWithoutExtension(SourcePath);
            String fileName = filePath + name + ".html";
            String javascript = RootControl.GetScript();
            String body = RootControl.GetHtml();
            WriteFile(fileName, BuildHtml(RootControl.GetText(), name, javascript, body));

            fileName = filePath + name + ".css";
            WriteFile(fileName, BuildCss(RootControl.GetCss()));
        }

        protected virtual String BuildHtml(String title, String name, String javascript,
                                    String body)
        {
            // Each placeholder is replaced everywhere it appears in the template, in this order.
            String result = FormTemplate;
            result = result.Replace("$title", title);
            result = result.Replace("$name", name);
            result = result.Replace("$javascript", javascript);
            result = result.Replace("$body", body);
            return result;
        }

        protected virtual String BuildCss(String css)
        {
            StringBuilder result = new StringBuilder();

            // The control CSS is appended after the template text, so it follows the template's
            // own rules.
            result.Append(CssTemplate);
            result.Append(css);

            return result.ToString();
        }
        protected String GetDirectory(String path)
        {
            // Splits on both kinds of separator and rejoins all but the last part with
            // backslashes, so "a/b/c.txt" gives "a\b\". A path with no separator gives "".
            String[] parts = path.Split('\\', '/');
            StringBuilder result = new StringBuilder();
            for (int i = 0, count = parts.Length - 1; i < count; i++)
            {
                result.Append(parts[i]);
                result.Append("\\");
            }
            return result.ToString();
        }

        protected void EnsureDirectory(String path)
        {
            Directory.CreateDirectory(path);
        }

        protected void WriteFile(String fileName, String line)
        {
            // An existing file is overwritten, not appended to.
            StreamWriter writer = new System.IO.StreamWriter(
                    fileName, false,
                    System.Text.Encoding.GetEncoding("utf-8"));
            writer.Write(line);
            writer.Close();
        }

        protected String ReadTemplate(String file)
        {
            // The name is the executable's directory with the argument appended, so the argument
            // must begin with a backslash.
            String fileName = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + file;
            StreamReader reader = new System.IO.StreamReader(
                fileName,
                System.Text.Encoding.GetEncoding("utf-8"));
            String read = reader.ReadToEnd();
            reader.Close();
            return read;
        }

        // ファイルのコピー
        protected void CopyResource(String srcFile, String destFile)
        {
            String fileName = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + srcFile;
            // Copies already in the output folder are kept, so edits made to them survive a rerun.
            if (File.Exists(destFile))
            {
                return;
            }
            File.Copy(fileName, destFile, true);
        }
    }
}
