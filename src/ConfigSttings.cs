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
		/// Each access appends its key and returns this same instance; reading Value ends the
		/// chain.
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
				// The first key names the root element, each next key a child of the one before;
				// a missing step gives null. The keys are cleared for the next chain.
				XmlNode node = xmlDoc;
				foreach (object key in keys)
				{
					node = node == null ? null : node[key.ToString()];
				}
				keys.Clear();
				return node == null ? null : node.InnerText;
			}
		}

	}
}
