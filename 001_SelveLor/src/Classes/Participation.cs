/*
 * Maps memberships in the participation table, each tying an account to a type, start and end
 * dates, a visit count, a cost and a fingerprint template with its size, using the shared static
 * commands of Classes.Database.MySQLClass. Instance methods save or load one object, and static
 * methods return new objects or fill DataTables with joined payment and visit figures. The object
 * loaders read columns by position, so they all rely on the table's column order, and each closes
 * its reader in finally so the shared command's connection can run the next statement.
 */
using System;
using System.Data;
using SelveLor.Global;
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using SelveLor.Welcome.Globals;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class Participation
    {
        public long PId { get; set; }
        public int PType { get; set; }
        public string AccountId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int NumVisit { get; set; }
        public double Cost { get; set; }
        public byte[] fingerprint { get; set; }
        public Int32 fingersize { get; set; }


        /// <summary>
        /// StartDate and EndDate both start at the current moment, AccountId empty and fingerprint
        /// null; PId stays 0 until insert or a loader sets it.
        /// </summary>
        public Participation()
        {
            this.PId = 0;
            this.fingerprint = null;

            this.PType = 0;
            this.AccountId = "";
            this.StartDate = DateTime.Now;
            this.EndDate = this.StartDate;
            this.NumVisit = 0;
            this.Cost = 0;
            this.fingersize = 0;
        }

        //function to insert record 
        public bool insert()
        {
            try
            {
                // START TRANSACTION, the INSERT and SELECT LAST_INSERT_ID() go as one batch, so
                // ExecuteScalar returns this insert's id, and the COMMIT below is sent as a second
                // command on the same connection to end the transaction.
                Classes.Database.MySQLClass.cmd1.CommandText = "START TRANSACTION;";
                Classes.Database.MySQLClass.cmd1.CommandText +=
                    "INSERT INTO participation(PType,AccountId,StartDate,EndDate,NumVisit,Cost,fingerprint,fingersize) VALUES " +
                    "('" + PType.ToString() + "'," +
                    "?accountId," +
                    "'" + StartDate.ToString(GlobalVars.DateTimeFormat) + "'," +
                    "'" + EndDate.ToString(GlobalVars.DateTimeFormat) + "'," +
                    "'" + NumVisit.ToString() + "'," +
                    "'" + Cost.ToString(System.Globalization.CultureInfo.InvariantCulture) + "'," +
                    "?fingerprint," +
                    "'" + fingersize.ToString() + "');";

                 Classes.Database.MySQLClass.cmd1.Parameters.Clear();

                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("accountId", AccountId);
                // Typing the parameter MediumBlob sends the template as binary.
                Classes.Database.MySQLClass.cmd1.Parameters.Add("fingerprint", MySqlDbType.MediumBlob).Value = fingerprint;


                Classes.Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                this.PId = Convert.ToInt64(Classes.Database.MySQLClass.cmd1.ExecuteScalar());


                Classes.Database.MySQLClass.cmd1.CommandText = "COMMIT;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception)
            {
                // Any failure, COMMIT included, triggers a ROLLBACK attempt whose own failure is
                // ignored; when COMMIT was the failing step, PId already holds the new id although
                // false is returned.
                try
                {
                    Classes.Database.MySQLClass.cmd1.CommandText = "ROLLBACK;";
                    Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                }
                catch (Exception) { }
                return false;
            }
        }

        //function to update record
        public bool update()
        {
            try
            {
                // Every column, a null fingerprint included, is rewritten in the row whose PId
                // matches; catching Exception turns any failure, not only a database one, into
                // false.
                Classes.Database.MySQLClass.cmd1.CommandText = "UPDATE participation SET PType = '" + PType.ToString() + "', AccountId = ?accountId, StartDate = '" + StartDate.ToString(GlobalVars.DateTimeFormat) + "', EndDate = '" + EndDate.ToString(GlobalVars.DateTimeFormat) +
                    "', NumVisit ='" + NumVisit.ToString() + "', Cost ='" + Cost.ToString(System.Globalization.CultureInfo.InvariantCulture) + "', fingerprint = ?fingerprint,fingersize = '" + fingersize.ToString() + "'" + " WHERE PId = '" + PId.ToString() + "'; ";

                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("accountId", AccountId);
                Classes.Database.MySQLClass.cmd1.Parameters.Add("fingerprint", MySqlDbType.MediumBlob).Value = fingerprint;

                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Removes the membership, its charge and payments (its number's ByHand and MoneyIn vouchers:
        /// other files' vouchers may bear the same number) and all fingerprint visits of the
        /// account in one batch; errors are swallowed, so the caller gets no signal of partial
        /// failure.
        /// </summary>
        public static void delete(string id, string accid)
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "Delete From participation where pid = ?id;Delete From money where fileid = ?id AND moneytype IN ('ByHand', 'MoneyIn')"
                    + ";Delete From fingerprintvisit where accid = ?accid;";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                // The single ?id parameter serves both the participation delete and the money
                // delete.
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("id", id);
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("accid", accid);
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception) { }

        }

        /// <summary>
        /// Returns a 1024-byte buffer: all zeros for an empty or whitespace string, else the first
        /// 1024 bytes of the string's UTF-16 chars, which are 512 characters, so a shorter string
        /// makes Buffer.BlockCopy throw ArgumentException.
        /// </summary>
        private byte[] GetBytes1(string str)
        {
            byte[] bytes = new byte[1024];
            if (!str.Trim().Equals(""))
                Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }
        /// <summary>
        /// Turns bytes back into a string of exactly 1024 chars: 1024 input bytes fill 512 chars
        /// and the other 512 stay '\0' in the result; more than 2048 bytes makes BlockCopy throw,
        /// and null gives an empty string.
        /// </summary>
        private string GetString1(byte[] bytes)
        {
            if (bytes == null)
                return "";
            char[] CArray = new char[1024];
            Buffer.BlockCopy(bytes, 0, CArray, 0, bytes.Length);
            return new string(CArray);
        }
        /// <summary>
        /// Loads the row with this PId into the object; with no row, or on a MySqlException, the
        /// properties keep their values.
        /// </summary>
        public void RetreiveParticipant(string PId)
        {
            MySqlDataReader Reader = null;
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "SELECT * FROM participation WHERE PId = ?pid";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("pid", PId);
                Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();

                if (Reader.Read())
                {
                    var i = 0;//if there is an error immdiatly notic by the columne number
                    // Each read advances i, so the sequence must match the columns PId, PType,
                    // AccountId, StartDate, EndDate, NumVisit, Cost, fingerprint, fingersize.
                    this.PId = Reader.GetInt64(i++);
                    PType = Reader.GetInt32(i++);
                    AccountId = Reader.GetValue<string>(i++);
                    StartDate = Reader.GetDateTime(i++);
                    EndDate = Reader.GetDateTime(i++);
                    NumVisit = Reader.GetInt32(i++);
                    Cost = Reader.GetDouble(i++);
                    fingerprint = Reader.GetValue(i++) as byte[];
                    // Only MySqlException is caught; any other exception from these typed getters
                    // passes to the caller once finally has closed the reader.
                    fingersize = Reader.GetInt32(i++);

                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                Reader?.Close();
            }
        }
        /// <summary>
        /// cmd lets the caller run the lookup on another command instead of cmd1. With lastOne the
        /// row with the highest PId is loaded; without it the SQL has no ORDER BY, so whichever row
        /// MySQL returns first is taken.
        /// </summary>
        public void RetreiveParticipantByAccID(string AccID, bool lastOne = true, MySqlCommand cmd = null)
        {
            if (cmd == null)
                cmd = Classes.Database.MySQLClass.cmd1;
            MySqlDataReader Reader = null;
            try
            {
                cmd.CommandText = "SELECT * FROM participation WHERE AccountId = ?accountId " + (lastOne ? "ORDER BY PID DESC LIMIT 1" : "") + "; ";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("accountId", AccID);
                Reader = cmd.ExecuteReader();

                if (Reader.Read())
                {
                    var i = 0;//if there is an error immdiatly notic by the columne number
                    this.PId = Reader.GetInt64(i++);
                    PType = Reader.GetInt32(i++);
                    AccountId = Reader.GetValue<string>(i++);
                    StartDate = Reader.GetDateTime(i++);
                    EndDate = Reader.GetDateTime(i++);
                    NumVisit = Reader.GetInt32(i++);
                    Cost = Reader.GetDouble(i++);
                    fingerprint = Reader.GetValue(i++) as byte[];
                    fingersize = Reader.GetInt32(i++);



                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                Reader?.Close();
            }
        }
        /// <summary>
        /// Returns a new object, or null when the account has no membership or a MySqlException
        /// occurs; with several memberships nothing orders the rows, so which one comes back is not
        /// fixed.
        /// </summary>
        public static Participation RetreiveParticipantByAccID1(string AccID)
        {
            Participation participation = null;
            MySqlDataReader Reader = null;
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "SELECT * FROM participation WHERE AccountId = ?accountId;";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("accountId", AccID);
                Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();

                if (Reader.Read())
                {
                    participation = new Participation();
                    var i = 0;//if there is an error immdiatly notic by the columne number
                    participation.PId = Reader.GetInt64(i++);
                    participation.PType = Reader.GetInt32(i++);
                    participation.AccountId = Reader.GetValue<string>(i++);
                    participation.StartDate = Reader.GetDateTime(i++);
                    participation.EndDate = Reader.GetDateTime(i++);
                    participation.NumVisit = Reader.GetInt32(i++);
                    participation.Cost = Reader.GetDouble(i++);
                    participation.fingerprint = Reader.GetValue(i++) as byte[];
                    participation.fingersize = Reader.GetInt32(i++);



                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                Reader?.Close();
            }
            return participation;
        }
        /// <summary>
        /// Chooses by latest EndDate rather than highest PId, so a later-entered membership with an
        /// earlier end date is not the one returned; null when the account has none.
        /// </summary>
        public static Participation LastParticipation(string AccID)
        {
            Participation participation = null;
            MySqlDataReader Reader = null;
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "SELECT * FROM participation WHERE AccountId = ?accountId ORDER BY enddate DESC LIMIT 1;;";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("accountId", AccID);
                Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    participation = new Participation();
                    var i = 0;//if there is an error immdiatly notic by the columne number
                    participation.PId = Reader.GetInt64(i++);
                    participation.PType = Reader.GetInt32(i++);
                    participation.AccountId = Reader.GetValue<string>(i++);
                    participation.StartDate = Reader.GetDateTime(i++);
                    participation.EndDate = Reader.GetDateTime(i++);
                    participation.NumVisit = Reader.GetInt32(i++);
                    participation.Cost = Reader.GetDouble(i++);
                    participation.fingerprint = Reader.GetValue(i++) as byte[];
                    participation.fingersize = Reader.GetInt32(i++);
                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                Reader?.Close();
            }
            return participation;
        }

        /// <summary>
        /// -1 means no row or a MySqlException; with several memberships the first row returned
        /// decides the type.
        /// </summary>
        public static int RetreiveParticipantTypeByAccID(string AccID)
        {
            MySqlDataReader Reader = null;
            var r = -1;
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "SELECT PType FROM participation WHERE AccountId = ?accountId";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("accountId", AccID);
                Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    r = Reader.GetInt32(0);
                }
            }
            catch (MySqlException) { }
            finally
            {
                Reader?.Close();
            }
            return r;
        }
        /// <summary>
        /// Returns three parallel arrays: [0] templates, [1] sizes, [2] account ids,
        /// index-aligned per membership.
        /// </summary>
        public object[] retreiveAllTemplatesAndSize()
        {
            object[] allrets = new object[3];
            // The arrays are sized by a count of all participation rows, taken on cmd3, but the
            // join below keeps only rows whose AccountId exists in Accounts: with Count 5 and one
            // such orphan, index 4 stays null, 0 and null.
            int Count = int.Parse(Functions.GetVal("Count(PId)", "participation", "", "", Classes.Database.MySQLClass.cmd3));
            byte[][] Arr = new byte[Count][];
            var Arr2 = new int[Count];
            var ArrAccId = new string[Count];

            MySqlDataReader Reader = null;
            try
            {
                Classes.Database.MySQLClass.cmd3.CommandText = "SELECT p.AccountId,fingerprint,fingersize " +
                    "FROM participation as p Join Accounts as ac on ac.AccountId = p.AccountId;";
                Reader = Classes.Database.MySQLClass.cmd3.ExecuteReader();


                int i = 0;

                while (Reader.Read())
                {

                    ArrAccId[i] = Reader.GetValue<string>(0);
                    Arr[i] = Reader.GetValue(1) as byte[];
                    Arr2[i] = Reader.GetInt32(2);
                    i++;
                }


            }
            catch (MySqlException)
            {

            }
            finally
            {
                Reader?.Close();
            }

            // After a MySqlException the arrays are still returned, holding the rows read before
            // it.
            allrets[0] = Arr;
            allrets[1] = Arr2;
            allrets[2] = ArrAccId;
            return allrets;
        }

        /// <summary>
        /// By default lists memberships starting between DFrom and DTo, optionally of one type;
        /// visitToday instead lists those with a visit on DFrom.
        /// </summary>
        public static DataTable getParticipations(string DFrom, string DTo,
            long type, bool visitToday)
        {
            String CountCmdVisit = "";
            CountCmdVisit = " (SELECT COUNT(pvid) FROM participationvisit WHERE pvid = p.pid) as CC ";

            // type -1 means every type; any other value is spliced in as a ptype filter.
            String whereCauce = " DATE(StartDate) >= DATE(?dFrom) AND DATE(StartDate) <= DATE(?dTo) " +
                (type == -1 ? "" : " AND p.ptype = '" + type + "' ");

            // This replaces the whole filter, dropping the date range and type: fingerprint visits
            // give account ids, and only when they give none do participation visits give PIds.
            if (visitToday)
            {
                var yv = FingerPrintVisit.todayvisitors(DFrom);

                if (string.IsNullOrWhiteSpace(yv))
                {
                    yv = ParticipationVisit.todayvisitors(DFrom);
                    // "''" keeps the IN list from being empty, which MySQL rejects as a syntax
                    // error.
                    if (string.IsNullOrWhiteSpace(yv))
                        yv = "''";
                    // The todayvisitors result is pasted inside IN(...), so it has to be a
                    // comma-separated SQL list.
                    whereCauce = " p.PId IN (" + yv + ") ";
                }
                else whereCauce = " p.AccountId IN (" + yv + ") ";



            }


            // CC counts participationvisit rows whose pvid equals the PId, and remaining visits
            // are PMVisit minus CC, or '***' when the type's PMVisit is 0; type 0 shows '***' for
            // the end date. Payments sum moneyneg over MoneyIn money rows filed under the PId, and
            // the remainder is Cost minus that sum. The inner join with moneydet keeps only
            // memberships whose account has a moneydet row, and GROUP BY PId folds the duplicates
            // it creates back to one row per membership.
            Classes.Database.MySQLClass.cmd1.CommandText = " SELECT p.PId,ac.accountstring as 'اسم المشترك',pt.ptstring AS 'نوع الاشتراك',DATE_FORMAT(p.StartDate,'%Y-%m-%d') as 'بداية الإشتراك'," +
                (type == 0 ? " '***' " : " DATE_FORMAT(p.EndDate,'%Y-%m-%d') ") + " as 'نهاية الإشتراك'," +
                CountCmdVisit + ",IF(pt.PMVisit = 0 , '***',pt.PMVisit - (SELECT CC)) AS 'باقي زيارات',DATEDIFF(p.enddate,NOW()) AS 'باقي أيام' " +
                ",(SELECT CAST(IFNULL(SUM(moneyneg), 0) AS DECIMAL(10,2)) FROM moneydet WHERE moneyid IN (SELECT moneyid FROM money WHERE fileid = p.PId AND moneytype = 'MoneyIn')) AS 'الدفعات', p.Cost - (SELECT IFNULL(SUM(moneyneg),0) FROM moneydet WHERE moneyid IN (SELECT moneyid FROM money WHERE fileid = p.PId AND moneytype = 'MoneyIn')) as 'المتبقي' "
                + " FROM Participation AS p JOIN Accounts AS ac ON p.AccountId = ac.accountid " +
                " JOIN moneydet AS mdet ON mdet.theaccountid = p.AccountId " +
                " JOIN participationtype AS pt ON pt.id = p.ptype " +
                " WHERE " + whereCauce +
                " GROUP BY p.PId DESC;";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("dFrom", DFrom);
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("dTo", DTo);



            // Remaining days come from DATEDIFF against now: an EndDate 10 days ahead shows 10,
            // and the value turns negative once the membership has ended.
            DataTable dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(Classes.Database.MySQLClass.cmd1);
            da.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Lists one membership's payments: one row per nonzero moneydet line under its ByHand or
        /// MoneyIn money rows, every value made text by CONCAT with ''. ByHand rows count here,
        /// while the totals in getParticipations take MoneyIn alone.
        /// </summary>
        public static DataTable getMoneyParticipations(string Id)
        {

           

            Classes.Database.MySQLClass.cmd1.CommandText = " SELECT concat(m.moneyid,''),concat(m.moneydate,'') AS 'التاريخ',concat(mdet.moneyneg,'') AS 'الدفعات',concat(mdet.detid,'') as 'detid' " +
                " FROM participation AS p JOIN money AS m ON m.fileid = p.PId " +
                " JOIN moneydet as mdet on mdet.moneyid = m .moneyid " +
                " WHERE p.pid = ?id AND mdet.moneyneg !=0 AND m.moneytype IN ('ByHand', 'MoneyIn');";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("id", Id);




            DataTable dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(Classes.Database.MySQLClass.cmd1);
            da.Fill(dt);
            return dt;
        }
    }
}
