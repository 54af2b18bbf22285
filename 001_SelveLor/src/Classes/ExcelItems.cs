/*
 * Holds one row of the excelitems table as nine text fields and moves rows between that table and
 * objects through the shared Database.MySQLClass.cmd1 command. insert adds one row built from an
 * instance's fields. delete empties the whole table, whatever the instance holds. AllExcelItems
 * reads every row back as a list.
 */
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;

namespace SelveLor.Classes
{
    public class ExcelItems
    {
 

        /// <summary>
        /// Every field is a string, including the price and quantity fields, so values are stored
        /// exactly as they were set.
        /// </summary>
        public string itembarcode { get; set; }
        public string itemname { get; set; }
        public string itemtype { get; set; }
        public string itemparent { get; set; }
        public string itemsell { get; set; }
        public string itembuy { get; set; }
        public string itemquantity { get; set; }
        public string itemchrange { get; set; }
        public string itemengname { get; set; }
   

        /// <summary>
        /// Every field starts as an empty string, so a field the caller never set is inserted as ''
        /// rather than null.
        /// </summary>
        public ExcelItems()
        {
            itembarcode = "";
            itemname = "";
            itemtype = "";
            itemparent = "";
            itemsell = "";
            itembuy = "";
            itemquantity = "";
            itemchrange = "";
            itemengname = "";
        }

        public bool insert()
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText =
                    " INSERT INTO excelitems (itembarcode,itemname,itemtype,itemparent,itemsell,itembuy,itemquantity,itemchrange,itemengname) VALUES " +

                    "(?itembarcode, " +
                    "?itemname, " +
                    "?itemtype, " +
                    "?itemparent, " +
                    "?itemsell, " +
                    "?itembuy, " +
                    "?itemquantity, " +
                    "?itemchrange, " +
                    "?itemengname);"
                    ;
                // Parameters left on the shared command by the previous statement are cleared
                // before these nine are bound.
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itembarcode", itembarcode));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemname", itemname));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemtype", itemtype));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemparent", itemparent));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemsell", itemsell));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itembuy", itembuy));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemquantity", itemquantity));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemchrange", itemchrange));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemengname", itemengname));
                // No key is read back, so an instance has no link to the row it wrote.
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        public bool delete()
        {
            try
            {
                // Takes no key: every row in excelitems is removed on each call.
                Database.MySQLClass.cmd1.CommandText = "DELETE FROM excelitems;";
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        public static List<ExcelItems> AllExcelItems()
        {
            var temp = new List<ExcelItems>();
            // The statement has no placeholders, so parameters left on cmd1 from earlier calls are
            // not cleared here.
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM excelitems;";
            MySqlDataReader thisReader = Database.MySQLClass.cmd1.ExecuteReader();

            while (thisReader.Read())
            {
                var x = new ExcelItems();
                // Columns are read by position 0 to 8, so they must follow the table's column
                // order, with itembarcode first and itemengname last.
                x.itembarcode = Database.DataReaderExtensions.GetValue<string>(thisReader, 0);
                x.itemname = Database.DataReaderExtensions.GetValue<string>(thisReader, 1);
                x.itemtype = Database.DataReaderExtensions.GetValue<string>(thisReader, 2);
                x.itemparent = Database.DataReaderExtensions.GetValue<string>(thisReader, 3);
                x.itemsell = Database.DataReaderExtensions.GetValue<string>(thisReader, 4);
                x.itembuy= Database.DataReaderExtensions.GetValue<string>(thisReader, 5);
                x.itemquantity= Database.DataReaderExtensions.GetValue<string>(thisReader, 6);
                x.itemchrange = Database.DataReaderExtensions.GetValue<string>(thisReader, 7);
                x.itemengname = Database.DataReaderExtensions.GetValue<string>(thisReader, 8);

                temp.Add(x);
            }
            // Closed so that the next command on the same connection can run.
            thisReader.Close();
            return temp;
        }
    }
}
