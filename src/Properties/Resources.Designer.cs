namespace Quickey.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The program's images (Properties/Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null) resourceMan = new ResourceManager("Quickey.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap msn { get { return (Bitmap)ResourceManager.GetObject("msn"); } }
        internal static Bitmap stock { get { return (Bitmap)ResourceManager.GetObject("stock"); } }
        internal static Bitmap Delete { get { return (Bitmap)ResourceManager.GetObject("Delete"); } }
        internal static Bitmap folder { get { return (Bitmap)ResourceManager.GetObject("folder"); } }
        internal static Bitmap Net { get { return (Bitmap)ResourceManager.GetObject("Net"); } }
        internal static Bitmap file { get { return (Bitmap)ResourceManager.GetObject("file"); } }
        internal static Bitmap corner { get { return (Bitmap)ResourceManager.GetObject("corner"); } }
        internal static Bitmap Flower_Pattern_Background_WA01_003La { get { return (Bitmap)ResourceManager.GetObject("Flower_Pattern_Background_WA01_003La"); } }
    }
}
