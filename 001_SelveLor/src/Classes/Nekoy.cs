namespace SelveLor.Classes
{
    /// <summary>
    /// The tax deducted at the source from an invoice total (table nekoy): its rate NekoyPer and
    /// the shares of the company, the office (maktab) and the agent (mandob).
    /// </summary>
    public partial class Nekoy
    {
        public long Id { get; set; }
        public string NString { get; set; }
        public string AccId { get; set; }
        public double InvTotal { get; set; }
        /// <summary>The invoice's tax rate as typed, "16%" (the screens strip the "%").</summary>
        public string TaxValue { get; set; }
        public double NekoyPer { get; set; }
        public double OtherPer { get; set; }
        public string CompanyId { get; set; }
        public double CompanyPer { get; set; }
        public string MaktabId { get; set; }
        public double MaktabPer { get; set; }
        public string MandobId { get; set; }
        public double MandobPer { get; set; }
        public char IsActive { get; set; }

        public static string StrQuery = "CREATE TABLE IF NOT EXISTS Nekoy (Id BIGINT AUTO_INCREMENT,NString VARCHAR(300),AccId VARCHAR(30),InvTotal DOUBLE,TaxValue VARCHAR(30),NekoyPer DOUBLE,OtherPer DOUBLE," +
            "CompanyId VARCHAR(30),CompanyPer DOUBLE,MaktabId VARCHAR(30),MaktabPer DOUBLE,MandobId VARCHAR(30),MandobPer DOUBLE,IsActive VARCHAR(1),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
    }
}
