using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MyScreenCap
{
	/// <summary>
	/// 矩形キャプチャーフォーム
	/// 移動・サイズ変更して、クライアント領域の下にある画面を取り込む
	/// </summary>
	public partial class FormRectCap : Form
	{
		/// <summary>
		/// 取り込んだ画像、キャプチャーせずに閉じたらnull
		/// </summary>
		public Bitmap BmpRect { get; private set; }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormRectCap()
		{
			InitializeComponent();
		}

		/// <summary>
		/// キャプチャーボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCapture_Click(object sender, EventArgs e)
		{
			// キャプチャー範囲(クライアント領域のスクリーン座標)
			Rectangle capRect = this.RectangleToScreen(this.ClientRectangle);

			// 自分が写り込まないように画面の外へ移動する
			// (非表示にするとShowDialogが終わってしまうため)
			// 下のウィンドウが描き直されるまで待つ
			this.Location = new Point(SystemInformation.VirtualScreen.Right, SystemInformation.VirtualScreen.Bottom);
			Application.DoEvents();
			Thread.Sleep(200);
			Application.DoEvents();

			// スクリーンキャプチャー
			Bitmap bmp = new Bitmap(capRect.Width, capRect.Height);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.CopyFromScreen(capRect.Location, Point.Empty, capRect.Size);
			}
			this.BmpRect = bmp;

			this.DialogResult = DialogResult.OK;
		}

	} // class FormRectCap
} // namespace MyScreenCap
