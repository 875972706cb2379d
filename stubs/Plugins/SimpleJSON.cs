// Stand-in for the SimpleJSON library (not served by any registry): an object of string values
// that writes itself as JSON.
using System.Collections.Generic;
using System.Text;

namespace SimpleJSON
{
	public class JSONNode
	{
		protected readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

		public string this[string key]
		{
			get { string v; return m_values.TryGetValue(key, out v) ? v : null; }
			set { m_values[key] = value; }
		}
	}

	public class JSONClass : JSONNode
	{
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{");
			foreach (KeyValuePair<string, string> entry in m_values)
			{
				if (sb.Length > 1)
					sb.Append(',');
				sb.Append(Quote(entry.Key)).Append(':').Append(Quote(entry.Value));
			}
			return sb.Append('}').ToString();
		}

		static string Quote(string s)
		{
			return "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}
	}
}
