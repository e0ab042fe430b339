/*
 * Checks that FormMain's options persist and that the quality box filters and bounds its input.
 * The first test sets each option away from its default and captures once so the settings file is
 * written. It then builds a second form that keeps that file and reads each value back from the
 * controls. The second test types into the quality box through xdotool and checks its text once
 * focus has left.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MyScreenCap.Ctrl;
using Xunit;

namespace MyScreenCap.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void AllSettingsSurviveACaptureAndARestart()
        {
            // Spaces, '=' and ';' in the folder name check that the path comes back unchanged.
            var dir = Path.Combine(Path.GetTempPath(), "a = b; c");
            Directory.CreateDirectory(dir);
            using (var form = UI.NewFormMain())
            {
                UI.Find<CheckBox>(form, "checkCtrl").Checked = false;
                UI.Find<CheckBox>(form, "checkAlt").Checked = true;
                UI.Find<CheckBox>(form, "checkShift").Checked = true;
                UI.Find<ComboBox>(form, "cmbHotKey").SelectedItem = HotKeyRegister.HotKeys.F11;
                UI.Find<RadioButton>(form, "radActiveWindow").Checked = true;
                UI.Find<CheckBox>(form, "checkClipboard").Checked = false;
                UI.Find<CheckBox>(form, "checkFile").Checked = true;
                UI.Find<DirTextBox>(form, "outputDirectory").DirectoryPath = dir;
                // Index 3 is png in the Format list, which is read back below as Png.
                UI.Find<ComboBox>(form, "cmbFormat").SelectedIndex = 3;
                UI.Find<NumberTextBox>(form, "txtQuality").Text = "55";
                UI.Find<ComboBox>(form, "cmbColor").SelectedIndex = 1;
                UI.Find<CheckBox>(form, "checkMode").Checked = false;
                // With Active window chosen, the form is focused and waited on before the capture.
                UI.Run("xdotool", "windowfocus --sync " + form.Handle);
                UI.Capture(form);
            }
            // keepSettings stops the file written by the capture from being deleted.
            using (var form = UI.NewFormMain(keepSettings: true))
            {
                var hotKey = UI.Find<HotKeyRegister>(form, "hotKeyRegister");
                // Putting the three modifiers in arrays checks them all in one assertion.
                Assert.Equal(new[] { false, true, true }, new[] { hotKey.ModCtrl, hotKey.ModAlt, hotKey.ModShift });
                Assert.Equal(HotKeyRegister.HotKeys.F11, hotKey.HotKey);
                Assert.True(UI.Find<RadioButton>(form, "radActiveWindow").Checked);
                Assert.False(UI.Find<CheckBox>(form, "checkClipboard").Checked);
                Assert.True(UI.Find<CheckBox>(form, "checkFile").Checked);
                Assert.Equal(dir, UI.Find<DirTextBox>(form, "outputDirectory").DirectoryPath);
                var save = UI.Find<SaveImage>(form, "saveImage");
                Assert.Equal(SaveImage.SaveImageFormat.Png, save.ImgFormat);
                Assert.Equal(55u, save.ImgQuality);
                Assert.Equal(SaveImage.SaveImageColor.Color16, save.ImgColor);
                Assert.False(save.GifSaveMode);
            }
        }

        [Fact]
        public void TheQualityBoxTakesDigitsOnlyAndStaysInItsBounds()
        {
            using (var form = UI.NewFormMain())
            {
                // Index 1 selects jpg output.
                UI.ToFiles(form, 1);
                var quality = UI.Find<NumberTextBox>(form, "txtQuality");
                Assert.Equal("80", quality.Text);
                Action<string> typeAndLeave = keys =>
                {
                    var at = quality.PointToScreen(new Point(quality.Width / 2, quality.Height / 2));
                    UI.Run("xdotool", $"mousemove {at.X} {at.Y} click 1");
                    UI.Pump(1000, () => quality.Focused);
                    // End puts the caret after the current text, so the keys are appended to it.
                    // Focusing the button afterwards makes the box lose focus.
                    UI.Run("xdotool", "key End " + keys);
                    UI.Pump(300);
                    UI.Find<Button>(form, "btnCapNow").Focus();
                    UI.Pump(100);
                };

                // Letters and spaces are not accepted, so the text stays at 80.
                typeAndLeave("a b c");
                Assert.Equal("80", quality.Text);
                // Appending 5 gives 805, which is above the bound, so it becomes 100.
                typeAndLeave("5");
                Assert.Equal("100", quality.Text);
                // Deleting all three digits leaves the box empty, which becomes 0.
                typeAndLeave("BackSpace BackSpace BackSpace");
                Assert.Equal("0", quality.Text);
            }
        }
    }
}
