namespace SelveLor.Classes
{
    public partial class Accounts
    {
        /// <summary>
        /// The accounts of the suit bookings' vouchers (money.FileId a booking) of day date: C1 account,
        /// C2 its name, C3 booking, C4 charged and C5 paid that day, C6 the account's balance at the
        /// end of the day.
        /// </summary>
        public static System.Data.DataTable WeddingAccDT(string date)
        {
            return Table("SELECT d.theAccountId AS C1, acc.AccountString AS C2, CAST(n.NoteId AS CHAR) AS C3, SUM(d.MoneyPos) AS C4, SUM(d.MoneyNeg) AS C5, " +
                "(SELECT SUM(b.MoneyPos - b.MoneyNeg) FROM moneydet AS b JOIN money AS bm ON bm.MoneyId = b.MoneyId WHERE b.theAccountId = d.theAccountId AND bm.isActive = 'Y' " +
                "AND DATE(bm.MoneyDate) <= DATE(@Date)) AS C6 FROM notes AS n JOIN money AS m ON m.FileId = n.NoteId JOIN moneydet AS d ON d.MoneyId = m.MoneyId " +
                "JOIN accounts AS acc ON acc.AccountId = d.theAccountId WHERE n.NoteCategory = 'N' AND d.theAccountId = n.NoteTitle AND m.isActive = 'Y' AND DATE(m.MoneyDate) = DATE(@Date) " +
                "GROUP BY d.theAccountId, n.NoteId ORDER BY acc.AccountString, n.NoteId;", ("@Date", date));
        }
    }
}
