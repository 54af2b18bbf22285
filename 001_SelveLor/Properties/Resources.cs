/*
 * Exposes the program's embedded images as typed static properties. Each one is read by name
 * through a single ResourceManager bound to the "SelveLor.Properties.Resources" resource set of
 * this assembly.
 */
using System.Drawing;
using System.Resources;

namespace SelveLor.Properties
{
    /// <summary>The program's images (Properties/Resources.resx; blank placeholders until the real images are added).</summary>
    internal static class Resources
    {
        /// <summary>
        /// Stays null until the ResourceManager property is first read.
        /// </summary>
        static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            // The manager is created on first access and reused afterwards. There is no lock, so
            // concurrent first accesses may each create one, and the last assignment is kept.
            get { return resourceMan ?? (resourceMan = new ResourceManager("SelveLor.Properties.Resources", typeof(Resources).Assembly)); }
        }

        /// <summary>
        /// Each getter looks the name up again on every read. GetObject returns null for a name
        /// that has no resource, so the cast yields a null Bitmap. A resource of a non-Bitmap type
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public static Bitmap FunBack { get { return (Bitmap)ResourceManager.GetObject("FunBack"); } }
        public static Bitmap FunSave { get { return (Bitmap)ResourceManager.GetObject("FunSave"); } }
        public static Bitmap FunNew { get { return (Bitmap)ResourceManager.GetObject("FunNew"); } }
        public static Bitmap FunPrint { get { return (Bitmap)ResourceManager.GetObject("FunPrint"); } }
        public static Bitmap FunExport { get { return (Bitmap)ResourceManager.GetObject("FunExport"); } }
        public static Bitmap FunSearch { get { return (Bitmap)ResourceManager.GetObject("FunSearch"); } }
        public static Bitmap Send { get { return (Bitmap)ResourceManager.GetObject("Send"); } }
        public static Bitmap FunActive { get { return (Bitmap)ResourceManager.GetObject("FunActive"); } }
        public static Bitmap Process { get { return (Bitmap)ResourceManager.GetObject("Process"); } }
        public static Bitmap NotesAll { get { return (Bitmap)ResourceManager.GetObject("NotesAll"); } }
        public static Bitmap Refresh { get { return (Bitmap)ResourceManager.GetObject("Refresh"); } }
        public static Bitmap File { get { return (Bitmap)ResourceManager.GetObject("File"); } }
        public static Bitmap MyTree { get { return (Bitmap)ResourceManager.GetObject("MyTree"); } }
        public static Bitmap FunSave1 { get { return (Bitmap)ResourceManager.GetObject("FunSave1"); } }
        public static Bitmap FunEdit { get { return (Bitmap)ResourceManager.GetObject("FunEdit"); } }
        public static Bitmap DeleteIco { get { return (Bitmap)ResourceManager.GetObject("DeleteIco"); } }
    }
}
