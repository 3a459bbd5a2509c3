/*
 * Extends the shared API call: it adds the application title to each call's default parameters,
 * checks returned commands for ChangeApiKeyTo before the base handling, and ignores
 * update-available notices.
 */
using System.Xml;
using System.Xml.Linq;
using AbApi;
using AbGui;
using AbSettings;

namespace ibanfinder
{
	internal class ibanfinderApiCall : AbApiCall
	{
		protected override void HandleCommands()
		{
			foreach ( XElement xml in Commands )
			{
				if ( xml.Name == "ChangeApiKeyTo" )
					HandleElementChangeApiKeyTo( xml );
			}

			base.HandleCommands();
		}

		protected virtual void HandleElementChangeApiKeyTo( XElement xml )
		{
			// Null elements and blank values are skipped; otherwise only the two log lines are
			// written.
			if ( xml == null ) return;
			string newApiKey = xml.Value;

			if ( string.IsNullOrWhiteSpace( newApiKey ) ) return;

			G.log( "Replacing key " );
			G.log( "Key replaced with " );
		}

		public override void AddDefaultCallParameters()
		{
			base.AddDefaultCallParameters();
			data.Add( "strangeKey", G.S.ApplicationTitle );
		}

		protected override void HandleElementUpdateAvailableAt(System.Xml.Linq.XElement xml)
		{
		}
	}
}
