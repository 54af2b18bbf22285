/*
 * Maps rows of the moneyfile table to objects and reports, running every statement through the one
 * shared command MySQLClass.cmd1. An instance mirrors one row: insert, update, delete,
 * Permenantdelete and retreiveMoneyFile act on MoneyFileId, and retreiveMoneyData lists the money
 * records linked to it. Each public method clears cmd1's parameters before binding its own, so
 * calls on that command must not interleave. Static methods build WHERE clauses from optional
 * filters and search words, bind each value as a parameter and fill a DataTable. The movement
 * reports sum moneydet moneypos and moneyneg per money record or per file over a date range.
 */
using SelveLor.Classes.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Welcome.Globals;

namespace SelveLor.Classes
{
    /// <summary>
    /// One moneyfile row held in memory. MoneyFileId stays 0 until insert or retreiveMoneyFile sets
    /// it, and update, delete and Permenantdelete act on whatever id it holds at the time.
    /// </summary>
    public class MoneyFile
    {
        public Int64 MoneyFileId { get; set; }
        public string MFileType { get; set; }
        public string Acc1 { get; set; } 
        public string Acc2 { get; set; }
        public string Acc3 { get; set; }
        public string FNumber { get; set; }
        public int ImagesCount { get; set; }
        public string FilesNames { get; set; }
        public int NotesTypesID { get; set; }
        public string NoteID { get; set; }
        public string ONote { get; set; }
        public string MID { get; set; }

        /// <summary>
        /// The constructor sets 'Y' and delete and Permenantdelete set 'N'. It is bound as a
        /// one-character string, and list queries can filter on it through their State argument.
        /// </summary>
        public char isActive { get; set; }  // Y
      
