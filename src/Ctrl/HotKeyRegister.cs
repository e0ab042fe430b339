using System;
using System.Windows.Forms;

namespace MyScreenCap.Ctrl
{
    /// <summary>
    /// システム全体のホットキーを登録するUIコントロール
    /// </summary>
    public partial class HotKeyRegister : UserControl
    {
        /// <summary>
        /// ホットキーにできるキー、値は仮想キーコード
        /// </summary>
        public enum HotKeys
        {
            F1 = 0x70,
            F2,
            F3,
            F4,
            F5,
            F6,
            F7,
            F8,
            F9,
            F10,
            F11,
            F12
        }

        const int WM_HOTKEY     = 0x0312;
        const uint MOD_ALT      = 0x0001;
        const uint MOD_CONTROL  = 0x0002;
        const uint MOD_SHIFT    = 0x0004;
        const int HOTKEY_ID     = 0x0001;

        // 登録中のホットキーを持つウィンドウのハンドル、未登録ならIntPtr.Zero
        private IntPtr registeredHandle = IntPtr.Zero;

        public bool ModCtrl
        {
            get { return this.checkCtrl.Checked; }
            set { this.checkCtrl.Checked = value; }
        }
        public bool ModAlt
        {
            get { return this.checkAlt.Checked; }
            set { this.checkAlt.Checked = value; }
        }
        public bool ModShift
        {
            get { return this.checkShift.Checked; }
            set { this.checkShift.Checked = value; }
        }
        public HotKeys HotKey
        {
            get { return (HotKeys)this.cmbHotKey.SelectedItem; }
            set { this.cmbHotKey.SelectedItem = value; }
        }

        public HotKeyRegister()
        {
            InitializeComponent();

            foreach (HotKeys key in Enum.GetValues(typeof(HotKeys)))
            {
                this.cmbHotKey.Items.Add(key);
            }
            this.cmbHotKey.SelectedIndex = 0;
        }

        /// <summary>
        /// 登録したホットキーが押されたか
        /// </summary>
        public bool HotKeyPressed(Message m)
        {
            return m.Msg == WM_HOTKEY && m.WParam.ToInt32() == HOTKEY_ID;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RegisterHotKey();
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            UnregisterHotKey();
            base.OnHandleDestroyed(e);
        }

        private void HotKey_Changed(object sender, EventArgs e)
        {
            RegisterHotKey();
        }

        /// <summary>
        /// 現在の組み合わせを、このコントロールを載せたフォームのハンドルに登録し直す
        /// </summary>
        private void RegisterHotKey()
        {
            UnregisterHotKey();

            // フォームのハンドルができるまでは登録しない(OnHandleCreatedで登録する)
            Form form = this.FindForm();
            if (!this.IsHandleCreated || form == null || this.cmbHotKey.SelectedItem == null)
            {
                return;
            }

            uint modifiers = (this.ModAlt ? MOD_ALT : 0) | (this.ModCtrl ? MOD_CONTROL : 0) | (this.ModShift ? MOD_SHIFT : 0);
            if (WinAPI.RegisterHotKey(form.Handle, HOTKEY_ID, modifiers, (uint)this.HotKey))
            {
                this.registeredHandle = form.Handle;
            }
        }
        private void UnregisterHotKey()
        {
            if (this.registeredHandle != IntPtr.Zero)
            {
                WinAPI.UnregisterHotKey(this.registeredHandle, HOTKEY_ID);
                this.registeredHandle = IntPtr.Zero;
            }
        }
    }
}
