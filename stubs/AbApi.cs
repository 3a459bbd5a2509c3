// Stand-in for the maker's AbApi library (not served by any registry). Its API server commands
// other machines and is not rebuilt: the server's answer is the file AbApiAnswer.xml beside the
// program, whose child elements are the commands (no file, no commands).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using AbSettings;

namespace AbApi
{
	public class AbApiCall
	{
		public event EventHandler ApiCallFinished;
		public bool updateWasFound;
		public Dictionary<string, string> data = new Dictionary<string, string>();
		protected List<XElement> Commands = new List<XElement>();

		public void Call()
		{
			AddDefaultCallParameters();
			string answer = Path.Combine(G.GetAppDirectory(), "AbApiAnswer.xml");
			if (File.Exists(answer))
				Commands.AddRange(XDocument.Load(answer).Root.Elements());
			HandleCommands();
			ApiCallFinished?.Invoke(this, EventArgs.Empty);
		}

		public virtual void AddDefaultCallParameters()
		{
			data.Add("appName", G.S.AppName);
			data.Add("appVersion", G.S.AppVersion);
		}

		protected virtual void HandleCommands()
		{
			foreach (XElement xml in Commands)
			{
				if (xml.Name == "UpdateAvailableAt")
					HandleElementUpdateAvailableAt(xml);
			}
		}

		protected virtual void HandleElementUpdateAvailableAt(XElement xml)
		{
			updateWasFound = true;
		}
	}
}
