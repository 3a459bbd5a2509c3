/*
 * Code-behind for the entry panel: it forwards text edits and the Enter key to the shared
 * MainModel, raising property notifications so validation and Calculate re-evaluate, and copies
 * result values to the clipboard. A static reference lets other code focus the IBAN or BIC copy
 * button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AbGui;

namespace ibanfinder.Controls
{
	/// <summary>
	/// Interaction logic for Overview.xaml
	/// </summary>
	public partial class Overview : UserControl
	{
		private FormSwitcher m_formSwitcher;
		/// <summary>
		/// Each constructor call overwrites this, so it refers to the most recent panel; it stays
		/// null until one exists.
		/// </summary>
		private static Overview _instance;
		public Overview()
		{
			this.InitializeComponent();
			this.DataContext = new ViewModel.MainModel(m_formSwitcher);
			//##########################################################
			// ### SETZE SINGLETON
			_instance = this;
		}

		private void UIElement_OnKeyDown(object sender, KeyEventArgs e)
		{
			// Other keys are ignored, and nothing runs while CanExecute is false.
			if (e.Key == Key.Return)
			{
				if (ViewModel.MainModel.Instance.Calculate.CanExecute(null))
				{
					// ### Focus to Button - wichtig: Nur Focusieren wenn alle Felder gefüllt sind!
					this.CalculateButton.Focus();

					// ### Execute Command
					ViewModel.MainModel.Instance.Calculate.Execute(null);
				}
			}
		}
		private void TextBoxBlz_Changed(object sender, TextChangedEventArgs e)
		{
			ViewModel.MainModel.Instance.BlzErrorOccurred = false;
			ViewModel.MainModel.Instance.InvokePropertyChanged("Bankleitzahl");

			TextBox textBox = (TextBox)sender;
			// Re-validation fires only for an empty box or at least 7 characters: "123456" raises
			// just "Bankleitzahl", while a seventh digit also raises "ValidateBlz" and
			// "Calculate".
			if (textBox.Text.Length == 0 || textBox.Text.Length >= 7)
			{
				ViewModel.MainModel.Instance.InvokePropertyChanged("ValidateBlz");
				ViewModel.MainModel.Instance.InvokePropertyChanged("Calculate");
			}
		}
		private void TextBoxKto_Changed(object sender, TextChangedEventArgs e)
		{
			// Unlike the bank code, every edit here raises all three notifications with no length
			// gate.
			ViewModel.MainModel.Instance.KtoErrorOccurred = false;
			ViewModel.MainModel.Instance.InfoImageKtoVisible = false;
			ViewModel.MainModel.Instance.InvokePropertyChanged("Kontonummer");
			ViewModel.MainModel.Instance.InvokePropertyChanged("ValidateKto");
			ViewModel.MainModel.Instance.InvokePropertyChanged("Calculate");
		}
		private void MainGrid_OnLoaded(object sender, RoutedEventArgs e)
		{
			this.textBoxAccountNumber.Focus();
		}
		/// <summary>
		/// The four copy buttons put the value in their Tag on the clipboard.
		/// </summary>
		private void ButtonCopy_Click(object sender, RoutedEventArgs e)
		{
			string text = ((Button)sender).Tag as string;
			// A Tag that is not a string becomes null through "as", so nothing is copied.
			if (!string.IsNullOrEmpty(text))
				Clipboard.SetText(text);
		}
		public static void FocusIbanButton()
		{
			// Before any panel is constructed the call does nothing.
			if(_instance != null)
				_instance.ButtonCopyIban.Focus();
		}
		public static void FocusBicButton()
		{
			if (_instance != null)
				_instance.ButtonCopyBic.Focus();
		}
	}
}
