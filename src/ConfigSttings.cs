using System.Collections;

using System.Xml;

namespace Quickey
{
	public class ConfigSttings
	{
		private ArrayList keys;
		private XmlDocument xmlDoc;

		public ConfigSttings(XmlDocument doc)
		{
			xmlDoc = doc;
			keys = new ArrayList();
		}

		/// <summary>
		/// Each access appends its key and returns this same instance, so keys accumulate across
		/// chains.
		/// </summary>
		public ConfigSttings this[object key]
		{
			get
			{
				keys.Add(key);
				return this;
			}
		}

		public string Value
		{
			get
			{
				// Returns ToString(), which reads neither the collected keys nor the document.
				return ToString();
			}
		}

	}
}
