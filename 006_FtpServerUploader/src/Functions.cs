/*
 * Offers extension methods that turn objects into JSON or XML text and back, a serializable
 * snapshot of file metadata, and a directory lister that walks subfolders breadth-first while
 * skipping folders it may not read. The serializers hold no state and work independently of one
 * another.
 */
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace FtpServerUploader
{
    public static class Functions
    {
        public static T DeserializeJson<T>(this string toDeserialize)
        {
            return JsonConvert.DeserializeObject<T>(toDeserialize);
        }

        public static string SerializeJson<T>(this T toSerialize)
        {
            return JsonConvert.SerializeObject(toSerialize);
        }




        /// <summary>
        /// A new XmlSerializer for T is built on each call, and T needs a public parameterless
        /// constructor, hence the empty one in MyFileInfo.
        /// </summary>
        public static T DeserializeXml<T>(this string toDeserialize)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

            using (StringReader textReader = new StringReader(toDeserialize))
            {
                return (T)xmlSerializer.Deserialize(textReader);
            }
        }

        public static string SerializeXml<T>(this T toSerialize)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, toSerialize);
                return textWriter.ToString();
            }
        }




        /// <summary>
        /// Copies FileInfo values into plain settable properties that XmlSerializer can write and
        /// read back.
        /// </summary>
        [Serializable]
        public class MyFileInfo
        {
            public string Name { get; set; }
            public string FullName { get; set; }
            public long Length { get; set; }
            public string Extension { get; set; }
            public DateTime LastWriteTime { get; set; }
            public string DirectoryName { get; set; }

            public MyFileInfo()
            {

            }

            /// <summary>
            /// Values are captured once here, so later changes to the file on disk are not
            /// reflected.
            /// </summary>
            public MyFileInfo(FileInfo m)
            {
                this.Name = m.Name;
                this.FullName = m.FullName;
                this.Length = m.Length;
                this.Extension = m.Extension;
                this.LastWriteTime = m.LastWriteTime;
                this.DirectoryName = m.DirectoryName;
            }
        }




        public class CustomSearcher
        {
            public static List<string> GetAllDirectories(string path, string searchPattern = "*",
                SearchOption searchOption = SearchOption.AllDirectories)
            {
                // This path goes straight to Directory.GetDirectories and skips the access-denied
                // handling below.
                if (searchOption == SearchOption.TopDirectoryOnly)
                    return Directory.GetDirectories(path, searchPattern, searchOption).ToList();

                var directories = new List<string>(GetDirectoriesCustom(path, searchPattern, searchOption));

                // The list grows while it is walked, so each appended folder is visited in turn,
                // giving a breadth-first search without recursion. Example: root holds A and B, A
                // holds C; the list starts [A, B], visiting A appends C, and visiting B and C adds
                // nothing.
                for (var i = 0; i < directories.Count; i++)
                    directories.AddRange(GetDirectoriesCustom(directories[i], searchPattern, searchOption));

                return directories;
            }

            /// <summary>
            /// Lists direct children only; an unreadable folder yields an empty list, so its whole
            /// branch is absent from the result.
            /// </summary>
            private static List<string> GetDirectoriesCustom(string path, string searchPattern,
                SearchOption searchOption = SearchOption.AllDirectories)
            {
                try
                {
                    return Directory.GetDirectories(path, searchPattern, SearchOption.TopDirectoryOnly).ToList();
                }
                catch (UnauthorizedAccessException)
                {
                    return new List<string>();
                }
            }
        }
    }
}
