/*
 * Maps one row of the invoicestatus table to an object holding an invoice's printing status and
 * invoice status. Insert stores a new row and captures its generated Id, Update rewrites the row
 * by Id, DeleteAsync removes it, and RetrieveInvoiceStatus loads the row for an invoice. Both
 * enums are stored by member name and read back with a case-insensitive Enum.Parse, so the enum
 * members and the ENUM column lists built in StrQuery must stay in step. Insert, Update and
 * RetrieveInvoiceStatus fall back to the shared MySQLClass.cmd1 when no command is passed. Every
 * method overwrites the text and parameters of the command it uses.
 */
using System;
using System.Threading.Tasks;
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using SelveLor.Global;

namespace SelveLor.Classes
{
    public class InvoiceStatus
    {
        public Int64 Id { get; set; }
        public Int64 InvoiceId { get; set; }
        public Enums.PrintingStatus PrintStatus { get; set; }
        public Enums.InvoiceStatus InvStatus { get; set; }

        public InvoiceStatus()
        {
            Id = 0;
            PrintStatus = Enums.PrintingStatus.None;
            InvStatus = Enums.InvoiceStatus.None;
        }

        /// <summary>
        /// The enum values are written as their names, and the LAST_INSERT_ID() in the same command
        /// text is what ExecuteScalarAsync returns, so Id receives the new row's key. Any exception
        /// yields false and leaves Id unchanged.
        /// </summary>
        public async Task<bool> Insert(MySqlCommand cmd = null)
        {
            if (cmd == null)
                cmd = MySQLClass.cmd1;
            try
            {
                cmd.CommandText = string.Format(@"INSERT INTO InvoiceStatus
                    (InvoiceId, PrintStatus,InvStatus)
                    VALUES 
                    ('{0}', '{1}', '{2}');
                    SELECT LAST_INSERT_ID();",
                    InvoiceId, PrintStatus.ToString(), InvStatus);
                cmd.Parameters.Clear();
                Id = Convert.ToInt64(await cmd.ExecuteScalarAsync());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites every column of the row whose key equals Id. When no row has that key,
        /// nothing changes and the method still returns true. Only MySqlException is turned into
        /// false; other exceptions reach the caller.
        /// </summary>
        public async Task<bool> Update(MySqlCommand cmd = null)
        {
            if (cmd == null)
                cmd = MySQLClass.cmd1;
            try
            {
                 cmd.CommandText = string.Format(@"UPDATE InvoiceStatus 
                    SET InvoiceId='{0}', InvStatus='{1}', PrintStatus='{2}'

                    WHERE Id='{3}';",
                    InvoiceId, InvStatus, PrintStatus, Id);
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@Id", Id);

                await cmd.ExecuteNonQueryAsync();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }

        /// <summary>
        /// cmd is required here, because unlike Insert and Update there is no fallback to
        /// MySQLClass.cmd1. The method returns true even when no row had this Id.
        /// </summary>
        public async Task<bool> DeleteAsync(MySqlCommand cmd)
        {
            try
            {
                cmd.CommandText = @"DELETE FROM InvoiceStatus WHERE Id=@Id";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@Id", Id);
                await cmd.ExecuteNonQueryAsync();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the invoice has no row or the query fails, since every exception is
        /// caught. When several rows match, only the first is read.
        /// </summary>
        public static async Task<InvoiceStatus> RetrieveInvoiceStatus(string InvoiceId, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            InvoiceStatus res = null;
            System.Data.Common.DbDataReader Reader = null;
            cmd1.CommandText = "SELECT * FROM InvoiceStatus WHERE InvoiceId = @InvoiceId;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@InvoiceId", InvoiceId);
            try
            {
                Reader = await cmd1.ExecuteReaderAsync();

                if (await Reader.ReadAsync())
                {
                    res = new InvoiceStatus();
                    // The first two columns are read by position, which matches the Id, InvoiceId
                    // order defined in StrQuery.
                    var i = 0;
                    res.Id = Reader.GetInt64(i++); // id
                    res.InvoiceId = Reader.GetInt64(i++);

                    // The status columns are found by name and parsed ignoring case. If a stored
                    // name has no enum member, the exception is caught after res was created, so
                    // the caller gets Id and InvoiceId filled in and None for the statuses not yet
                    // parsed.
                    res.PrintStatus = (Enums.PrintingStatus)Enum.Parse(typeof(Enums.PrintingStatus), Reader.GetValue<string>(Reader.GetOrdinal("PrintStatus")), true);
                    res.InvStatus = (Enums.InvoiceStatus)Enum.Parse(typeof(Enums.InvoiceStatus), Reader.GetValue<string>(Reader.GetOrdinal("InvStatus")), true);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Reader stays null when ExecuteReaderAsync threw, which is why the close is
                // guarded.
                Reader?.Close();
            }
            return res;
        }

        /// <summary>
        /// Built once when the class is first used. The ENUM value lists come from
        /// Enums.GetEnumData, and the defaults are the None names, which match the names Insert and
        /// Update store.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS invoicestatus (" +
                "Id BIGINT AUTO_INCREMENT," +
                "InvoiceId BIGINT," +
                $"PrintStatus ENUM({Enums.GetEnumData(typeof(Enums.PrintingStatus))}) DEFAULT '{Enums.PrintingStatus.None}' NOT NULL,"+
                $"InvStatus ENUM({Enums.GetEnumData(typeof(Enums.InvoiceStatus))}) DEFAULT '{Enums.InvoiceStatus.None}' NOT NULL," +
                "PRIMARY KEY(Id)) ENGINE = MyISAM DEFAULT CHARSET=utf8;";
    }
}
