/*
 * Hosts the borderless main window. The constructor sets the icon and title, restores a saved
 * position only for coordinates that lie inside some screen's working area, and adds the message
 * box panel. On Loaded, AppReady pauses notifications around the registration dialog and shuts
 * down if that dialog returns false. It then sets the MainModel data context, custom cursors and
 * click-drag moving, and shows the Overview form. Closing saves the position only in the normal
 * visible state, and check keeps the max/restore button in step with WindowState.
 */
using System;
using System.Windows;
using System.Windows.Input;
using ibanfinder.ViewModel;
using System.Windows.Media.Imaging;
using ibanfinder.Utils;
using ibanfinder.Controls.Buttons;
using H.NotifyIcon;
using AbGui;
using AbSettings;

namespace ibanfinder.Forms
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : ShadowedWindow
	{
		public static MainWindow Instance
		{
			get;
			set;
		}

		#region Properties

		public FormSwitcher FormSwitcher
		{
			get
			{
				// Reads through the static Instance, so it returns the most recently constructed
				// window's switcher.
				return Instance.m_formSwitcher;
			}
		}

		public AbGui.Commands.DelegateCommand CloseWindowCommand
		{
			get
			{
				// Each get creates a new command.
				return new AbGui.Commands.DelegateCommand((parameter) =>
				{
					this.Close();
				});
			}
		}
		#endregion Properties
		public MainWindow()
		{
			AbSettings.G.log("MainWindow constructor called after static initialization: " + (int)(DateTime.Now - App.startupTime).TotalMilliseconds + "ms");
			// Set before InitializeComponent, so Instance is available while the XAML loads.
			Instance = this;
			InitializeComponent();
			Icon = new BitmapImage(new Uri("iconfile.ico", UriKind.Relative));
			// The title App.SetForegroundWindow() looks the window up by.
			Title = AbSettings.G.S.ApplicationTitle;
			m_title.Text = Title;

			// Without saved keys, both coordinates default to 10.
			int positionX = AbSettings.G.Sk.GetValue("Defaults.MainWindowPositionX", 10);
			int positionY = AbSettings.G.Sk.GetValue("Defaults.MainWindowPositionY", 10);

			bool setTopWithinScreenBounds = false;
			bool setLeftWithinScreenBounds = false;
			// X and Y are checked independently against every screen, with Right and Bottom
			// exclusive. Example: saved (-3000, 100) on a single screen with a working area of
			// 0..1920 by 0..1040. X fails, so Left keeps its current value, while Y passes, so Top
			// becomes 100.
			foreach (ScreenHelper sh in ScreenHelper.AllScreens())
			{
				if (sh.WorkingArea.Left <= positionX && positionX < sh.WorkingArea.Right)
				{
					setLeftWithinScreenBounds = true;
				}

				if (sh.WorkingArea.Top <= positionY && positionY < sh.WorkingArea.Bottom)
				{
					setTopWithinScreenBounds = true;
				}
			}
			if (setLeftWithinScreenBounds)
			{
				Left = positionX;
			}
			if (setTopWithinScreenBounds)
			{
				Top = positionY;
			}

			mainGrid.Children.Add(AbGui.InternalMessageBox.IMessageBox.GetMessageboxPanel());
		}

		private void m_window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Left and Top are saved only in the normal visible state, because the maximized and
			// minimized coordinates are not the restore position. The int cast truncates
			// fractional values.
			if (this.WindowState != WindowState.Minimized && this.WindowState != WindowState.Maximized && this.Visibility == Visibility.Visible)
			{
				AbSettings.G.Sk.SetEntry("Defaults.MainWindowPositionX", (int)Left);
				AbSettings.G.Sk.SetEntry("Defaults.MainWindowPositionY", (int)Top);
			}
		}

		#region MainWindow_Loaded

		private void m_window_Loaded(object sender, RoutedEventArgs e)
		{
			AppReady();
			AbSettings.G.log("MainWindow Loaded finished after calling Regscreen-Test after: " + (int)(DateTime.Now - App.startupTime).TotalMilliseconds + "ms (" + closedBecauseDoesntWantToRegister + ")");
		}
		bool closedBecauseDoesntWantToRegister;
		private void AppReady()
		{
			// Notifications stay paused while the registration dialog may show and are resumed
			// below.
			C.N.PauseNotifications = true;

			AbWpfRegistration.AbWpfRegistration.SkipEnabled = true;
			if (!AbWpfRegistration.AbWpfRegistration.ShowRegistrationDialogIfNecessary(AbSettings.G.Language, AbSettings.G.Sk, AbSettings.G.Affiliate, AbSettings.G.S.AppName))
			{
				closedBecauseDoesntWantToRegister = true;
				Application.Current.Shutdown();
				Close();
			}
			else
			{
				if (AbWpfRegistration.AbWpfRegistration.NewlyRegistered && !AbWpfRegistration.AbWpfRegistration.UserSkippedRegistration)
				{
					AbGui.NotifyIcon.RegistrationSuccessfulPopup popup = new AbGui.NotifyIcon.RegistrationSuccessfulPopup();
					C.N.Balloon(popup, 60 * 1000, System.Windows.Controls.Primitives.PopupAnimation.Slide, true);
				}
				if (AbWpfRegistration.AbWpfRegistration.UserSkippedRegistration)
				{
					// A skipped registration is removed again from the settings keeper.
					AbWpfRegistration.AbWpfRegistration.lrm.DoUnRegisterInSettingsKeeper();
				}
			}

			C.N.PauseNotifications = false;

			this.DataContext = new MainModel(m_formSwitcher);
			this.Cursor = ((System.Windows.Controls.UserControl)Resources["CursorSmallHand"]).Cursor; // Set Custom Cursor

			// Set DragMove
			this.MouseLeftButtonDown += (object sender, MouseButtonEventArgs e) =>
			{
				this.Cursor = ((System.Windows.Controls.UserControl)Resources["CursorGrabHand"]).Cursor; // Set Custom Cursor
				if (e.LeftButton == MouseButtonState.Pressed)
				{
					var point = e.MouseDevice.GetPosition(this);
					// Dragging a maximized window first restores it, then keeps the cursor's
					// offset into the window and clamps the window to the cursor. Example:
					// restored width 800, cursor X 1500 and point.X 1700 give left -200. Since
					// -200 + 800 = 600 is less than 1500, left becomes 1500 - 400 = 1100, which
					// centres the window on the cursor.
					if (WindowState == WindowState.Maximized)
					{
						WindowState = WindowState.Normal;

						var m = C.GetCursorPosition();
						var top = m.Y - point.Y;
						var left = m.X - point.X;

						if (top + ActualHeight < m.Y)
							top = m.Y - ActualHeight;

						if (left + ActualWidth < m.X)
							left = m.X - ActualWidth / 2;

						Top = top;
						Left = left;
					}
					// DragMove returns only when the button is released, so check runs after the
					// move ends.
					this.DragMove();

					check();
				}
			};
			// Using the preview event restores the cursor even when a child element handles the
			// button-up.
			this.PreviewMouseLeftButtonUp += (object o, MouseButtonEventArgs e) =>
			{
				this.Cursor = ((System.Windows.Controls.UserControl)Resources["CursorSmallHand"]).Cursor; // Set Custom Cursor
			};
			WindowStyle = System.Windows.WindowStyle.None;

			MainModel.Instance.FormSwitcher.ShowForm(new ibanfinder.Controls.Overview());
		}
		#endregion MainWindow_Loaded

		#region Properties
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public System.Windows.Controls.UIElementCollection Children
		{
			get
			{
				// Exposes m_grid's children, not mainGrid's.
				return m_grid.Children;
			}

		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// The maximize button shows the restore glyph while the window is maximized.
		/// </summary>
		private void check()
		{
			m_maxBox.Modus = WindowState == WindowState.Maximized ? MinMaxButton.ModusTyps.Minimize : MinMaxButton.ModusTyps.Maximize;
		}

		#endregion Methods

		#region Events

		private void m_move_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
		{
			if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
			{
				check();
			}
		}

		private void m_maxBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Handled, so the window does not start a drag.
			e.Handled = true;
			// Toggles between maximized and normal; a minimized window becomes maximized.
			WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
			check();
		}

		private void m_settingsLink_Click(object sender, MouseButtonEventArgs e)
		{
			new SettingsView { Owner = this }.ShowDialog();
		}

		private void m_buyLink_Click(object sender, MouseButtonEventArgs e)
		{
			new BuyFormViewer { Owner = this }.ShowDialog();
		}

		#endregion Events
	}
}
