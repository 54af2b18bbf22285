/*
 * Records user actions in the userslog table and reads them back, and also carries helpers that
 * turn objects into and out of a delimited text form. Log reads and writes go through
 * MySQLClass.CmdLog, while ListColName uses MySQLClass.cmd1; each call clears parameters and
 * replaces the command text first. insert and update do nothing and return false when the
 * connection type is "online". GetClassMemberData writes name|value pairs separated by SEPD2 and
 * closed by SEPR2, and retreiveData reads that layout back into an Orders object with its
 * OrdersDet lines, converting each value through IsNumericType.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class UsersLog : ICloneable
    {
        public Int64 Id { get; set; }
        public int UserId { get; set; }
        public DateTime TDate { get; set; }
        public String Action { get; set; }
        public string OPName { get; set; }
        public string Title { get; set; }
        public Int64 refid { get; set; }
        public string LType { get; set; }
        public string LData { get; set; }
        public string LNote { get; set; }
        /// <summary>
        /// Taken from Vars.MacAddress when the object is created; retreiveUsersLog overwrites it
        /// with the stored value.
        /// </summary>
        public string Mac = Vars.MacAddress;

        /// <summary>
        /// UserId starts at 1 and TDate at creation time; Id stays 0 until insert or
        /// retreiveUsersLog sets it.
        /// </summary>
        public UsersLog()
        {
            UserId = 1;
            TDate = DateTime.Now;
            Action = "";
            OPName = "";
            Title = "";
            refid = 0;
            LType = "";
            LData = "";
            LNote = "";
        }

        /// <summary>
        /// MemberwiseClone copies every field; since all are value types or strings, changing a
        /// field on the copy leaves the original as it was.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Any exception, not only a MySqlException as in update, turns into a false return.
        /// </summary>
        public Boolean insert()
        {
            try
            {
                // With an "online" connection no log row is written and false comes back, the same
                // result as a failure.
                if (Database.GlobalVars.theConnType == "online")
                    return false;

                MySQLClass.CmdLog.Parameters.Clear();
                MySQLClass.CmdLog.CommandText = " INSERT INTO userslog (userid,Mac,tdate,action,opname,title,refid,ltype,ldata,lnote) VALUES (@UserId, @Mac, @TDate, @Action, @OPName, @Title, @refid, @LType, @LData, @LNote);";
                // The appended SELECT LAST_INSERT_ID() makes ExecuteScalar return the new row's
                // key, which becomes Id and is what InsertMonitorDetails later writes.
                MySQLClass.CmdLog.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.CmdLog.Parameters.AddWithValue("@UserId", UserId.ToString());
                MySQLClass.CmdLog.Parameters.AddWithValue("@Mac", Mac ?? "");
                // TDate keeps its time here through DateTimeFormat, unlike the date-only value
                // Taoria writes.
                MySQLClass.CmdLog.Parameters.AddWithValue("@TDate", TDate.ToString(GlobalVars.DateTimeFormat));
                MySQLClass.CmdLog.Parameters.AddWithValue("@Action", Action ?? "");
                MySQLClass.CmdLog.Parameters.AddWithValue("@OPName", OPName ?? "");
                MySQLClass.CmdLog.Parameters.AddWithValue("@Title", Title ?? "");
                MySQLClass.CmdLog.Parameters.AddWithValue("@refid", refid.ToString());
                MySQLClass.CmdLog.Parameters.AddWithValue("@LType", LType ?? "");
                MySQLClass.CmdLog.Parameters.AddWithValue("@LData", LData ?? "");
                MySQLClass.CmdLog.Parameters.AddWithValue("@LNote", LNote ?? "");
                this.Id = Convert.ToInt64(MySQLClass.CmdLog.ExecuteScalar());
                return true;
            }
            catch (System.Exception)
            {
            }
            return false;
        }

        public Boolean update()
        {
            try
            {
                if (Database.GlobalVars.theConnType == "online")
                    return false;
                MySQLClass.CmdLog.Parameters.Clear();
                MySQLClass.CmdLog.CommandText = " UPDATE userslog SET " +
                                    " UserId = @UserId, " +
                                    " Mac = @Mac, " +
                                    " TDate = @TDate, " +
                                    " Action = @Action, " +
                                    " OPName = @OPName, " +
                                    " Title = @Title, " +
                                    " refid = @refid, " +
                                    " LType = @LType, " +
                                    " LData = @LData, " +
                                    " LNote = @LNote " +
                                    " WHERE Id = @Id;";
                MySQLClass.CmdLog.Parameters.AddWithValue("@UserId", UserId.ToString());
                MySQLClass.CmdLog.Parameters.AddWithValue("@Mac", Mac ?? "");
                MySQLClass.CmdLog.Parameters.AddWithValue("@TDate", TDate.ToString(GlobalVars.DateTimeFormat));
                MySQLClass.CmdLog.Parameters.AddWithValue("@Action", Action ?? "");
                MySQLClass.CmdLog.Parameters.AddWithValue("@OPName", OPName ?? "");
                MySQLClass.CmdLog.Parameters.AddWithValue("@Title", Title ?? "");
                MySQLClass.CmdLog.Parameters.AddWithValue("@refid", refid.ToString());
                MySQLClass.CmdLog.Parameters.AddWithValue("@LType", LType ?? "");
                MySQLClass.CmdLog.Parameters.AddWithValue("@LData", LData ?? "");
                MySQLClass.CmdLog.Parameters.AddWithValue("@LNote", LNote ?? "");
                MySQLClass.CmdLog.Parameters.AddWithValue("@Id", this.Id.ToString());

                MySQLClass.CmdLog.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Writes a logmonitor row pairing this log's Id with UserId, so it belongs after a
        /// successful insert; before that Id is 0. Exceptions are not caught and reach the caller.
        /// </summary>
        public void InsertMonitorDetails()
        {
            MySQLClass.CmdLog.CommandText = "";
            MySQLClass.CmdLog.CommandText += " Insert Into logmonitor Values ('" + this.Id.ToString() + "','" + this.UserId.ToString() + "'); ";
            if (!string.IsNullOrWhiteSpace(MySQLClass.CmdLog.CommandText))
                MySQLClass.CmdLog.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads the row by position in the order id, userid, mac, tdate, action, opname, title,
        /// refid, ltype, ldata, lnote. Only title, refid and ldata are checked for NULL, becoming
        /// an empty string or 0; with no match the object keeps its values.
        /// </summary>
        public void retreiveUsersLog(string Id)
        {
            MySQLClass.CmdLog.Parameters.Clear();
            MySQLClass.CmdLog.CommandText = ("SELECT * FROM userslog WHERE Id = @Id LIMIT 1;");
            MySQLClass.CmdLog.Parameters.AddWithValue("@Id", Id);
            MySqlDataReader theReader = MySQLClass.CmdLog.ExecuteReader();
            if (theReader.Read())
            {
                this.Id = theReader.GetInt64(0);
                this.UserId = theReader.GetInt32(1);
                this.Mac = theReader.GetString(2);
                this.TDate = theReader.GetDateTime(3);
                this.Action = theReader.GetValue<String>(4);
                this.OPName = theReader.GetValue<String>(5);
                this.Title = (theReader.IsDBNull(6) ? "" : theReader.GetValue<string>(6));
                this.refid = (theReader.IsDBNull(7) ? 0 : theReader.GetInt64(7));
                this.LType = (theReader.GetValue<String>(8));
                this.LData = (theReader.IsDBNull(9) ? "" : theReader.GetValue<String>(9));
                this.LNote = (theReader.GetValue<String>(10));
            }
            theReader.Close();
        }

        //To check if log exist in UsersLog Table
        public static bool AndroidCheckRedunduncy(string data)
        {
            MySqlDataReader thereader = null;
            MySQLClass.CmdLog.Parameters.Clear();
            MySQLClass.CmdLog.CommandText = "SELECT id FROM userslog WHERE  opname LIKE @data ;";
            // The % on both sides lets data match anywhere inside opname, so true means at least
            // one log's opname contains it; no rows or any error gives false.
            MySQLClass.CmdLog.Parameters.AddWithValue("@data", "%" + data + "%");
            try
            {
                thereader = MySQLClass.CmdLog.ExecuteReader();

                if (thereader.Read())
                {
                    return true;

                }

            }
            catch (System.Exception)
            {
            }
            finally
            {
                
                // Runs also after the early return of true, so once opened the reader is closed on
                // every path.
                if (thereader != null)
                {

                    thereader.Close();
                }
            }
            return false;
        }


        /// <summary>
        /// Lists one user's logs with tdate between from and to, both ends included, oldest first.
        /// The comparison uses the full datetime, so a bound given as a bare date stands for
        /// midnight of that day. Date and time come out as two formatted columns, while ltype and
        /// ldata keep their raw names.
        /// </summary>
        public static DataTable UsersLogAll(string UserId, string from, string to)
        {
            MySQLClass.CmdLog.Parameters.Clear();
            MySQLClass.CmdLog.CommandText = "SELECT Id AS 'الرقم',title AS 'الحركة',DATE_FORMAT(tdate,'%Y-%m-%d') AS 'التاريخ',DATE_FORMAT(tdate,'%T') AS 'الوقت',ltype,ldata " +
                                                " FROM userslog " +
                                                " WHERE tDATE BETWEEN @from AND @to " +
                                                " AND UserId = @UserId" +
                                                " ORDER BY tdate;";
            MySQLClass.CmdLog.Parameters.AddWithValue("@from", from);
            MySQLClass.CmdLog.Parameters.AddWithValue("@to", to);
            MySQLClass.CmdLog.Parameters.AddWithValue("@UserId", UserId);
            DataTable Table = new DataTable();
            MySqlDataAdapter MyDataReader = new MySqlDataAdapter(MySQLClass.CmdLog);
            MyDataReader.Fill(Table);
            return Table;
        }

        /// <summary>
        /// Rebuilds an Orders object from the layout GetClassMemberData writes: records split on
        /// SEPR2, the first holding the order's own fields and each later non-empty one becoming a
        /// new OrdersDet line; fields split on SEPD2, each a name|value pair. Names match
        /// properties case-insensitively, and each name must match a property and carry a value
        /// after the bar. For an Int32 property named Qty, the record "qty|5" + SEPD2 + SEPR2 sets
        /// it to 5; the empty piece after the last SEPD2 and the empty record after SEPR2 are
        /// skipped.
        /// </summary>
        public static object retreiveData(string str)
        {
            Orders obj = new Orders();
            String[] FullStr = str.Split(GlobalVars.SEPR2);
            String[] MstFields = FullStr[0].Split(GlobalVars.SEPD2);
            String[] data = null;
            var thisprops = obj.GetType().GetProperties().ToList();
            for (int i = 0; i < MstFields.Length; i++)
            {
                data = MstFields[i].Split('|');
                if (data[0].Trim() == "")
                    continue;
                PropertyInfo prop = thisprops.FirstOrDefault(it => it.Name.ToLower() == data[0].ToLower());
                prop.SetValue(obj, IsNumericType(prop.PropertyType, data[1]), null);
            }
            for (int x = 1; x < FullStr.Length; x++)
            {
                if (FullStr[x] == "")
                    continue;
                obj.OrderDetailList.Add(new OrdersDet());
                // The property list is read from the first detail line, while the values below are
                // set on the last line, the one just added.
                thisprops = obj.OrderDetailList[0].GetType().GetProperties().ToList();
                String[] DetFields = FullStr[x].Trim().Split(GlobalVars.SEPD2);
                for (int y = 0; y < DetFields.Length; y++)
                {
                    data = DetFields[y].Split('|');
                    if (data[0].Trim() == "")
                        continue;
                    PropertyInfo prop = thisprops.FirstOrDefault(it => it.Name.ToLower() == data[0].ToLower());
                    prop.SetValue(obj.OrderDetailList[obj.OrderDetailList.Count - 1], IsNumericType(prop.PropertyType, data[1]), null);
                }
            }
            return obj;
        }

        /// <summary>
        /// Converts text to a value of the property's type. A value that fails to parse becomes the
        /// type default: 0, or DateTime.MinValue. There is no "Float" type name in .NET, so only
        /// Double reaches that branch.
        /// </summary>
        public static object IsNumericType(Type tt, String o)
        {
            // Matching is on Type.Name, the short name, so a nullable property (named Nullable`1)
            // or any type not listed falls to default and receives the raw text. These TryParse
            // overloads use the current culture, so a decimal separator in o must match it.
            switch (tt.Name)
            {
                case "Int16":
                    Int16 idd;
                    Int16.TryParse(o, out idd);
                    return idd;
                case "Int32":
                    int iid;
                    int.TryParse(o, out iid);
                    return iid;
                case "Int64":
                    Int64 id;
                    Int64.TryParse(o, out id);
                    return id;
                case "Decimal":
                    decimal dm;
                    decimal.TryParse(o, out dm);
                    return dm;
                case "Float":
                case "Double":
                    double dd;
                    double.TryParse(o, out dd);
                    return dd;
                case "DateTime":
                    DateTime dtt;
                    DateTime.TryParse(o, out dtt);
                    return dtt;
                case "Single":
                    float ff;
                    float.TryParse(o, out ff);
                    return ff;
                default:
                    return o;
            }
        }

        /// <summary>
        /// get data from any class using its property name
        /// </summary>
        public string GetClassMemberData<T>(T MyClass, List<string> fieldnames) where T : class
        {
            string data = "";
            Object value;
            var thisprops = MyClass.GetType().GetProperties().ToList();
            for (int i = 0; i < fieldnames.Count; i++)
            {
                // The lookup ignores case; a name with no property and a property holding null
                // both give an empty value, so every requested name appears in the output.
                var prop = thisprops.FirstOrDefault(it => it.Name.ToLower() == fieldnames[i].ToLower());
                if (prop != null)
                    value = prop.GetValue(MyClass, null);
                else
                    value = "";
                // The name is written as passed, not with the property's casing, which
                // retreiveData accepts because it also ignores case. E.g. ["qty"] with Qty holding
                // 5 gives "qty|5" + SEPD2, and SEPR2 then closes the record.
                data += (fieldnames[i] + "|" + (value ?? "") + GlobalVars.SEPD2);
            }

            data += GlobalVars.SEPR2;
            return data;
        }
        /// <summary>
        /// this used to check the column names of database for any class
        /// </summary>
        public List<String> ListColName(string ClassName)
        {
            List<String> list1 = new List<string>();

            // INFORMATION_SCHEMA.COLUMNS is filtered only by TABLE_NAME, so columns of a
            // same-named table in any schema the connection can see are included.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = " SELECT COLUMN_NAME " +
                                          " FROM INFORMATION_SCHEMA.COLUMNS " +
                                          " WHERE TABLE_NAME = @ClassName;";
            MySQLClass.cmd1.Parameters.AddWithValue("@ClassName", ClassName);
            MySqlDataReader thereader = MySQLClass.cmd1.ExecuteReader();
            while (thereader.Read())
            {
                list1.Add((thereader.GetValue<String>(0)));
            }

            thereader.Close();
            return list1;
        }


        /// <summary>
        /// to retrieve id,tdate
        /// </summary>
        public static string ListEdit(string id)
        {
            MySQLClass.CmdLog.Parameters.Clear();
            MySQLClass.CmdLog.CommandText = " SELECT id,tdate FROM userslog " +
                                              " WHERE title LIKE @id;";
            // The pattern "% " + id matches titles ending in a space followed by exactly id: id 15
            // matches "... 15" but not "... 115", since the character before 15 there is 1, not a
            // space.
            MySQLClass.CmdLog.Parameters.AddWithValue("@id", "% " + id);
            MySqlDataReader thereader = null;
            String ss = "";
            try
            {
                thereader = MySQLClass.CmdLog.ExecuteReader();
                
                while (thereader.Read())
                {
                    // Each match adds "id ** tdate" and a newline; an error stops the loop and the
                    // text gathered so far is returned, empty if nothing was read.
                    ss += thereader.GetValue<String>(0) + " ** " +thereader.GetValue<String>(1) +  System.Environment.NewLine;
                }
            }
           
            catch
            {
            }
            finally
            {
              
                if (thereader != null)
                {

                    thereader.Close();
                }
            }

            return ss;
        }
    }
}
