using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace MyScreenCap.Ctrl
{
	/// <summary>
	/// 設定をプログラムと同じフォルダのファイルに保存・読込するクラス
	/// 1行に「名前=値」の形で書く
	/// </summary>
	public static class SaveSettings
	{
		/// <summary>
		/// 設定ファイルのパス
		/// </summary>
		private static string FilePath
		{
			get
			{
				return Path.Combine(Application.StartupPath, "MyScreenCap.settings");
			}
		}

		/// <summary>
		/// 設定を保存する
		/// </summary>
		/// <param name="settings">名前と値の組</param>
		public static void Save(Dictionary<string, string> settings)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> setting in settings)
			{
				lines.Add(setting.Key + "=" + setting.Value);
			}
			File.WriteAllLines(FilePath, lines);
		}

		/// <summary>
		/// 保存されている設定を読み込む
		/// </summary>
		/// <returns>名前と値の組、設定ファイルがなければnull</returns>
		public static Dictionary<string, string> Load()
		{
			if (!File.Exists(FilePath))
			{
				return null;
			}

			Dictionary<string, string> settings = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(FilePath))
			{
				// 値には「=」も入りうるので、最初の「=」で区切る
				int index = line.IndexOf('=');
				if (index > 0)
				{
					settings[line.Substring(0, index)] = line.Substring(index + 1);
				}
			}
			return settings;
		}

	} // class SaveSettings
} // namespace MyScreenCap.Ctrl
