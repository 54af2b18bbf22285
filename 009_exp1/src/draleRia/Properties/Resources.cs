using System.Resources;

namespace draleRia.Properties
{
    /// <summary>The notification form's font (Properties/Resources.resx; an empty placeholder until the real font is added).</summary>
    internal static class Resources
    {
        static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("draleRia.Properties.Resources", typeof(Resources).Assembly)); }
        }

        public static byte[] m05 { get { return (byte[])ResourceManager.GetObject("m05"); } }
    }
}
