using System;
using System.Windows;
using AbGui.Controls.NotifyIcon;

namespace ibanfinder
{
	/// <summary>
	/// Short ways to the App's shared resources.
	/// </summary>
	public static class C
	{
		public static Language L
		{
			get { return (Language)Application.Current.FindResource("static_language"); }
		}

		public static NotificationScheduler N
		{
			get { return (NotificationScheduler)Application.Current.FindResource("NotifyIcon"); }
		}

		public static void ReportBug(Exception ex)
		{
			AbSettings.G.log(ex);
		}

		/// <summary>
		/// The mouse's position on the screen.
		/// </summary>
		public static Point GetCursorPosition()
		{
			System.Drawing.Point position = System.Windows.Forms.Control.MousePosition;
			return new Point(position.X, position.Y);
		}
	}
}
