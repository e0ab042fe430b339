using System.Windows.Forms;

namespace MyScreenCap.Ctrl
{
	/// <summary>
	/// オーナーの上にメッセージボックスを表示するクラス
	/// </summary>
	public static class CustomMsgBox
	{
		/// <summary>
		/// メッセージボックスをオーナーの上にモーダル表示する
		/// </summary>
		/// <returns>押されたボタン</returns>
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}

	} // class CustomMsgBox
} // namespace MyScreenCap.Ctrl
