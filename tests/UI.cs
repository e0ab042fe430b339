using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

// Windows Forms runs on one thread here: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyScreenCap.Tests
{
    /// <summary>Drives the program's windows as a person would: shows them, finds controls by name, pumps messages.</summary>
    static class UI
    {
        public static string SettingsFile => Path.Combine(Application.StartupPath, "MyScreenCap.settings");

        /// <summary>A FormMain as Program makes it, shown; with no settings file unless it is kept.</summary>
        public static FormMain NewFormMain(bool keepSettings = false)
        {
            if (!keepSettings) File.Delete(SettingsFile);
            var form = new FormMain();
            form.Show();
            Pump(300);
            return form;
        }

        /// <summary>Presses Cap! and closes the message box that a file output shows; gives its caption (null: none shown).</summary>
        public static string Capture(FormMain form)
        {
            string caption = null;
            using (WhenOpen(f => f.GetType().Name.Contains("MessageBox"), f => { caption = f.Text; f.Close(); }))
            {
                Find<Button>(form, "btnCapNow").PerformClick();
                Pump(300);
            }
            return caption;
        }

        /// <summary>FormMain set to write files of the given format (index in the Format list: bmp, jpg, gif, png) into a new folder.</summary>
        public static string ToFiles(FormMain form, int format)
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Find<CheckBox>(form, "checkClipboard").Checked = false;
            Find<CheckBox>(form, "checkFile").Checked = true;
            Find<Ctrl.DirTextBox>(form, "outputDirectory").DirectoryPath = dir;
            Find<ComboBox>(form, "cmbFormat").SelectedIndex = format;
            return dir;
        }

        public static IEnumerable<Control> All(Control parent)
            => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        public static T Find<T>(Control parent, string name) where T : Control
            => (T)parent.Controls.Find(name, true).Single();

        /// <summary>Pumps messages until the condition holds or the time runs out.</summary>
        public static bool Pump(int ms, Func<bool> until = null)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (until != null && until()) return true;
                System.Threading.Thread.Sleep(10);
            }
            return until == null;
        }

        /// <summary>While a modal loop runs, does the action once a form of that type is open (MessageBox, FormRectCap).</summary>
        public static Timer WhenOpen(Func<Form, bool> match, Action<Form> action)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null) return;
                timer.Stop();
                action(form);
            };
            timer.Start();
            return timer;
        }

        /// <summary>Runs a program while this one keeps answering X (the clipboard, key grabs); gives its output.</summary>
        public static byte[] Run(string file, string args)
        {
            var output = new MemoryStream();
            using (var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                var copy = p.StandardOutput.BaseStream.CopyToAsync(output);
                Pump(5000, () => p.HasExited && copy.IsCompleted);
            }
            return output.ToArray();
        }

        /// <summary>The picture on the clipboard as another Mono program gets it (xclip, target BITMAP); null if none.</summary>
        public static Bitmap ClipboardImage()
        {
            var data = Run("xclip", "-selection clipboard -t BITMAP -o");
            return data.Length == 0 ? null : (Bitmap)new BinaryFormatter().Deserialize(new MemoryStream(data));
        }
    }
}
