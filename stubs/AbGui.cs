// Stand-in for the maker's AbGui library (not served by any registry): the window, switcher, link
// and command classes, with only the members the program calls.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AbGui
{
	/// <summary>
	/// A borderless window sized to its content; the program draws its own title strip.
	/// </summary>
	public class ShadowedWindow : Window
	{
		public ShadowedWindow()
		{
			WindowStyle = WindowStyle.None;
			SizeToContent = SizeToContent.WidthAndHeight;
		}
	}

	public class FormSwitcher : ContentControl
	{
		public void ShowForm(UIElement form)
		{
			Content = form;
		}
	}

	/// <summary>
	/// A text that raises Click on a left click.
	/// </summary>
	public class Link : TextBlock
	{
		public event MouseButtonEventHandler Click;

		public Link()
		{
			Cursor = Cursors.Hand;
			Foreground = new SolidColorBrush(Colors.DarkCyan);
			TextDecorations = System.Windows.TextDecorations.Underline;
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			e.Handled = true;
			Click?.Invoke(this, e);
		}
	}

	/// <summary>
	/// A title in large type over an explanation.
	/// </summary>
	public class CommandLink : StackPanel
	{
		private readonly TextBlock m_title = new TextBlock { FontSize = 16, Foreground = Brushes.DarkCyan };
		private readonly TextBlock m_info = new TextBlock { TextWrapping = TextWrapping.Wrap };

		public CommandLink()
		{
			Cursor = Cursors.Hand;
			Background = Brushes.Transparent;
			Children.Add(m_title);
			Children.Add(m_info);
		}

		public string Title
		{
			get { return m_title.Text; }
			set { m_title.Text = value; }
		}

		public string Info
		{
			get { return m_info.Text; }
			set { m_info.Text = value; }
		}
	}

	public class ScreenHelper
	{
		public System.Drawing.Rectangle WorkingArea { get; private set; }

		public static IEnumerable<ScreenHelper> AllScreens()
		{
			foreach (System.Windows.Forms.Screen screen in System.Windows.Forms.Screen.AllScreens)
				yield return new ScreenHelper { WorkingArea = screen.WorkingArea };
		}
	}

	public static class WpfSingleInstance
	{
		private static Mutex s_mutex;

		/// <summary>
		/// Holds the named mutex; a second instance finds it taken and shuts down.
		/// </summary>
		public static void Make(string mutexName, Application app)
		{
			bool createdNew;
			s_mutex = new Mutex(true, mutexName, out createdNew);
			if (!createdNew)
				app.Shutdown();
		}
	}
}

namespace AbGui.Commands
{
	public class DelegateCommand : ICommand
	{
		private readonly Action<object> m_execute;
		private readonly Predicate<object> m_canExecute;

		public DelegateCommand(Action<object> execute, Predicate<object> canExecute = null)
		{
			m_execute = execute;
			m_canExecute = canExecute;
		}

		public event EventHandler CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		public bool CanExecute(object parameter)
		{
			return m_canExecute == null || m_canExecute(parameter);
		}

		public void Execute(object parameter)
		{
			m_execute(parameter);
		}
	}
}

namespace AbGui.InternalMessageBox
{
	public static class IMessageBox
	{
		private static readonly Grid s_panel = new Grid();

		/// <summary>
		/// The panel that in-window messages are shown in.
		/// </summary>
		public static UIElement GetMessageboxPanel()
		{
			return s_panel;
		}
	}
}
