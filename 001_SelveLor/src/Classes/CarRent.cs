/*
 * Maps one row of the carrent table onto an object and runs the SQL that writes, reads and deletes
 * it, along with static queries that build grid and report tables joining rentals, resources and
 * accounts. Every method goes through the single shared command MySQLClass.cmd1: it clears the
 * parameters, binds values, sets CommandText and then executes, so each call replaces whatever an
 * earlier call left on the command, and calls must not overlap. The instance methods move one
 * rental between the object and the table, and insert writes the new key back into ID for later
 * update or delete calls. The static methods return the first DataTable filled by a
 * MySqlDataAdapter, or a string read through a reader, and most of them filter on the same overlap
 * test between a requested date range and each rental's ReturnDate to CarInBy span.
 */
using System;
using System.Globalization;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// One rental record. Its properties line up with the carrent columns that insert, update and
    /// RetrieveCarRent read and write.
    /// </summary>
    class CarRent
    {
        /// <summary>
        /// Row key. insert sets it from LAST_INSERT_ID, and update and delete use it as their WHERE
        /// key, so it must be loaded or inserted before either is called.
        /// </summary>
        public long ID { set; get; }
        /// <summary>
        /// Rental length in hours. The queries divide it by 24 for the day count and multiply it by
        /// DailyCharges/24 for the total, so 36 hours at 60 a day shows 1.5 days and 90.
        /// </summary>
        public double noofHours { set; get; }
        /// <summary>
        /// Lower end of the date span used by every overlap filter. Only its date part is compared.
        /// </summary>
        public DateTime ReturnDate { set; get; }
        public double DailyCharges { set; get; }
        public DateTime CarOutBy { set; get; }
        /// <summary>
        /// Upper end of the date span in the overlap filters. CountEndTime and the same-day
        /// branches of GetRooms and GetAll match it against today's date.
        /// </summary>
        public DateTime CarInBy { set; get; }
        /// <summary>
        /// GetRooms shows 0 and 1 with two different status labels, and the list queries can filter
        /// on either value through their idx argument.
        /// </summary>
        public int CType { set; get; }
        public string AddInfo { set; get; }
        public long MoneyId { set; get; }
        public string AccId { set; get; }
        public int ResId { set; get; }
        /// <summary>
        /// 'N' is the value GetConflict and CountEndTime filter on. GetRooms labels 'Y' separately,
        /// and the list queries accept 'Y', 'N' or both.
        /// </summary>
        public char RentStatus { set; get; }
        public int OutMeter { set; get; }
        /// <summary>
        /// update writes this column only when the value is nonzero, so 0 leaves the stored reading
        /// unchanged.
        /// </summary>
        public int InMeter { set; get; }
        /// <summary>
        /// Read from column 14 by RetrieveCarRent but never written by insert or update.
        /// GetReport_B_Data joins moneydet on the stored paymentid column.
        /// </summary>
        public int paymentID { set; get; }

        /// <summary>
        /// Starts every time at GlobalVars.NowDate, so a new rental spans zero time until the
        /// caller sets the dates. RentStatus starts at 'N', the value the conflict and count
        /// queries look for.
        /// </summary>
        public CarRent()
        {
            noofHours = 0;
            DailyCharges = 0;
            CarOutBy = CarInBy = GlobalVars.NowDate;
            ReturnDate = CarOutBy;
            AddInfo = "";
            CType = 0;
            MoneyId = 0;
            RentStatus = 'N';
            OutMeter = 0;
            InMeter = 0;
            paymentID = 0;
        }

        /// <summary>
        /// Writes a new row and stores its generated key in ID. Returns false only on a
        /// MySqlException, and any other exception propagates to the caller.
        /// </summary>
        public bool insert()
        {
            try
            {
                // The shared command keeps parameters from earlier calls, so they are cleared
                // before this statement binds its own.
                MySQLClass.cmd1.Parameters.Clear();
                // Only the two text fields are bound as parameters, with null becoming an empty
                // string. Numbers and dates are written into the SQL text: doubles use the
                // invariant culture so 1.5 is never written as "1,5", and dates use
                // GlobalVars.DateTimeFormat.
                MySQLClass.cmd1.Parameters.AddWithValue("@addInfo", AddInfo ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@accId", AccId ?? "");
                MySQLClass.cmd1.CommandText = " INSERT INTO carrent " +
                    " (noofhours,ReturnDate,DailyCharges,CarOutBy,CarInBy,CType,AddInfo,MoneyId,AccId,ResId,outmeter,inmeter,rentstatus)" +
                    " VALUES ('" + noofHours.ToString(CultureInfo.InvariantCulture) + "', '" + ReturnDate.ToString(GlobalVars.DateTimeFormat) +
                    "', '" + DailyCharges.ToString(CultureInfo.InvariantCulture) + "', '" + CarOutBy.ToString(GlobalVars.DateTimeFormat) +
                    "', '" + CarInBy.ToString(GlobalVars.DateTimeFormat) + "', '" + CType.ToString() +
                    "', @addInfo, '" + MoneyId.ToString() + "', @accId, '" + ResId.ToString() +
                    "', '" + OutMeter.ToString() + "', '" + InMeter.ToString() + "', '" + RentStatus.ToString() + "');";
                // The SELECT runs in the same batch on the same connection, so ExecuteScalar
                // returns the auto-increment key of the row just inserted.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";

                // ID is assigned only after the statement succeeds; if it throws, ID keeps its
                // earlier value and the method returns false.
                ID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());

                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
            }
            return false;
        }
        public static string CountEndTime()
        {
            string temp = "";
            MySQLClass.cmd1.CommandText = "SELECT COUNT(id) "
                + "FROM carrent WHERE ( DATE(carinby) = DATE(NOW()) "
                + "AND rentstatus = 'N' AND ctype='1') ;";
            var reader = MySQLClass.cmd1.ExecuteReader();
            if (reader.Read())
            {
                temp = reader.GetValue<string>(0);
            }
            reader.Close();
            return temp;
        }
        /// <summary>
        /// Overwrites every column of the row whose key equals ID except paymentid, and writes
        /// inmeter only when InMeter is nonzero. Returns false only on a MySqlException.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@addInfo", AddInfo ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@accId", AccId ?? "");
                // The InMeter test builds two forms of the SET list. With 0 the text runs
                // "outmeter = '..',  ResId = ..", and with, say, 120 it becomes "outmeter = '..',
                // inmeter = '120' , ResId = ..", so the comma placement stays valid either way.
                MySQLClass.cmd1.CommandText = " UPDATE carrent SET " +
                    " noofhours = '" + noofHours.ToString(CultureInfo.InvariantCulture) +
                    "',  ReturnDate = '" + ReturnDate.ToString(GlobalVars.DateTimeFormat) +
                    "',  DailyCharges = '" + DailyCharges.ToString(CultureInfo.InvariantCulture) +
                    "',  CarOutBy = '" + CarOutBy.ToString(GlobalVars.DateTimeFormat) +
                    "',  CarInBy = '" + CarInBy.ToString(GlobalVars.DateTimeFormat) +
                    "',  CType = '" + CType.ToString() +
                    "',  AddInfo = @addInfo" +
                    ",  MoneyId = '" + MoneyId.ToString() +
                    "',  AccId = @accId,  rentstatus = '" + RentStatus.ToString() +
                    "',  outmeter = '" + OutMeter.ToString() + "', " +
                    (InMeter == 0 ? " " : " inmeter = '" + InMeter.ToString() + "' ,") +
                    " ResId = '" + ResId.ToString() + "'  WHERE ID = '" + ID.ToString() + "';";
                // The affected-row count is ignored, so the method also returns true when no row
                // had this ID.
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
            }

            return false;
        }
        /// <summary>
        /// Removes the row whose key equals ID. It returns true even when no row matched and false
        /// only on a MySqlException.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM carrent WHERE ID = '" + ID.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Fills this object from the row whose ID equals IDString. When no row matches, every
        /// property keeps its current value.
        /// </summary>
        public void RetrieveCarRent(string IDString)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@id", IDString ?? "");
            MySQLClass.cmd1.CommandText = "SELECT * FROM carrent WHERE ID = @id;";
            // The reader is closed in the finally block below, because the connection behind the
            // shared command cannot run another command while a reader is open on it.
            var reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                // Columns are read by position, so this depends on the column order of carrent
                // returned by SELECT *: 0 id through 14 payment id, with rentstatus at 13 and
                // inmeter at 12.
                if (reader.Read())
                {
                    this.ID = reader.GetInt64(0);
                    this.noofHours = reader.GetDouble(1);
                    this.ReturnDate = reader.GetDateTime(2);
                    this.DailyCharges = reader.GetDouble(3);
                    this.CarOutBy = reader.GetDateTime(4);
                    this.CarInBy = reader.GetDateTime(5);
                    this.CType = reader.GetInt32(6);
                    this.AddInfo = reader.GetValue<string>(7);
                    this.MoneyId = reader.GetInt64(8);
                    this.AccId = reader.GetValue<string>(9);
                    this.ResId = reader.GetInt32(10);
                    this.OutMeter = reader.GetInt32(11);
                    this.RentStatus = reader.GetChar(13);
                    // TryParse leaves 0 when column 12 does not parse as an int, so an unparseable
                    // inmeter loads as 0. update then treats that 0 as "leave inmeter alone".
                    int temp = 0;
                    int.TryParse(reader.GetValue<string>(12), out temp);
                    this.InMeter = temp;

                    // The same fallback applies to column 14: a value that does not parse sets
                    // paymentID to 0.
                    temp = 0;
                    int.TryParse(reader.GetValue<string>(14), out temp);
                    this.paymentID = temp;
                }
            }
            catch (Exception) { }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Lists the rentals with status 'N' on resources of ResType whose span overlaps the date
        /// range, using only the date parts. The table carries Arabic display captions, with day
        /// count and total worked out from noofhours and DailyCharges.
        /// </summary>
        public static System.Data.DataTable GetConflict(string from, string to, string ResType)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@resType", ResType ?? "");
            // The four OR branches match when @to falls inside the span, when @from does, when the
            // request lies inside the span, or when the span lies inside the request. For a span
            // from the 10th to the 15th, a request from the 12th to the 20th matches through the
            // second branch and one from the 1st to the 30th through the fourth, while the 16th to
            // the 20th matches none.
            MySQLClass.cmd1.CommandText = "SELECT ID,R.resourcestring AS 'الاسم',ac.accountstring AS 'اسم المستأجر',"
                + "Round(cr.noofhours/24,2) AS 'عدد الأيام', DailyCharges AS 'الأجرة اليومية',"
                + "Round(cr.noofhours*((cr.DailyCharges/24)),2) AS 'المجموع' ,DATE_FORMAT(CarOutBy,'%Y-%m-%d') AS 'تاريخ التسليم'  "
                + "FROM carrent AS CR JOIN resources AS R ON CR.ResId = R.resourceid  JOIN accounts AS ac ON "
                + "ac.accountid =CR.AccId  WHERE (DATE(@to) BETWEEN DATE(ReturnDate)  AND DATE(carinby)  "
                + "OR DATE(@from) BETWEEN DATE(ReturnDate) AND DATE(carinby)  "
                + "OR (DATE(@to) <= DATE(carinby) AND DATE(@from) >= DATE(ReturnDate))  "
                + " OR (DATE(@to) >= DATE(carinby) AND DATE(@from) <= DATE(ReturnDate)))  "
                + "AND R.resourcetype = @resType AND CR.rentstatus ='N' ; ";
            // The adapter uses cmd1 as its select command with the parameters bound above. The
            // single SELECT produces one result set, which is Tables[0].
            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataSet ds = new System.Data.DataSet();
            adapter.Fill(ds);
            return ds.Tables[0];
        }
        /// <summary>
        /// Room rentals for the grid, with a status caption column added. When from and to are
        /// equal strings, the range is replaced by "returns dated today" and the dates passed in
        /// are not used.
        /// </summary>
        public static System.Data.DataTable GetRooms(string AccId, string from, string to, int idx, char Rentstatus)
        {
            string condition = "";
            // idx 0 or 1 adds a CType filter for that value, and any other idx leaves CType
            // unfiltered.
            if (idx == 0)
                condition = "AND CType = '" + idx.ToString() + "'";
            else if (idx == 1)
                condition = "AND CType = '" + idx.ToString() + "'";
            // 'X' selects both 'Y' and 'N'. Any other character is bound as @rentStatus and
            // compared for equality.
            string condition2 = Rentstatus == 'X' ? " in ('Y','N') " : " = @rentStatus ";

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@rentStatus", Rentstatus.ToString());
            MySQLClass.cmd1.Parameters.AddWithValue("@accId", AccId ?? "");
            // from != to compares the strings, so the same day written in two formats still takes
            // the range branch. The status caption is chosen by checking rentstatus 'Y' first,
            // then ctype 0, then ctype 1, with everything else getting the fourth label. A blank
            // AccId adds no account filter.
            MySQLClass.cmd1.CommandText = "SELECT ID,R.resourcestring AS 'الاسم',ac.accountstring AS 'اسم المستأجر'," +
                "Round(cr.noofhours/24,2) AS 'عدد الأيام'," + System.Environment.NewLine +
                " DailyCharges AS 'الأجرة اليومية',Round(cr.noofhours*((cr.DailyCharges/24)),2) AS 'المجموع' ,DATE_FORMAT(CarInBy,'%Y-%m-%d') AS 'تاريخ التسليم' " + System.Environment.NewLine +
                " ,IF(rentstatus = 'Y', 'مرجعة',IF(ctype = 0,'حجز',IF(ctype = 1,'تأجير','متوفر'))) AS 'الحالة' " + System.Environment.NewLine +
                " FROM carrent AS CR JOIN resources AS R ON CR.ResId = R.resourceid " + System.Environment.NewLine +
                " JOIN accounts AS ac ON ac.accountid =CR.AccId " + System.Environment.NewLine +
                (from != to ? " WHERE (DATE(@to) BETWEEN DATE(ReturnDate)  AND DATE(carinby) " + System.Environment.NewLine +
                " OR DATE(@from) BETWEEN DATE(ReturnDate) AND DATE(carinby) " + System.Environment.NewLine +
                " OR (DATE(@to) <= DATE(carinby) AND DATE(@from) >= DATE(ReturnDate)) " + System.Environment.NewLine +
                " OR (DATE(@to) >= DATE(carinby) AND DATE(@from) <= DATE(ReturnDate))) " + System.Environment.NewLine : "where date(carinby) = date(now()) ") + System.Environment.NewLine +
                condition +
                " AND R.resourcetype = 'Room' AND CR.rentstatus " + condition2 + " " + System.Environment.NewLine +
                (string.IsNullOrWhiteSpace(AccId) ? "" : " AND ac.accountid = @accId ") + ";" + System.Environment.NewLine;

            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataSet ds = new System.Data.DataSet();
            adapter.Fill(ds);
            return ds.Tables[0];
        }
        /// <summary>
        /// Same filters as GetRooms, including the today fallback when from equals to, but for
        /// resources of type 'Car' and without the status caption column.
        /// </summary>
        public static System.Data.DataTable GetAll(string AccId, string from, string to, int idx, char RentStatus)
        {
            string condition = "";
            if (idx == 0)
                condition = "AND CType = '" + idx.ToString() + "'";
            else if (idx == 1)
                condition = "AND CType = '" + idx.ToString() + "'";
            string condition2 = RentStatus == 'X' ? " in ('Y','N') " : " = @rentStatus ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@rentStatus", RentStatus.ToString());
            MySQLClass.cmd1.Parameters.AddWithValue("@accId", AccId ?? "");
            MySQLClass.cmd1.CommandText = "SELECT ID,R.resourcestring AS 'اسم السيارة',ac.accountstring AS 'اسم المستأجر',"
                + "Round(cr.noofhours/24,2) AS 'عدد الأيام', DailyCharges AS 'الأجرة اليومية',"
                + "Round(cr.noofhours*((cr.DailyCharges/24)),2) AS 'المجموع' ,DATE_FORMAT(CarInBy,'%Y-%m-%d') AS 'تاريخ التسليم'  "
                + "FROM carrent AS CR JOIN resources AS R ON CR.ResId = R.resourceid  JOIN accounts AS ac ON "
                + "ac.accountid =CR.AccId " +
                 (from != to ? " WHERE (DATE(@to) BETWEEN DATE(ReturnDate)  AND DATE(carinby) "
                + " OR DATE(@from) BETWEEN DATE(ReturnDate) AND DATE(carinby) "
                + " OR (DATE(@to) <= DATE(carinby) AND DATE(@from) >= DATE(ReturnDate)) "
                + " OR (DATE(@to) >= DATE(carinby) AND DATE(@from) <= DATE(ReturnDate))) "
                : "Where Date(carinby) = Date(Now()) ") +
                 condition + " AND R.resourcetype = 'Car' AND CR.rentstatus " + condition2 + "  " +
                (string.IsNullOrWhiteSpace(AccId) ? "" : " AND ac.accountid = @accId ");

            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataSet ds = new System.Data.DataSet();
            adapter.Fill(ds);
            return ds.Tables[0];
        }
        /// <summary>
        /// Car rentals for a report, with positional column names C1 to C12. Unlike GetAll, it
        /// always applies the overlap filter and has no today fallback.
        /// </summary>
        public static System.Data.DataTable GetReport_A_Data(string AccId, string from, string to, int idx, char RentStatus)
        {
            string condition = "";
            if (idx == 0)
                condition = "AND CType = '" + idx.ToString() + "'";
            else if (idx == 1)
                condition = "AND CType = '" + idx.ToString() + "'";
            string condition2 = RentStatus == 'X' ? " in ('Y','N') " : " = @rentStatus ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@rentStatus", RentStatus.ToString());
            MySQLClass.cmd1.Parameters.AddWithValue("@accId", AccId ?? "");
            // Each of ReturnDate and carinby is split into a month-day-year column and an
            // hour:minute column. C12 is the day count, noofhours/24 rounded to two places.
            MySQLClass.cmd1.CommandText = "select ac.accountstring as 'C1',ac.tel1 as 'C2',ac.identity as 'C3',CR.ID as 'C4',R.resourcestring " +
                                            "as 'C5',R.resourcef3 as 'C6',R.resourcef1 as 'C7' , DATE_FORMAT(CR.ReturnDate,'%m-%d-%Y') as 'C8',DATE_FORMAT(CR.ReturnDate,'%H:%i') as 'C9', DATE_FORMAT(CR.carinby,'%m-%d-%Y') as 'C10',DATE_FORMAT(CR.carinby,'%H:%i') as 'C11', Round(cr.noofhours/24,2) AS 'C12' "
                                            + " FROM carrent AS CR JOIN resources AS R ON CR.ResId = R.resourceid  JOIN accounts AS ac ON ac.accountid =CR.AccId  WHERE (DATE(@to) BETWEEN DATE(ReturnDate)  "
                                            + "AND DATE(carinby)  "
                                            + "OR DATE(@from) BETWEEN DATE(ReturnDate) AND DATE(carinby)  "
                                            + "OR (DATE(@to) <= DATE(carinby) AND DATE(@from) >= DATE(ReturnDate))  "
                                            + "OR (DATE(@to) >= DATE(carinby) AND DATE(@from) <= DATE(ReturnDate))) "
                                            + condition + " AND R.resourcetype = 'Car' AND CR.rentstatus  " + condition2 + "   " +
                (string.IsNullOrWhiteSpace(AccId) ? "" : " AND ac.accountid = @accId ");

            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataSet ds = new System.Data.DataSet();
            adapter.Fill(ds);
            return ds.Tables[0];
        }
        /// <summary>
        /// Car rentals for a payment report. It adds the daily rate (C9), the computed total (C10),
        /// an amount from moneydet (C11) and a blank filler column (C12). The overlap filter always
        /// applies.
        /// </summary>
        public static System.Data.DataTable GetReport_B_Data(string AccId, string from, string to, int idx, char RentStatus)
        {
            string condition = "";
            if (idx == 0)
                condition = "AND CType = '" + idx.ToString() + "'";
            else if (idx == 1)
                condition = "AND CType = '" + idx.ToString() + "'";
            string condition2 = RentStatus == 'X' ? " in ('Y','N') " : " = @rentStatus ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@rentStatus", RentStatus.ToString());
            MySQLClass.cmd1.Parameters.AddWithValue("@accId", AccId ?? "");
            // The LEFT JOIN keeps rentals with no moneydet row whose detid is '1' and whose
            // moneyid and account match, and ifnull turns their C11 into 0. Each matching moneydet
            // row produces its own output row.
            MySQLClass.cmd1.CommandText = "select ac.accountstring as 'C1',ac.tel1 as 'C2',ac.identity as 'C3',R.resourcestring " +
                                          "as 'C4',R.resourcef1 as 'C5' , DATE_FORMAT(CR.ReturnDate,'%m-%d-%Y') as 'C6', DATE_FORMAT(CR.carinby,'%m-%d-%Y') as 'C7', Round(cr.noofhours/24,2) AS 'C8',"
                                            + "CR.dailyCharges as 'C9',Round(cr.noofhours*((cr.DailyCharges/24)),2) as 'C10', "
                                            + "(ifnull(Mdet.moneyneg,0)) as 'C11' , "
                                            + "' ' as 'C12'  "
                                            + "FROM carrent AS CR JOIN resources AS R ON CR.ResId = R.resourceid  "
                                            + "JOIN accounts AS ac ON ac.accountid =CR.AccId  LEFT JOIN "
                                            + "(select * from moneydet where detid ='1') as Mdet on Mdet.moneyid = CR.paymentid AND CR.accid = Mdet.theaccountid"
                                            + " WHERE (DATE(@to) BETWEEN DATE(ReturnDate)  "
                                            + "AND DATE(carinby)  "
                                            + "OR DATE(@from) BETWEEN DATE(ReturnDate) AND DATE(carinby)  "
                                            + "OR (DATE(@to) <= DATE(carinby) AND DATE(@from) >= DATE(ReturnDate))  "
                                            + "OR (DATE(@to) >= DATE(carinby) AND DATE(@from) <= DATE(ReturnDate))) "
                                            + condition + " AND R.resourcetype = 'Car' AND CR.rentstatus  " + condition2 + "   " +
                (string.IsNullOrWhiteSpace(AccId) ? "" : " AND ac.accountid = @accId ");

            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataSet ds = new System.Data.DataSet();
            adapter.Fill(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// Active resources (isactive 'Y') of the given type, with id, number and name columns for
        /// a picker.
        /// </summary>
        public static System.Data.DataTable GetAllCars(string ResType)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@resType", ResType ?? "");
            MySQLClass.cmd1.CommandText = "SELECT resourceid AS 'id', resourcef1 AS 'رقم السيارة', resourcestring AS 'اسم السيارة' "
                + " FROM resources WHERE isactive = 'Y' AND resourcetype= @resType ";
            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataSet ds = new System.Data.DataSet();
            adapter.Fill(ds);
            return ds.Tables[0];
        }
        /// <summary>
        /// Prefix search on resource name or id. An empty or null search becomes CONCAT('', '%'),
        /// which is '%', so every resource is returned.
        /// </summary>
        public static System.Data.DataTable SearchCar(string searchStr)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@search", searchStr ?? "");
            MySQLClass.cmd1.CommandText = "SELECT resourceid,resourcestring "
                                          + " FROM resources WHERE resourcestring like CONCAT(@search, '%') OR resourceid like CONCAT(@search, '%')  ;";
            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataSet ds = new System.Data.DataSet();
            adapter.Fill(ds);
            return ds.Tables[0];
        }
        /// <summary>
        /// All columns of one resource, or an empty table when the id matches none.
        /// </summary>
        public static System.Data.DataTable GetResInfo(string ID)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@id", ID ?? "");
            MySQLClass.cmd1.CommandText = "SELECT *  FROM resources WHERE resourceid =@id  ;";
            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataSet ds = new System.Data.DataSet();
            adapter.Fill(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// Rentals with status 'Y' or 'N' on resources of ResType that touch the range, sorted by
        /// id and returned with raw column names. It matches when either end of the span falls
        /// inside the range, or either end of the range falls inside the span.
        /// </summary>
        public static System.Data.DataTable GetCarsIn(string ResType, string from, string to)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@resType", ResType ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to ?? "");
            MySQLClass.cmd1.CommandText = "SELECT RENTS.id,RENTS.ctype,RENTS.resid,RENTS.rentstatus, RENTS.returndate, RENTS.carinby ,RSC.resourceid,RSC.resourcestring,RSC.resourcef1"
                                            + " FROM carrent AS RENTS "
                                            + " JOIN resources AS RSC ON RENTS.resid = RSC.resourceid "
                                            + " WHERE (RENTS.rentstatus ='Y' OR RENTS.rentstatus ='N') "
                                            + " AND RSC.resourcetype =@resType "
                                            + " AND ( ( DATE(RENTS.returndate) between DATE(@from) AND DATE(@to)  ) "
                                            + " OR  (DATE(RENTS.carinby) between DATE(@from) AND DATE(@to)  ) "
                                            + " OR (DATE(@from) between DATE(RENTS.returndate) AND DATE(RENTS.carinby) ) "
                                            + " OR (DATE(@to) between DATE(RENTS.returndate) AND DATE(RENTS.carinby) )  ) "
                                            + " ORDER BY id ASC ;";
            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataSet ds = new System.Data.DataSet();
            adapter.Fill(ds);
            return ds.Tables[0];
        }
        /// <summary>
        /// Rentals whose resource has resourcef3 other than '0' and whose ReturnDate date falls
        /// within the range, optionally limited to one resource. resourcef3 values 1 and 2 get
        /// labels and other values show as empty, and dates are shown with AM/PM and hour:minute
        /// before day-month-year.
        /// </summary>
        public static System.Data.DataTable GetAll1(string ResId, string SearchString, string from, string to)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@resId", ResId ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to ?? "");
            MySQLClass.cmd1.CommandText = "SELECT rs.resourceid AS '#',"
                                          + " rs.resourcef1 AS 'رقم السيارة',"
                                          + " rs.resourcestring AS 'اسم السيارة' "
                                          + " ,IF(rs.resourcef3 = 1,'مأجرة',IF(rs.resourcef3 = 2, 'محجوزة' ,'')) AS 'الحالة' "
                                          + " ,DATE_FORMAT(rc.returndate,'%p %h:%i %d-%m-%Y') AS 'ت. استلام الزبون' "
                                          + " ,DATE_FORMAT(rc.carinby,'%p %h:%i %d-%m-%Y') AS 'تاريخ التسليم' "
                                          + " FROM carrent AS rc JOIN resources AS rs ON rc.resid = rs.resourceid "
                                          + " WHERE resourcef3 != '0' "
                                          + (string.IsNullOrWhiteSpace(ResId) ? "" : " AND rs.resourceid = @resId ") +
                                          " AND  DATE(returndate) between DATE(@from) AND DATE(@to)";
            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataSet ds = new System.Data.DataSet();
            adapter.Fill(ds);
            return ds.Tables[0];
        }
        /// <summary>
        /// Reads one rental by ID and returns its seven display fields joined with '|', in the
        /// SELECT's order: id, car, renter, days, daily rate, total, return date. Returns an empty
        /// string when no row matches.
        /// </summary>
        public static string GetAllById(string Id)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@id", Id ?? "");
            MySQLClass.cmd1.CommandText = "SELECT ID,R.resourcestring AS 'اسم السيارة',ac.accountstring AS 'اسم المستأجر',"
                + "Round(cr.noofhours/24,2) AS 'عدد الأيام', DailyCharges AS 'الأجرة اليومية',"
                + "Round(cr.noofhours*((DailyCharges/24)),2) AS 'المجموع' ,DATE_FORMAT(CarinBy,'%Y-%m-%d') AS 'تاريخ التسليم'  "
                + "FROM carrent AS CR JOIN resources AS R ON CR.ResId = R.resourceid  JOIN accounts AS ac ON "
                + "ac.accountid =CR.AccId  where Id = @id";
            var reader = MySQLClass.cmd1.ExecuteReader();
            string data = "";
            if (reader.Read())
            {
                data = reader.GetValue<string>(0) + "|" + reader.GetValue<string>(1) + "|" + reader.GetValue<string>(2) + "|" + reader.GetValue<string>(3) + "|"
                    + reader.GetValue<string>(4) + "|" + reader.GetValue<string>(5) + "|" + reader.GetValue<string>(6);
            }
            // The reader must be closed before the shared command's connection runs anything else.
            reader.Close();
            return data;
        }
    }
}
