// Replaces the maker's framework library (cloudz); written from the calls that the program makes.
using System.Data;

namespace cloudz
{
    public class CUtility
    {
        public static readonly CUtility Instance = new CUtility();

        public bool DataHasChanged(DataSet ds)
        {
            return ds.HasChanges();
        }
    }
}
