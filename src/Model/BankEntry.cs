/*
 * Parses one fixed-width line of a bank code listing into a BankEntry and keeps only entries that
 * carry a BIC.
 */
using System;

namespace ibanfinder.Model
{
	public class BankEntry
	{
		public string BLZ { get; set; }
		public string Name { get; set; }
		public string PLZ { get; set; }
		public string Ort { get; set; }
		public string Filiale { get; set; }


		public string Zahl { get; set; }
		public string BIC { get; set; }
		public string checknumber { get; set; }
		/// <summary>
		/// The bank code file's Merkmal: 1 for the bank's own entry of its code, 2 for a branch.
		/// </summary>
		public string Merkmal { get; set; }
		public string replacementBLZ { get; set; }

		public static BankEntry FromLine( string line )
		{
			// Columns: 0-7 bank code, 8 Merkmal, 9-58 name, 67-71 postal code, 72-106 place,
			// 107-133 branch, 134-138 Zahl, 139-149 BIC; checknumber takes column 150 to the end.
			// A line shorter than 150 characters makes Substring throw.
			BankEntry entry = new BankEntry()
			{
				BLZ = line.Substring( 0, 8 ),
				Merkmal = line.Substring( 8, 1 ),
				Name = line.Substring( 9, 50 ).Trim(),
				PLZ = line.Substring( 67, 5 ),
				Ort = line.Substring( 72, 35 ).Trim(),
				Filiale = line.Substring( 107, 27 ).Trim(),
				Zahl = line.Substring( 134, 5 ).Trim(),
				BIC = line.Substring( 139, 11 ).Trim(),
				checknumber = line.Substring( 150 ),
				replacementBLZ = line.Substring( line.Length - 8 )
			};

			if(entry.replacementBLZ.Length != 8)
				throw new ApplicationException("Wrong replacementBLZ length!");

			// A blank BIC yields null, so callers must skip null results.
			return String.IsNullOrWhiteSpace( entry.BIC ) ? null : entry;
		}
	}
}
