/*
 * Tests the IBAN calculator on a known account and bank code, its errors for bad bank codes and
 * account numbers, and the parsing of fixed-width bank file lines into BankEntry.
 */
using System;
using ibanfinder.Model;
using Xunit;

namespace ibanfinder.Tests
{
	public class IbanCalculatorTests
	{
		private readonly IbanCalculator m_calculator = new IbanCalculator();
		private readonly Language m_language = new Language();

		[Fact]
		public void ExampleGivesItsIbanAndBic()
		{
			AccountInfoModel info = new AccountInfoModel();

			// Spaces in both inputs are accepted, and the expected IBAN carries the account padded
			// to 10 digits as 0532013000.
			m_calculator.Calculate("532 013 000", "370 400 44", info);

			Assert.Equal("DE89370400440532013000", info.IBAN);
			Assert.Equal("COBADEFFXXX", info.BIC);
			Assert.Equal("Commerzbank, Köln", info.Text);
			Assert.Equal(1, info.ErrorCodeKto);
			Assert.Equal(1, info.ErrorCodeBlz);
		}

		[Theory]
		[InlineData("37040045", true)]
		[InlineData("3704004", false)]
		public void BadBankCodeGivesTheBankCodesErrorAndNoResult(string blz, bool wellFormed)
		{
			AccountInfoModel info = new AccountInfoModel();
			// A successful first call fills info, so the null asserts show that a failing call
			// clears the IBAN and BIC left from before.
			m_calculator.Calculate("532013000", "37040044", info);

			m_calculator.Calculate("532013000", blz, info);

			Assert.Equal(IbanCalculator.ErrorCodeFailed, info.ErrorCodeBlz);
			Assert.Equal(wellFormed ? m_language.BankCodeUnknown : m_language.BankCodeInvalid, info.ErrorTextBlz);
			Assert.Equal(1, info.ErrorCodeKto);
			Assert.Null(info.IBAN);
			Assert.Null(info.BIC);
		}

		[Fact]
		public void MalformedAccountNumberGivesTheAccountNumbersError()
		{
			AccountInfoModel info = new AccountInfoModel();

			// Eleven digits are one more than an account number may have.
			m_calculator.Calculate("12345678901", "37040044", info);

			Assert.Equal(IbanCalculator.ErrorCodeFailed, info.ErrorCodeKto);
			Assert.Equal(m_language.AccountNumberInvalid, info.ErrorTextKto);
			Assert.Equal(1, info.ErrorCodeBlz);
			Assert.Null(info.IBAN);
		}

		[Fact]
		public void BankEntryFromLineSkipsBranchesAndRefusesShortLines()
		{
			// The pieces add up to 9+58+5+35+27+5+11+18 = 168 characters, with the BIC at offsets
			// 139 to 149.
			string main = "370400441" + "Commerzbank".PadRight(58) + "50447" + "Köln".PadRight(35) + "Commerzbank Köln".PadRight(27) + "13000" + "COBADEFFXXX" + "13000003U000000000";
			// Copies the main line but puts "2" at offset 8 and blanks the BIC field at 139 to
			// 149.
			string branch = main.Substring(0, 8) + "2" + main.Substring(9, 130) + new string(' ', 11) + main.Substring(150);

			Assert.Equal("COBADEFFXXX", BankEntry.FromLine(main).BIC);
			Assert.Null(BankEntry.FromLine(branch));
			// A 149-character line ends inside the BIC field and must throw rather than return
			// null.
			Assert.Throws<ArgumentOutOfRangeException>(() => BankEntry.FromLine(main.Substring(0, 149)));
		}
	}
}
