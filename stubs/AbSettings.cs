// Stand-in for the maker's AbSettings library (not served by any registry): the shared settings,
// the log, the settings keeper and the language file, with only the members the program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using AbCommons.Enums;
using AbSettingsKeeper;

namespace AbSettings
{
	public static class G
	{
		private static readonly object s_logLock = new object();
		private static SettingsKeeper s_sk;

		public static Properties.Settings S
		{
			get { return Properties.Settings.Default; }
		}

		/// <summary>
		/// Opened on first use, once App has copied AppName, which names the data folder.
		/// </summary>
		public static SettingsKeeper Sk
		{
			get { return s_sk ?? (s_sk = new SettingsKeeper(Path.Combine(GetDataDirectory(), "settings.xml"))); }
		}

		public static LanguageFile Language = new LanguageFile();
		public static string Affiliate = "";
		public static LicenseTypeEnum LicenseType;
		public static Dictionary<string, string> S_OtherSettings = new Dictionary<string, string>();

		public static string GetAppDirectory()
		{
			return AppDomain.CurrentDomain.BaseDirectory;
		}

		public static string GetDataDirectory()
		{
			string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), S.AppName);
			Directory.CreateDirectory(dir);
			return dir;
		}

		public static string GetLocalAppDataLangPath()
		{
			return Path.Combine(GetDataDirectory(), "lang") + Path.DirectorySeparatorChar;
		}

		public static void log(string text)
		{
			lock (s_logLock)
			{
				File.AppendAllText(Path.Combine(GetDataDirectory(), "log.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + text + Environment.NewLine);
			}
		}

		public static void log(Exception ex)
		{
			log(ex.ToString());
		}
	}

	/// <summary>
	/// Texts from default.lang ("key=value" lines) in the language folder; a missing key gives the key back.
	/// </summary>
	public class LanguageFile
	{
		public string GetEntry(string key)
		{
			string file = G.GetLocalAppDataLangPath() + "default.lang";
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					if (line.StartsWith(key + "="))
						return line.Substring(key.Length + 1);
				}
			}
			return key;
		}
	}

	public class ViewModelBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public void InvokePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	public static class Helper
	{
		public static void CreateProcess(string fileName)
		{
			Process.Start(fileName);
		}
	}
}

namespace AbSettings.Properties
{
	public class Settings
	{
		public static readonly Settings Default = new Settings();

		public string AppName { get; set; }
		public string AppVersion { get; set; }
		public string ApplicationTitle { get; set; }
		public string UpdateAppName { get; set; }
		public string BuyLink_de { get; set; }
	}
}
