using System;
using System.Windows.Forms;

namespace MyScreenCap.Ctrl
{
    /// <summary>
    /// 数字だけを入力でき、MinValueからMaxValueの範囲に収めるテキストボックス
    /// </summary>
    public class NumberTextBox : TextBox
    {
        public uint MinValue { get; set; }
        public uint MaxValue { get; set; }

        public uint Value
        {
            get
            {
                uint value;
                return uint.TryParse(this.Text, out value) ? value : this.MinValue;
            }
            set
            {
                this.Text = value.ToString();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // 数字と制御文字(BackSpaceなど)以外は受け付けない
            if ((e.KeyChar < '0' || e.KeyChar > '9') && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            // 空や範囲外なら範囲内に戻す
            uint value;
            if (!uint.TryParse(this.Text, out value) || value < this.MinValue)
            {
                this.Value = this.MinValue;
            }
            else if (value > this.MaxValue)
            {
                this.Value = this.MaxValue;
            }
            base.OnLeave(e);
        }
    }
}