        /// <summary>
        /// Filled by retreiveMoneyData with one Money per linked record, and only MoneyId is set on
        /// each.
        /// </summary>
        public List<Money> MoneyList { get; set; }
        // Constructor 
        public MoneyFile()
        {
            // Every string column that insert writes already has a value here, except Acc1, Acc2,
            // Acc3 and FNumber. addParameters sends "" for those while they are null.
            MoneyList = new List<Money>();
            this.MFileType = "FileIn";
            this.NotesTypesID = this.ImagesCount = 0;
            this.FilesNames = "";
            this.NoteID = "";
            this.ONote = "";
            this.MID = "";
            this.isActive = 'Y';
        }
        private void addParameters()
        {
            // Clearing first drops parameters left by any earlier query on the shared command.
            // @MoneyFileId is bound here too, but only update's SQL uses it.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@MFileType", this.MFileType ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@Acc1", this.Acc1 ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@Acc2", this.Acc2 ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@Acc3", this.Acc3 ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@FNumber", this.FNumber ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@ImagesCount", this.ImagesCount);
            MySQLClass.cmd1.Parameters.AddWithValue("@FilesNames", this.FilesNames ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@NotesTypesID", this.NotesTypesID);
            MySQLClass.cmd1.Parameters.AddWithValue("@NoteID", this.NoteID ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@ONote", this.ONote ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@MID", this.MID ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@isActive", this.isActive.ToString());
            MySQLClass.cmd1.Parameters.AddWithValue("@MoneyFileId", this.MoneyFileId);
        }
        private static string addInParameters(string prefix, string values)
        {
            List<string> names = new List<string>();
            string[] parts = values.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                if (part.Length == 0)
                    continue;
                string name = "@" + prefix + i;
                MySQLClass.cmd1.Parameters.AddWithValue(name, part);
                names.Add(name);
            }
            return names.Count > 0 ? string.Join(",", names) : "NULL";
        }
        public bool insert()
        {
            try
            {
                //MYSQL
                    addParameters();
                     // MoneyFileId is left out of the column list, so MySQL generates it. Both
                     // statements run in one ExecuteScalar call, so the scalar is the SELECT's
                     // LAST_INSERT_ID, the id generated for this INSERT on the same connection.
                     // That value is written back to MoneyFileId.
                     MySQLClass.cmd1.CommandText = @" INSERT INTO moneyfile  (MFileType,Acc1,Acc2,Acc3,FNumber,ImagesCount,FilesNames,NotesTypesID,NoteID,ONote,MID,isActive) VALUES  (@MFileType,@Acc1,@Acc2,@Acc3,@FNumber,@ImagesCount,@FilesNames,@NotesTypesID,@NoteID,@ONote,@MID,@isActive);";
                    MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                    this.MoneyFileId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException ex)
            {
                // Only MySqlException becomes false, and the object keeps its old MoneyFileId.
                // Other exception types reach the caller.
                return false;
            }
        }
        public bool update()
        {
            try
            {
                //MYSQL
                    addParameters();
                    // Overwrites every column of the row whose id is MoneyFileId with the object's
                    // current values. The affected-row count is not checked, so an id that matches
                    // no row still returns true.
                    MySQLClass.cmd1.CommandText = @" UPDATE moneyfile SET " + 
                    @"  MFileType = @MFileType, "+
                    @"  Acc1 = @Acc1, " +
                    @"  Acc2 = @Acc2, " +
                    @"  Acc3 = @Acc3, " +
                    @"  FNumber = @FNumber, " +
                    @"  ImagesCount = @ImagesCount, " +
                    @"  FilesNames = @FilesNames, " +
                    @"  NotesTypesID = @NotesTypesID, " +
                    @"  NoteID = @NoteID, " +
                    @"  ONote = @ONote, " +
                    @"  MID = @MID, " +
                    @"  isActive = @isActive " +
                    @"  WHERE MoneyFileId = @MoneyFileId;";
                    MySQLClass.cmd1.ExecuteNonQuery();
                    return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Soft delete: the row stays and only its isActive column becomes 'N', so lists filtered
        /// with State 'Y' stop showing it. The in-memory flag changes only after the statement has
        /// run without error.
        /// </summary>
        public bool delete()
        {
            try
            {
                //MYSQL
                    MySQLClass.cmd1.Parameters.Clear();
                    MySQLClass.cmd1.Parameters.AddWithValue("@MoneyFileId", this.MoneyFileId);
                     MySQLClass.cmd1.CommandText = " UPDATE moneyfile SET " +
                    @"  isActive = 'N'" +
                    @"  WHERE MoneyFileId = @MoneyFileId;";
                    MySQLClass.cmd1.ExecuteNonQuery();
                    this.isActive = 'N';
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Removes the row itself. Rows in money whose FILEID points at it are not touched by this
        /// statement.
        /// </summary>
        public bool Permenantdelete()
        {
            try
            {
                //MYSQL
                    MySQLClass.cmd1.Parameters.Clear();
                    MySQLClass.cmd1.Parameters.AddWithValue("@MoneyFileId", this.MoneyFileId);
                     MySQLClass.cmd1.CommandText = " Delete From moneyfile " +
                    @"  WHERE MoneyFileId = @MoneyFileId;";
                    MySQLClass.cmd1.ExecuteNonQuery();
                    this.isActive = 'N';
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Reads columns by ordinal from SELECT MF.*, so ordinals 0 to 12 depend on the table's
        /// column order matching the order used here. If no row has the id, the object keeps its
        /// previous values. Closing the reader lets the shared command run another query.
        /// </summary>
        public void retreiveMoneyFile(string ID)
        {
            //MYSQL
                 MySQLClass.cmd1.Parameters.Clear();
                 MySQLClass.cmd1.Parameters.AddWithValue("@ID", ID);
                 MySQLClass.cmd1.CommandText = "SELECT MF.* FROM moneyfile AS MF WHERE MoneyFileId = @ID;";
                 MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
                if (dr.Read())
                {
                    this.MoneyFileId = dr.GetInt64(0);
                    this.MFileType = dr.GetValue<string>(1);
                    this.Acc1= dr.GetValue<string>(2);
                    this.Acc2 = dr.GetValue<string>(3);
                    this.Acc3 = dr.GetValue<string>(4);
                    this.FNumber = dr.GetValue<string>(5);
                    this.ImagesCount = dr.GetInt32(6);
                    this.FilesNames = dr.GetValue<string>(7);
                    this.NotesTypesID = dr.GetInt32(8);
                    this.NoteID = dr.GetValue<string>(9);
                    this.ONote = dr.GetValue<string>(10);
                    this.MID = dr.GetValue<string>(11);
                    this.isActive = dr.GetChar(12);
                }
                dr.Close();
        }
        public void retreiveMoneyData(string ID)
        {
            //MYSQL
                 MySQLClass.cmd1.Parameters.Clear();
                 MySQLClass.cmd1.Parameters.AddWithValue("@ID", ID);
                 // The join to moneydet yields one row per detail line, so DISTINCT is needed to
                 // get one MoneyId each. The join also limits the list to money records that have
                 // at least one detail row and whose moneytype is 'MFile'. Results come in
                 // ascending MoneyId order.
                 MySQLClass.cmd1.CommandText = " SELECT DISTINCT M.MoneyId " +
                @" FROM moneyfile AS MF " +
                @" JOIN money AS M ON M.FILEID = MF.MoneyFileId " +
                @" JOIN moneydet AS MDET ON MDET.MoneyId = M.MoneyId " +
                @" WHERE MoneyFileId = @ID AND moneytype = 'MFile' ORDER BY M.MoneyId;";
                MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
                // Items are appended in reader order, and the running index i addresses the one
                // just added.
                int i = 0;
                while (dr.Read())
                {
                    MoneyList.Add(new Money());
                    this.MoneyList[i].MoneyId = dr.GetInt64(0);
                    i++;
                }
                dr.Close();
        }
        /// <summary>
        /// Finds the file id paired with NoteID inside noteid values that hold █-separated
        /// "fileId,noteId" entries. It returns "" when nothing matches.
        /// </summary>
        public static string RetreiveMFileId(string NoteID)
        {
            string MFileID = "";
            MySqlDataReader dr = null;
            try
            {
                string MFileIDs = "";
                //MYSQL
                     MySQLClass.cmd1.Parameters.Clear();
                     MySQLClass.cmd1.Parameters.AddWithValue("@NoteID", NoteID);
                     // The first query requires the id to be followed directly by the █ separator.
                     // It keeps only the first matching row's whole noteid value.
                     MySQLClass.cmd1.CommandText = "SELECT noteid FROM moneyfile WHERE noteid LIKE CONCAT('%,', @NoteID, '█%');";
                    dr = MySQLClass.cmd1.ExecuteReader();
                    if (dr.Read())
                    {
                        MFileIDs = dr.GetValue<string>(0);
                    }
                    else
                    {
                        dr.Close();
                        // Without the trailing separator, this pattern also matches longer ids
                        // that begin with NoteID. Every matching value is therefore gathered, each
                        // followed by █, and the exact comparison below filters them.
                        MySQLClass.cmd1.CommandText = "SELECT noteid FROM moneyfile WHERE noteid LIKE CONCAT('%,', @NoteID, '%');";
                        dr = MySQLClass.cmd1.ExecuteReader();
                        while (dr.Read())
                        {
                            MFileIDs += dr.GetValue<string>(0)+ "█";
                        }
                       
                    }
                // Each segment is read as fileId,noteId. With noteid "12,7█15,8█" and NoteID "8",
                // the segments are "12,7", "15,8" and "". The second segment's part after the
                // comma equals "8", so "15" is returned. A segment without a comma throws inside
                // the try, and the empty catch leaves the result as "".
                string[] x = MFileIDs.Split('█');
                for (int i = 0; i < x.Length; i++)
                {
                    if(x[i].Split(',')[1].Equals(NoteID)){
                        MFileID = x[i].Split(',')[0];
                        break;
                    }
                }
            }
            catch
            {

            }
            finally
            {
                // The finally block closes whichever reader is still open, even after the
                // exception is swallowed, so the shared command can be reused.
                if (dr != null) dr.Close();
            }

            return MFileID;
        }
        /// <summary>
        /// Lists files with their account name, note type and colour, and first and last money
        /// dates. The list is narrowed by each non-blank argument and by search words, and every
        /// value is bound as a parameter.
        /// </summary>
        public static DataTable retreiveAllMoneyFile(string AccID, string SearchString, string State, string type, string id = "", bool JoinUsers = false, string AllowedNotes = "", string Userid = "")
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccID", AccID);
            MySQLClass.cmd1.Parameters.AddWithValue("@State", State);
            MySQLClass.cmd1.Parameters.AddWithValue("@type", type);
            MySQLClass.cmd1.Parameters.AddWithValue("@id", id);
            MySQLClass.cmd1.Parameters.AddWithValue("@Userid", Userid);

            string wAccID = "";

            // Each filter begins with " AND " so that clauses chain in any combination. The
            // leading one is cut off after the last filter.
            if (!string.IsNullOrWhiteSpace(AccID))
                wAccID += " AND ac.accountid = @AccID ";
            if (!string.IsNullOrWhiteSpace(State))
                wAccID += " AND mf.isactive = @State ";
            if (!string.IsNullOrWhiteSpace(type))
                wAccID += " AND mf.mfiletype = @type ";
            if (!string.IsNullOrWhiteSpace(id))
                wAccID += " AND mf.moneyfileid = @id ";
            // Keeps only files that have a money record with a moneydet row whose moneydettype
            // equals Userid.
            if (!string.IsNullOrWhiteSpace(Userid))
                wAccID += " AND mf.moneyfileid IN (SELECT mu.fileid FROM money AS mu JOIN moneydet AS mdet ON mdet.moneyid = mu.moneyid WHERE mdet.moneydettype = @Userid) ";

            if (!string.IsNullOrWhiteSpace(AllowedNotes))
                wAccID += " AND (nt.notestypesid IN (" + addInParameters("AllowedNote", AllowedNotes) + ") OR ISNULL(nt.notestypesid)) ";

            // Substring(4) removes the leading space and the three letters of AND. For example, "
            // AND ac.accountid = @AccID " becomes " ac.accountid = @AccID ".
            if (!string.IsNullOrWhiteSpace(wAccID))
                wAccID = wAccID.Substring(4);



            string s_FDate = " ,IFNULL(DATE_FORMAT(d1.md,'%Y-%m-%d'),' ') AS 'تاريخ أول حركة' ";

            string s_LDate = ", IFNULL(DATE_FORMAT(d2.md,'%Y-%m-%d'),' ') AS 'تاريخ آخر حركة' ";

            // d1 and d2 give each file's earliest and latest moneydate. LEFT JOIN keeps files
            // without money, and their dates show as a single space through IFNULL.
            string s_Join1 = " LEFT JOIN  (SELECT mf1.moneyfileid,min(m1.moneydate) as md FROM moneyfile AS mf1 JOIN money AS m1 ON m1.FILEID = mf1.MoneyFileId   GROUP BY mf1.moneyfileid  ) AS d1 ON mf.MoneyFileId = d1.MoneyFileId" + Environment.NewLine;
            string s_Join2 = "  LEFT JOIN (SELECT mf1.moneyfileid, max(m1.MoneyDate) as md FROM moneyfile AS mf1 JOIN money AS m1 ON m1.FILEID = mf1.MoneyFileId  GROUP BY mf1.moneyfileid  ) AS d2 ON mf.MoneyFileId = d2.MoneyFileId" + Environment.NewLine;

            string WhereCase2 = "";
            string WhereCase3 = "";
            string WhereCase4 = "";

            string s_FCompare = "mf.FNumber";
            string s_SCompare = "nt.notestypesstring";
            string s_TCompare = "m.MoneyString";

            // Each non-blank word becomes @Search{i}, wrapped in % after StringChange. The words
            // are ANDed within FNumber, within note text and within MoneyString, and the three
            // groups are ORed, so every word must hit the same column. Splitting on single spaces
            // keeps empty parts, so "ab  cd" binds @Search0 and @Search2.
            string[] SPLIT = SearchString.Split(' ');
            for (int i = 0; i < SPLIT.Length; i++)
            {
                if (!SPLIT[i].Equals(""))
                {
                    MySQLClass.cmd1.Parameters.AddWithValue("@Search" + i, "%" + SPLIT[i].StringChange() + "%");

                    WhereCase2 += " " + s_FCompare + " like @Search" + i + " and ";

                    WhereCase3 += " " + s_SCompare + " like @Search" + i + " and ";

                    WhereCase4 += " " + s_TCompare + " like @Search" + i + " and ";
                }
            }

            if (!WhereCase2.Equals(""))
            {
                // Length - 4 strips "and " from the trailing " and ", which leaves a single space
                // before whatever follows.
                WhereCase2 = WhereCase2.Substring(0, WhereCase2.Length - 4);
                WhereCase3 = WhereCase3.Substring(0, WhereCase3.Length - 4);
                WhereCase4 = WhereCase4.Substring(0, WhereCase4.Length - 4);

                // The parentheses keep the three OR groups from escaping the preceding AND
                // filters.
                wAccID += (string.IsNullOrWhiteSpace(wAccID) ? " (" : " AND (") + WhereCase2 + " OR " + WhereCase3 + " OR " + WhereCase4 + ") ";

            }

            // The join to m is what makes MoneyString searchable, but it repeats a file once per
            // money record. DISTINCT collapses those repeats to one row per file.
            MySQLClass.cmd1.CommandText = " SELECT DISTINCT mf.MoneyFileId AS '#',mf.MFileType,mf.FNumber AS 'رقم الملف',ac.AccountString AS 'اسم الحساب',IFNULL(nt.notestypesstring,'') AS 'ملاحظة',IFNULL(nt.notescolor,'') AS 'اللون' "
            + s_FDate + s_LDate + ",IFNULL(nt.notestypesid,'') AS 'NOTEID' " + Environment.NewLine
            + " FROM " + Environment.NewLine
            + @" (SELECT moneyfileid,mfiletype,fnumber,notestypesid,acc1,isactive FROM moneyfile) AS mf " + Environment.NewLine
            + @" LEFT JOIN (SELECT fileid,moneyid,MoneyString FROM money) AS m ON m.fileid = mf.moneyfileid " + Environment.NewLine
            + @" LEFT JOIN (SELECT accountid,accountstring FROM accounts) AS ac ON ac.AccountId = mf.acc1 " + Environment.NewLine
            + @" LEFT JOIN (SELECT notestypesid,notestypesstring,notescolor FROM notestypes) AS nt ON mf.notestypesid = nt.notestypesid " + Environment.NewLine
            + " " + s_Join1 + " " + s_Join2 + Environment.NewLine
            + " WHERE " + wAccID + " ORDER BY mf.moneyfileid DESC;" + Environment.NewLine;
            DataTable DT = new DataTable();
            MySqlDataAdapter myAdapter = new MySqlDataAdapter(MySQLClass.cmd1);
            myAdapter.Fill(DT);
            return DT;
        }

        public static DataTable retreiveAllMoneyFilesOnly(string AccID, string SearchString, string State, string type, string id = "" ,bool JoinUsers = false, string AllowedNotes = "", string Userid = "")
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccID", AccID);
            MySQLClass.cmd1.Parameters.AddWithValue("@State", State);
            MySQLClass.cmd1.Parameters.AddWithValue("@type", type);
            MySQLClass.cmd1.Parameters.AddWithValue("@id", id);
            MySQLClass.cmd1.Parameters.AddWithValue("@Userid", Userid);

            if (!string.IsNullOrWhiteSpace(AccID))
                AccID = " WHERE mf.Acc1 = @AccID ";
            if (!string.IsNullOrWhiteSpace(State))
                AccID = string.IsNullOrWhiteSpace(AccID) ? " WHERE mf.isActive = @State " : AccID+ " AND mf.isActive = @State ";
            if (!string.IsNullOrWhiteSpace(type))
                AccID = string.IsNullOrWhiteSpace(AccID)? " WHERE mf.MFileType = @type " : AccID + " AND mf.MFileType = @type ";
            if (!string.IsNullOrWhiteSpace(id))
            {
                AccID = AccID.Contains("Where") ? AccID + " AND mf.moneyfileid = @id " : " WHERE mf.moneyfileid = @id ";
            }
            if (!string.IsNullOrWhiteSpace(AllowedNotes))
            {
                string notesList = addInParameters("AllowedNote", AllowedNotes);
                // Contains("WHERE") decides whether to open the clause or extend it. The note-list
                // parameters are appended after the fixed ones already bound.
                AccID = AccID.Contains("WHERE") ? AccID + " AND (nt.notestypesid IN (" + notesList + ") OR ISNULL(nt.notestypesid)) " : AccID + " WHERE (nt.notestypesid IN (" + notesList + ") OR ISNULL(nt.notestypesid)) ";

            }
            if (!string.IsNullOrWhiteSpace(Userid))
            {
                string userFilter = "mf.moneyfileid IN (SELECT mu.fileid FROM money AS mu JOIN moneydet AS mdet ON mdet.moneyid = mu.moneyid WHERE mdet.moneydettype = @Userid) ";
                AccID = AccID.Contains("WHERE") ? AccID + " AND " + userFilter : AccID + " WHERE " + userFilter;

            }

            string WhereCase2 = "";
            string WhereCase3 = "";
            string s_FCompare = "mf.FNumber";
            string s_SCompare = "nt.notestypesstring";
            // Uses the same word matching as retreiveAllMoneyFile, but only over FNumber and note
            // text.
            string[] SPLIT = SearchString.Split(' ');
            for (int i = 0; i < SPLIT.Length; i++)
            {
                if (!SPLIT[i].Equals(""))
                {
                    MySQLClass.cmd1.Parameters.AddWithValue("@Search" + i, "%" + SPLIT[i].StringChange() + "%");
                    WhereCase2 += " " + s_FCompare + " like @Search" + i + " and ";
                    WhereCase3 += " " + s_SCompare + " like @Search" + i + " and ";
                }
            }

            if (!WhereCase2.Equals(""))
            {
                WhereCase2 = WhereCase2.Substring(0, WhereCase2.Length - 4);
                WhereCase3 = WhereCase3.Substring(0, WhereCase3.Length - 4);

                AccID = string.IsNullOrWhiteSpace(AccID) ? " WHERE (" + WhereCase2 + " OR " + WhereCase3 + ") " : AccID + " AND (" + WhereCase2 + " OR " + WhereCase3 + ") ";

            }

            // Whenever the built clause is non-empty it begins with a space, so it can follow the
            // LEFT JOIN's ON condition directly.
            MySQLClass.cmd1.CommandText = " SELECT mf.MoneyFileId AS '#',mf.MFileType,mf.FNumber AS 'رقم الملف',ac.accountstring AS 'اسم الحساب',IFNULL(nt.notestypesstring,'') AS 'ملاحظة',IFNULL(nt.notescolor,'') AS 'اللون',IFNULL(nt.notestypesid,'') AS 'NOTEID'  FROM moneyfile AS mf JOIN accounts AS ac ON ac.accountid = mf.acc1 LEFT JOIN notestypes AS nt ON mf.notestypesid = nt.notestypesid" + AccID + " ORDER BY mf.moneyfileid DESC;";
            DataTable DT = new DataTable();
            MySqlDataAdapter myAdapter = new MySqlDataAdapter(MySQLClass.cmd1);
            myAdapter.Fill(DT);
            return DT;
        }

        /// <summary>
        /// Returns one row per money record of a file, dated within [from, to] by calendar date and
        /// with moneyuserid equal to userid, ordered by account id. C5 adds two moneyneg sums. pay
        /// covers in-range 'MoneyIn' records whose fileid points at this record, and mfm covers the
        /// record's own detail lines with detid 1 or 3. C6 is mfm's moneypos sum. For example, a
        /// detid-1 line with moneypos 200 and moneyneg 50 plus a 70 payment gives C5 = 120 and C6 =
        /// 200.
        /// </summary>
        public static DataTable RetreiveLastMFileMovementSPDetail(string from, string to, string userid)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from);
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to);
            MySQLClass.cmd1.Parameters.AddWithValue("@userid", userid);
            MySQLClass.cmd1.CommandText = " SELECT "
            + " ac.accountid AS 'C1'"
            + " ,mf.moneyfileid AS 'C2'"
            + " ,CONCAT(DATE(moneydate),'') AS 'C3'"
            + " ,MoneyString AS 'C4', "
            + " (IFNULL(pay.sumx, 0) + IFNULL(mfm.pay, 0)) AS 'C5',IFNULL(mfm.total, 0) AS 'C6'"
            + " FROM"
            + " moneyfile AS mf JOIN money AS m "
            + " ON m.fileid = mf.moneyfileid "
            + " JOIN accounts AS ac "
            + " ON ac.accountid = mf.acc1 " 
            + " LEFT JOIN (SELECT m.moneyid, IFNULL(SUM(md.moneyneg), 0) AS sumx FROM money AS py "
            + " LEFT JOIN money AS m "
            + " ON m.moneyid = py.fileid "
            + " LEFT JOIN moneydet AS md "
            + " ON md.moneyid = py.moneyid " 
            + " WHERE py.moneytype = 'MoneyIn' "
            + " AND py.fileid != 0 "
            + " AND DATE(py.moneydate) BETWEEN DATE(@from) AND DATE(@to) "
            + " GROUP BY py.fileid) AS pay " 
            + " ON pay.moneyid = m.moneyid "
            + " LEFT JOIN (SELECT md.moneyid, "
            + " IFNULL(SUM(md.moneyneg), 0) AS pay, "
            + " IFNULL(SUM(md.moneypos), 0) AS total " 
            + " FROM money AS m LEFT JOIN moneydet AS md " 
            + " ON md.moneyid = m.moneyid "
            + " WHERE m.moneytype = 'MFile' "
            + " AND md.detid IN(1, 3) GROUP BY md.moneyid) AS mfm ON mfm.moneyid = m.moneyid "   
            + " WHERE DATE(moneydate)BETWEEN DATE(@from) AND DATE(@to) "
            + " AND  m.moneyuserid = @userid "
            + " ORDER BY ac.accountid ";

            DataTable DT = new DataTable();
            MySqlDataAdapter myAdapter = new MySqlDataAdapter(MySQLClass.cmd1);
            myAdapter.Fill(DT);
            return DT;
        }
        /// <summary>
        /// Aggregates per file, counting only moneydet lines whose theaccountid is the file's acc1
        /// and whose money date is in range. C3 is the moneypos sum and C4 is the moneyneg sum plus
        /// payment.total. C5 is C3 minus C4, and C6 is the account's net moneypos minus moneyneg
        /// over the range. With moneypos 500, moneyneg 100 and a payment of 150, C4 is 250 and C5
        /// is 250.
        /// </summary>
        public static DataTable RetreiveLastMFileMovementSP(string from, string to, string userid)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from);
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to);
            MySQLClass.cmd1.Parameters.AddWithValue("@userid", userid);
            MySQLClass.cmd1.CommandText = "SELECT mf.acc1 AS 'C1',ac.accountstring AS 'C2',SUM(md.moneypos) AS 'C3',SUM(moneyneg)+IFNULL(payment.total ,0) AS 'C4' " + Environment.NewLine
            + " ,SUM(md.moneypos) - (SUM(moneyneg) + IFNULL(payment.total, 0)) AS 'C5',accMoney.total AS 'C6'" + Environment.NewLine
            + " ,mf.moneyfileid AS 'C7',mf.mfiletype AS 'C8'" + Environment.NewLine
            + " FROM(SELECT * FROM moneyfile WHERE moneyfileid IN(SELECT fileid FROM money WHERE moneyuserid LIKE @userid))AS mf LEFT JOIN money AS m ON m.fileid = mf.moneyfileid" + Environment.NewLine
            + " LEFT JOIN moneydet AS md ON md.moneyid = m.moneyid" + Environment.NewLine
            + " LEFT JOIN accounts AS ac ON ac.accountid = mf.acc1" + Environment.NewLine
            + " LEFT JOIN (SELECT mf.moneyfileid, mf.acc1, SUM(md.moneyneg) AS total" + Environment.NewLine 
            + " FROM money AS m JOIN money AS pay ON pay.moneyid = m.fileid LEFT JOIN moneyfile AS mf ON mf.moneyfileid = pay.fileid" + Environment.NewLine
            + " LEFT JOIN moneydet AS md ON md.moneyid = m.moneyid" + Environment.NewLine
            + "  WHERE md.theaccountid = mf.acc1 AND DATE(m.moneydate) BETWEEN DATE(@from) AND DATE(@to)" + Environment.NewLine
            + "  GROUP BY mf.moneyfileid) AS payment ON payment.moneyfileid = mf.moneyfileid" + Environment.NewLine
            + "  LEFT JOIN (SELECT ac.accountid, SUM(md.moneypos - md.moneyneg) AS total FROM moneydet AS md LEFT JOIN" + Environment.NewLine
            + " money AS m ON m.moneyid = md.moneyid" + Environment.NewLine
            + " LEFT JOIN accounts AS ac ON md.theaccountid = ac.accountid" + Environment.NewLine
            + " WHERE DATE(m.moneydate) BETWEEN DATE(@from) AND DATE(@to)" + Environment.NewLine
            + " GROUP BY ac.accountid ) AS accMoney ON accMoney.accountid = mf.acc1" + Environment.NewLine
            + " WHERE md.theaccountid = mf.acc1 AND DATE(m.moneydate)BETWEEN DATE(@from) AND DATE(@to)" + Environment.NewLine
            + " GROUP BY mf.moneyfileid";

