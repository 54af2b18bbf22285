namespace SelveLor.Classes
{
    /// <summary>
    /// The additions and deductions of an employee's attendance month (table hrattaddtional), the
    /// older form of HrAttAdditionalNew.
    /// </summary>
    public class HrAttAddtional
    {
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS HrAttAddtional (Id BIGINT AUTO_INCREMENT,EmpId VARCHAR(30),HRDate DATE,Val DOUBLE,isActive VARCHAR(2),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
    }
}
