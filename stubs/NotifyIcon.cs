// Stand-in for the notification part of the maker's AbGui library (not served by any registry):
// the tray icon that shows balloons, built on H.NotifyIcon's TaskbarIcon, and its two popups.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using H.NotifyIcon;

namespace AbGui.Controls.NotifyIcon
{
	public class NotificationScheduler : TaskbarIcon
	{
		public static NotificationScheduler Instance { get; private set; }

		public bool PauseNotifications { get; set; }

		public NotificationScheduler()
		{
			Instance = this;
		}

		/// <summary>
		/// Shows the element as a balloon for the given time; while notifications are paused only
		/// when forced.
		/// </summary>
		public void Balloon(UIElement balloon, int milliseconds, PopupAnimation animation, bool force)
		{
			if (PauseNotifications && !force) return;
			if (!IsCreated) ForceCreate(false);
			ShowCustomBalloon(balloon, animation, milliseconds);
		}
	}

	public class BalloonModel
	{
		public string Text { get; set; }
		public string ButtonText { get; set; }
		public ICommand ButtonCommand { get; set; }
	}
}

namespace AbGui.NotifyIcon
{
	/// <summary>
	/// Shows a BalloonModel: its text and a button.
	/// </summary>
	public class DefaultNotificationPopup : Border
	{
		public DefaultNotificationPopup()
		{
			Background = Brushes.White;
			BorderBrush = Brushes.DarkCyan;
			BorderThickness = new Thickness(1);
			Padding = new Thickness(10);
			TextBlock text = new TextBlock { TextWrapping = TextWrapping.Wrap, MaxWidth = 300 };
			text.SetBinding(TextBlock.TextProperty, "Text");
			Button button = new Button { HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 10, 0, 0) };
			button.SetBinding(ContentControl.ContentProperty, "ButtonText");
			button.SetBinding(ButtonBase.CommandProperty, "ButtonCommand");
			StackPanel panel = new StackPanel();
			panel.Children.Add(text);
			panel.Children.Add(button);
			Child = panel;
		}
	}

	public class RegistrationSuccessfulPopup : Border
	{
		public RegistrationSuccessfulPopup()
		{
			Background = Brushes.White;
			Padding = new Thickness(10);
			Child = new TextBlock { Text = AbSettings.G.Language.GetEntry("AbWpfRegistration.RegistrationSuccessful") };
		}
	}
}
