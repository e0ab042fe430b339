/*
 * A folder-path input control. It combines a text box that accepts dropped files or folders, a
 * browse button that opens a folder dialog, and an open button that starts the path. Typed,
 * assigned or dropped paths are turned into an existing folder, its parent or the desktop, and
 * each accepted change is reported through TxtChanged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace MyScreenCap.Ctrl
{
    public partial class DirTextBox : UserControl
    {
        /// <summary>
        /// Starts with an empty handler, so the Invoke calls below never meet a null delegate, even
        /// when no subscriber is attached.
        /// </summary>
        private event EventHandler _txtChanged = delegate
        {

        };
        public event EventHandler TxtChanged
        {
            add { this._txtChanged += value; }
            remove { this._txtChanged -= value; }
        }

        readonly string DEFAULT_DIR = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        public string DirectoryPath
        {
            get
            {
                return this.txtDirectory.Text;
            }

            // Setting writes the text and then normalizes it. Reading the property back may return
            // a parent folder or the desktop instead of the value given, and TxtChanged is raised.
            set
            {
                this.txtDirectory.Text = value;
                CheckDirPath();

            }
        }
        public string FolderBrowseDialogMsg { get; set; }

        public DirTextBox()
        {
            InitializeComponent();

            this.txtDirectory.AllowDrop = true;
            // This is set directly, so no TxtChanged is raised during construction.
            this.txtDirectory.Text      = this.DEFAULT_DIR;
        }

        private void splitContainer_Panel1_Resize(object sender, EventArgs e)
        {
            this.txtDirectory.Width = this.splitContainer.Panel1.Width;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            GetDirectory();
        }
        private void txtDirectory_Leave(object sender, EventArgs e)
        {
            CheckDirPath();
        }
        private void txtDirectory_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }
        private void txtDirectory_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] data = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Only the first dropped item is used: a folder as it is, or a file replaced by
                // its containing folder.
                foreach (string path in data)
                {
                    if (Directory.Exists(path))
                    {
                        this.txtDirectory.Text = path;
                        break;
                    }
                    else
                    {
                        this.txtDirectory.Text = Path.GetDirectoryName(path);
                        break;
                    }
                }
            }

            // Raised even when the drop carried no file list and the text stayed the same.
            this._txtChanged.Invoke(this, e);
        }
        private void btnOpenDir_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(this.DirectoryPath);
            }
            catch
            {
                CustomMsgBox.Show(this.FindForm(), this.DirectoryPath + "のオープンに失敗しました！", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void GetDirectory()
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.Description  = this.FolderBrowseDialogMsg;
            fd.SelectedPath = this.DirectoryPath;

            if (ShowDialogAtCenter.ShowDialog(fd, this.FindForm()) == DialogResult.OK)
            {
                this.txtDirectory.Text = fd.SelectedPath;
                // The chosen folder does not go through CheckDirPath; the dialog's selection is
                // taken as it is.
                this._txtChanged.Invoke(this, null);
            }
            fd.Dispose();
        }
        private void CheckDirPath()
        {
            try
            {
                // This goes up one level only. For a missing path such as C:\a\b.txt the text
                // becomes C:\a, and that folder is not tested again. A root or a bare name yields
                // null or empty and falls back to the desktop, and a malformed path that throws
                // also ends there.
                if (!Directory.Exists(this.txtDirectory.Text))
                {
                    this.txtDirectory.Text = Path.GetDirectoryName(this.txtDirectory.Text);
                    if (string.IsNullOrEmpty(this.txtDirectory.Text))
                    {
                        this.txtDirectory.Text = DEFAULT_DIR;
                    }
                }
            }
            catch
            {
                this.txtDirectory.Text = this.DEFAULT_DIR;
            }

            this._txtChanged.Invoke(this, null);
        }
    }
}