            DataTable DT = new DataTable();
            MySqlDataAdapter myAdapter = new MySqlDataAdapter(MySQLClass.cmd1);
            myAdapter.Fill(DT);
            return DT;
        }
        /// <summary>
        /// Returns the same row shape as RetreiveLastMFileMovementSPDetail plus mfiletype as C7,
        /// but here the filters are optional. If from, to or userid is blank, IsDateParm is false
        /// and no date or user condition is added anywhere. With all three set, userid "X" keeps
        /// the date range but skips the user condition. OrderBy 'A' sorts by account name, and any
        /// other value sorts by moneydate.
        /// </summary>
        public static DataTable RetreiveLastMFileMovement (string from, string to, string userid, char OrderBy='A')
        {
            bool IsDateParm = true;
            if (string.IsNullOrWhiteSpace(from) || string.IsNullOrWhiteSpace(to) || string.IsNullOrWhiteSpace(userid))
                IsDateParm = false;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from);
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to);
            MySQLClass.cmd1.Parameters.AddWithValue("@userid", userid);
            MySQLClass.cmd1.CommandText = " SELECT mf.moneyfileid AS 'C1',CONCAT(DATE(moneydate),'') AS 'C2',ac.accountstring AS 'C3',MoneyString AS 'C4'," +
                @"  (IFNULL(pay.sumx,0)+IFNULL(mfm.pay,0)) as 'C5',IFNULL(mfm.total,0) as 'C6' ,mf.mfiletype as 'C7' " +
                @"  FROM moneyfile AS mf JOIN money AS m ON m.fileid = mf.moneyfileid  JOIN accounts AS ac ON ac.accountid = mf.acc1   " +
                @"  LEFT JOIN ( SELECT m.moneyid,IFNULL(SUM(md.moneyneg),0) AS sumx FROM money AS py " +
                @" LEFT JOIN money AS m ON m.moneyid = py.fileid LEFT JOIN moneydet AS md " +
                @" ON md.moneyid = py.moneyid " +
                @" WHERE py.moneytype = 'MoneyIn'  AND py.fileid !=0 "+
                string.Concat(IsDateParm ? " AND DATE(py.moneydate) BETWEEN DATE(@from) AND DATE(@to) " : "") +
                @" GROUP BY py.fileid) AS pay ON pay.moneyid = m.moneyid " +
                @" LEFT JOIN (  SELECT md.moneyid,IFNULL(SUM(md.moneyneg),0) AS pay,IFNULL(SUM(md.moneypos),0) AS total FROM money AS m LEFT JOIN moneydet AS md  " +
                @"  ON md.moneyid = m.moneyid " +
                @" WHERE m.moneytype = 'MFile' " + string.Concat(IsDateParm ? " AND DATE(m.moneydate) BETWEEN DATE(@from) AND DATE(@to)" : "") +
                @" AND md.detid IN(1,3)  GROUP BY md.moneyid) AS mfm ON mfm.moneyid = m.moneyid " +
                string.Concat(IsDateParm ? " WHERE  DATE(moneydate) BETWEEN DATE(@from) AND DATE(@to) "+(userid!="X"? "  AND  m.moneyuserid = @userid  ":""):"") +
                string.Concat(OrderBy.Equals('A')?" ORDER BY ac.accountstring ":"order by moneydate");

            DataTable DT = new DataTable();
            MySqlDataAdapter myAdapter = new MySqlDataAdapter(MySQLClass.cmd1);
            myAdapter.Fill(DT);
            return DT;
        }
        /// <summary>
        /// Moves files from oldAccountID to newAccountID in acc1, acc2 and acc3, using three
        /// separate statements with the same two parameters. If a later statement throws a
        /// MySqlException, the earlier replacements have already run and the method returns false.
        /// </summary>
        public static bool staticUpdateAccounts(string newAccountID, string oldAccountID)
        {
            try
            {
                //MYSQL
                    MySQLClass.cmd1.Parameters.Clear();
                    MySQLClass.cmd1.Parameters.AddWithValue("@newAccountID", newAccountID);
                    MySQLClass.cmd1.Parameters.AddWithValue("@oldAccountID", oldAccountID);
                     MySQLClass.cmd1.CommandText = "UPDATE moneyfile SET acc1 = @newAccountID WHERE acc1 = @oldAccountID ";
                    MySQLClass.cmd1.ExecuteNonQuery();

                     MySQLClass.cmd1.CommandText = "UPDATE moneyfile SET acc2 = @newAccountID WHERE acc2 = @oldAccountID ";
                    MySQLClass.cmd1.ExecuteNonQuery();

                     MySQLClass.cmd1.CommandText = "UPDATE moneyfile SET acc3 = @newAccountID WHERE acc3 = @oldAccountID ";
                    MySQLClass.cmd1.ExecuteNonQuery();
                    return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
    }
}
