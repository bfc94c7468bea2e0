/*
 * Drives the real main window. Drop imitates a file drop through Control's protected OnDragDrop.
 * Start clicks button1 while a timer closes any other open form and records its title. The first
 * test expects dropping a file to put its folder in textBox1 and to list Box.ctl, Main.frm and
 * sub/Form1.Designer.vb, all checked. The second test expects converting only the good source to
 * show one untitled box, write html/Good.html and leave the error log empty. It then expects
 * adding the bad source to show a box titled エラー and to log the failing function and file name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class MainFormTests
{
    /// <summary>Drops a path on a control of the shown main window, as Explorer does.</summary>
    static void Drop(Control target, string path)
    {
        // The data holds a one-path FileDrop array, with Copy as both the allowed and the chosen
        // effect.
        DragEventArgs args = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
        // OnDragDrop is protected, so reflection is used to raise the drop as if the shell had
        // delivered it.
        typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { args });
    }

    /// <summary>Clicks 開始 and closes the message box it shows, returning that box's title.</summary>
    static string Start(ConvertHTML.MainForm form)
    {
        List<string> titles = new List<string>();
        // A Windows Forms timer ticks on the UI thread, so it still fires while a modal message
        // box runs its own loop. That lets the box be closed and PerformClick return.
        Timer closer = new Timer { Interval = 100 };
        closer.Tick += delegate
        {
            // The list is copied before any form is closed, because closing changes OpenForms.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
            {
                titles.Add(box.Text);
                box.Close();
            }
        };
        closer.Start();
        ((Button)form.Controls["button1"]).PerformClick();
        closer.Stop();
        // One box titled エラー gives "[エラー]", one untitled box gives "[]", and no box gives "".
        return string.Join("", titles.Select(title => "[" + title + "]"));
    }

    [Fact]
    public void ADroppedFolderListsItsFormsAndDesignerFilesInAllSubfolders()
    {
        string folder = Sources.NewFolder();
        Directory.CreateDirectory(Path.Combine(folder, "sub"));
        Sources.Write(folder, "Main.frm", "Begin VB.Form Main\nEnd\n");
        Sources.Write(folder, "Box.ctl", "Begin VB.UserControl Box\nEnd\n");
        Sources.Write(folder, "Module1.bas", "Attribute VB_Name = \"Module1\"\n");
        Sources.Write(folder, "sub/Form1.Designer.vb", "Partial Class Form1\n    Private Sub InitializeComponent()\n    End Sub\nEnd Class\n");
        Sources.Write(folder, "sub/Settings.Designer.vb", "Partial Class Settings\nEnd Class\n");

        using (ConvertHTML.MainForm form = new ConvertHTML.MainForm())
        {
            form.Show();
            // A file dropped on textBox1 sets the folder that contains it.
            Drop(form.Controls["textBox1"], Path.Combine(folder, "Main.frm"));

            ListView list = (ListView)form.Controls["listView1"];
            string[] listed = list.Items.Cast<ListViewItem>().Select(item => item.Text).OrderBy(text => text).ToArray();
            Assert.Equal(folder, form.Controls["textBox1"].Text);
            Assert.Equal(new[] { Path.Combine(folder, "Box.ctl"), Path.Combine(folder, "Main.frm"), Path.Combine(folder, "sub/Form1.Designer.vb") }, listed);
            Assert.All(list.Items.Cast<ListViewItem>(), item => Assert.True(item.Checked));
        }
    }

    [Fact]
    public void StartConvertsTheCheckedSourcesAndLogsASourceThatFails()
    {
        string folder = Sources.NewFolder();
        Sources.Write(folder, "Good.frm", "Begin VB.Form Good\n   Caption = \"Good\"\n   ClientWidth = 3000\nEnd\n");
        string bad = Sources.Write(folder, "Bad.frm", "Begin VB.Form Bad\n   Left = wide\nEnd\n");

        using (ConvertHTML.MainForm form = new ConvertHTML.MainForm())
        {
            form.Show();
            Drop(form.Controls["listView1"], folder);
            ListView list = (ListView)form.Controls["listView1"];
            // Unchecking the bad source leaves only Good.frm to convert in the first run.
            list.Items.Cast<ListViewItem>().First(item => item.Text == bad).Checked = false;

            Assert.Equal("[]", Start(form));
            Assert.True(File.Exists(Path.Combine(folder, "html", "Good.html")));
            Assert.Equal("", File.ReadAllText(Logging.ErrorLogger.LogFilePath));

            list.Items.Cast<ListViewItem>().First(item => item.Text == bad).Checked = true;
            // "Left = wide" is not a number, so converting it fails and the failure is logged.
            Assert.Equal("[エラー]", Start(form));
            Assert.Contains("function:GetPropertyPixelValue", File.ReadAllText(Logging.ErrorLogger.LogFilePath));
            Assert.Contains("ファイル名：" + bad, File.ReadAllText(Logging.ErrorLogger.LogFilePath));
        }
    }
}
