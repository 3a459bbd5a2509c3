using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace ibanfinder.Model
{
	/// <summary>
	/// The rules of the calculation: account number and bank code checks, the bank list and the
	/// IBAN. Touches no WPF type.
	/// </summary>
	internal class IbanCalculator
	{
		/// <summary>
		/// The ErrorCode of a field that fails; 1 is OK.
		/// </summary>
		public const int ErrorCodeFailed = 0;

		private readonly Dictionary<string, BankEntry> m_banks = new Dictionary<string, BankEntry>();
		private readonly Language m_language = new Language();

		/// <summary>
		/// Reads the Bundesbank's bank-code file shipped beside the program. Branch lines have no
		/// BIC, so FromLine gives null and they are skipped.
		/// </summary>
		public IbanCalculator()
		{
			foreach (string line in File.ReadLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "blz.txt"), Encoding.GetEncoding("ISO-8859-1")))
			{
				BankEntry entry = BankEntry.FromLine(line);
				if (entry != null && !m_banks.ContainsKey(entry.BLZ))
					m_banks.Add(entry.BLZ, entry);
			}
		}

		/// <summary>
		/// Spaces aside, 1 to 10 digits.
		/// </summary>
		public static bool ValidateKto(string kto)
		{
			return kto != null && Regex.IsMatch(kto.Replace(" ", ""), "^[0-9]{1,10}$");
		}

		/// <summary>
		/// Spaces aside, 8 digits.
		/// </summary>
		public static bool ValidateBlz(string blz)
		{
			return blz != null && Regex.IsMatch(blz.Replace(" ", ""), "^[0-9]{8}$");
		}

		/// <summary>
		/// Gives info the IBAN, the bank's BIC and its name and place; or, for each field that
		/// fails, its error code and text, and no result.
		/// </summary>
		public void Calculate(string kto, string blz, AccountInfoModel info)
		{
			BankEntry bank = null;
			bool blzValid = ValidateBlz(blz);
			if (blzValid)
				m_banks.TryGetValue(blz.Replace(" ", ""), out bank);

			bool ktoValid = ValidateKto(kto);
			info.ErrorCodeKto = ktoValid ? 1 : ErrorCodeFailed;
			info.ErrorTextKto = ktoValid ? null : m_language.AccountNumberInvalid;
			info.ErrorCodeBlz = bank != null ? 1 : ErrorCodeFailed;
			info.ErrorTextBlz = bank != null ? null : blzValid ? m_language.BankCodeUnknown : m_language.BankCodeInvalid;

			if (!ktoValid || bank == null)
			{
				info.IBAN = null;
				info.BIC = null;
				info.Text = null;
				return;
			}
			string bban = bank.BLZ + kto.Replace(" ", "").PadLeft(10, '0');
			info.IBAN = "DE" + CheckDigits(bban) + bban;
			info.BIC = bank.BIC;
			info.Text = bank.Name + ", " + bank.Ort;
		}

		/// <summary>
		/// ISO 7064 mod 97-10 over the BBAN followed by "DE00" in digits (D = 13, E = 14).
		/// </summary>
		private static string CheckDigits(string bban)
		{
			int remainder = 0;
			foreach (char digit in bban + "131400")
				remainder = (remainder * 10 + (digit - '0')) % 97;
			return (98 - remainder).ToString("00");
		}
	}
}
