/*
 * Holds the overview's inputs for an IBAN calculation and runs it through a shared IbanCalculator.
 * The Calculate command is enabled only when both inputs are non-blank. It fills AccountInfo and
 * then derives the bound error flags from its error codes.
 */
using AbGui;
using AbGui.Commands;
using AbSettings;
using ibanfinder.Controls;
using ibanfinder.Model;

namespace ibanfinder.ViewModel
{
	/// <summary>
	/// Overview's model: account number and bank code in, IBAN and BIC out.
	/// </summary>
	internal class MainModel : ViewModelBase
	{
		/// <summary>
		/// Static, so every MainModel shares one calculator.
		/// </summary>
		private static readonly IbanCalculator s_calculator = new IbanCalculator();
		private string m_kontonummer;
		private string m_bankleitzahl;
		private bool m_ktoErrorOccurred;
		private bool m_blzErrorOccurred;
		private bool m_infoImageKtoVisible;

		public static MainModel Instance { get; private set; }
		public FormSwitcher FormSwitcher { get; private set; }
		public AccountInfoModel AccountInfo { get; private set; }
		public DelegateCommand Calculate { get; private set; }

		public MainModel(FormSwitcher formSwitcher)
		{
			FormSwitcher = formSwitcher;
			AccountInfo = new AccountInfoModel();
			// Runs only when both fields are filled.
			Calculate = new DelegateCommand(param => DoCalculate(), param => !string.IsNullOrWhiteSpace(Kontonummer) && !string.IsNullOrWhiteSpace(Bankleitzahl));
			// Each construction overwrites Instance, so it points to the most recently built
			// model.
			Instance = this;
		}

		public string Kontonummer
		{
			get { return m_kontonummer; }
			set
			{
				m_kontonummer = value;
				InvokePropertyChanged("Kontonummer");
			}
		}

		public string Bankleitzahl
		{
			get { return m_bankleitzahl; }
			set
			{
				m_bankleitzahl = value;
				InvokePropertyChanged("Bankleitzahl");
			}
		}

		public bool KtoErrorOccurred
		{
			get { return m_ktoErrorOccurred; }
			set
			{
				m_ktoErrorOccurred = value;
				InvokePropertyChanged("KtoErrorOccurred");
			}
		}

		public bool BlzErrorOccurred
		{
			get { return m_blzErrorOccurred; }
			set
			{
				m_blzErrorOccurred = value;
				InvokePropertyChanged("BlzErrorOccurred");
			}
		}

		public bool InfoImageKtoVisible
		{
			get { return m_infoImageKtoVisible; }
			set
			{
				m_infoImageKtoVisible = value;
				InvokePropertyChanged("InfoImageKtoVisible");
			}
		}

		/// <summary>
		/// Recomputed from the current input on every read; no change notification is raised for
		/// it.
		/// </summary>
		public bool ValidateKto
		{
			get { return IbanCalculator.ValidateKto(Kontonummer); }
		}

		public bool ValidateBlz
		{
			get { return IbanCalculator.ValidateBlz(Bankleitzahl); }
		}

		private void DoCalculate()
		{
			s_calculator.Calculate(Kontonummer, Bankleitzahl, AccountInfo);
			// An error code of 1 means success, so any other value, such as
			// IbanCalculator.ErrorCodeFailed, sets the flag. The account number's info image
			// follows this same flag.
			KtoErrorOccurred = AccountInfo.ErrorCodeKto != 1;
			InfoImageKtoVisible = KtoErrorOccurred;
			BlzErrorOccurred = AccountInfo.ErrorCodeBlz != 1;
			// Focus moves to the IBAN button only when both codes are 1.
			if (!KtoErrorOccurred && !BlzErrorOccurred)
				Overview.FocusIbanButton();
		}
	}
}
