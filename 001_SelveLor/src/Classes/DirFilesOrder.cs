namespace SelveLor.Classes
{
    /// <summary>
    /// The files of an order, kept as DirFiles (table dirfilesorder links them).
    /// </summary>
    public class DirFilesOrder
    {
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS DirFilesOrder (FileId VARCHAR(30),OrderId BIGINT,PRIMARY KEY(FileId,OrderId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
    }
}
