using System;
using System.IO;

namespace Quickey
{
    /// <summary>
    /// Where the program keeps its files: beside the program.
    /// </summary>
    public class QCommon
    {
        /// <summary>The data file of the hotkeys and settings (a DataSet written as XML).</summary>
        public static string m_pathRemind = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Remind.xml");
        /// <summary>The folder of the rows' own icons; a row's Image is a name in it.</summary>
        public static string m_pathIco = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ico") + Path.DirectorySeparatorChar;
    }
}
