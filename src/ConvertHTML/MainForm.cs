/*
 * Lets the user choose a source folder by browsing or by dropping a file or folder, lists the VB
 * form and control files found under it, and converts the checked ones. BrowseButton_Click and
 * SourceDragDrop both set pathTextBox and then call LoadSourceList, which refills sourceFiles
 * through the recursive CollectSourceFiles and rebuilds the list view with every entry checked.
 * StartButton_Click walks the checked entries in list order and hands each path to a handler from
 * FileHandlerFactory. MainForm_Load must run before any items are added, because it turns on the
 * details view and checkboxes that the checked state depends on.
 */
namespace ConvertHTML {
    public class MainForm : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label pathLabel;
        private System.Windows.Forms.TextBox pathTextBox;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.ListView sourceListView;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.Label statusLabel;
        private System.EventHandler callback;
        /// <summary>
        /// Disposes the designer container only on an explicit dispose; base.Dispose still runs in
        /// every case and tears down the form's child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds and lays out the controls and wires their events; layout stays suspended until
        /// the end so the controls are positioned in one pass. The path text box and the list view
        /// share the same drag handlers, so a drop on either one reloads the list.
        /// </summary>
        private void InitializeComponent() {
            pathLabel = new System.Windows.Forms.Label();
            pathTextBox = new System.Windows.Forms.TextBox();
            startButton = new System.Windows.Forms.Button();
            exitButton = new System.Windows.Forms.Button();
            sourceListView = new System.Windows.Forms.ListView();
            browseButton = new System.Windows.Forms.Button();
            menuStrip = new System.Windows.Forms.MenuStrip();
            fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            statusLabel = new System.Windows.Forms.Label();
            menuStrip.SuspendLayout();
            this.SuspendLayout();
            pathLabel.AutoSize = true;
            pathLabel.Location = new System.Drawing.Point(23, 31);
            pathLabel.Name = "label1";
            pathLabel.Size = new System.Drawing.Size(57, 12);
            pathLabel.TabIndex = 0;
            pathLabel.Text = "パス名(&P)：";
            pathTextBox.Location = new System.Drawing.Point(86, 28);
            pathTextBox.Name = "textBox1";
            pathTextBox.Size = new System.Drawing.Size(572, 19);
            pathTextBox.TabIndex = 1;
            pathTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(SourceDragDrop);
            pathTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(SourceDragEnter);
            startButton.Location = new System.Drawing.Point(535, 448);
            startButton.Name = "button1";
            startButton.Size = new System.Drawing.Size(80, 28);
            startButton.TabIndex = 4;
            startButton.Text = "開始";
            startButton.UseVisualStyleBackColor = true;
            startButton.Click += new System.EventHandler(StartButton_Click);
            exitButton.Location = new System.Drawing.Point(632, 448);
            exitButton.Name = "button2";
            exitButton.Size = new System.Drawing.Size(80, 28);
            exitButton.TabIndex = 5;
            exitButton.Text = "終了";
            exitButton.UseVisualStyleBackColor = true;
            exitButton.Click += new System.EventHandler(ExitButton_Click);
            sourceListView.AllowDrop = true;
            sourceListView.Location = new System.Drawing.Point(12, 53);
            sourceListView.Name = "listView1";
            sourceListView.Size = new System.Drawing.Size(700, 389);
            sourceListView.TabIndex = 3;
            sourceListView.UseCompatibleStateImageBehavior = false;
            sourceListView.DragDrop += new System.Windows.Forms.DragEventHandler(SourceDragDrop);
            sourceListView.DragEnter += new System.Windows.Forms.DragEventHandler(SourceDragEnter);
            browseButton.Location = new System.Drawing.Point(664, 26);
            browseButton.Name = "button3";
            browseButton.Size = new System.Drawing.Size(48, 21);
            browseButton.TabIndex = 2;
            browseButton.Text = "...";
            browseButton.UseVisualStyleBackColor = true;
            browseButton.Click += new System.EventHandler(BrowseButton_Click);
            System.Windows.Forms.ToolStripItemCollection mainItems = menuStrip.Items;
            System.Windows.Forms.ToolStripItem[] mainItemArray = new System.Windows.Forms.ToolStripItem[2];
            mainItemArray[0] = fileMenuItem;
            mainItemArray[1] = helpMenuItem;
            mainItems.AddRange(mainItemArray);
            menuStrip.Location = new System.Drawing.Point(0, 0);
            menuStrip.Name = "menuStrip1";
            menuStrip.Size = new System.Drawing.Size(725, 26);
            menuStrip.TabIndex = 6;
            menuStrip.Text = "menuStrip1";
            System.Windows.Forms.ToolStripItemCollection fileItems = fileMenuItem.DropDownItems;
            System.Windows.Forms.ToolStripItem[] fileItemArray = new System.Windows.Forms.ToolStripItem[1];
            fileItemArray[0] = exitMenuItem;
            fileItems.AddRange(fileItemArray);
            fileMenuItem.Name = "FileFToolStripMenuItem";
            fileMenuItem.Size = new System.Drawing.Size(85, 22);
            fileMenuItem.Text = "ファイル(&F)";
            exitMenuItem.Name = "終了XToolStripMenuItem";
            exitMenuItem.Size = new System.Drawing.Size(118, 22);
            exitMenuItem.Text = "終了(&X)";
            exitMenuItem.Click += new System.EventHandler(ExitMenuItem_Click);
            System.Windows.Forms.ToolStripItemCollection helpItems = helpMenuItem.DropDownItems;
            System.Windows.Forms.ToolStripItem[] helpItemArray = new System.Windows.Forms.ToolStripItem[1];
            helpItemArray[0] = aboutMenuItem;
            helpItems.AddRange(helpItemArray);
            helpMenuItem.Name = "ヘルプHToolStripMenuItem";
            helpMenuItem.Size = new System.Drawing.Size(75, 22);
            helpMenuItem.Text = "ヘルプ(&H)";
            aboutMenuItem.Name = "ﾊﾞｰｼﾞｮﾝ情報AToolStripMenuItem";
            aboutMenuItem.Size = new System.Drawing.Size(178, 22);
            aboutMenuItem.Text = "バージョン情報(&A)";
            aboutMenuItem.Click += new System.EventHandler(AboutMenuItem_Click);
            statusLabel.Location = new System.Drawing.Point(12, 455);
            statusLabel.Name = "label2";
            statusLabel.Size = new System.Drawing.Size(517, 20);
            statusLabel.TabIndex = 7;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(725, 488);
            this.Controls.Add(statusLabel);
            this.Controls.Add(browseButton);
            this.Controls.Add(sourceListView);
            this.Controls.Add(exitButton);
            this.Controls.Add(startButton);
            this.Controls.Add(pathTextBox);
            this.Controls.Add(pathLabel);
            this.Controls.Add(menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = menuStrip;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "ConvertHTML";
            this.Load += new System.EventHandler(MainForm_Load);
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Full paths found by the last scan; LoadSourceList clears it before each scan, so it
        /// never mixes folders.
        /// </summary>
        private System.Collections.Generic.List<string> sourceFiles = new System.Collections.Generic.List<string>();
        public MainForm() {
            InitializeComponent();
        }
        /// <summary>
        /// Converts each checked file in list order, then reports success, "nothing selected", or
        /// the first error; the first exception stops the remaining files.
        /// </summary>
        private void StartButton_Click(object sender, System.EventArgs e) {
            FileHandling.IContentSource source = null;
            bool converted;
            string message;
            try {
                converted = false;
                // Empties the log file so that it holds only the errors from this run.
                Logging.ErrorLogger.Reset();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // The form stays disabled for the whole run and is re-enabled at the end on both
                // the success and the error path, because the catch does not rethrow.
                this.Enabled = false;
                this.Refresh();
                foreach (System.Windows.Forms.ListViewItem item in sourceListView.Items) {
                    if (item.Checked) {
                        // The current path is kept in the status label so that the error message
                        // and log entry in the catch can name the file that failed.
                        statusLabel.Text = item.Text;
                        statusLabel.Refresh();
                        // A new handler is created for every file, so no parsing state carries
                        // over from one file to the next.
                        source = FileHandling.FileHandlerFactory.CreateHandler(item.Text.ToString());
                        source.LoadSource(item.Text);
                        converted = true;
                    }
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                // converted is true when at least one item was checked, even if no file produced
                // output.
                if (converted) {
                    System.Windows.Forms.MessageBox.Show("変換が終了しました。");
                } else {
                    System.Windows.Forms.MessageBox.Show("変換対象ソースが選択されていません。");
                }
            } catch (System.Exception ex) {
                if (source != null) {
                    source.GetCurrentLine();
                }
                message = string.Format("システムエラーが発生しました。\n\nファイル名：\n[{0}]\n\nメッセージ:\n{1}\n\nログファイルを参照してください。:{2}", statusLabel.Text, ex.Message, Logging.ErrorLogger.LogFilePath);
                Logging.ErrorLogger.Write("ConvertHTML", ex, string.Format("ファイル名：{0}", statusLabel.Text));
                System.Windows.Forms.MessageBox.Show(message, "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            this.Enabled = true;
        }
        private void ExitButton_Click(object sender, System.EventArgs e) {
            this.Close();
        }
        /// <summary>
        /// Only an OK result changes the path and rescans; a cancel leaves both the path and the
        /// list as they were.
        /// </summary>
        private void BrowseButton_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.Description = "VB6.0、VB.Netのソースフォルダを指定してください。";
            dialog.RootFolder = System.Environment.SpecialFolder.Desktop;
            dialog.ShowNewFolderButton = true;
            if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                pathTextBox.Text = dialog.SelectedPath;
                LoadSourceList();
            }
        }
        /// <summary>
        /// If the scan throws, for example because the typed path does not exist, the exception is
        /// swallowed before the list view is cleared, so the earlier list stays on screen while
        /// sourceFiles is already empty.
        /// </summary>
        private void LoadSourceList() {
            try {
                this.Enabled = false;
                this.Refresh();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                sourceFiles.Clear();
                CollectSourceFiles(pathTextBox.Text);
                sourceListView.Items.Clear();
                System.Windows.Forms.ListViewItem item;
                foreach (string file in sourceFiles) {
                    item = new System.Windows.Forms.ListViewItem();
                    item.Text = file;
                    item.Checked = true;
                    sourceListView.Items.Add(item);
                }
            } catch (System.Exception) {
            }
            // The cursor and the enabled state are restored whether or not the scan succeeded.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            this.Enabled = true;
        }
        /// <summary>
        /// Searches depth first: the files of a directory are added before any of its
        /// subdirectories are visited. The extension match is case-sensitive, so ".FRM" or ".VB"
        /// files are skipped.
        /// </summary>
        private void CollectSourceFiles(string directory) {
            string[] files = System.IO.Directory.GetFiles(directory);
            string extension;
            string[] subDirectories;
            foreach (string file in files) {
                extension = System.IO.Path.GetExtension(file);
                switch (extension) {
                    case ".frm":
                    case ".ctl":
                        sourceFiles.Add(file);
                        break;
                    case ".vb":
                        // A .vb file qualifies only if its path contains ".Designer.vb" and its
                        // text contains the designer's InitializeComponent; for example,
                        // Form1.Designer.vb with that sub is listed, and Form1.vb is not.
                        if (file.IndexOf(".Designer.vb") > 0 && IsDesignerFile(file)) {
                            sourceFiles.Add(file);
                        }
                        break;
                }
            }
            {
                subDirectories = System.IO.Directory.GetDirectories(directory);
                foreach (string subDirectory in subDirectories) {
                    CollectSourceFiles(subDirectory);
                }
            }
        }
        /// <summary>
        /// Reads the whole file as Shift_JIS and does an exact, case-sensitive substring search.
        /// </summary>
        private bool IsDesignerFile(string path) {
            System.IO.StreamReader reader = new System.IO.StreamReader(path, System.Text.Encoding.GetEncoding("shift_jis"));
            string content = reader.ReadToEnd();
            reader.Close();
            if (content.IndexOf("Private Sub InitializeComponent()") >= 0) {
                return true;
            }
            return false;
        }
        private void MainForm_Load(object sender, System.EventArgs e) {
            sourceListView.View = System.Windows.Forms.View.Details;
            sourceListView.Items.Clear();
            sourceListView.Columns.Clear();
            // Checkboxes must be on before LoadSourceList adds items, so that each item's Checked
            // flag is shown and the user can clear it.
            sourceListView.CheckBoxes = true;
            System.Windows.Forms.ColumnHeader header = new System.Windows.Forms.ColumnHeader();
            header.Text = "ソースファイル名";
            // Makes the single column nearly as wide as the list; with the designer width of 700
            // it comes to 670.
            header.Width = sourceListView.Width - 30;
            sourceListView.Columns.Add(header);
            // Turning on AllowDrop here activates the drag handlers wired to the text box; the
            // list view gets AllowDrop in InitializeComponent.
            pathTextBox.AllowDrop = true;
        }
        private void ExitMenuItem_Click(object sender, System.EventArgs e) {
            this.Close();
        }
        private void AboutMenuItem_Click(object sender, System.EventArgs e) {
            using (AboutForm aboutForm = new AboutForm()) {
                aboutForm.ShowDialog();
            }
        }
        /// <summary>
        /// Accepts only file drops, shown as Copy; any other data gets None, so SourceDragDrop is
        /// never raised for it.
        /// </summary>
        private void SourceDragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop)) {
                e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                return;
            }
            e.Effect = System.Windows.Forms.DragDropEffects.None;
        }
        private void SourceDragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
            // Only the first dropped path is used. A folder is taken as it is, and a file is
            // replaced by its containing folder, so dropping Form1.frm rescans that file's whole
            // folder.
            string[] paths = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop, false);
            if (System.IO.Directory.Exists(paths[0])) {
                pathTextBox.Text = paths[0];
            } else {
                pathTextBox.Text = System.IO.Path.GetDirectoryName(paths[0]);
            }
            LoadSourceList();
        }
        public System.EventHandler Callback {
            get {
                return callback;
            }
            set {
                callback = value;
            }
        }
    }
}
