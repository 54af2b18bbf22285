using System.Collections.Generic;

namespace SelveLor.Global
{
    /// <summary>
    /// One database the program can connect to (MySQLClass.ConnectNewDB).
    /// </summary>
    public class DataBases
    {
        public string DBName { get; set; }
        public string DBHost { get; set; }
        public string DBUser { get; set; }
        public string DBPassword { get; set; }
    }

    /// <summary>
    /// The list of databases that Encryptor keeps in the DBS file, as a JSON array.
    /// </summary>
    public class ListDataBases : List<DataBases>
    {
    }
}
