/*
 * Maps rows of the itemshoesnew table (barcode, colour, size and a parent item reference) to and
 * from ItemShoesNew objects. Every method runs its SQL through the single shared MySQLClass.cmd1
 * command and overwrites its text and parameters, so calls must not overlap. Writes return a
 * boolean and turn a MySqlException into false. The static reader returns all shoe rows for one
 * RefItemId.
 */
using SelveLor.Classes.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;

namespace SelveLor.Classes
{
    public class ItemShoesNew
    {
        public long ID { get; set; }
        public string Barcode { get; set; }
        public int Color { get; set; }
        public int Size { get; set; }

        public string RefItemId { get; set; }
        /// <summary>
        /// Starts with empty strings so the insert and lookup parameters never bind null. Color,
        /// Size and ID stay 0 until they are set or insert fills ID.
        /// </summary>
        public ItemShoesNew()
        {
            this.Barcode = "";
            this.Size = 0;
            this.RefItemId = "";
        }

        /// <summary>
        /// Sends the INSERT and SELECT LAST_INSERT_ID() as one batch, so ExecuteScalar returns the
        /// new key, which is stored in ID. On a MySqlException, ID keeps its old value and false is
        /// returned.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "INSERT INTO itemshoesnew(Barcode,Color,Size,RefItemId) VALUES (@Barcode,'" + this.Color.ToString() + "','" + this.Size.ToString() + "',@RefItemId);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.AddWithValue("@Barcode", this.Barcode ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", this.RefItemId ?? "");
                this.ID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Rewrites Barcode, Color and Size of the row whose Id equals ID. RefItemId is not
        /// written, and a call that matches no row still returns true.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "UPDATE itemshoesnew SET Barcode = @Barcode, Color = '" + this.Color.ToString() + "', Size = '" + this.Size.ToString() + "' WHERE Id = '" + this.ID.ToString() + "' ";
                MySQLClass.cmd1.Parameters.AddWithValue("@Barcode", this.Barcode ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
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
                MySQLClass.cmd1.CommandText = "Delete from itemshoesnew WHERE Id = '" + this.ID.ToString() + "'; ";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Null is bound as an empty string, so both null and the default return rows whose
        /// RefItemId is empty. Columns are read by position (0 Id, 1 Barcode, 2 Color, 3 Size, 4
        /// RefItemId), so the table's column order must match. A MySqlException returns whatever
        /// rows were read before it, possibly none.
        /// </summary>
        public static List<ItemShoesNew> retreiveItemShoesNew(string RefItemId = "")
        {
            List<ItemShoesNew> n = new List<ItemShoesNew>();
            MySqlDataReader r = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SELECT * FROM itemshoesnew WHERE RefItemId = @RefItemId ORDER BY id;";
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");
                r = MySQLClass.cmd1.ExecuteReader();
                while (r.Read())
                {
                    ItemShoesNew s = new ItemShoesNew();
                    s.Barcode = r.GetValue<string>(1);
                    s.Color = r.GetInt32(2);
                    s.Size = r.GetInt32(3);
                    s.RefItemId = r.GetValue<string>(4);
                    s.ID = r.GetInt64(0);
                    n.Add(s);
                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (r != null)
                    r.Close();
            }
            return n;
        }
    }

}
