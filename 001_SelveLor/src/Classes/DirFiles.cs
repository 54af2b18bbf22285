/*
 * Maps rows of the dirfiles table to DirFiles objects and back through the shared command
 * MySQLClass.cmd1. Every method replaces cmd1's text before running it, and most also clear and
 * refill its parameters. The instance methods insert and update write all eleven columns. The
 * static methods delete rows, read single fields or whole rows, build listing and path strings,
 * search by words, and pick new ids. The queries treat ids as digit strings in which a child's id
 * starts with its parent's id, so the tree is walked by prefix matching. Within a parent, ids are
 * ordered by length and then by value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;

using SelveLor.Classes.Database;

using SelveLor.Welcome.Globals;

using SelveLor.Global;

using SelveLor.Classes;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// One row of dirfiles. Clone uses MemberwiseClone, a shallow copy, which duplicates every
    /// field since all of them are strings, value types or DateTime.
    /// </summary>
    public class DirFiles : ICloneable
    {
        public string FileId { get; set; }
        public string FileString { get; set; }
        public string FileParent { get; set; }
        public string FileType { get; set; }
        public bool FileVisible { get; set; }
        public string DirContent { get; set; }
        public DateTime InsertDate { get; set; }
        public DateTime ModificationDate { get; set; }
        public int EndDate { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// One-character flag. RetreiveListofFiles selects rows by it, while AllDirFiles and
        /// DirFilesSearcher leave out rows where it is 'N'.
        /// </summary>
        public char isActive { get; set; }

        /// <summary>
        /// Defaults give an active ('Y'), not visible entry stamped with the current time. FileId
        /// is left null here; getNextIdOf or getNextInt can supply a value for it.
        /// </summary>
        public DirFiles()
        {
            this.FileString = "";
            this.FileParent = "";
            this.FileType = "";
            this.DirContent = "All";
            this.FileVisible = false;
            this.InsertDate = DateTime.Now;
            this.ModificationDate = DateTime.Now;
            this.EndDate = 0;
            this.Description = "";
            this.isActive = 'Y';
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Writes every property as a new row. The two dates are sent as strings formatted with
        /// GlobalVars.DateTimeFormat. Parameters bind by name, so their Add order does not matter.
        /// Any exception, including one from a duplicate key, yields false instead of propagating.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = @" INSERT INTO dirfiles (FileId,FileString,FileParent,FileType,FileVisible,DirContent,InsertDate,ModificationDate,EndDate,Description,isActive) VALUES (?FileId,?FileString,?FileParent,?FileType,?FileVisible,?DirContent,?InsertDate,?ModificationDate,?EndDate,?Description,'" + this.isActive.ToString() + "');";
                // Clearing removes parameters left on the shared command by whatever call used it
                // before.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileId", FileId));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileString", FileString));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileParent", FileParent));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileType", FileType));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileVisible", FileVisible));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?DirContent", DirContent));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?InsertDate", InsertDate.ToString(GlobalVars.DateTimeFormat)));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ModificationDate", ModificationDate.ToString(GlobalVars.DateTimeFormat)));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?EndDate", EndDate));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Description", Description));

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Overwrites every column of the row with this FileId, InsertDate included. Only
        /// MySqlException is turned into false; other exceptions reach the caller. The affected-row
        /// count is ignored, so an id with no row still returns true.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = @" UPDATE dirfiles SET " +
                                                        " FileString = ?FileString, FileParent = ?FileParent, FileType = ?FileType, FileVisible = ?FileVisible, DirContent = ?DirContent, InsertDate = ?InsertDate, ModificationDate = ?ModificationDate, EndDate = ?EndDate, Description = ?Description, isActive = '" + this.isActive.ToString() + "' " +
                                                        " WHERE FileId = ?FileId;";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileId", FileId));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileString", FileString));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileParent", FileParent));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileType", FileType));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileVisible", FileVisible));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?DirContent", DirContent));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?InsertDate", InsertDate.ToString(GlobalVars.DateTimeFormat)));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ModificationDate", ModificationDate.ToString(GlobalVars.DateTimeFormat)));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?EndDate", EndDate));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Description", Description));


                MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException)
            {
                return false;
            }

        }

        /// <summary>
        /// Removes only the one row. Rows whose FileParent is this id are left in place;
        /// DeleteByParent removes those too.
        /// </summary>
        public static bool Delete(string FileId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " Delete From dirfiles WHERE FileId = ?FileId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileId", FileId));
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends two statements in one command: the first removes the row itself, the second
        /// removes its direct children, meaning rows whose FileParent equals FileId. Deeper
        /// descendants are not touched. When isactive is not blank, both statements also require
        /// isActive to equal it, so passing "N" removes only inactive entries. The ?isactive
        /// parameter is added even when the text does not use it.
        /// </summary>
        public static bool DeleteByParent(string FileId,string isactive="")
        {
            try
            {
                MySQLClass.cmd1.CommandText = " Delete From dirfiles WHERE FileId = ?FileId" + (!string.IsNullOrWhiteSpace(isactive)?" and isactive = ?isactive ":"") + ";" +
                    "Delete From dirfiles WHERE FileParent = ?FileId" + (!string.IsNullOrWhiteSpace(isactive) ? " and isactive = ?isactive " : "") + ";";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileId", FileId));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isactive", isactive));
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the name stored for the id. It returns an empty string when no row matches or
        /// reading fails. ExecuteReader runs before the try, so an error there reaches the caller.
        /// </summary>
        public static string RetreiveFileString(string FileId)
        {
            MySQLClass.cmd1.CommandText = "Select FileString FROM  dirfiles WHERE FileId = ?FileId LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileId", FileId));
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (dr.Read())
                    return dr.GetValue<string>(0);
            }
            catch (Exception)
            {
            }
            finally
            {
                dr.Close();
            }
            return "";
        }

        /// <summary>
        /// Lists the direct children of parentid whose isActive flag equals type. Columns are read
        /// by position, so the mapping assumes dirfiles has exactly these eleven columns in this
        /// order. A read error ends the loop quietly and returns the rows gathered so far, so the
        /// result is never null.
        /// </summary>
        public static List<DirFiles> RetreiveListofFiles(char type, string parentid)
        {
            List<DirFiles> Files = new List<DirFiles>();
            MySqlDataReader dr = null;
            MySQLClass.cmd1.CommandText = "Select * FROM  dirfiles " + " WHERE Fileparent = ?parentid and isactive = ?type;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?parentid", parentid));
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?type", type.ToString()));
            try
            {
                dr = MySQLClass.cmd1.ExecuteReader();
                while (dr.Read())
                {
                    DirFiles dirfile = new DirFiles();
                    dirfile.FileId = dr.GetValue<string>(0);
                    dirfile.FileString = dr.GetValue<string>(1);
                    dirfile.FileParent = dr.GetValue<string>(2);
                    dirfile.FileType = dr.GetValue<string>(3);
                    dirfile.FileVisible = dr.GetBoolean(4);
                    dirfile.DirContent = dr.GetValue<string>(5);
                    dirfile.InsertDate = dr.GetDateTime(6);
                    dirfile.ModificationDate = dr.GetDateTime(7);
                    dirfile.EndDate = dr.GetInt32(8);
                    dirfile.Description = dr.GetValue<string>(9);
                    dirfile.isActive = dr.GetChar(10);

                    Files.Add(dirfile);
                }
            }
            catch
            {
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
            return Files;
        }

        /// <summary>
        /// Returns FileString when FileParent already has a child with exactly that name, and an
        /// empty string otherwise.
        /// </summary>
        public static string RetreiveFileStringInDir(string FileParent, string FileString)
        {
            MySQLClass.cmd1.CommandText = "Select FileString FROM dirfiles WHERE FileParent = ?FileParent AND FileString = ?FileString LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileParent", FileParent));
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?FileString", FileString));
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (dr.Read())
                    return dr.GetValue<string>(0);
            }
            catch (Exception)
            {
            }
            finally
            {
                dr.Close();
            }
            return "";
        }

        /// <summary>
        /// Returns one '#'-joined string per entry, holding parent, id, name, type, content, a sort
        /// key and EndDate. The sort key is -1000000 for 'Dir' rows and 1000000 for others. A
        /// joined privilege row is dropped when its Privilege is 0 and its group is the current
        /// user's UserTen or missing; DISTINCT then merges what remains. Only ids starting with the
        /// id of the first isroot privilege row are kept, or all ids when none is marked. Ordering
        /// by length before value puts 1009 ahead of 10011.
        /// </summary>
        public static List<string> AllDirFiles()
        {
            List<string> retlist = null;

            MySQLClass.cmd1.CommandText = "SELECT DISTINCT FileParent, dirf.FileId, FileString, FileType, DirContent,IF(FileType = 'Dir',-1000000,1000000 ),EndDate " + Environment.NewLine +
                                          "FROM dirfiles AS dirf LEFT JOIN userfilesprivilege AS usrfp ON dirf.FileId = usrfp.FileId " + Environment.NewLine +
                                          "WHERE isActive != 'N' AND (IFNULL(usrfp.groupname,?UserTen) != ?UserTen OR IFNULL(usrfp.Privilege,-1) != 0) " + Environment.NewLine +
                                          "AND dirf.fileid LIKE CONCAT( IFNULL((SELECT userfilesprivilege.Fileid FROM userfilesprivilege WHERE isroot = TRUE LIMIT 1),''),'%') " + Environment.NewLine +
                                          "ORDER BY FileParent ASC, LENGTH(dirf.FileId) ASC, dirf.FileId ASC;  " + Environment.NewLine;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?UserTen", UserParameter.CurrentUser.UserTen));

            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();

            // With no rows the list is never created, so the method returns null rather than an
            // empty list.
            if (dr.HasRows) retlist = new List<string>();

            while (dr.Read())
            {
                retlist.Add(dr.GetValue<string>(0) + "#" + dr.GetValue<string>(1) + "#" + dr.GetValue<string>(2) + "#" + dr.GetValue<string>(3) + "#" +
                            dr.GetValue<string>(4) + "#" + dr.GetValue<string>(5) + "#" + dr.GetValue<string>(6));
            }
            dr.Close();

            return retlist;
        }

        /// <summary>
        /// Builds a slash path from the root down. It selects every entry whose id is a prefix of
        /// fileid, plus entry '0', in descending id order, and prepends each name. For example,
        /// with entries 0, 1, 102 and 10203, the rows arrive as 10203, 102, 1, 0, and the result is
        /// /name0/name1/name102/name10203.
        /// </summary>
        public static string GetPathFile(string fileid)
        {

            MySQLClass.cmd1.CommandText = @" SELECT fileid,filestring,fileparent FROM dirfiles WHERE ?fileid LIKE CONCAT(fileid,'%') OR fileid = '0' ORDER BY fileid DESC; ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?fileid", fileid));
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            string path = "";
            while (dr.Read())
            {
                path = "/" + dr.GetValue<string>(1) + path;
            }
            dr.Close();
            return path;
        }

        /// <summary>
        /// Picks an id for a new child of parentID. It first scans the existing children in
        /// length-then-value order and returns the first gap: children 101, 102 and 104 give 103.
        /// If there is no gap, MySQL returns 1 + MAX(FileId) over the children. A parent with no
        /// children gets its own id followed by "00", plus one, so parent 1 gives 101. The result
        /// is an empty string when parentID has no row.
        /// </summary>
        public static string getNextIdOf(string parentID)
        {
            MySQLClass.cmd1.CommandText = "SELECT fileid FROM dirfiles where FileParent = ?parentID ORDER BY LENGTH(FileId) ASC, FileId ASC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?parentID", parentID));
            MySqlDataReader dr = null;
            try
            {
                dr = MySQLClass.cmd1.ExecuteReader();

                bool isAvl = false;

                Int64 Prev = 0;
                // Prev starts at the first child, so with zero or one child the loop below finds
                // no gap.
                if (dr.Read()) Prev = dr.GetInt64(0);

                while (dr.Read())
                {
                    if (dr.GetInt64(0) - Prev > 1)
                    {
                        isAvl = true;
                        Prev++;
                        break;
                    }
                    else
                    {
                        Prev = dr.GetInt64(0);
                    }

                }

                if (isAvl == true) return Prev.ToString();

            }
            catch
            {


            }
            finally
            {
                if (dr != null) dr.Close();
            }

            // Reached when no gap was found or the scan threw, for example on an id that is not a
            // number. The reader is already closed, so cmd1 can run again.
            MySQLClass.cmd1.CommandText = "SELECT 1 + CAST(IFNULL( MAX( FileId ) ,  CONCAT(?parentID,(SELECT Repeat('0',2) FROM dirfiles WHERE FileId = ?parentID LIMIT 1)) ) AS UNSIGNED) FROM dirfiles WHERE FileParent =  ?parentID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?parentID", parentID));
            return Convert.ToString(MySQLClass.cmd1.ExecuteScalar());
        }

        /// <summary>
        /// Returns one more than the largest id in the whole table, as a string. Casting to SIGNED
        /// makes the comparison numeric, so 1010 outranks 109. The result is an empty string if the
        /// read fails.
        /// </summary>
        public static string getNextInt()
        {
            MySQLClass.cmd1.CommandText = "SELECT MAX(CAST(fileid AS SIGNED))+1 FROM dirfiles;";
            MySqlDataReader dr = null;
            string lastid = "";
            try
            {
                dr = MySQLClass.cmd1.ExecuteReader();
                if (dr.Read()) lastid = dr.GetValue<string>(0);
            }
            catch
            {
            }
            finally
            {
                if (dr != null) dr.Close();
            }
            return lastid;
        }

        /// <summary>
        /// Loads one entry whose id or name equals ID, or returns null when nothing matches. There
        /// is no ORDER BY, so when several rows match, any one of them may be returned.
        /// </summary>
        public static DirFiles retreiveFile(string ID)
        {
            DirFiles retlist = null;

            MySQLClass.cmd1.CommandText = "SELECT * FROM dirfiles WHERE FileId = ?ID OR FileString =?ID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            if (dr.Read())
            {
                retlist = new DirFiles();
                retlist.FileId = dr.GetValue<string>(0);
                retlist.FileString = dr.GetValue<string>(1);
                retlist.FileParent = dr.GetValue<string>(2);
                retlist.FileType = dr.GetValue<string>(3);
                retlist.FileVisible = dr.GetBoolean(4);
                retlist.DirContent = dr.GetValue<string>(5);
                retlist.InsertDate = dr.GetDateTime(6);
                retlist.ModificationDate = dr.GetDateTime(7);
                retlist.EndDate = dr.GetInt32(8);
                retlist.Description = dr.GetValue<string>(9);
                retlist.isActive = dr.GetChar(10);
            }
            dr.Close();

            return retlist;
        }

        /// <summary>
        /// Splits SearchString on single spaces and passes each word as its own ?SearchTerm
        /// parameter. The filter matches when every word occurs in the entry's name, or when every
        /// word occurs in its description. For example, "red box" becomes (name like %red% and name
        /// like %box%) OR (description like %red% and description like %box%). Unlike AllDirFiles,
        /// the privilege check uses the fixed group 'admin'. Each result row carries the parent
        /// folder's name.
        /// </summary>
        public static DataTable DirFilesSearcher(string SearchString)
        {
            try
            {

                string FilesString = "dirf.FileString";
                string DescString = "dirf.Description";


                string Searcheqstre1 = "";
                string Searcheqstre2 = "";

                string[] strvet;
                strvet = SearchString.Split(' ');

                MySQLClass.cmd1.Parameters.Clear();

                // Repeated spaces produce empty pieces, which are skipped. The index i still
                // counts them, so parameter numbers can have gaps.
                for (int i = 0; i < strvet.Length; i++) if (!strvet[i].Equals(""))
                    {
                        string paramName = "?SearchTerm" + i.ToString();
                        MySQLClass.cmd1.Parameters.Add(new MySqlParameter(paramName, strvet[i]));
                        Searcheqstre1 = Searcheqstre1 + " " + FilesString + " like CONCAT('%', " + paramName + ", '%') and ";
                        Searcheqstre2 = Searcheqstre2 + " " + DescString + " like CONCAT('%', " + paramName + ", '%') and ";
                    }

                if (!Searcheqstre1.Equals(""))
                {
                    // Cuts the trailing "and " (four characters) left after the last word.
                    Searcheqstre1 = Searcheqstre1.Substring(0, Searcheqstre1.Length - 4);
                    Searcheqstre2 = Searcheqstre2.Substring(0, Searcheqstre2.Length - 4);
                    Searcheqstre1 = " AND ((" + Searcheqstre1 + ") OR (" + Searcheqstre2 + ")) ";
                }

                // The inner join on the parent row means entries whose parent is missing never
                // appear. The four fixed aliases become the DataTable's column names.
                MySQLClass.cmd1.CommandText = @"SELECT dirf.FileId AS 'رقم الملف',dirf.FileString AS 'اسم الملف',Pdirf.FileString AS 'المجلد',dirf.Description AS 'الوصف' FROM dirfiles AS dirf LEFT JOIN userfilesprivilege AS usrfp ON dirf.FileId = usrfp.FileId JOIN dirfiles AS Pdirf ON dirf.FileParent = Pdirf.FileId WHERE dirf.isActive != 'N' AND IFNULL(usrfp.groupname,'admin') = 'admin' AND IFNULL(usrfp.Privilege,-1) != 0 " + Searcheqstre1 + "ORDER BY dirf.FileId ASC; ";

            }
            catch
            {
            }

            // The fill happens outside the try, so errors raised while running the query reach the
            // caller.
            DataTable TableFiles = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);

            da.Fill(TableFiles);

            return TableFiles;
        }








    }
}
