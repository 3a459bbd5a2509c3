/*
 * Holds the lookup result for one account: IBAN, BIC, a text, and a separate error code and
 * message for the bank code and the account number, raising a property-change notice for each
 * value that actually changes.
 */
using AbSettings;

namespace ibanfinder.Model
{
		internal class AccountInfoModel : ViewModelBase
		{
				private string _iBAN;
				private string _bIC;
				/// <summary>
				/// Both error codes start at 1, not 0, so a new model carries a non-zero code until
				/// a caller assigns one.
				/// </summary>
				private int _errorCodeBlz = 1;
				private int _errorCodeKto = 1;
				private string _errorTextBlz;
				private string _errorTextKto;
				private string _text;


				public string IBAN
				{
						get { return _iBAN; }
						set
						{
								// Each setter returns early on an equal value, so bindings get no
								// notice for reassignments; string == compares contents, so an
								// equal new instance is ignored too.
								if(value == _iBAN) return;
								_iBAN = value;
								InvokePropertyChanged("IBAN");
						}
				}

				public string BIC
				{
						get { return _bIC; }
						set
						{
								if(value == _bIC) return;
								_bIC = value;
								InvokePropertyChanged("BIC");
						}
				}

				public int ErrorCodeBlz
				{
						get { return _errorCodeBlz; }
						set
						{
								if(value == _errorCodeBlz) return;
								_errorCodeBlz = value;
								InvokePropertyChanged("ErrorCodeBlz");
						}
				}

				public int ErrorCodeKto
				{
						get { return _errorCodeKto; }
						set
						{
								if(value == _errorCodeKto) return;
								_errorCodeKto = value;
								InvokePropertyChanged("ErrorCodeKto");
						}
				}

				public string ErrorTextBlz
				{
						get { return _errorTextBlz; }
						set
						{
								if(value == _errorTextBlz) return;
								_errorTextBlz = value;
								InvokePropertyChanged("ErrorTextBlz");
						}
				}

				public string ErrorTextKto
				{
						get { return _errorTextKto; }
						set
						{
								if(value == _errorTextKto) return;
								_errorTextKto = value;
								InvokePropertyChanged("ErrorTextKto");
						}
				}

				public string Text
				{
						get { return _text; }
						set
						{
								if(value == _text) return;
								_text = value;
								InvokePropertyChanged("Text");
						}
				}
		}
}
