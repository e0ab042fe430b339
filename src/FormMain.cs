/*
 * Main form of a screen capture tool. The registered hotkey, detected in WndProc, and the Cap!
 * button both call CapNow. CapNow captures the primary screen, the foreground window clipped to
 * the primary screen, or a rectangle chosen in FormRectCap. It then copies the image to the
 * clipboard and/or saves it through saveImage, and writes all settings. The constructor restores
 * those settings through LoadSettings, which applies only entries that exist and parse. Minimizing
 * hides the form; the tray icon's left click or its Show menu brings it back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using MyScreenCap.Ctrl;

namespace MyScreenCap
{
	/// <summary>
	/// メインフォーム
	/// </summary>
	public partial class FormMain : Form
	{
		/// <summary>
		/// キャプチャするモード
		/// </summary>
		private enum CaptureMode
		{
			/// <summary>
			/// フルスクリーン
			/// </summary>
			FullScreen = 0,
			/// <summary>
			/// アクティブウィンドウのみ
			/// </summary>
			ActiveWindow,
			/// <summary>
			/// 矩形で指定
			/// </summary>
			Rectangle
		}

		/// <summary>
		/// 現在のキャプチャーモード
		/// </summary>
		private CaptureMode CapMode
		{
			// ActiveWindow is tested first, then Rectangle; any other state, including no button
			// checked, reads as FullScreen.
			get
			{
				if (radActiveWindow.Checked)
				{
					return CaptureMode.ActiveWindow;
				}
				else if (radRectangle.Checked)
				{
					return CaptureMode.Rectangle;
				}

				return CaptureMode.FullScreen;
			}
			set
			{
				// The three radio buttons share one group box, so checking one unchecks the
				// others. Any value other than ActiveWindow or Rectangle, including an
				// out-of-range number cast from the settings file, selects FullScreen.
				switch (value)
				{
					case CaptureMode.ActiveWindow:
						radActiveWindow.Checked = true;
						break;
					case CaptureMode.Rectangle:
						radRectangle.Checked = true;
						break;
					default:
						radFullScreen.Checked = true;
						break;
				}
			}
		}

		/// <summary>
		/// クリップボードに送るか
		/// </summary>
		private bool ToClipboard
		{
			get
			{
				return this.checkClipboard.Checked;
			}
			set
			{
				this.checkClipboard.Checked = value;
			}
		}

		/// <summary>
		/// ファイルに保存するか
		/// </summary>
		private bool ToFile
		{
			get
			{
				return this.checkFile.Checked;
			}
			set
			{
				this.checkFile.Checked = value;
			}
		}


		#region 保存設定項目

		/// <summary>
		/// 保存する設定の順番
		/// 列挙型を使うことで、Load時に実行される変数の読み込みでミスが起きにくくする
		/// </summary>
		private enum Settings
		{
			// HotKey設定
			ModCtrl = 0,
			/// <summary>
			/// Saved keys are the member names produced by ToString, not their numbers. Renaming a
			/// member therefore loses its stored value, while reordering the members does not.
			/// </summary>
			ModAlt,
			ModShift,
			HotKey,
			// キャプチャー設定
			CapMode,
			ToClipboard,
			ToFile,
			// 保存設定
			OutputDirPath,
			ImageFormat,
			ImageQuality,
			ImageColor,
			GifSaveMode
		}

		/// <summary>
		/// 設定される変数の型
		/// </summary>
		private enum ParamType
		{
			/// <summary>
			/// Chooses which parse GetSetting applies to the stored text.
			/// </summary>
			Bool,
			String,
			Int
		}

		#endregion

		#region P/Invoke
		/// <summary>
		/// アクティブウィンドウのハンドルを取得する
		/// </summary>
		/// <returns>アクティブウィンドウのハンドル</returns>
		[DllImport("user32.dll")]
		private static extern IntPtr GetForegroundWindow();

		/// <summary>
		/// 矩形構造体
		/// </summary>
		private struct Rect
		{
			/// <summary>
			/// 左
			/// </summary>
			public int Left;
			/// <summary>
			/// 上
			/// </summary>
			public int Top;
			/// <summary>
			/// 右
			/// </summary>
			public int Right;
			/// <summary>
			/// 下
			/// </summary>
			public int Bottom;
		}

		/// <summary>
		/// ウィンドウの矩形を取得する
		/// </summary>
		/// <param name="hWnd">ウィンドウのハンドル</param>
		/// <param name="rect">ウィンドウの矩形</param>
		/// <returns>0=失敗、0以外=成功</returns>
		[DllImport("user32.dll")]
		private static extern IntPtr GetWindowRect(IntPtr hWnd, ref Rect rect);
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormMain()
		{
			// This must run before LoadSettings, which writes to the controls created here.
			InitializeComponent();

			// 設定ファイルから読み込む
			LoadSettings();

			// アイコンを設定
			this.Icon = Icon.FromHandle(Properties.Resources.Icon.Handle);
			// The designer gives the tray icon no image, so it takes the form's icon here.
			this.notifyIcon.Icon = this.Icon;
			this.notifyIcon.Visible = true;
		}

		#region コントロールイベント
		/// <summary>
		/// ファイルに保存するかのチェックボックス
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkFile_CheckedChanged(object sender, EventArgs e)
		{
			// The folder and format controls start disabled in the designer and follow the File
			// checkbox. This also runs when LoadSettings changes ToFile.
			this.outputDirectory.Enabled = this.checkFile.Checked;
			this.saveImage.Enabled = this.checkFile.Checked;
		}

		/// <summary>
		/// 今すぐキャプチャーするボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCapNow_Click(object sender, EventArgs e)
		{
			CapNow();
		}

		/// <summary>
		/// NotifyIconを左クリックしたときの処理、フォームを表示する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
		{
			// Only a left click shows the form; a right click opens the context menu attached in
			// the designer.
			if (e.Button == MouseButtons.Left)
			{
				this.Visible = true;
				this.Activate();
			}
		}

		/// <summary>
		/// 右クリックメニューの「表示」ボタンを押したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuShow_Click(object sender, EventArgs e)
		{
			this.Visible = true;
			this.Activate();
		}

		/// <summary>
		/// 右クリックメニューの「終了」ボタンを押したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuExit_Click(object sender, EventArgs e)
		{
			this.notifyIcon.Visible = false;
			// Exit is the menu route to closing, since minimizing only hides the form.
			this.Close();
		}

		#endregion

		#region WndProcオーバーライド
		/// <summary>
		/// ウィンドウプロシージャのオーバーライド
		/// HotKeyメッセージの処理と、ウィンドウの表示・非表示処理を行う
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m)
		{
			#region HotKey関連処理
			// The null check skips hotkey handling for any message that arrives while the field is
			// still unassigned.
			if (hotKeyRegister != null)
			{
				// HotKeyを押されたか判定して、押されていればキャプチャー開始
				if (hotKeyRegister.HotKeyPressed(m))
				{
					// The hotkey message is not consumed here; it still reaches base.WndProc at
					// the end.
					CapNow();
				}
			}
			#endregion

			#region ウィンドウの表示・非表示
			// ウィンドウ処理
			const int WM_SYSCOMMAND = 0x112;
			// メッセージがWM_SYSCOMMANDのときの処理
			if (m.Msg == WM_SYSCOMMAND)
			{
				// ウィンドウ最小化のメッセージ
				const int MINIMIZE = 0xf020;
				// ウィンドウ最大化のメッセージ
				const int MAXIMIZE = 0xf030;
				// ウィンドウ元に戻すのメッセージ
				const int RESTORE = 0xf120;
				// 最小化・最大化・元に戻すのどのメッセージかを判定する
				int msg = (m.WParam.ToInt32() & 0xfff0);
				// The system uses the low four bits of an SC_ command, so they are masked off.
				// Example: 0xF023 & 0xFFF0 gives 0xF020, which matches MINIMIZE.
				switch (msg)
				{
					case MINIMIZE: // 最小化
						// 最小化の代わりに非表示に変更する
						this.Visible = false;
						// Returning without calling base.WndProc cancels the real minimize. The
						// form stays hidden until the tray icon or the Show menu makes it visible
						// again.
						return;
					case MAXIMIZE: // 最大化
						// 最大化メッセージ
						base.WndProc(ref m);
						return;
					case RESTORE: // 元に戻す
						// 元に戻すメッセージ
						base.WndProc(ref m);
						return;
				}
			}
			#endregion

			// Every other message, including other system commands such as close, gets default
			// handling.
			base.WndProc(ref m);
		}

		#endregion

		/// <summary>
		/// 今すぐキャプチャーする
		/// </summary>
		private void CapNow()
		{
			// 取り込んだ画像
			Bitmap savedImage = null;

			// savedImage stays null if the rectangle dialog is not confirmed or if the active
			// window has no area on the primary screen. In that case nothing is copied or saved,
			// but the settings are still written.
			switch (CapMode)
			{
				#region フルスクリーン
				// Only the primary screen is copied, starting at screen origin (0,0).
				case CaptureMode.FullScreen:
					{
						// 画面全体サイズを取得
						Rectangle bounds = Screen.PrimaryScreen.Bounds;
						// スクリーンキャプチャー用Bitmap
						savedImage = new Bitmap(bounds.Width, bounds.Height);
						// スクリーンキャプチャー
						using (Graphics g = Graphics.FromImage(savedImage))
						{
							// 画面をキャプチャーする
							g.CopyFromScreen(new Point(0, 0), new Point(0, 0), savedImage.Size);
						}
					}
					break;

				#endregion

				#region アクティブウィンドウ
				case CaptureMode.ActiveWindow:
					{
						// アクティブなウィンドウのハンドルを取得
						IntPtr hWnd = GetForegroundWindow();
						Rect rect = new Rect();
						// ウィンドウの矩形を取得
						GetWindowRect(hWnd, ref rect);

						int left = rect.Left;
						int top = rect.Top;
						// Width and height come from the window's outer rectangle, in screen
						// coordinates.
						int width = rect.Right - rect.Left;
						int height = rect.Bottom - rect.Top;

						// 実際に画像として取り込む範囲を矯正
						// 左上がスクリーン外だった場合は補正する
						if (left < 0)
						{
							// Example: Left -50 and Right 350 give a width of 400; this step makes
							// the width 350 and left 0, so only the visible part is captured.
							width = width + left;
							left = 0;
						}
						if (top < 0)
						{
							height = height + top;
							top = 0;
						}

						// 右下がスクリーン外だった場合は補正する
						int overWidth = Screen.PrimaryScreen.Bounds.Width - (left + width);
						if (overWidth < 0)
						{
							width += overWidth;
						}
						int overHeight = Screen.PrimaryScreen.Bounds.Height - (top + height);
						if (overHeight < 0)
						{
							height += overHeight;
						}
						// キャプチャー範囲
						Rectangle capRect = new Rectangle(left, top, width, height);
						// A window with nothing left on the primary screen gives no image.
						if (capRect.Width <= 0 || capRect.Height <= 0)
						{
							// This leaves the switch with savedImage still null, so the output
							// step below is skipped.
							break;
						}

						// スクリーンキャプチャー用Bitmap
						savedImage = new Bitmap(capRect.Width, capRect.Height);
						// スクリーンキャプチャー
						using (Graphics g = Graphics.FromImage(savedImage))
						{
							// アクティブウィンドウのキャプチャー
							g.CopyFromScreen(new Point(capRect.Left, capRect.Top), Point.Empty, capRect.Size);
						}
					}
					break;
				#endregion

				#region 矩形カスタム指定
				// The dialog is modal, and its bitmap is taken only when it returns OK.
				case CaptureMode.Rectangle:
					{
						// 矩形キャプチャーフォームを作る
						FormRectCap customRectCapture = new FormRectCap();
						// フォーム側でキャプチャーボタンを押したらキャプチャーさせる
						if (customRectCapture.ShowDialog() == DialogResult.OK)
						{
							// Bitmapをもらってくる
							savedImage = customRectCapture.BmpRect;
						}
						customRectCapture.Dispose();
					}
					break;
				#endregion
			}


			// 取り込んだ画像が何かしらあれば処理する
			if (savedImage != null)
			{
				// クリップボードに送る
				if (this.ToClipboard)
				{
					// A copy is handed to the clipboard, so disposing savedImage below does not
					// touch the image given to it.
					Clipboard.SetImage(new Bitmap(savedImage));
				}

				// ファイルに保存
				if (this.ToFile)
				{
					// 計測用ストップウォッチ
					Stopwatch sw = new Stopwatch();

					// 保存開始
					sw.Start();
					// 現在のキャプチャーモード:ファイル保存先フォルダパス:画像
					if (this.saveImage.SaveImageToFile(this.outputDirectory.DirectoryPath,
					                                   "MyScreenCap_",
					                                   savedImage))
					{
						// The elapsed time covers only SaveImageToFile and is shown in
						// milliseconds.
						sw.Stop();
						CustomMsgBox.Show(this, "画像を保存しました！" + Environment.NewLine
							+ "処理時間:" + sw.ElapsedMilliseconds.ToString() + "[msec]",
							"Infomation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						sw.Stop();
						// A false return from SaveImageToFile is reported as an error; nothing is
						// retried.
						CustomMsgBox.Show(this, "画像の保存に失敗！",
							"Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}


				}// if (this.ToFile)

				// 使用が終了したので解放する
				savedImage.Dispose();
			}// if (savedImage != null)

			// 現在の設定を保存する
			SaveSettings();
		}


		#region 設定の保存・読込

		/// <summary>
		/// 編集している設定を保存する
		/// </summary>
		private void SaveSettings()
		{
			// Booleans are written as "True"/"False" and enums as their integer values.
			// LoadSettings reads these back with ParamType Bool or Int and casts them.
			Ctrl.SaveSettings.Save(new Dictionary<string, string>()
			{
				// HotKey設定
				{ Settings.ModCtrl.ToString(), this.hotKeyRegister.ModCtrl.ToString() },
				{ Settings.ModAlt.ToString(), this.hotKeyRegister.ModAlt.ToString() },
				{ Settings.ModShift.ToString(), this.hotKeyRegister.ModShift.ToString() },
				{ Settings.HotKey.ToString(), ((int)this.hotKeyRegister.HotKey).ToString() },
				// キャプチャー設定
				{ Settings.CapMode.ToString(), ((int)this.CapMode).ToString() },
				{ Settings.ToClipboard.ToString(), this.ToClipboard.ToString() },
				{ Settings.ToFile.ToString(), this.ToFile.ToString() },
				// 保存設定
				{ Settings.OutputDirPath.ToString(), this.outputDirectory.DirectoryPath },
				{ Settings.ImageFormat.ToString(), ((int)this.saveImage.ImgFormat).ToString()},
				{ Settings.ImageQuality.ToString(), this.saveImage.ImgQuality.ToString() },
				{ Settings.ImageColor.ToString(), ((int)this.saveImage.ImgColor).ToString() },
				{ Settings.GifSaveMode.ToString(), this.saveImage.GifSaveMode.ToString() }
			});
		}

		/// <summary>
		/// 保存されている設定を読み込む
		/// </summary>
		private void LoadSettings()
		{
			// 設定を読み込む
			Dictionary<string, string> settingsDic = Ctrl.SaveSettings.Load();

			// This is reused for each lookup. A null result means the key is missing or its text
			// did not parse, so the control keeps its designer default.
			object setting;

			// Hotkey設定読み込み
			#region Hotkey
			// Ctrlキーが入っているかの設定を取得し
			// Settingsにあるならコントロールのチェックステータスに代入
			if ((setting = GetSetting(settingsDic, Settings.ModCtrl.ToString(), ParamType.Bool)) != null)
			{
				this.hotKeyRegister.ModCtrl = (bool)setting;
			}
			// Altキーが入っているかの設定を取得し
			// Settingsにあるならコントロールのチェックステータスに代入
			if ((setting = GetSetting(settingsDic, Settings.ModAlt.ToString(), ParamType.Bool)) != null)
			{
				this.hotKeyRegister.ModAlt = (bool)setting;
			}
			// Shiftキーが入っているかの設定を取得し
			// Settingsにあるならコントロールのチェックステータスに代入
			if ((setting = GetSetting(settingsDic, Settings.ModShift.ToString(), ParamType.Bool)) != null)
			{
				this.hotKeyRegister.ModShift = (bool)setting;
			}
			// キーの種類を取得し
			// Settingsにあるならコントロールのチェックステータスに代入
			if ((setting = GetSetting(settingsDic, Settings.HotKey.ToString(), ParamType.Int)) != null)
			{
				// The integer written by SaveSettings is cast back to the enum.
				this.hotKeyRegister.HotKey = (HotKeyRegister.HotKeys)setting;
			}
			#endregion

			// キャプチャー設定読み込み
			#region Capture
			if ((setting = GetSetting(settingsDic, Settings.CapMode.ToString(), ParamType.Int)) != null)
			{
				// The CapMode setter turns any unknown number into FullScreen.
				this.CapMode = (CaptureMode)setting;
			}
			if ((setting = GetSetting(settingsDic, Settings.ToClipboard.ToString(), ParamType.Bool)) != null)
			{
				this.ToClipboard = (bool)setting;
			}
			if ((setting = GetSetting(settingsDic, Settings.ToFile.ToString(), ParamType.Bool)) != null)
			{
				// Changing ToFile raises CheckedChanged, which enables or disables the output
				// controls.
				this.ToFile = (bool)setting;
			}
			#endregion

			// 保存設定読み込み
			#region Save
			if ((setting = GetSetting(settingsDic, Settings.OutputDirPath.ToString(), ParamType.String)) != null)
			{
				// A stored path is applied exactly as written, even if it is empty.
				this.outputDirectory.DirectoryPath = (string)setting;
			}
			if ((setting = GetSetting(settingsDic, Settings.ImageFormat.ToString(), ParamType.Int)) != null)
			{
				this.saveImage.ImgFormat = (SaveImage.SaveImageFormat)setting;
			}
			if ((setting = GetSetting(settingsDic, Settings.ImageQuality.ToString(), ParamType.Int)) != null)
			{
				// ImgQuality is a uint, so the boxed int is turned back into text and parsed as
				// uint.
				this.saveImage.ImgQuality = uint.Parse(setting.ToString());
			}
			if ((setting = GetSetting(settingsDic, Settings.ImageColor.ToString(), ParamType.Int)) != null)
			{
				this.saveImage.ImgColor = (SaveImage.SaveImageColor)setting;
			}
			if ((setting = GetSetting(settingsDic, Settings.GifSaveMode.ToString(), ParamType.Bool)) != null)
			{
				this.saveImage.GifSaveMode = (bool)setting;
			}
			#endregion
		}

		/// <summary>
		/// パラメータを取得する
		/// </summary>
		/// <param name="settingsDic">Dictionary型の設定項目</param>
		/// <param name="paramName">パラメーター名</param>
		/// <param name="paramType">パラメータの種類</param>
		/// <returns>取得した値、パラメータが見つからないか変換できなければnull</returns>
		private object GetSetting(Dictionary<string, string> settingsDic,
						  string paramName,
						  ParamType paramType)
		{
			// 戻り値
			object retVal = null;

			#region 見つからなかったらnullで帰ってもらう実行部分
			// A null dictionary leaves every setting at its designer default.
			if (settingsDic == null)
			{
				return retVal;
			}

			// A missing key gives null rather than throwing.
			if (!settingsDic.ContainsKey(paramName))
			{
				return retVal;
			}
			#endregion

			// スイッチ分に必要な変数
			bool boolResult;
			int intResult;

			switch (paramType)
			{
				case ParamType.Bool:
					// bool.TryParse ignores case, so "True" and "false" are both accepted; any
					// other text gives null.
					if (bool.TryParse(settingsDic[paramName], out boolResult))
					{
						retVal = boolResult;
					}
					break;
				case ParamType.String:
					// 文字列は常に取得できる
					retVal = settingsDic[paramName];
					break;
				case ParamType.Int:
					// Example: "80" returns a boxed 80, while "abc" returns null.
					if (int.TryParse(settingsDic[paramName], out intResult))
					{
						retVal = intResult;
					}
					break;
			}

			// Returns a boxed bool or int, or a string, matching paramType; callers cast the
			// result to the type they asked for.
			return retVal;
		}
		#endregion

	} // class FormMain
} // namespace MyScreenCap
