/*
 * Keeps rows of tdropdownlist, each holding a short name, a text value and an integer group
 * number, and returns them as lists of objects. insert, update and delete act on one instance
 * through the shared MySQLClass.cmd1 command. The static methods read one row by id, all rows or
 * the rows of one group, or the distinct group and name pairs. The list methods can put an empty
 * placeholder entry first when DispAll is true. The row readers expect the column order Id, tname,
 * TDropDownListString, GroupID from StrQuery.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class TDropDownList
    {
        //حقول الجدول
        public int Id { get; set; }
        public string tname { get; set; }
        public string TDropDownListString { get; set; }
        public int GroupID { get; set; }
        //الدالة البانية
        public TDropDownList()
        {
            tname = "";
            TDropDownListString = "";
            GroupID = 0;
        }

        //استعلام اضافة
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?tname", MySqlDbType.VarChar).Value = tname;
                MySQLClass.cmd1.Parameters.Add("?TDropDownListString", MySqlDbType.VarChar).Value = TDropDownListString;
                // GroupID is written as a quoted literal, not as a parameter: GroupID 3 gives
                // VALUES (?tname,?TDropDownListString, '3'), and MySQL converts '3' for the INT
                // column. The parameters are added before CommandText is set; they bind only when
                // the command runs, so this order works.
                MySQLClass.cmd1.CommandText = " INSERT INTO tdropdownlist (tname,TDropDownListString,GroupID) VALUES (?tname,?TDropDownListString, '" + GroupID.ToString() + "');";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // The appended SELECT makes ExecuteScalar return the new auto-increment id, which
                // Convert.ToInt32 turns into the int Id.
                Id = Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;

        }

        //استعلام تحديث
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?tname", MySqlDbType.VarChar).Value = tname;
                MySQLClass.cmd1.Parameters.Add("?TDropDownListString", MySqlDbType.VarChar).Value = TDropDownListString;
                // Id and GroupID go into the text as quoted literals. An Id with no matching row
                // changes nothing, and the method still returns true.
                MySQLClass.cmd1.CommandText = " UPDATE tdropdownlist SET " +
                                            " tname = ?tname, " +
                                            " TDropDownListString = ?TDropDownListString, " +
                                            " GroupID = '" + GroupID.ToString() + "' " +
                " WHERE Id = '" + Id.ToString() + "';";

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;

        }

        //استعلام حذف
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " delete from " + "tdropdownlist" + "  WHERE Id = '" + Id.ToString() + "';";

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;

        }

        //استرجاع سطر من الجدول
        public static TDropDownList staticRetreiveDropDownList(int ID)
        {
            //استعلام جلب
            MySQLClass.cmd1.CommandText = "SELECT * FROM tdropdownlist WHERE id = '" + ID.ToString() + "' LIMIT 1;";

            // The query has no placeholders, so clearing here only drops parameters left over from
            // an earlier call.
            MySQLClass.cmd1.Parameters.Clear();

            //تنفيذ الاستعلام وجلب النتائج في الجدول
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            // Stays null when no row matches, so callers get null here, not a default object.
            TDropDownList ne = null;
            if (Reader.Read())
            {
                //عرض النتائج
                ne = new TDropDownList();
                // Id is taken from the argument instead of column 0. The two are equal because the
                // WHERE clause matched on it.
                ne.Id = ID;
                ne.tname = Reader.GetValue<string>(1);
                ne.TDropDownListString = Reader.GetValue<string>(2);
                ne.GroupID = Reader.GetInt32(3);
            }

            //غلق الاتصال
            Reader.Close();
            return ne;
        }
        /// <summary>
        /// A null groupid leaves out the WHERE clause and returns every row. Any other value keeps
        /// only the rows with that Groupid, bound as a parameter. Rows come back in id order.
        /// </summary>
        public static List<TDropDownList> AllDropDownList(string groupid, bool DispAll = false)
        {
            List<TDropDownList> Alm = new List<TDropDownList>();

            //استعلام جلب
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT * FROM tdropdownlist " + (groupid == null ? " " : " WHERE Groupid = ?groupid ") + " ORDER BY id;";

            MySQLClass.cmd1.Parameters.Clear();
            if (groupid != null)
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?groupid", groupid));

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();

            #region جلب الكل
            // With DispAll, an entry with Id 0, empty text and GroupID 0 comes first. For example,
            // a group with three rows yields four entries, with the placeholder at index 0.
            if (DispAll)
            {
                TDropDownList almon = new TDropDownList();

                almon.Id = 0;
                almon.tname = "";
                almon.TDropDownListString = "";
                almon.GroupID = 0;

                Alm.Add(almon);
            }
            #endregion
            //عرض النتائج
            while (Reader.Read())
            {
                TDropDownList tdropdownlist = new TDropDownList();

                tdropdownlist.Id = Reader.GetInt32(0);
                tdropdownlist.tname = Reader.GetValue<string>(1);
                tdropdownlist.TDropDownListString = Reader.GetValue<string>(2);
                tdropdownlist.GroupID = Reader.GetInt32(3);

                Alm.Add(tdropdownlist);
            }

            //غلق الاتصال
            Reader.Close();

            return Alm;
        }
        /// <summary>
        /// Returns one entry for each distinct (groupid, tname) pair, with Id 0 and empty text in
        /// every entry. A GroupID stored with two different tname values therefore appears twice,
        /// and rows sharing both values appear once.
        /// </summary>
        public static List<TDropDownList> AllDropDownListGid(bool DispAll = false)
        {
            List<TDropDownList> Alm = new List<TDropDownList>();

            //استعلام جلب
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT groupid,tname FROM tdropdownlist ;";

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();

            #region جلب الكل
            if (DispAll)
            {
                TDropDownList almon = new TDropDownList();

                almon.Id = 0;
                almon.tname = "";
                almon.TDropDownListString = "";
                almon.GroupID = 0;

                Alm.Add(almon);
            }
            #endregion
            //عرض النتائج
            while (Reader.Read())
            {
                TDropDownList tdropdownlist = new TDropDownList();

                tdropdownlist.Id = 0;
                tdropdownlist.tname = Reader.GetValue<string>(1);
                tdropdownlist.TDropDownListString = "";
                // Here column 0 is groupid and column 1 is tname, the reverse of the layout the
                // SELECT * readers use.
                tdropdownlist.GroupID = Reader.GetInt32(0);

                Alm.Add(tdropdownlist);
            }

            //غلق الاتصال
            Reader.Close();
            return Alm;
        }
        //انشاء الجدول
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS TDropDownList (Id INT AUTO_INCREMENT,tname VARCHAR(20),TDropDownListString VARCHAR(50),GroupID INT,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
    }

}
