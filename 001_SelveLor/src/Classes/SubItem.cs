/*
 * Stores hierarchical sub-items. Each Id is its parent's Id followed by a zero-padded child
 * number, and each row's ChRange sets the width its children use (4 by default). getNextIdOf picks
 * a free child Id for a parent; the parentid constructor and insert call it, so creating a child
 * queries the table first. Reads map SELECT * columns by position through FillValues. Queries
 * reuse MySQLClass.cmd1 or an optional caller-supplied command, and close their reader after use.
 * Writes return false on failure; the retrieve and list methods let database errors propagate.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;

namespace SelveLor.Classes
{
    public class SubItem
    {
        /// <summary>
        /// Id alone is the primary key, so every sub-item Id must be unique across all parents;
        /// ParentId is a plain column.
        /// </summary>
        public static string StrQuery =
            "CREATE TABLE IF NOT EXISTS SubItem " +
            "(" +
            "Id VARCHAR(30)," +
            "Barcode TEXT," +
            "ChRange INT," +
            "SType INT," +
            "height DOUBLE," +          //طول
            "weight DOUBLE," +          //عرض
            "area DOUBLE," +               //مساحة
            "NumRapta VARCHAR(50)," +
            "OpenClose INT," +                    //فتح وغلق
            "Thin INT," +   //رفيع

            "Note TEXT," +
            "ParentId VARCHAR(30)," +

            "PRIMARY KEY(Id)" +
            ") ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public string Id { get; set; }
        public string Barcode { get; set; }
        public int ChRange { get; set; }
        public int SType { get; set; }
        public double height { get; set; }
        public double weight { get; set; }
        public double area { get; set; }
        public string NumRapta { get; set; }
        public int OpenClose { get; set; }
        public int Thin { get; set; }

        public string Note { get; set; }
        public string ParentId { get; set; }
        /// <summary>
        /// Defaults are ChRange 4, SType 1 and empty strings for the text fields; the double fields
        /// keep 0.
        /// </summary>
        public SubItem()
        {
            Id = "";
            ChRange = 4;
            Barcode = NumRapta = Note = ParentId = "";
            SType = 1;
            OpenClose = Thin = 0;
        }
        
        /// <summary>
        /// Assigns Id at once through getNextIdOf, so it needs a working connection and runs
        /// queries on cmd1. SType is not set here and keeps the int default 0, which
        /// AllSubItemParent includes because it selects SType other than 1.
        /// </summary>
        public SubItem(string parentid)
        {
            Id = "";
            ChRange = 4;
            Barcode = NumRapta = Note = ParentId = "";
            OpenClose = Thin = 0;
            ParentId = parentid;
            Id = getNextIdOf(parentid);
        }
        
        public bool insert()
        {
            try
            {
                // A blank Id, for example from the parameterless constructor, is generated here
                // from ParentId.
                if (string.IsNullOrWhiteSpace(Id))
                    Id = getNextIdOf(ParentId);

                // An Id that already exists violates the primary key and comes back as false.
                MySQLClass.cmd1.CommandText = "INSERT INTO SubItem (Id,Barcode,ChRange,SType,height,weight,area,NumRapta,OpenClose,Thin,Note,ParentId) VALUES " +
                    "(@Id,@Barcode,@ChRange,@SType,@height,@weight,@area,@NumRapta,@OpenClose,@Thin,@Note,@ParentId);";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
                MySQLClass.cmd1.Parameters.AddWithValue("@Barcode", Barcode);
                MySQLClass.cmd1.Parameters.AddWithValue("@ChRange", ChRange);
                MySQLClass.cmd1.Parameters.AddWithValue("@SType", SType);
                MySQLClass.cmd1.Parameters.AddWithValue("@height", height);
                MySQLClass.cmd1.Parameters.AddWithValue("@weight", weight);
                MySQLClass.cmd1.Parameters.AddWithValue("@area", area);
                MySQLClass.cmd1.Parameters.AddWithValue("@NumRapta", NumRapta);
                MySQLClass.cmd1.Parameters.AddWithValue("@OpenClose", OpenClose);
                MySQLClass.cmd1.Parameters.AddWithValue("@Thin", Thin);
                MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note);
                MySQLClass.cmd1.Parameters.AddWithValue("@ParentId", ParentId);

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            { }
            return false;
        }
        /// <summary>
        /// Rewrites every column except Id for the row with this Id. Changing ParentId here moves
        /// the row under another parent without renumbering its Id.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = 
                    " UPDATE SubItem SET " +
                    " Barcode = @Barcode, " +
                    " ChRange = @ChRange, " +
                    " SType = @SType, " +
                    " height = @height, " +
                    " weight = @weight, " +
                    " area = @area, " +
                    " NumRapta = @NumRapta, " +
                    " OpenClose = @OpenClose, " +
                    " Thin = @Thin, " +
                    " Note = @Note, " +
                    " ParentId = @ParentId " +
                    " WHERE Id = @Id;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@Barcode", Barcode);
                MySQLClass.cmd1.Parameters.AddWithValue("@ChRange", ChRange);
                MySQLClass.cmd1.Parameters.AddWithValue("@SType", SType);
                MySQLClass.cmd1.Parameters.AddWithValue("@height", height);
                MySQLClass.cmd1.Parameters.AddWithValue("@weight", weight);
                MySQLClass.cmd1.Parameters.AddWithValue("@area", area);
                MySQLClass.cmd1.Parameters.AddWithValue("@NumRapta", NumRapta);
                MySQLClass.cmd1.Parameters.AddWithValue("@OpenClose", OpenClose);
                MySQLClass.cmd1.Parameters.AddWithValue("@Thin", Thin);
                MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note);
                MySQLClass.cmd1.Parameters.AddWithValue("@ParentId", ParentId);
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
                             
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            { }
            return false;
        }
        /// <summary>
        /// The bare catch turns any exception into false, not just MySqlException.
        /// </summary>
        public static bool delete(string id)
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                    " DELETE FROM SubItem " +
                    " WHERE id = @id;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@id", id);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            { }
            return false;
        }

        /// <summary>
        /// A null (default) cmd1 falls back to the shared MySQLClass.cmd1. Returns 0 when no row
        /// has the Id.
        /// </summary>
        public static double retreiveWeight(string ID, MySqlCommand cmd1 = default(MySqlCommand))
        {
            cmd1 = cmd1 == default ? MySQLClass.cmd1 : cmd1;
            double weight = 0;

            cmd1.CommandText = "SELECT weight FROM SubItem WHERE Id = @ID LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@ID", ID);
            MySqlDataReader reader = cmd1.ExecuteReader();

            if (reader.Read())
                weight = reader.GetDouble(0);
            reader.Close();

            return weight;
        }

        /// <summary>
        /// Returns null when no row has this Id; otherwise the row is mapped by FillValues.
        /// </summary>
        public static SubItem retreiveSubItem(string Id, MySqlCommand cmd1 = default(MySqlCommand))
        {
            cmd1 = cmd1 == default ? MySQLClass.cmd1 : cmd1;

            SubItem subitem = null;
            cmd1.CommandText = "SELECT * FROM SubItem WHERE Id = @Id;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@Id", Id);
            
             MySqlDataReader reader = cmd1.ExecuteReader();
            
            if (reader.Read())
            {
                subitem = FillValues(reader);
            }
            reader.Close();
            return subitem;
        }
       
        /// <summary>
        /// % and _ inside Barcode act as LIKE wildcards. Returns null when nothing matches.
        /// </summary>
        public static SubItem retreiveSubItemByBarcode(string Barcode, MySqlCommand cmd1 = default(MySqlCommand))
        {
            cmd1 = cmd1 == default ? MySQLClass.cmd1 : cmd1;

            SubItem subitem = null;
            // Matches on substring; a row whose barcode equals the text exactly is returned
            // before any row that only contains it.
            cmd1.CommandText = "SELECT * FROM SubItem WHERE Barcode like CONCAT('%', @Barcode, '%') ORDER BY Barcode = @Barcode DESC;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@Barcode", Barcode);
            MySqlDataReader reader = cmd1.ExecuteReader();
            if (reader.Read())
            {
                subitem = FillValues(reader);
            }
            reader.Close();
            return subitem;
        }

        /// <summary>
        /// Ids are strings, so ordering is lexicographic; within one ParentId, children of equal
        /// width still come out in numeric order.
        /// </summary>
        public static List<SubItem> AllSubItem()
        {
            List<SubItem> subitemList = new List<SubItem>();

            MySQLClass.cmd1.CommandText = "SELECT * FROM SubItem ORDER BY ParentId ASC, Id ASC;";

            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();

            while (reader.Read())
            {
                SubItem subitem = FillValues(reader);
               
                subitemList.Add(subitem);
            }
            reader.Close();
            return subitemList;
        }
        /// <summary>
        /// A null or blank parentid returns an empty list without touching the database.
        /// </summary>
        public static List<SubItem> AllSubItem(string parentid)
        {
            List<SubItem> subitemList = new List<SubItem>();
            if (string.IsNullOrWhiteSpace(parentid))
                return subitemList;

            MySQLClass.cmd1.CommandText = "SELECT * FROM SubItem where parentid = @parentid ORDER BY Id ASC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@parentid", parentid);

            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();

            while (reader.Read())
            {
                SubItem subitem = FillValues(reader);
                
                subitemList.Add(subitem);
            }
            reader.Close();
            return subitemList;
        }
        /// <summary>
        /// SType is compared with the string '1', which MySQL converts for the INT column, so every
        /// row whose SType is not 1, including 0, is returned.
        /// </summary>
        public static List<SubItem> AllSubItemParent()
        {
            List<SubItem> subitemList = new List<SubItem>();

            MySQLClass.cmd1.CommandText = "SELECT * FROM SubItem where SType != '1' ORDER BY Id ASC;";

            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();

            while (reader.Read())
            {
                SubItem subitem = FillValues(reader);

                subitemList.Add(subitem);
            }
            reader.Close();
            return subitemList;
        }

        /// <summary>
        /// Reads columns by position in the order of StrQuery's CREATE TABLE, so adding or
        /// reordering a column needs a matching change here.
        /// </summary>
        static SubItem FillValues(MySqlDataReader reader)
        {
            int i = 0;

            SubItem subitem = new SubItem();
            subitem.Id = reader.GetValue<string>(i++);
            subitem.Barcode = reader.GetValue<string>(i++);
            subitem.ChRange = reader.GetInt32(i++);
            subitem.SType = reader.GetInt32(i++);
            subitem.height = reader.GetDouble(i++);
            subitem.weight = reader.GetDouble(i++);
            subitem.area = reader.GetDouble(i++);
            subitem.NumRapta = reader.GetValue<string>(i++);
            subitem.OpenClose = reader.GetInt32(i++);
            subitem.Thin = reader.GetInt32(i++);
            subitem.Note = reader.GetValue<string>(i++);
            subitem.ParentId = reader.GetValue<string>(i++);

            return subitem;
        }
        
        /// <summary>
        /// Lists each referenced item once, through the join to items and the GROUP BY, with
        /// captioned id and name columns.
        /// </summary>
        public static DataTable GetDataTable()
        {
            MySQLClass.cmd1.CommandText = " SELECT it.itemid AS 'رقم الصنف',it.itemstring AS 'اسم الصنف' " +
                " FROM SubItem AS sit JOIN items AS it ON it.itemid = sit.refitemid " +
                " Group by refitemid;";

            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable dtresult = new DataTable();
            adapter.Fill(dtresult);

            return dtresult;
        }
        
        /// <summary>
        /// Works in two stages. First it builds the lowest possible child Id and walks the existing
        /// children in order, returning the first free number it finds. If the children run without
        /// a gap from that lowest Id, or the stage throws, SQL computes 1 + the largest child Id
        /// instead. Results are zero-padded to the child Id's width so that leading zeros in the
        /// parent's Id survive the numeric arithmetic.
        /// </summary>
        public static string getNextIdOf(string parentID)
        {
            //get longest preffix for this parent 
            
            string prefStr = "00000000000000000000000000000000000000000000000000000000000000000000000";
            
            long longestPrefix = 0;
            string nextIdStr = "";

            try
            {
                //because of hirarchy
                //elements divided with 4 chars
                int chrange = 4;
                // The root parent "0" uses 4; any other parent's width is parsed from what
                // Functions.GetVal returns for it.
                if (parentID != "0")
                    chrange = int.Parse(Functions.GetVal("Chrange", "subitem", "id", parentID));

                // Lowest child Id is parent + (chrange - 1) zeros + "1". Example: parent "0001"
                // with chrange 4 gives "00010001", and longestPrefix is 10001 because parsing
                // drops leading zeros. If parsing or Substring throws, longestPrefix stays 0.
                nextIdStr = parentID + prefStr.Substring(0, chrange - 1) + "1";
                longestPrefix = long.Parse(nextIdStr);
            }
            catch
            { }

            MySQLClass.cmd1.CommandText = "SELECT id FROM subitem where parentid = @parentID ORDER BY id ASC;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@parentID", parentID);
            
                       
            MySqlDataReader reader = null;

            try
            {
                reader = MySQLClass.cmd1.ExecuteReader();

                bool idIsFound = false;
                long lastIdFound = 0;

                // With no children lastIdFound stays 0, which differs from longestPrefix, so the
                // lowest child Id is chosen.
                if (reader.Read())
                {
                    lastIdFound = reader.GetInt64(0);
                }

                // If the first child is not the lowest Id, that lowest slot is free and is taken.
                if (longestPrefix != lastIdFound)
                {
                    idIsFound = true;
                    lastIdFound = longestPrefix;
                }
                else
                    while (reader.Read())
                    {
                        // A step larger than 1 marks a gap, and the number after the previous
                        // child is free. Example: children 10001, 10002, 10004 give 10003.
                        if (reader.GetInt64(0) - lastIdFound > 1)
                        {
                            idIsFound = true;
                            lastIdFound++;
                            break;
                        }
                        lastIdFound = reader.GetInt64(0);
                        // Tracks the last contiguous child's text; padding uses its width when no
                        // gap is found.
                        nextIdStr = reader.GetValue<string>(0);
                    }

                if (idIsFound)
                {
                    // Left-pads the number back to nextIdStr's width, so 10003 becomes "00010003".
                    // If the number is longer than that width, Substring throws, the catch
                    // swallows it, and the SQL stage runs.
                    nextIdStr = prefStr.Substring(0, nextIdStr.Length - lastIdFound.ToString().Length) + lastIdFound.ToString();
                    return nextIdStr;
                }
            }
            catch
            { }
            finally
            {
                // The reader must be closed before cmd1 runs the SQL stage on the same connection;
                // finally also runs after the early return.
                if (reader != null)
                    reader.Close();
            }
            
            // Computes 1 + the largest child Id. With no children, it uses 1 + parentID followed
            // by ChRange zeros taken from the parent's row. Casting through DECIMAL(30,0) does the
            // addition numerically and drops leading zeros: children up to 00010002 give 10003.
            MySQLClass.cmd1.CommandText =
                   "SELECT CAST( 1 + CAST( IFNULL( MAX( id ) ,  "
                       + "CONCAT(@parentID,(SELECT Repeat('0',ChRange) FROM subitem WHERE id = @parentID LIMIT 1)) ) AS DECIMAL(30,0) ) AS CHAR ) "
                       + "FROM subitem WHERE Parentid =  @parentID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@parentID", parentID);
            
            var next = Convert.ToString(MySQLClass.cmd1.ExecuteScalar());
            // next is zero-padded to the width of nextIdStr; if next is already as long or longer,
            // it is used as is.
            nextIdStr = next.PadLeft(nextIdStr.Length, '0');
            return nextIdStr;
        }
    }

}
