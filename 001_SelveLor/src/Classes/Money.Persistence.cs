/*
 * Stores and loads Money vouchers in MySQL: a header row in money, detail rows in moneydet and
 * check rows keyed from the money id. Most methods use the passed command or the shared
 * MySQLClass.cmd1. They build SQL text with dates and numbers written inline and text fields bound
 * as ? parameters, then log the text through Functions.SaveLogQueries when Vars.SaveQueries is
 * set. Insert and Update write the header first, stamp MoneyId onto every detail, then write
 * checks under MoneyId*10 plus a suffix. The two retrieve methods read the header by column
 * position, shift past a log id column when logid > 0, then load details and checks.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SelveLor.Classes
{
    [Serializable]
    public partial class Money : ICloneable
    {
        //MoneyId
        public long MoneyId { get; set; }
        public long LogId { get; set; }
        /// <summary>
        /// The three constants are MoneyType values. The constructor defaults MoneyType to
        /// MoneyType_EXPENSES.
        /// </summary>
        public const string MoneyType_PAYMENT_VOUCHER = "MoneyOut01";
        public const string MoneyType_EXPENSES = "Money0C01";
        public const string MoneyType_CASH_RECEIPT = "MoneyIn01";
        public string MoneyType { get; set; }
        public DateTime MoneyDate { get; set; }
        public DateTime MoneyInsertDate { get; set; }
        public int CurrId { get; set; }
        public double CurrVal { get; set; }
        public string MoneyString { get; set; }
        public int MoneyUserId { get; set; }
        public int TypeCNTR { get; set; }
        public string MoneyNotes1 { get; set; }
        public string MoneyNotes2 { get; set; }
        public string MoneyHand { get; set; }
        public long MoneyPrjId { get; set; }
        public long FileId { get; set; }
        public char isActive { get; set; }

        public List<MoneyDet> MoneyDetailList { get; set; }
        public List<Check> CheckDetailList { get; set; }
        public int defval { get; set; }
        public long DumpVal { get; set; }
        /// <summary>
        /// Defaults every field the inserts write, so a fresh voucher can be saved without further
        /// setup. Both dates are set to now, currency, currency value and project are set to 1, the
        /// text fields to "" and isActive to 'Y'. MoneyUserId is read from
        /// UserParameter.CurrentUser, so a current user must be set before any Money is built. This
        /// includes the objects the retrieve methods create.
        /// </summary>
        public Money()
        {
            MoneyDate = DateTime.Now;
            MoneyInsertDate = DateTime.Now;
            MoneyDetailList = new List<MoneyDet>();
            CheckDetailList = new List<Check>();
            MoneyType = MoneyType_EXPENSES;
            CurrId = 1;
            CurrVal = 1;
            MoneyPrjId = 1;
            MoneyNotes1 = "";
            MoneyNotes2 = "";
            MoneyHand = "";
            FileId = 0;
            isActive = 'Y';
            DumpVal = 0;
            MoneyUserId = UserParameter.CurrentUser.UserId;
        }

        /// <summary>
        /// Table and Table1 let the same statements write to other tables with the same columns.
        /// Only MySqlException is caught and turned into false. Any other exception, including ones
        /// raised by detail or check writes, reaches the caller.
        /// </summary>
        public bool Insert(MySqlCommand cmd1 = null, string Table = "money", string Table1 = "moneydet")
        {
            try
            {
                #region Retreive Connection
                if (cmd1 == null)
                    cmd1 = Database.MySQLClass.cmd1;
                #endregion
                // Any TypeCNTR the caller set is replaced here by getTypeCount for the current
                // MoneyType, before the INSERT text is built from it.
                TypeCNTR = getTypeCount(MoneyType, cmd1);


                // START TRANSACTION, the INSERT and SELECT LAST_INSERT_ID() are joined into one
                // command text. They therefore run in a single ExecuteScalar call on one
                // connection, and the only result set, the SELECT, yields the new auto-increment
                // id.
                cmd1.CommandText = "START TRANSACTION;";

                //Insert Money
                cmd1.CommandText += "INSERT INTO " + Table + " (MoneyType,MoneyString,MoneyDate,MoneyInsertDate,CurrId,CurrVal,MoneyUserId,TypeCNTR,MoneyNotes1,MoneyNotes2,MonayHand,MoneyPrjId,FileId,isActive) " +
                                                          " VALUES (?MoneyType,"
                                                                       + "?MoneyString,'"
                                                                       + MoneyDate.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "','"
                                                                       + MoneyInsertDate.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "','"
                                                                       + CurrId.ToString() + "','"
                                                                       + CurrVal.ToString() + "','"
                                                                       + MoneyUserId.ToString() + "','"
                                                                       + TypeCNTR.ToString() + "',"
                                                                       + "?MoneyNotes1,"
                                                                       + "?MoneyNotes2,"
                                                                       + "?MoneyHand,'"
                                                                       + MoneyPrjId.ToString() + "','"
                                                                       + FileId.ToString() + "','"
                                                                       + isActive.ToString() + "');";

                // The command may be shared, so earlier parameters are cleared before the five ?
                // parameters named in the text are added.
                cmd1.Parameters.Clear();

                // A null MoneyType or MoneyString is stored as "". The notes and hand go through
                // as they are; the constructor starts them as "".
                cmd1.Parameters.Add("?MoneyType", MySqlDbType.VarChar).Value = MoneyType ?? "";
                cmd1.Parameters.Add("?MoneyString", MySqlDbType.VarChar).Value = MoneyString ?? "";
                cmd1.Parameters.Add("?MoneyNotes1", MySqlDbType.VarChar).Value = MoneyNotes1;
                cmd1.Parameters.Add("?MoneyNotes2", MySqlDbType.VarChar).Value = MoneyNotes2;
                cmd1.Parameters.Add("?MoneyHand", MySqlDbType.VarChar).Value = MoneyHand;


                cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MoneyId = Convert.ToInt64(cmd1.ExecuteScalar());

                Database.MySQLClass.cmd1.CommandText = "COMMIT;";
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                // The logged text is the whole batch built above, together with its bound
                // parameters.
                if (SelveLor.Global.Vars.SaveQueries)
                {
                    Functions.SaveLogQueries(cmd1.CommandText, cmd1.Parameters);
                }


                // Runs after MoneyId is known, so each detail can be tied to the new header. A
                // Checks value of 1 or 2 becomes a check key, and other values are left alone. For
                // example, MoneyId 57 with Checks 2 gives 572.
                for (int i = 0; i < MoneyDetailList.Count; i++)
                {
                    MoneyDetailList[i].MoneyId = MoneyId;
                    if (MoneyDetailList[i].Checks == 1)
                        MoneyDetailList[i].Checks = MoneyId * 10 + 1;
                    else if (MoneyDetailList[i].Checks == 2)
                        MoneyDetailList[i].Checks = MoneyId * 10 + 2;
                    MoneyDetailList[i].insert(cmd1, Table1);

                }
                //----MoneyIn,MoneyOut,MoneyChckI,MoneyChckB
                if (MoneyType.Equals(Enums.MoneyType.MoneyIn.ToString()) || MoneyType.Equals(Enums.MoneyType.MoneyOut.ToString()) ||
                    MoneyType.Equals(Enums.MoneyType.MoneyChckB.ToString()) || MoneyType.Equals(Enums.MoneyType.MoneyChckI.ToString()))
                {
                    for (int i = 0; i < CheckDetailList.Count; i++)
                    {
                        // The check key is chosen per row. Status Out always gets MoneyId*10+1.
                        // Status In gets +1 under MoneyIn, MoneyChckI or MoneyChckB, and +2
                        // otherwise, which here means only under MoneyOut. Any other status gets
                        // MoneyId*10+i+1. For example, with MoneyId 57, an Out check gives 571, an
                        // In check under MoneyOut gives 572, and a third check with another status
                        // (i = 2) gives 573.
                        if (CheckDetailList[i].Status.Equals(Enums.CheckDetailStatus.Out.ToString()) ||
                            (CheckDetailList[i].Status.Equals(Enums.CheckDetailStatus.In.ToString()) &&
                            (MoneyType.Equals(Enums.MoneyType.MoneyIn.ToString()) || MoneyType.Equals(Enums.MoneyType.MoneyChckI.ToString()) || MoneyType.Equals(Enums.MoneyType.MoneyChckB.ToString()))))
                            CheckDetailList[i].Insert((MoneyId * 10 + 1));
                        else if (CheckDetailList[i].Status.Equals("In"))
                            CheckDetailList[i].Insert((MoneyId * 10 + 2));
                        else
                            CheckDetailList[i].Insert((MoneyId * 10 + i + 1));
                    }
                }
                // After this COMMIT only the COMMIT text is logged, with no parameters.
                cmd1.CommandText = "COMMIT;";
                cmd1.ExecuteNonQuery();
                if (SelveLor.Global.Vars.SaveQueries)
                {
                    Functions.SaveLogQueries(cmd1.CommandText, null);
                }
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }


        /// <summary>
        /// Writes only the header, with the MoneyId already on the object instead of a new
        /// auto-increment id. TypeCNTR is stored as it stands, without getTypeCount. Details and
        /// checks are not written. cmd1 has no fallback, so a null command throws a
        /// NullReferenceException, which the MySqlException handler does not catch.
        /// </summary>
        public bool SPInsert(MySqlCommand cmd1)
        {
            try
            {
                cmd1.CommandText = "START TRANSACTION;";

                //Insert Money
                cmd1.CommandText += "INSERT INTO money (MoneyId,MoneyType,MoneyString,MoneyDate,MoneyInsertDate,CurrId,CurrVal,MoneyUserId,TypeCNTR,MoneyNotes1,MoneyNotes2,MonayHand,MoneyPrjId,FileId,isActive) " +
                                                          " VALUES ('" + MoneyId.ToString() + "',"
                                                                       + "?MoneyType,"
                                                                       + "?MoneyString,'"
                                                                       + MoneyDate.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "','"
                                                                       + MoneyInsertDate.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "','"
                                                                       + CurrId.ToString() + "','"
                                                                       + CurrVal.ToString() + "','"
                                                                       + MoneyUserId.ToString() + "','"
                                                                       + TypeCNTR.ToString() + "',"
                                                                       + "?MoneyNotes1,"
                                                                       + "?MoneyNotes2,"
                                                                       + "?MoneyHand,'"
                                                                       + MoneyPrjId.ToString() + "','"
                                                                       + FileId.ToString() + "','"
                                                                       + isActive.ToString() + "');";


                // Cleared for the same reason as in Insert: the five ? parameters must be the only
                // ones on the command.
                cmd1.Parameters.Clear();


                cmd1.Parameters.Add("?MoneyType", MySqlDbType.VarChar).Value = MoneyType ?? "";
                cmd1.Parameters.Add("?MoneyString", MySqlDbType.VarChar).Value = MoneyString ?? "";
                cmd1.Parameters.Add("?MoneyNotes1", MySqlDbType.VarChar).Value = MoneyNotes1;
                cmd1.Parameters.Add("?MoneyNotes2", MySqlDbType.VarChar).Value = MoneyNotes2;
                cmd1.Parameters.Add("?MoneyHand", MySqlDbType.VarChar).Value = MoneyHand;
                cmd1.ExecuteNonQuery();


                Database.MySQLClass.cmd1.CommandText = "COMMIT;";
                Database.MySQLClass.cmd1.ExecuteNonQuery();

                if (SelveLor.Global.Vars.SaveQueries)
                {
                    Functions.SaveLogQueries(cmd1.CommandText, cmd1.Parameters);
                }
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Rewrites the header row chosen by MoneyId in Table. TypeCNTR is not in the SET list, so
        /// the stored counter stays as it was. Details are then rebuilt, and checks are updated
        /// under the same key rules Insert uses. Returns false only on MySqlException.
        /// </summary>
        public bool Update(MySqlCommand cmd1 = null, string Table = "money", string Table1 = "moneydet")
        {
            if (cmd1 == null)
                cmd1 = Database.MySQLClass.cmd1;

            try
            {

                cmd1.CommandText = "START TRANSACTION;";

                // Dates use GlobalVars.DateTimeFormat inside quotes, the numbers are written
                // unquoted, and the WHERE matches on MoneyId alone.
                cmd1.CommandText += "UPDATE " + Table + " SET "
                                     + " MoneyType = ?MoneyType, "
                                     + " MoneyString = ?MoneyString, "
                                     + " MoneyDate = '" + MoneyDate.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "', "
                                     + " MoneyInsertDate = '" + MoneyInsertDate.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "', "
                                     + " CurrId = " + CurrId.ToString() + ", "
                                     + " CurrVal = " + CurrVal.ToString() + ", "
                                     + " MoneyUserId = " + MoneyUserId.ToString() + ", "
                                     + " MoneyNotes1 = ?MoneyNotes1, "
                                     + " MoneyNotes2 = ?MoneyNotes2, "
                                     + " MonayHand = ?MoneyHand, "
                                     + " MoneyPrjId = " + MoneyPrjId.ToString() + ", "
                                     + " FileId = " + FileId.ToString() + ", "
                                     + " isActive = '" + isActive.ToString()
                                     + "' WHERE MoneyId = " + MoneyId.ToString() + ";";
                // The update text contains the same five ? names as Insert, so the same five
                // parameters are rebound after clearing.
                cmd1.Parameters.Clear();

                cmd1.Parameters.Add("?MoneyType", MySqlDbType.VarChar).Value = MoneyType ?? "";
                cmd1.Parameters.Add("?MoneyString", MySqlDbType.VarChar).Value = MoneyString ?? "";
                cmd1.Parameters.Add("?MoneyNotes1", MySqlDbType.VarChar).Value = MoneyNotes1;
                cmd1.Parameters.Add("?MoneyNotes2", MySqlDbType.VarChar).Value = MoneyNotes2;
                cmd1.Parameters.Add("?MoneyHand", MySqlDbType.VarChar).Value = MoneyHand;
                cmd1.ExecuteNonQuery();



                Database.MySQLClass.cmd1.CommandText = "COMMIT;";
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                if (SelveLor.Global.Vars.SaveQueries)
                {
                    Functions.SaveLogQueries(cmd1.CommandText, cmd1.Parameters);
                }


                // deleteMoneyDetList is called for this MoneyId and Table1 before every entry of
                // MoneyDetailList is inserted again. MoneyDetailList must therefore hold the full
                // set of details the voucher should keep.
                MoneyDet.deleteMoneyDetList(MoneyId, cmd1, "", Table1);

                for (int i = 0; i < MoneyDetailList.Count; i++)
                {
                    MoneyDetailList[i].MoneyId = MoneyId;
                    // Uses the same check-key stamping as Insert: Checks 1 or 2 becomes
                    // MoneyId*10+1 or +2. For example, MoneyId 57 with Checks 1 gives 571.
                    if (MoneyDetailList[i].Checks == 1)
                        MoneyDetailList[i].Checks = MoneyId * 10 + 1;
                    else if (MoneyDetailList[i].Checks == 2)
                        MoneyDetailList[i].Checks = MoneyId * 10 + 2;
                    MoneyDetailList[i].insert(cmd1, Table1);

                }


                //----MoneyIn,MoneyOut,MoneyChckI,MoneyChckB
                if (MoneyType.Equals(Enums.MoneyType.MoneyIn.ToString()) || MoneyType.Equals(Enums.MoneyType.MoneyOut.ToString()) ||
                    MoneyType.Equals(Enums.MoneyType.MoneyChckB.ToString()) || MoneyType.Equals(Enums.MoneyType.MoneyChckI.ToString()))
                {
                    // Each check is passed to Check.Update under the key it would have received
                    // from Insert. Because the key depends on status and position, changing a
                    // check's status or its order in the list gives it a different key.
                    for (int i = 0; i < CheckDetailList.Count; i++)
                    {
                        if (CheckDetailList[i].Status.Equals(Enums.CheckDetailStatus.Out.ToString()) ||
                            (CheckDetailList[i].Status.Equals(Enums.CheckDetailStatus.In.ToString()) &&
                            (MoneyType.Equals(Enums.MoneyType.MoneyIn.ToString()) || MoneyType.Equals(Enums.MoneyType.MoneyChckI.ToString()) || MoneyType.Equals(Enums.MoneyType.MoneyChckB.ToString()))))
                            CheckDetailList[i].Update((MoneyId * 10 + 1));
                        else if (CheckDetailList[i].Status.Equals("In"))
                            CheckDetailList[i].Update((MoneyId * 10 + 2));
                        else
                            CheckDetailList[i].Update((MoneyId * 10 + i + 1));
                    }
                }
                cmd1.CommandText = "COMMIT;";
                cmd1.ExecuteNonQuery();
                if (SelveLor.Global.Vars.SaveQueries)
                {
                    Functions.SaveLogQueries(cmd1.CommandText, null);
                }

                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Marks the voucher inactive instead of removing it, always in the table money through the
        /// shared cmd1, whatever table it was read from. The local isActive changes only after the
        /// UPDATE runs without throwing.
        /// </summary>
        public bool delete()
        {
            try
            {

                Database.MySQLClass.cmd1.CommandText = " UPDATE money SET "
                                                       + " isActive = 'N' "
                                                       + " WHERE MoneyId = '" + MoneyId.ToString() + "';";
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                isActive = 'N';
                if (SelveLor.Global.Vars.SaveQueries)
                {
                    Functions.SaveLogQueries(Database.MySQLClass.cmd1.CommandText, null);
                }
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Ids is a comma-separated list placed inside IN ( ), so it must hold at least one value.
        /// The money rows go first because their subquery finds them through moneydet, and the
        /// second statement then removes those moneydet rows. Run in the other order, the first
        /// statement would find nothing. Exceptions are not caught.
        /// </summary>
        public static void PermenantDeleteByIds(string Ids)
        {
            Database.MySQLClass.cmd1.CommandText = "DELETE FROM money WHERE Moneyid IN (SELECT Moneyid FROM moneydet where theinvoiceid in (" + Ids + "));" +
                                                   "DELETE FROM moneydet WHERE theinvoiceid IN (" + Ids + ");";
            Database.MySQLClass.cmd1.ExecuteNonQuery();
        }
        /// <summary>
        /// MoneyId is a comma-separated id list used in both IN clauses. It removes the header and
        /// detail rows for those ids, without touching checks, and exceptions reach the caller.
        /// </summary>
        public static void PermenantDeleteByMoneyIds(string MoneyId)
        {
            Database.MySQLClass.cmd1.CommandText = "DELETE FROM money WHERE Moneyid IN (" + MoneyId + ");";
            Database.MySQLClass.cmd1.CommandText += "DELETE FROM moneydet WHERE Moneyid IN (" + MoneyId + ");";
            Database.MySQLClass.cmd1.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes the header, then the details, then the checks of this voucher. CommandText is
        /// extended with += rather than replaced, so each ExecuteNonQuery runs again the DELETEs
        /// that came before it. Repeating a DELETE whose rows are already gone affects no rows.
        /// </summary>
        public void PermenantDeleteMoney(string Table = "money", string TableDet = "moneydet", string TableCheck = "checksdet", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = Database.MySQLClass.cmd1;

            cmd1.CommandText = " Delete From " + Table +
                               " WHERE " + Table + ".moneyId = '" + MoneyId + "';";
            cmd1.ExecuteNonQuery();


            cmd1.CommandText += " Delete From " + TableDet +
                                " WHERE " + TableDet + ".moneyId = '" + MoneyId + "';";
            cmd1.ExecuteNonQuery();
            // Only failures in the check delete are swallowed. Failures in the header or detail
            // delete reach the caller. Check rows are matched under MoneyId*10+2 or +1; for
            // example, MoneyId 57 matches 572 or 571.
            try
            {
                cmd1.CommandText += " Delete From " + TableCheck +
                                    " WHERE " + TableCheck + ".moneyId = '" + ((MoneyId * 10) + 2) + "'" +
                                    " OR checksdet.moneyId = '" + ((MoneyId * 10) + 1) + "';";
                cmd1.ExecuteNonQuery();

            }
            catch { }

        }

        /// <summary>
        /// For every row whose MoneyType contains "invo", the last space-separated word of
        /// MoneyString is replaced by that row's TypeCNTR. For example, "Invoice 12" with TypeCNTR
        /// 15 becomes "Invoice 15". REPLACE changes every occurrence of that word, so "No 7 ref 7"
        /// becomes "No 15 ref 15". If the string has no space, the whole string becomes the
        /// counter.
        /// </summary>
        public static bool updateMoneyString()
        {

            try
            {

                Database.MySQLClass.cmd1.CommandText = " UPDATE money SET "
                                                          + " MoneyString = REPLACE(MoneyString,SUBSTRING_INDEX(MoneyString,' ',-1), TypeCNTR) "
                                                          + " WHERE MoneyType LIKE '%invo%';";
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                if (SelveLor.Global.Vars.SaveQueries)
                {
                    Functions.SaveLogQueries(Database.MySQLClass.cmd1.CommandText, null);
                }
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }

        /// <summary>
        /// str is appended right after the table name, so it must be empty or a clause such as a
        /// WHERE starting with a space. Empty removes every money row. Setting AUTO_INCREMENT to 1
        /// restarts ids only when the table is empty; otherwise MySQL keeps the next id above the
        /// highest id left.
        /// </summary>
        public static bool DeleteAll(string str = "")
        {

            try
            {

                Database.MySQLClass.cmd1.CommandText = "DELETE FROM money " + str + ";" +
                                           "ALTER TABLE money AUTO_INCREMENT = 1;";

                Database.MySQLClass.cmd1.ExecuteNonQuery();
                if (SelveLor.Global.Vars.SaveQueries)
                {
                    Functions.SaveLogQueries(Database.MySQLClass.cmd1.CommandText, null);
                }
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
        /// <summary>
        /// Runs the same two statements as DeleteAll without blocking the caller, but does not log
        /// them even when SaveQueries is set.
        /// </summary>
        public static async Task<bool> DeleteAllAsync(string str = "")
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = "DELETE FROM money " + str + ";" +
                                                       "ALTER TABLE money AUTO_INCREMENT = 1;";

                await Database.MySQLClass.cmd1.ExecuteNonQueryAsync();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Finds today's voucher with the same MoneyType and MoneyString that has at least one
        /// detail equal to one of the searched details. The search compares account, detail string,
        /// detail type, MoneyPos and MoneyNeg. Returns the first match, loaded like retreiveMoney,
        /// or null if there is none.
        /// </summary>
        public static Money retreiveMoneyBySearch(Money MoneySrch, MySqlCommand cmd1 = null, string Table = "money", string Table1 = "moneydet", long logid = 0)
        {
            if (cmd1 == null)
                cmd1 = Database.MySQLClass.cmd1;

            cmd1.Parameters.Clear();
            string Sql = "";
            // Only details at even positions (0, 2, 4, …) are used, and any with both MoneyPos and
            // MoneyNeg at zero is skipped. Each group's parameter names carry the index, such as
            // ?theAccountId2, so the groups never share a name.
            for (int i = 0; i < MoneySrch.MoneyDetailList.Count; i += 2)
            {
                if (MoneySrch.MoneyDetailList[i].MoneyPos != 0 || MoneySrch.MoneyDetailList[i].MoneyNeg != 0)
                {
                    Sql += " (mdet.theAccountId = ?theAccountId" + i + " " +
                           " AND mdet.MoneyDetString = ?MoneyDetString" + i + " " +
                           " AND mdet.MoneyDetType = ?MoneyDetType" + i + " " +
                           " AND mdet.MoneyPos = '" + MoneySrch.MoneyDetailList[i].MoneyPos + "' " +
                           " AND mdet.MoneyNeg = '" + MoneySrch.MoneyDetailList[i].MoneyNeg + "') OR ";
                    cmd1.Parameters.AddWithValue("?theAccountId" + i, (object)MoneySrch.MoneyDetailList[i].theAccountId ?? "");
                    cmd1.Parameters.AddWithValue("?MoneyDetString" + i, (object)MoneySrch.MoneyDetailList[i].MoneyDetString ?? "");
                    cmd1.Parameters.AddWithValue("?MoneyDetType" + i, (object)MoneySrch.MoneyDetailList[i].MoneyDetType ?? "");
                }
            }
            // Removes the trailing "OR " of the last group; the space before it stays. At least
            // one detail must pass the filter above, because otherwise the condition below becomes
            // an empty AND ( ).
            if (Sql != "")
                Sql = Sql.Substring(0, Sql.Length - 3);

            Money retreivedMoney = null;
            cmd1.CommandText = " SELECT DISTINCT m.*" +
                               " FROM " + Table + " AS m JOIN " + Table1 + " AS mdet ON m.MoneyId = mdet.MoneyId" +
                               " WHERE m.MoneyType = ?MoneyType " +
                               " AND m.MoneyString = ?MoneyString " +
                               " AND DATE(m.MoneyDate) = DATE(NOW()) " +
                               " AND (" + Sql + ")" +
                               " LIMIT 1;";
            cmd1.Parameters.AddWithValue("?MoneyType", MoneySrch.MoneyType ?? "");
            cmd1.Parameters.AddWithValue("?MoneyString", MoneySrch.MoneyString ?? "");
            MySqlDataReader myDataReader = cmd1.ExecuteReader();
            if (myDataReader.Read())
            {
                retreivedMoney = new Money();

                // Columns are read by position from m.*: the id first, then the log id column when
                // logid > 0, which is skipped, then the fields in table order. A change to the
                // column order of the table breaks this mapping.
                int i = 0;
                retreivedMoney.MoneyId = myDataReader.GetInt64(i++);
                if (logid > 0)
                    i++;
                retreivedMoney.MoneyType = myDataReader.GetValue<string>(i++);
                retreivedMoney.MoneyString = myDataReader.GetValue<string>(i++);
                retreivedMoney.MoneyDate = myDataReader.GetDateTime(i++);
                retreivedMoney.MoneyInsertDate = myDataReader.GetDateTime(i++);
                retreivedMoney.CurrId = myDataReader.GetInt32(i++);
                retreivedMoney.CurrVal = myDataReader.GetDouble(i++);
                retreivedMoney.MoneyUserId = myDataReader.GetInt32(i++);
                retreivedMoney.TypeCNTR = myDataReader.GetInt32(i++);
                retreivedMoney.MoneyNotes1 = myDataReader.GetValue<string>(i++);
                retreivedMoney.MoneyNotes2 = myDataReader.GetValue<string>(i++);
                retreivedMoney.MoneyHand = myDataReader.GetValue<string>(i++);
                retreivedMoney.MoneyPrjId = myDataReader.GetInt64(i++);
                retreivedMoney.FileId = myDataReader.GetInt64(i++);

                // The reader is closed before the detail and check queries because they reuse cmd1
                // and its connection, which can have only one open reader.
                myDataReader.Close();

                retreivedMoney.MoneyDetailList = retreivedMoney.retreiveMoneyDetList(cmd1, Table1, logid);

                // Checks come from checksdet, or from checksdetlog when logid is nonzero. Details
                // come from Table1.
                retreivedMoney.CheckDetailList = retreivedMoney.RetreiveCheckList(cmd1, "checksdet" + (logid != 0 ? "log" : ""), logid);
            }
            else
            {
                myDataReader.Close();
            }
            return retreivedMoney;
        }
        /// <summary>
        /// Loads one voucher by id from Table. When logid &gt; 0 the row must also match that log
        /// id, and the second column is skipped as in retreiveMoneyBySearch. Returns null if no row
        /// matches, and otherwise fills the header, the details and the checks.
        /// </summary>
        public static Money retreiveMoney(long ID, MySqlCommand cmd1 = null, string Table = "money", string Table1 = "moneydet", long logid = 0)
        {
            if (cmd1 == null)
                cmd1 = Database.MySQLClass.cmd1;

            Money retreivedMoney = null;
            cmd1.CommandText = "SELECT * FROM " + Table + " WHERE MoneyId = " + ID.ToString() + (logid > 0 ? " AND logid = '" + logid.ToString() + "'  " : " ") + " LIMIT 1;";
            MySqlDataReader myDataReader = cmd1.ExecuteReader();
            if (myDataReader.Read())
            {
                retreivedMoney = new Money();

                int i = 0;
                retreivedMoney.MoneyId = myDataReader.GetInt64(i++);
                if (logid > 0)
                    i++;
                retreivedMoney.MoneyType = myDataReader.GetValue<string>(i++);
                retreivedMoney.MoneyString = myDataReader.GetValue<string>(i++);
                retreivedMoney.MoneyDate = myDataReader.GetDateTime(i++);
                retreivedMoney.MoneyInsertDate = myDataReader.GetDateTime(i++);
                retreivedMoney.CurrId = myDataReader.GetInt32(i++);
                retreivedMoney.CurrVal = myDataReader.GetDouble(i++);
                retreivedMoney.MoneyUserId = myDataReader.GetInt32(i++);
                retreivedMoney.TypeCNTR = myDataReader.GetInt32(i++);
                retreivedMoney.MoneyNotes1 = myDataReader.GetValue<string>(i++);
                retreivedMoney.MoneyNotes2 = myDataReader.GetValue<string>(i++);
                retreivedMoney.MoneyHand = myDataReader.GetValue<string>(i++);
                retreivedMoney.MoneyPrjId = myDataReader.GetInt64(i++);
                retreivedMoney.FileId = myDataReader.GetInt64(i++);

                myDataReader.Close();

                retreivedMoney.MoneyDetailList = retreivedMoney.retreiveMoneyDetList(cmd1, Table1, logid);

                retreivedMoney.CheckDetailList = retreivedMoney.RetreiveCheckList(cmd1, "checksdet" + (logid != 0 ? "log" : ""), logid);
            }
            else
            {
                myDataReader.Close();
            }
            return retreivedMoney;
        }

        /// <summary>
        /// Returns the MoneyDate of the newest Salary voucher as a string, or "" when there is
        /// none. With getMoneyid the id is appended after a "|", for example "&lt;date&gt;|57", so
        /// callers split on "|" to get both values.
        /// </summary>
        public static string LastSalaryDate(bool getMoneyid = false)
        {
            string Dt = "";
            Database.MySQLClass.cmd1.CommandText = "SELECT MoneyDate,moneyid FROM money WHERE MoneyType = '" + Enums.MoneyType.Salary.ToString() + "' ORDER BY MoneyDate DESC LIMIT 1;";
            MySqlDataReader myDataReader = Database.MySQLClass.cmd1.ExecuteReader();
            if (myDataReader.Read())
            {
                Dt = myDataReader.GetValue<string>(0) + (getMoneyid ? "|" + myDataReader.GetValue<string>(1) : "");
            }
            myDataReader.Close();
            return Dt;
        }

    }
}
