using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ibanfinder.Controls.Buttons
{
    /// <summary>
    /// Minimizes its window on a click.
    /// </summary>
    public partial class MinimizeButton : UserControl
    {
        public MinimizeButton()
        {
            InitializeComponent();
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Handled, so the window does not start a drag.
            e.Handled = true;
            Window.GetWindow(this).WindowState = WindowState.Minimized;
        }
    }
}
