/*
 * Gathers client helpers: Arabic-aware rewriting of search strings, swapping text between the
 * English and Arabic keyboard layouts, image conversion, and commands sent to a file server. Every
 * server helper opens a new TcpClient to GlobalVars.filesHost on Vars.UPLOADPORT and writes one
 * message. The message is a 4-byte header with the UTF-8 byte length of an id string as decimal
 * digits, then the id, then the file bytes for uploads. Commands other than uploads travel as a
 * "Name:" prefix plus arguments inside the id. Nothing is read back from the server, so a send
 * only shows that the bytes were written.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Media;
using System.Net.Sockets;
using System.Text;

namespace SelveLor.Welcome.Globals
{
    public static partial class FunctionsClass
    {
        /// <summary>
        /// Extension method, so a null string throws. Each letter of the alef group, teh marbuta
        /// and heh becomes '_', and space, apostrophe and backslash become '%'; e.g. "أحمد علي"
        /// becomes "_حمد%علي".
        /// </summary>
        public static string StringChange(this string theName)
        {
            string changenameStr = theName.Replace('ا', '_')
                .Replace('أ', '_')
                .Replace('إ', '_')
                .Replace('ة', '_')
                .Replace('ه', '_')
                .Replace(' ', '%')
                .Replace("'", "%")
                .Replace("\\", "%");

            return changenameStr;
        }
        /// <summary>
        /// Builds a regular expression that matches a name whatever its alef and heh spelling.
        /// Blank input becomes ".", which ends as "[.]", so the result is never empty. Example:
        /// "أحمد (1)" folds to "احمد (1)", loses the space and parentheses to give "احمد1", and
        /// ends as "(أ|إ|ا)حمد1".
        /// </summary>
        public static string StringChangeUsingREGEXP(string theName)
        {
            if (string.IsNullOrWhiteSpace(theName))
            {
                theName = ".";
            }
            // Alef variants fold to plain alef and teh marbuta to heh, and grouping characters are
            // dropped before any metacharacter is wrapped in a one-character class. The brackets
            // added by that wrapping come later than the removal of brackets, so they survive.
            theName = theName.Replace('ا', 'ا')
                .Replace('أ', 'ا')
                .Replace('إ', 'ا')
                .Replace('ة', 'ه')
                .Replace('ه', 'ه')
                .Replace(" ", "")
                .Replace("'", "")
                .Replace("(", "")
                .Replace(")", "")
                .Replace("[", "")
                .Replace("]", "")
                .Replace("*", "[*]")
                .Replace("+", "[+]")
                .Replace("-", "[-]")
                .Replace("|", "")
                .Replace("\\", "[\\\\]")
                .Replace("/", "[/]")
                .Replace("=", "[=]")
                .Replace("_", "[_]")
                .Replace(".", "[.]")
                .Replace("&", "[&]")
                .Replace("%", "[%]")
                .Replace("$", "[$]")
                .Replace("#", "[#]")
                .Replace("@", "[@]")
                .Replace("^", "")
                .Replace("!", "[!]");


            // Runs after the removals above, so its parentheses and pipes are kept; every ا now
            // stands for all three alef forms and every ه for both heh and teh marbuta.
            return theName.Replace("ا", "(أ|إ|ا)").Replace("ه", "(ه|ة)");
        }

        /// <summary>
        /// Uploads a file from disk under the given id. Unlike the byte-array overload, failures to
        /// connect or to read the file are not caught and reach the caller; the connection is
        /// opened before the file is read.
        /// </summary>
        public static void SendFile(string fileAbsPath, string fileIdName)
        {
            var fileIdNameServer = fileIdName;
            TcpClient client = new TcpClient();
            client.Connect(Classes.Database.GlobalVars.filesHost, Vars.UPLOADPORT);
            using (NetworkStream stream = client.GetStream())
            {
                byte[] dataToSend = File.ReadAllBytes(fileAbsPath);
                byte[] idToSend = Encoding.UTF8.GetBytes(fileIdNameServer);
                // The length travels as decimal text, not as a binary integer: an id of 7 bytes
                // gives the header '7' followed by three zero bytes, so the id starts at offset 4
                // and the data at offset 11.
                byte[] fileNameLengthBytes = Encoding.UTF8.GetBytes(idToSend.Length.ToString());
                byte[] finalBytes = new byte[4 + idToSend.Length + dataToSend.Length];
                fileNameLengthBytes.CopyTo(finalBytes, 0);
                idToSend.CopyTo(finalBytes, 4);
                dataToSend.CopyTo(finalBytes, 4 + idToSend.Length);
                stream.Write(finalBytes, 0, finalBytes.Length);
                stream.Flush();
            }

        }

        /// <summary>
        /// Builds the same message as the path overload. A failed Connect is swallowed, after which
        /// GetStream throws and the second catch returns false; true only means the bytes were
        /// written and flushed.
        /// </summary>
        public static bool SendFile(byte[] dataToSend, string fileIdName)
        {
            var fileIdNameServer = fileIdName;
            TcpClient client = new TcpClient();
            try
            {
                client.Connect(Classes.Database.GlobalVars.filesHost, Vars.UPLOADPORT);
            }
            catch (Exception)
            {
            }

            try
            {
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] idToSend = Encoding.UTF8.GetBytes(fileIdNameServer);
                    byte[] fileNameLengthBytes = Encoding.UTF8.GetBytes(idToSend.Length.ToString());
                    byte[] finalBytes = new byte[4 + idToSend.Length + dataToSend.Length];
                    fileNameLengthBytes.CopyTo(finalBytes, 0);
                    idToSend.CopyTo(finalBytes, 4);
                    dataToSend.CopyTo(finalBytes, 4 + idToSend.Length);
                    stream.Write(finalBytes, 0, finalBytes.Length);
                    stream.Flush();
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public static void CopyFile(string fileName, string toDirName)
        {
            fileName = "CopyFile:" + fileName + "|" + toDirName;
            TcpClient client = new TcpClient();
            try
            {
                client.Connect(Classes.Database.GlobalVars.filesHost, Vars.UPLOADPORT);
            }
            catch { }
            try
            {
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] idToSend = Encoding.UTF8.GetBytes(fileName);
                    byte[] fileNameLengthBytes = Encoding.UTF8.GetBytes(idToSend.Length.ToString());
                    byte[] finalBytes = new byte[4 + idToSend.Length];
                    fileNameLengthBytes.CopyTo(finalBytes, 0);
                    idToSend.CopyTo(finalBytes, 4);
                    stream.Write(finalBytes, 0, finalBytes.Length);
                    stream.Flush();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sends "RenameFile:&lt;old&gt;|&lt;new&gt;"; errors are swallowed as in CopyFile.
        /// </summary>
        public static void RenameFile(string fileName, string tofileName)
        {
            fileName = "RenameFile:" + fileName + "|" + tofileName;
            TcpClient client = new TcpClient();
            try
            {
                client.Connect(Classes.Database.GlobalVars.filesHost, Vars.UPLOADPORT);
            }
            catch { }
            try
            {
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] idToSend = Encoding.UTF8.GetBytes(fileName);
                    byte[] fileNameLengthBytes = Encoding.UTF8.GetBytes(idToSend.Length.ToString());
                    byte[] finalBytes = new byte[4 + idToSend.Length];
                    fileNameLengthBytes.CopyTo(finalBytes, 0);
                    idToSend.CopyTo(finalBytes, 4);
                    stream.Write(finalBytes, 0, finalBytes.Length);
                    stream.Flush();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sends the same DeleteFiles command as DeleteFiles, with '*' placed before the path;
        /// errors are swallowed as in CopyFile.
        /// </summary>
        public static void DeleteFilesOrDir(string fileName)
        {
            fileName = "DeleteFiles:*" + fileName;
            TcpClient client = new TcpClient();
            try
            {
                client.Connect(Classes.Database.GlobalVars.filesHost, Vars.UPLOADPORT);
            }
            catch { }
            try
            {
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] idToSend = Encoding.UTF8.GetBytes(fileName);
                    byte[] fileNameLengthBytes = Encoding.UTF8.GetBytes(idToSend.Length.ToString());
                    byte[] finalBytes = new byte[4 + idToSend.Length];
                    fileNameLengthBytes.CopyTo(finalBytes, 0);
                    idToSend.CopyTo(finalBytes, 4);
                    stream.Write(finalBytes, 0, finalBytes.Length);
                    stream.Flush();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Works on the local file system, not the server. It deletes files directly inside the
        /// directory that have no extension, e.g. "report" but not "report.pdf", and does not
        /// search subdirectories. A missing directory returns at once, and the first delete that
        /// fails stops the rest without notice.
        /// </summary>
        public static void DeleteNoExtenstionFiles(string fileName)
        {
            try
            {
                if (Directory.Exists(fileName) == false) return;
                Directory.GetFiles(fileName).Where(filPath => String.IsNullOrEmpty(Path.GetExtension(filPath))).ToList().ForEach(path =>
                {
                    File.Delete(path);
                });
            }
            catch { }
        }

        /// <summary>
        /// Sends "DeleteFiles:&lt;path&gt;"; errors are swallowed as in CopyFile.
        /// </summary>
        public static void DeleteFiles(string fileName)
        {
            fileName = "DeleteFiles:" + fileName;
            TcpClient client = new TcpClient();
            try
            {
                client.Connect(Classes.Database.GlobalVars.filesHost, Vars.UPLOADPORT);
            }
            catch { }
            try
            {
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] idToSend = Encoding.UTF8.GetBytes(fileName);
                    byte[] fileNameLengthBytes = Encoding.UTF8.GetBytes(idToSend.Length.ToString());
                    byte[] finalBytes = new byte[4 + idToSend.Length];
                    fileNameLengthBytes.CopyTo(finalBytes, 0);
                    idToSend.CopyTo(finalBytes, 4);
                    stream.Write(finalBytes, 0, finalBytes.Length);
                    stream.Flush();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sends "DeleteItemImage:&lt;name&gt;"; errors are swallowed as in CopyFile.
        /// </summary>
        public static void DeleteItemImageServer(string fileName)
        {
            fileName = "DeleteItemImage:" + fileName;
            TcpClient client = new TcpClient();
            try
            {
                client.Connect(Classes.Database.GlobalVars.filesHost, Vars.UPLOADPORT);
            }
            catch { }
            try
            {
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] idToSend = Encoding.UTF8.GetBytes(fileName);
                    byte[] fileNameLengthBytes = Encoding.UTF8.GetBytes(idToSend.Length.ToString());
                    byte[] finalBytes = new byte[4 + idToSend.Length];
                    fileNameLengthBytes.CopyTo(finalBytes, 0);
                    idToSend.CopyTo(finalBytes, 4);
                    stream.Write(finalBytes, 0, finalBytes.Length);
                    stream.Flush();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Errors are swallowed as in CopyFile.
        /// </summary>
        public static void DeleteSpecFiles(string fileName, int filesToKeep)
        {
            // The count goes before the path: (@"a\b", 3) gives "DeleteSpecFiles:3:a\b".
            fileName = "DeleteSpecFiles:" + filesToKeep + ":" + fileName;
            TcpClient client = new TcpClient();
            try
            {
                client.Connect(Classes.Database.GlobalVars.filesHost, Vars.UPLOADPORT);
            }
            catch { }

            try
            {
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] idToSend = Encoding.UTF8.GetBytes(fileName);
                    byte[] fileNameLengthBytes = Encoding.UTF8.GetBytes(idToSend.Length.ToString());
                    byte[] finalBytes = new byte[4 + idToSend.Length];
                    fileNameLengthBytes.CopyTo(finalBytes, 0);
                    idToSend.CopyTo(finalBytes, 4);
                    stream.Write(finalBytes, 0, finalBytes.Length);
                    stream.Flush();
                }
            }
            catch (Exception) { }
        }

        public static void playClickSound()
        {
            // The path is relative, so it resolves against the process's current directory. It is
            // joined with the system's separator: under Mono a path with '\\' is not found, and the
            // player then takes it for an address and fails on its own thread, ending the program.
            SoundPlayer p = new SoundPlayer(System.IO.Path.Combine("SystemFiles", "Sounds", "click.wav"));
            // A new player is made on each call, so the file is loaded again for every click.
            p.Play();
        }

        /// <summary>
        /// Retypes text as if it had been entered on the other keyboard layout. Each character on a
        /// key of the English QWERTY layout becomes the Arabic letter on that key, and each Arabic
        /// letter becomes its English key; anything else is copied unchanged. Input is lowercased
        /// first, so "Hello" becomes "اثممخ".
        /// </summary>
        public static string changeLang(string str, bool withshift = false)
        {
            str = str.ToLower();
            if (withshift)
            {
                // With the shift option, a few characters become capital Latin letters and the
                // string is returned at once; the layout tables below are not used.
                str = str.Replace("\u0650", "S")
                    .Replace("\u064D", "S")
                    .Replace("’", "M")
                    .Replace("/", "L")
                    .Replace("\u06C1", "X")
                    .Replace("\u0652", "X");
                Console.WriteLine(str);
                return str;
            }
            // The two lists pair up by position, 34 entries each, with '|' as separator, so '|'
            // itself cannot be mapped. The entry for 'b' is the two-letter "لا".
            string eng = "q|w|e|r|t|y|u|i|o|p|[|]|a|s|d|f|g|h|j|k|l|;|'|z|x|c|v|b|n|m|,|.|/|`";
            string ar = "ض|ص|ث|ق|ف|غ|ع|ه|خ|ح|ج|د|ش|س|ي|ب|ل|ا|ت|ن|م|ك|ط|ئ|ء|ؤ|ر|لا|ى|ة|و|ز|ظ|ذ";
            string[] engs = eng.Split(new char[] { '|' });
            string[] ars = ar.Split(new char[] { '|' });
            Dictionary<string, string> enData = new Dictionary<string, string>();
            Dictionary<string, string> arData = new Dictionary<string, string>();
            int counter = 0;

            foreach (string en in engs)
            {
                // Add throws on a repeated key, so each list must keep its entries distinct.
                enData.Add(en, ars[counter++]);
            }
            counter = 0;
            foreach (string ar_ in ars)
            {
                // The loop below looks keys up one character at a time, so the "لا" key never
                // matches; typed "لا" comes back as "gh", from ل and ا separately.
                arData.Add(ar_, engs[counter++]);
            }

            string newStr = "";
            str = str.ToLower();
            for (int i = 0; i < str.Length
                ; i++)
            {
                if (enData.ContainsKey(str[i].ToString()))
                {
                    newStr += enData[str[i].ToString()];
                }
                else if (arData.ContainsKey(str[i].ToString()))
                {
                    newStr += arData[str[i].ToString()];
                }
                else
                {
                    newStr += str[i].ToString();
                }
            }
            return newStr;
        }

        /// <summary>
        /// The image as PNG bytes, as SendFile uploads it.
        /// </summary>
        public static byte[] imageToByteArray(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The image of a file, read into memory so that the file stays free.
        /// </summary>
        public static Image imageFromFile(string path)
        {
            // The MemoryStream is not disposed: an Image made by FromStream needs its stream open
            // for the image's lifetime, while the file is closed once ReadAllBytes returns.
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
        }
    }
}
