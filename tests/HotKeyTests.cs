/*
 * Checks the global capture hotkey end to end. A fresh FormMain answers Ctrl+F6 with a capture.
 * Changing the modifier checkboxes and the key list moves the registration to the new combination,
 * and disposing the form releases it. HotKeyRegister.HotKeyPressed is also fed messages it must
 * reject.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MyScreenCap.Ctrl;
using Xunit;

namespace MyScreenCap.Tests
{
    public class HotKeyTests
    {
        /// <summary>Presses the keys (xdotool) and tells whether FormMain captured: each capture writes the settings file.</summary>
        static bool Captures(string keys)
        {
            // Removing the file first means a file found afterwards can only come from this key
            // press, not from an earlier capture.
            File.Delete(UI.SettingsFile);
            UI.Run("xdotool", "key " + keys);
            return UI.Pump(1500, () => File.Exists(UI.SettingsFile));
        }

        [Fact]
        public void TheRegisteredCombinationCapturesAndAChangedOneReplacesIt()
        {
            using (var form = UI.NewFormMain())
            {
                Assert.True(Captures("ctrl+F6"));

                UI.Find<CheckBox>(form, "checkCtrl").Checked = false;
                UI.Find<CheckBox>(form, "checkAlt").Checked = true;
                UI.Find<ComboBox>(form, "cmbHotKey").SelectedItem = HotKeyRegister.HotKeys.F8;
                // A false result here waits out the full 1.5 seconds.
                Assert.False(Captures("ctrl+F6"));
                Assert.True(Captures("alt+F8"));
                // and the keyboard works on: no modifier is left held
                Assert.True(UI.Pump(500, () => Control.ModifierKeys == Keys.None));
            }
            // Closed, the form leaves the key free
            Assert.False(Captures("alt+F8"));
        }

        [Fact]
        public void OtherMessagesAndIdsAreNoHotKey()
        {
            using (var hotKey = new HotKeyRegister())
            {
                const int WM_HOTKEY = 0x0312, WM_KEYDOWN = 0x0100;
                // A WM_HOTKEY whose id this instance did not register must not count.
                Assert.False(hotKey.HotKeyPressed(Message.Create(IntPtr.Zero, WM_HOTKEY, (IntPtr)0x7777, IntPtr.Zero)));
                // This has the same wParam as F6 but a different message number, so the message
                // type is checked and not only the id.
                Assert.False(hotKey.HotKeyPressed(Message.Create(IntPtr.Zero, WM_KEYDOWN, (IntPtr)(int)HotKeyRegister.HotKeys.F6, IntPtr.Zero)));
            }
        }
    }
}
