// Stand-in for the maker's AbSettingsKeeper library (not served by any registry): named entries
// kept in an XML file, so they last between starts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace AbSettingsKeeper
{
	public class SettingEntry
	{
		public string Key { get; set; }
		public string Value { get; set; }
	}

	public class SettingsKeeper
	{
		private readonly string m_file;
		private readonly Dictionary<string, string> m_entries = new Dictionary<string, string>();

		public SettingsKeeper(string file)
		{
			m_file = file;
			if (File.Exists(file))
			{
				foreach (XElement entry in XDocument.Load(file).Root.Elements("entry"))
					m_entries[(string)entry.Attribute("key")] = entry.Value;
			}
		}

		/// <summary>
		/// The default for a missing key, else the stored value converted to the default's type.
		/// </summary>
		public T GetValue<T>(string key, T defaultValue)
		{
			lock (m_entries)
			{
				string value;
				if (!m_entries.TryGetValue(key, out value))
					return defaultValue;
				return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
			}
		}

		public void SetEntry(string key, object value)
		{
			lock (m_entries)
			{
				m_entries[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
				Save();
			}
		}

		public List<SettingEntry> GetEntriesThatStartWith(string prefix)
		{
			lock (m_entries)
			{
				return m_entries.Where(e => e.Key.StartsWith(prefix)).Select(e => new SettingEntry { Key = e.Key, Value = e.Value }).ToList();
			}
		}

		public void RemoveEntry(SettingEntry entry)
		{
			lock (m_entries)
			{
				m_entries.Remove(entry.Key);
				Save();
			}
		}

		private void Save()
		{
			new XElement("settings", m_entries.Select(e => new XElement("entry", new XAttribute("key", e.Key), e.Value))).Save(m_file);
		}
	}
}
