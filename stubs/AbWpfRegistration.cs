// Stand-in for the maker's AbWpfRegistration library, a sign-in service that is not rebuilt: it
// registers nobody. With SkipEnabled the user skips the registration, else the program may not go on.
using AbSettings;
using AbSettingsKeeper;

namespace AbWpfRegistration
{
	public static class AbWpfRegistration
	{
		public static bool SkipEnabled;
		public static bool NewlyRegistered;
		public static bool UserSkippedRegistration;
		public static readonly RegistrationManager lrm = new RegistrationManager();

		public static bool ShowRegistrationDialogIfNecessary(LanguageFile language, SettingsKeeper sk, string affiliate, string appName)
		{
			NewlyRegistered = false;
			UserSkippedRegistration = SkipEnabled;
			return SkipEnabled;
		}
	}

	public class RegistrationManager
	{
		public void DoUnRegisterInSettingsKeeper()
		{
			foreach (SettingEntry entry in G.Sk.GetEntriesThatStartWith("Registration."))
				G.Sk.RemoveEntry(entry);
		}
	}
}
