using System.IO;
using System.Text;

/// <summary>Writes sample sources into a fresh folder and converts them as MainForm does.</summary>
static class Sources
{
    public static readonly Encoding ShiftJis = Encoding.GetEncoding("shift_jis");

    public static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "converthtml-" + Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }

    public static string Write(string folder, string name, string text)
    {
        string path = Path.Combine(folder, name);
        File.WriteAllBytes(path, ShiftJis.GetBytes(text.Replace("\n", "\r\n")));
        return path;
    }

    /// <summary>Converts one source through FileHandlerFactory and returns its page and styles.</summary>
    public static string[] Convert(string path, string pageName)
    {
        FileHandling.IContentSource source = FileHandling.FileHandlerFactory.CreateHandler(path);
        source.LoadSource(path);
        string html = Path.Combine(Path.GetDirectoryName(path), "html", pageName);
        return new[] { File.ReadAllText(html + ".html").Replace("\r\n", "\n"), File.ReadAllText(html + ".css").Replace("\r\n", "\n") };
    }
}
