// Replaces the maker's framework library (cloudz); written from the calls that the program makes.
using System.Collections;
using System.Text;

namespace cloudz
{
    /// <summary>
    /// Carries form parameters as one string of "key=value;" pairs.
    /// </summary>
    public static class ParamHelper
    {
        public static string GetStrFromHastable(Hashtable table)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DictionaryEntry entry in table)
            {
                sb.Append(entry.Key).Append('=').Append(entry.Value).Append(';');
            }
            return sb.ToString();
        }

        public static Hashtable GetHastableFromStr(string str)
        {
            Hashtable table = new Hashtable();
            foreach (string pair in str.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                int i = pair.IndexOf('=');
                if (i > 0) table[pair.Substring(0, i)] = pair.Substring(i + 1);
            }
            return table;
        }
    }
}
