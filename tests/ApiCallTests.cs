/*
 * Checks that an API call, given a prepared answer file in the app directory, raises
 * ApiCallFinished, reports no update and stores the application title in its data.
 */
using System;
using System.IO;
using AbSettings;
using Xunit;

namespace ibanfinder.Tests
{
	public class ApiCallTests
	{
		[Fact]
		public void StartupCallHandlesItsCommandsAndSendsTheTitle()
		{
			G.S.AppName = "ibanfinder.Tests";
			G.S.AppVersion = "1.0.0";
			G.S.ApplicationTitle = "IBAN title";
			string answer = Path.Combine(G.GetAppDirectory(), "AbApiAnswer.xml");
			File.WriteAllText(answer, "<answer><ChangeApiKeyTo>new key</ChangeApiKeyTo><UpdateAvailableAt>https://localhost/update</UpdateAvailableAt></answer>");
			try
			{
				ibanfinderApiCall call = new ibanfinderApiCall();
				bool finished = false;
				call.ApiCallFinished += (sender, e) => finished = true;

				call.Call();

				Assert.True(finished);
				Assert.False(call.updateWasFound);
				Assert.Equal("IBAN title", call.data["strangeKey"]);
			}
			finally
			{
				// Runs in finally, so a failed assertion leaves no answer file behind.
				File.Delete(answer);
			}
		}
	}
}
