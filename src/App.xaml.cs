/*
 * Starts the WPF application and owns process-wide startup and shutdown. The static constructor
 * first copies string setting defaults into the shared settings. Application_Startup then parses
 * the command line, routes three unhandled-exception sources to C.ReportBug and calls InitApp.
 * InitApp queues an API call on the thread pool, requires AppName and AppVersion, fills empty
 * titles from AppName, records the first-start date once, and passes the mutex name to
 * WpfSingleInstance.Make. Application_Exit goes through ForceQuitNow, which hides and disposes the
 * notify icon and kills the process shortly after.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using AbCommons.Enums;
using AbApi;
using AbGui;
using AbGui.Commands;
using AbSettings;
using AbSettingsKeeper;
using ibanfinder.Controls;
using System.Windows.Interop;
using System.Configuration;
using System.Reflection;
using AbWpfRegistration;
using System.Windows.Controls;
using ibanfinder.Utils;
using AbCommons.Collections;
using System.Windows.Controls.Primitives;

namespace ibanfinder
{
	/// <summary>
	/// The Application class
	/// </summary>
	public partial class App
	{
		/// <summary>
		/// Set when the type is initialized, so it is the baseline for every elapsed-milliseconds
		/// log line here and in MainWindow.
		/// </summary>
		public static DateTime startupTime = DateTime.Now;

		#region Variable Declaration

		private static Mutex s_mutex;
		/// <summary>
		/// The list of CommandLineArgs
		/// </summary>
		public static Dictionary<string, string> CommandLineParameters;

		/// <summary>
		/// Assigned in Application_Startup before InitApp runs.
		/// </summary>
		public static App Instance
		{
			get;
			private set;
		}

		#endregion Variable Declaration

		#region Constructors
		/// <summary>
		/// Initializes the session.
		/// <para>Copies string setting defaults to the shared Settings, or to S_OtherSettings if Settings has no such property</para>
		/// </summary>
		static App()
		{
			// Only NullReferenceException is caught. Any other exception escapes the static
			// constructor, and the runtime then reports it as a TypeInitializationException on
			// every use of App.
			try
			{
				foreach (SettingsProperty currentProperty in ibanfinder.Properties.Settings.Default.Properties)
				{
					// Settings of any other type are skipped.
					if (currentProperty.PropertyType == typeof(string))
					{
						Type settingsType = typeof(AbSettings.Properties.Settings);
						// When AbSettings' Settings has a property of the same name, the value
						// goes through that setter; otherwise it is stored in S_OtherSettings
						// under the setting's name.
						if (settingsType.GetProperty(currentProperty.Name) != null)
						{
							PropertyInfo settingProperty = typeof(AbSettings.Properties.Settings).GetProperty(currentProperty.Name);
							// The value copied is DefaultValue, the declared default, and not a
							// user-scoped value.
							settingProperty.SetValue(AbSettings.Properties.Settings.Default, currentProperty.DefaultValue, null);
						}
						else
						{
							AbSettings.G.S_OtherSettings.Add(currentProperty.Name, currentProperty.DefaultValue as string);
						}
					}
				}

				// Reached only when the loop completes, because the catch skips it.
				AbSettings.G.LicenseType = LicenseTypeEnum.FreeSafeSomethingBad;
			}
			catch (NullReferenceException ex)
			{
				AbSettings.G.log("Something is WRONG. Do you have the project AbCore.AbSettings referenced in your project?");
				AbSettings.G.log(ex.Message);
				AbSettings.G.log(ex.StackTrace);
			}
		}

		#endregion Constructors

		/// <summary>
		/// The MUTEXNAME
		/// </summary>
		private static string MUTEXNAME
		{
			get
			{
				// The name is the prefix followed by AppName, so it changes whenever AppName
				// changes.
				return MUTEXPREFIX + AbSettings.G.S.AppName;
			}
		}

		/// <summary>
		/// Defines the prefix used for the mutex
		/// </summary>
		private static string MUTEXPREFIX
		{
			get
			{
				return "Obrotia.";
			}
		}

		private void Application_Startup(object sender, StartupEventArgs e)
		{
			CommandLineParameters = AbCommons.Collections.DictionaryHelper.CommandLineArgsToDictionary(e.Args, new List<string>()
			{
				"expectedKeyValueKeyName1",
				"anotherExpectedKey",
			});

			Instance = this;

			// FindResource throws if either key is missing from the application resources.
			Language L = (Language)FindResource("static_language");
			AbGui.Controls.NotifyIcon.NotificationScheduler N = (AbGui.Controls.NotifyIcon.NotificationScheduler)FindResource("NotifyIcon");

			AbSettings.G.log(L.ThanksForReportingBug + N.IsVisible);

			// The AppDomain handler sees exceptions from any thread, the Dispatcher handler sees
			// UI-thread exceptions, and ThreadException sees Windows Forms message-loop
			// exceptions. All three forward to C.ReportBug.
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
			this.Dispatcher.UnhandledException += Dispatcher_UnhandledException;
			System.Windows.Forms.Application.ThreadException += Application_ThreadException;

			AbSettings.G.log("Static initialization took: " + (int)(DateTime.Now - startupTime).TotalMilliseconds + "ms");

			InitApp();
		}

		public void InitApp()
		{
			// Begin initialize API Call. Do this asynconously to improve execution time.
			ThreadPool.QueueUserWorkItem(state =>
			{
				try
				{
					// Exceptions are logged here because an exception left unhandled on a pool
					// thread would end the process.
					AbApiCall apiCall = new ibanfinderApiCall();
					apiCall.Call();
				}
				catch (Exception ex)
				{
					AbSettings.G.log(ex);
				}
			});
			// Measured right after queuing, so the time does not include the call itself.
			AbSettings.G.log("AbAPICall initialization finished after: " + (int)(DateTime.Now - startupTime).TotalMilliseconds + "ms");

			AbSettings.G.log(AbSettings.G.Language.GetEntry("AbCore.AbUpdater.MessageConnect"));

			// These checks run after the API call is queued, so the call may already be running
			// when one of them throws.
			if (String.IsNullOrEmpty(AbSettings.G.S.AppName))
			{
				throw new ApplicationException("Settings.AppName may not be empty");
			}
			else if (String.IsNullOrEmpty(AbSettings.G.S.AppVersion))
			{
				throw new ApplicationException("Settings.AppVersion may not be empty");
			}

			// MainWindow uses ApplicationTitle as its title, and SetForegroundWindow() finds the
			// window by it.
			if (String.IsNullOrEmpty(AbSettings.G.S.ApplicationTitle))
			{
				AbSettings.G.S.ApplicationTitle = AbSettings.G.S.AppName;
			}
			if (String.IsNullOrEmpty(AbSettings.G.S.UpdateAppName))
			{
				AbSettings.G.S.UpdateAppName = AbSettings.G.S.AppName;
			}

			AbSettings.G.log("Logging initialize");

			// The default true means a missing key counts as a first start; the flag is stored as
			// false below, so the install date is written once.
			bool isThisTheFirstVeryTimeAppStartExecuted = AbSettings.G.Sk.GetValue("SettingKeyIsVeryFirstTimeInstall", true);
			if (isThisTheFirstVeryTimeAppStartExecuted)
			{
				AbSettings.G.Sk.SetEntry("SettingKeyVeryFirstTimeInstallDate", DateTime.Now);
				AbSettings.G.Sk.SetEntry("SettingKeyIsVeryFirstTimeInstall", false);
			}

			// Called last, after the settings defaults and the first-start entries are in place.
			WpfSingleInstance.Make(App.MUTEXNAME, this);
		}

		public static void CheckForUpdatesRemovingIgnoreEntries()
		{
			CheckForUpdates(false);
		}

		/// <summary>
		/// With duringStartup true, the stored ignore entries are kept.
		/// </summary>
		public static void CheckForUpdates(bool duringStartup = false)
		{
			ThreadPool.QueueUserWorkItem(state =>
			{
				try
				{
					AbApiCall call = new AbApiCall();
					call.ApiCallFinished += (c, ev) =>
					{
						// This handler reacts only when no update was found.
						if (call.updateWasFound) return;

						if (!duringStartup)
						{
							// Removes every settings-keeper entry whose key starts with this
							// prefix.
							List<SettingEntry> ignoreEntries = AbSettings.G.Sk.GetEntriesThatStartWith("IgnoreNotification.Version");
							foreach (SettingEntry entry in ignoreEntries)
							{
								AbSettings.G.Sk.RemoveEntry(entry);
							}
						}

						// WPF controls must be created on the UI thread, and this handler can run
						// on the pool thread, so the popup is built through the dispatcher.
						App.Current.Dispatcher.BeginInvoke(new ThreadStart(() =>
						{
							AbGui.NotifyIcon.DefaultNotificationPopup p = new AbGui.NotifyIcon.DefaultNotificationPopup();
							AbGui.Controls.NotifyIcon.BalloonModel m = new AbGui.Controls.NotifyIcon.BalloonModel();
							m.Text = C.L.NoUpdateFound;
							m.ButtonText = C.L.MsgBox_OK;
							m.ButtonCommand = new DelegateCommand((object parameter) =>
							{
								AbGui.Controls.NotifyIcon.NotificationScheduler.Instance.CloseBalloon();
							});
							p.DataContext = m;
							C.N.Balloon(p, 20 * 1000, PopupAnimation.Slide, false);
						}));
					};
					call.Call();
				}
				catch (Exception e)
				{
					AbSettings.G.log(e);
				}
			});
		}

		public static bool SetForegroundWindow(Window window)
		{
			IntPtr me = new WindowInteropHelper(window).Handle;
			return SetForegroundWindow(me);
		}

		public static bool SetForegroundWindow()
		{
			// With a null class name, FindWindow matches a top-level window whose title equals
			// ApplicationTitle exactly. It returns IntPtr.Zero when no window matches.
			IntPtr proc = FindWindow(null, AbSettings.G.S.ApplicationTitle);
			if (proc == IntPtr.Zero)
			{
				proc = FindWindow(null, AbSettings.G.S.ApplicationTitle);
			}
			return SetForegroundWindow(proc);
		}

		[System.Runtime.InteropServices.DllImport("user32", SetLastError = true,
		CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = true,
		CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public extern static bool SetForegroundWindow(IntPtr hwnd);

		[System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
		static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

		private void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			// Setting Handled keeps the application running. The dispatcher thread then blocks for
			// two seconds before the report is made.
			e.Handled = true;
			Thread.Sleep(2000);
			C.ReportBug(e.Exception);
		}

		private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			C.ReportBug(e.Exception);
		}

		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			C.ReportBug((Exception)e.ExceptionObject);
		}

		/// <summary>
		/// Releases the my mutex.
		/// </summary>
		internal static void ReleaseMyMutex()
		{
			try
			{
				// ReleaseMutex throws if the calling thread does not own the mutex. The catch
				// swallows that, so shutdown continues.
				if (s_mutex != null)
				{
					s_mutex.ReleaseMutex();
				}
			}
			catch (Exception)
			{

			}
		}

		private void Application_Exit(object sender, ExitEventArgs e)
		{
			ForceQuitNow();
		}

		private void ForceQuitNow()
		{
			// The mutex is released before the icon is disposed and the process is killed.
			App.ReleaseMyMutex();

			AbSettings.G.log("Exit");
			try
			{
				// C.N is null-checked because exit can occur before it is set.
				if (C.N != null)
				{
					C.N.Visibility = Visibility.Collapsed;
					C.N.Dispose();
				}

				// The handler returns at once, and Kill runs 500 ms later on a pool thread. Kill
				// ends the process even if foreground threads are still running. The empty catch
				// keeps exit from throwing.
				ThreadPool.QueueUserWorkItem(state =>
				{
					Thread.Sleep(500);
					Process.GetCurrentProcess().Kill();
				});

			}
			catch { }
		}
	}
}
