/*
 * Supplies the program's user-facing texts as getter-only properties returning fixed English
 * strings, plus a check for a German UI culture.
 */
using System.Globalization;

namespace ibanfinder
{
	/// <summary>
	/// The program's texts, held as the App resource "static_language" and bound from the XAML.
	/// </summary>
	public class Language
	{
		/// <summary>
		/// Each getter returns a literal, so every instance gives the same texts and a binding
		/// never sees one change.
		/// </summary>
		public string ThanksForReportingBug { get { return "Thank you for reporting the error."; } }
		public string NoUpdateFound { get { return "No update found: this is the latest version."; } }
		public string MsgBox_OK { get { return "OK"; } }
		public string Buy_YesTitle { get { return "Yes, buy the full version"; } }
		public string Buy_YesText { get { return "Opens the shop in your browser."; } }
		public string Buy_NoTitle { get { return "No, thanks"; } }
		public string Buy { get { return "Buy"; } }
		public string Settings { get { return "Settings"; } }
		public string CheckForUpdates { get { return "Check for updates"; } }
		public string LanguageMissing { get { return "Translate into your language"; } }
		public string Kontocheck { get { return "Bank data checks: konto_check"; } }
		public string AccountNumber { get { return "Account number"; } }
		public string BankCode { get { return "Bank code"; } }
		public string Iban { get { return "IBAN"; } }
		public string Bic { get { return "BIC"; } }
		public string Copy { get { return "Copy"; } }
		public string Calculate { get { return "Calculate IBAN"; } }
		/// <summary>
		/// The calculator reports this as the account number's error text when the number is
		/// malformed, for example when it has 11 digits.
		/// </summary>
		public string AccountNumberInvalid { get { return "An account number has 1 to 10 digits."; } }
		/// <summary>
		/// Used for a bank code that is not well-formed, such as 7 digits; an 8-digit code that
		/// matches no bank gets BankCodeUnknown instead.
		/// </summary>
		public string BankCodeInvalid { get { return "A bank code has 8 digits."; } }
		public string BankCodeUnknown { get { return "No bank has this bank code."; } }

		/// <summary>
		/// True only when the current UI culture's two-letter ISO language is "de", e.g. for de-DE
		/// or de-AT; the formatting culture plays no part.
		/// </summary>
		public static bool IsGermanStatic()
		{
			return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de";
		}
	}
}
