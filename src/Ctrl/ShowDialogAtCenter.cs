/*
 * Shows a common dialog modally and centers it over its owner window. ShowDialog stores the owner
 * in a static field and installs a CBT hook on the current thread just before the modal call,
 * because the dialog's window is created and activated inside that call. HookProc reads the same
 * static fields, moves the first window activated on this thread to the owner's center, and then
 * removes the hook.
 */
using System;
using System.Windows.Forms;

namespace MyScreenCap.Ctrl
{
	/// <summary>
	/// 親フォーム中央にダイアログを表示するためのクラス
	/// </summary>
	public static class ShowDialogAtCenter
	{
		// オーナーウィンドウ
		private static IWin32Window ownerWindow = null;
		// フックハンドル
		private static IntPtr hHook = IntPtr.Zero;

		/// <summary>
		/// ダイアログを親の中央にモーダル表示する
		/// </summary>
		/// <param name="dialog">表示するダイアログ</param>
		/// <param name="owner">親にするウィンドウ、通常はthis</param>
		/// <returns>ダイアログの戻り値。</returns>
		public static DialogResult ShowDialog(CommonDialog dialog, IWin32Window owner)
		{
			// オーナーウィンドウをセット
			ownerWindow = owner;

			// オーナーウィンドウのインスタンスハンドルを取得 (-6 = GWL_HINSTANCE)
			IntPtr hInstance = WinAPI.GetWindowLong(ownerWindow.Handle, -6);
			// カレントスレッドのスレッドIDを取得
			IntPtr currentThreadID = WinAPI.GetCurrentThreadId();

			// Hook作成
			hHook = WinAPI.SetWindowsHookEx(WinAPI.WH_CBT, new WinAPI.HOOKPROC(HookProc), hInstance, currentThreadID);
			
			// ダイアログをモーダル表示
			return dialog.ShowDialog(ownerWindow);
		}


		/// <summary>
		/// Windows calls this for CBT events on this thread. Only HCBT_ACTIVATE, where wParam is
		/// the window being activated, triggers the move; every other code is passed on unchanged.
		/// </summary>
		private static IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam)
		{
			// ウィンドウがアクティブになるときは、nCodeにHCBT_ACTIVATEが入る
			if (nCode == WinAPI.HCBT_ACTIVATE)
			{
				// Window矩形を取得
				WinAPI.RECT parentWndRect = new WinAPI.RECT(0, 0, 0, 0);
				WinAPI.RECT dlgWndRect = new WinAPI.RECT(0, 0, 0, 0);
				WinAPI.GetWindowRect(ownerWindow.Handle, out parentWndRect);
				// Both rectangles are in screen coordinates. Example: an owner with Left 100 and
				// Right 500 has center x 300; a 200-wide dialog gives a half width of 100, so dlgx
				// is 200.
				WinAPI.GetWindowRect(wParam, out dlgWndRect);

				// ダイアログを中央に移動するための座標
				int dlgx, dlgy;
				// x座標を求める
				{
					// 親の中央のx座標を求める
					int parentCenterX = parentWndRect.Left + (parentWndRect.Right - parentWndRect.Left) / 2;
					// ダイアログの幅の半分
					int dlgHalfWidth = (dlgWndRect.Right - dlgWndRect.Left) / 2;
					// ダイアログを中央に移動するためのx座標を求める
					dlgx = parentCenterX - dlgHalfWidth;
				}
				// y座標を求める
				{
					// 親の中央のy座標を求める
					int parentCenterY = parentWndRect.Top + (parentWndRect.Bottom - parentWndRect.Top) / 2;
					// ダイアログの高さの半分
					int dlgHalfHeight = (dlgWndRect.Bottom - dlgWndRect.Top) / 2;
					// ダイアログを中央に移動するためのy座標を求める
					dlgy = parentCenterY - dlgHalfHeight;
				}

				// dlgの位置を中央に移動
				WinAPI.SetWindowPos(wParam, IntPtr.Zero, dlgx, dlgy, 0, 0, WinAPI.SWP_NOSIZE | WinAPI.SWP_NOZORDER | WinAPI.SWP_NOACTIVATE);

				// 次のHookを呼び出し、Hookを外して終了
				IntPtr ret = WinAPI.CallNextHookEx(hHook, nCode, wParam, lParam);
				// The next hook is called while hHook is still valid, and only then is the hook
				// removed, so later activations on this thread are not moved.
				WinAPI.UnhookWindowsHookEx(hHook);
				hHook = IntPtr.Zero;
				return ret;

			}

			// 上記以外ならなにもせずに次のHookに渡す
			return WinAPI.CallNextHookEx(hHook, nCode, wParam, lParam);
		}


	} // class ShowDialogAtCenter


} // namespace MyScreenCap.Ctrl
