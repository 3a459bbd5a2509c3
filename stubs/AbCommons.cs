// Stand-in for the maker's AbCommons library (not served by any registry): the licence type enum
// and the command line reader, with only the members the program calls.
using System.Collections.Generic;

namespace AbCommons.Enums
{
	public enum LicenseTypeEnum
	{
		FreeSafeSomethingBad
	}
}

namespace AbCommons.Collections
{
	public static class DictionaryHelper
	{
		/// <summary>
		/// Reads "key=value" arguments whose key is expected; other arguments are left out.
		/// </summary>
		public static Dictionary<string, string> CommandLineArgsToDictionary(string[] args, List<string> expectedKeys)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			foreach (string arg in args)
			{
				int separator = arg.IndexOf('=');
				if (separator > 0 && expectedKeys.Contains(arg.Substring(0, separator)))
					result[arg.Substring(0, separator)] = arg.Substring(separator + 1);
			}
			return result;
		}
	}
}
