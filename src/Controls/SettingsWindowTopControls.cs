/*
 * Builds a dark cyan title strip as a dock panel, with a close button docked right and a text
 * block filling the rest. Setting MainWindow binds the text to that window's Title, and a left
 * click anywhere on the strip drags that window, so MainWindow must be set before the strip is
 * clicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using ibanfinder.Controls.Buttons;

namespace ibanfinder.Controls
{
	/// <summary>
	/// The title strip of a dialog: shows its window's title, drags the window and closes it.
	/// </summary>
	public class SettingsWindowTopControls : DockPanel
	{
		private readonly TextBlock m_title = new TextBlock { Foreground = Brushes.White, Margin = new Thickness(5, 2, 5, 2) };
		private Window m_mainWindow;

		public SettingsWindowTopControls()
		{
			Background = Brushes.DarkCyan;
			CloseButton closeButton = new CloseButton();
			SetDock(closeButton, Dock.Right);
			Children.Add(closeButton);
			// The title is added last, after the docked button, so with DockPanel's default
			// LastChildFill it takes all the remaining width.
			Children.Add(m_title);
		}

		public Window MainWindow
		{
			get { return m_mainWindow; }
			set
			{
				m_mainWindow = value;
				m_title.SetBinding(TextBlock.TextProperty, new Binding("Title") { Source = value });
			}
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			m_mainWindow.DragMove();
		}
	}
}
