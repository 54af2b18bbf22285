/*
 * Holds a name and a title, both set by the constructor and still writable afterwards.
 */
#region Using

using System.Xml.Serialization;

#endregion

namespace SelveLor.ReportsEngine.Helpers
{
    public class Fields
    {
        public Fields(string name, string title)
        {
            Name = name;
            Title = title;
        }
        public string Name { get; set; }
        public string Title { get; set; }
    } // End of Fields Class
}
