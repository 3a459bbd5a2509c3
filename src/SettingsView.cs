/*
 * Settings window offering an update check, a translation-editor launch and the version display.
 * It keeps a static reference to the last constructed window, which the close command uses. The
 * update link turns red under a wait cursor, and a pool thread later restores both through the
 * dispatcher.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using AbGui;
using AbGui.Commands;
using AbSettings;
using ibanfinder.Controls;

namespace ibanfinder
{
	/// <summary>
	/// Interaction logic for SettingsView.xaml
	/// </summary>
	public partial class SettingsView : ShadowedWindow
	{
		//##################################################################################################################################
		// ### Singleton
		private static SettingsView _instance;
		public static new SettingsView Instance
		{
			get
			{
				return _instance;
			}
			// The reference is replaced only when one already exists and differs, so assigning
			// while it is null does nothing; the constructor therefore writes the field directly.
			set
			{
				if (_instance != null && value != _instance)
				{
					_instance = value;
				}
			}
		}
		/// <summary>
		/// The lambda ignores its parameter and reads the static Instance when run, so it closes
		/// whichever window is current, not necessarily the one holding this command.
		/// </summary>
		private readonly ICommand _closeWindowCommand = new DelegateCommand(param =>
			{
				if (Instance != null) Instance.Close();
			});
		public ICommand CloseWindowCommand
		{
			get
			{
				return _closeWindowCommand;
			}
		}
		//##################################################################################################################################
		// ### CONSTRUCTOR
		public SettingsView() : base()
		{
			this.InitializeComponent();
			this.m_title.MainWindow = this;
			//##########################################################
			// ### SETZE SINGLETON
			_instance = this;
		}
		//##################################################################################################################################
		// ### METHODS
		private void Link_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Wait;
			this.UpdateLink.Foreground = new SolidColorBrush(Colors.Red);
			//######################################################
			// ### Update suchen
			App.CheckForUpdates(false);

			//######################################################
			// ### ÄNDERE WIEDER DIE FARBE NACH FERTIGSTELLUNG
			System.Threading.ThreadPool.QueueUserWorkItem(delegate
				{
					Thread.Sleep(400);
					Application.Current.Dispatcher.BeginInvoke(
						new ThreadStart(() =>
							{
								this.UpdateLink.Foreground = new SolidColorBrush(Colors.DarkCyan);
								this.Cursor = Cursors.Arrow;
							}));
				});
		}
		private void Link_Click_Language_Missing(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Wait;
			var localTransEditor = Path.Combine(G.GetAppDirectory(), "AbFlexTransEditor.exe");
			try
			{
				// The file name is joined by plain concatenation, so GetLocalAppDataLangPath must
				// end with a separator. Without default.lang the editor gets only "default";
				// otherwise it gets the file path, application name and an instructions flag.
				if (!File.Exists(G.GetLocalAppDataLangPath() + "default.lang"))
				{
					Process.Start(localTransEditor, "default");
				}
				else
				{
					Process.Start(localTransEditor, "filepath=\"" + G.GetLocalAppDataLangPath() + "default.lang\" appName=\"" + G.S.AppName + "\" showinstructions=true");
				}
			}
			catch (Exception)
			{
			}
			this.Cursor = Cursors.Arrow;
		}
		private void Grid_Loaded(object sender, RoutedEventArgs e)
		{
			m_version.Text = G.S.AppVersion;
		}

		private void Link_Click_Kontocheck(object sender, MouseButtonEventArgs e)
		{
			System.Diagnostics.Process.Start("http://kontocheck.sourceforge.net/");
		}
	}
}
