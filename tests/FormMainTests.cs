using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MyScreenCap.Ctrl;
using Xunit;

namespace MyScreenCap.Tests
{
    public class FormMainTests
    {
        [Fact]
        public void StartsAsTheMainWindowWithTheDesignerDefaults()
        {
            using (var form = UI.NewFormMain())
            {
                Assert.Equal("MyScreenCap", form.Text);
                Assert.True(UI.Find<RadioButton>(form, "radFullScreen").Checked);
                Assert.True(UI.Find<CheckBox>(form, "checkClipboard").Checked);
                Assert.False(UI.Find<CheckBox>(form, "checkFile").Checked);
            }
        }

        [Fact]
        public void FullScreenGoesToTheClipboard()
        {
            using (var form = UI.NewFormMain())
            {
                UI.Find<Button>(form, "btnCapNow").PerformClick();
                using (var image = UI.ClipboardImage())
                {
                    Assert.Equal(Screen.PrimaryScreen.Bounds.Size, image.Size);
                }
            }
        }

        [Fact]
        public void ActiveWindowCapturesTheFocusedWindow()
        {
            using (var form = UI.NewFormMain())
            {
                UI.Find<RadioButton>(form, "radActiveWindow").Checked = true;
                UI.Run("xdotool", "windowfocus --sync " + form.Handle);
                UI.Find<Button>(form, "btnCapNow").PerformClick();
                using (var image = UI.ClipboardImage())
                {
                    Assert.Equal(form.ClientSize, image.Size);
                }

                // wholly off the primary screen: nothing to capture, and no exception
                form.Location = new Point(Screen.PrimaryScreen.Bounds.Width, 0);
                UI.Run("xdotool", "windowfocus --sync " + form.Handle);
                UI.Find<Button>(form, "btnCapNow").PerformClick();
            }
        }

        [Fact]
        public void FilesAreWrittenInTheChosenFormatWithTheSavedMessage()
        {
            using (var form = UI.NewFormMain())
            {
                var formats = new[] { ImageFormat.Bmp, ImageFormat.Jpeg, null, ImageFormat.Png };
                foreach (int index in new[] { 0, 1, 3 })
                {
                    var dir = UI.ToFiles(form, index);
                    Assert.Equal("Infomation", UI.Capture(form));
                    var file = Directory.GetFiles(dir).Single();
                    var ext = UI.Find<ComboBox>(form, "cmbFormat").Text;
                    Assert.Matches(@"^MyScreenCap_\d{17}\" + ext + "$", Path.GetFileName(file));
                    using (var image = Image.FromFile(file))
                    {
                        Assert.Equal(formats[index].Guid, image.RawFormat.Guid);
                    }
                }
            }
        }

        [Fact]
        public void LowerJpegQualityGivesASmallerFile()
        {
            using (var form = UI.NewFormMain())
            {
                var sizes = new[] { "100", "10" }.Select(quality =>
                {
                    var dir = UI.ToFiles(form, 1);
                    UI.Find<NumberTextBox>(form, "txtQuality").Text = quality;
                    UI.Capture(form);
                    return new FileInfo(Directory.GetFiles(dir).Single()).Length;
                }).ToArray();
                Assert.True(sizes[1] < sizes[0] / 2, string.Join(" ", sizes));
            }
        }

        [Fact]
        public void AFolderThatCannotBeWrittenGivesTheFailedMessage()
        {
            using (var form = UI.NewFormMain())
            {
                UI.ToFiles(form, 3);
                UI.Find<DirTextBox>(form, "outputDirectory").DirectoryPath = "/proc";
                Assert.Equal("Error!", UI.Capture(form));
                Assert.Empty(Directory.GetFiles("/proc", "MyScreenCap_*"));
            }
        }

        [Fact]
        public void OutputOptionsAreEnabledOnlyWhereTheyApply()
        {
            using (var form = UI.NewFormMain())
            {
                var file = UI.Find<CheckBox>(form, "checkFile");
                var format = UI.Find<ComboBox>(form, "cmbFormat");
                Func<string, bool> enabled = name => UI.Find<Control>(form, name).Enabled;

                Assert.False(enabled("outputDirectory") || enabled("saveImage"));
                file.Checked = true;
                Assert.True(enabled("outputDirectory") && enabled("saveImage"));

                // bmp, jpg, gif, png: Quality for jpg only, Color and RGB/GrayScale for gif only
                var expected = new[] { "", "txtQuality", "cmbColor checkMode", "" };
                for (int i = 0; i < expected.Length; ++i)
                {
                    format.SelectedIndex = i;
                    foreach (var name in new[] { "txtQuality", "cmbColor", "checkMode" })
                    {
                        Assert.Equal(expected[i].Contains(name), enabled(name));
                    }
                }
                file.Checked = false;
                Assert.False(enabled("outputDirectory") || enabled("saveImage"));
            }
        }

        [Fact]
        public void TheFolderBoxKeepsAnExistingFolder()
        {
            using (var form = UI.NewFormMain())
            {
                var dir = UI.ToFiles(form, 3);
                var box = UI.Find<DirTextBox>(form, "outputDirectory");
                var text = UI.Find<TextBox>(box, "txtDirectory");
                Action<string> typeAndLeave = typed =>
                {
                    text.Focus();
                    text.Text = typed;
                    UI.Find<Button>(form, "btnCapNow").Focus();
                    UI.Pump(100);
                };

                typeAndLeave(Path.Combine(dir, "missing"));
                Assert.Equal(dir, box.DirectoryPath);
                typeAndLeave("");
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), box.DirectoryPath);

                var dropped = Path.Combine(dir, "dropped.txt");
                File.WriteAllText(dropped, "");
                var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { dropped }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(text, new object[] { drop });
                Assert.Equal(dir, box.DirectoryPath);

                // "..." opens the folder browser; the folder chosen there (Mono's "Personal": home) comes back
                UI.WhenOpen(f => f.GetType().Name.Contains("Dialog"), f =>
                {
                    var tree = UI.All(f).OfType<TreeView>().Single();
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Personal");
                    f.AcceptButton.PerformClick();
                });
                UI.Find<Button>(box, "btnBrowse").PerformClick();
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), box.DirectoryPath);
            }
        }

        [Fact]
        public void MinimiseHidesToTheTrayAndItsMenuShowsAndEnds()
        {
            var form = UI.NewFormMain();
            Func<string, object> field = name => typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            const int WM_SYSCOMMAND = 0x112, SC_MINIMIZE = 0xF020;
            var minimise = Message.Create(form.Handle, WM_SYSCOMMAND, (IntPtr)SC_MINIMIZE, IntPtr.Zero);
            var args = new object[] { minimise };
            typeof(FormMain).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
            Assert.False(form.Visible);

            ((ToolStripMenuItem)field("menuShow")).PerformClick();
            Assert.True(form.Visible);

            ((ToolStripMenuItem)field("menuExit")).PerformClick();
            UI.Pump(100);
            Assert.False(((NotifyIcon)field("notifyIcon")).Visible);
            Assert.True(form.IsDisposed);
        }
    }
}
