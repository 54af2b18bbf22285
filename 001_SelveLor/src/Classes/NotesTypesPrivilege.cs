/*
 * Keeps pairs of note type and user in the notestypesprivilege table. insert adds one pair, delete
 * removes rows matching both values, and AllNotesTypes reads every pair. All three use the shared
 * MySQLClass.cmd1 and write the ids into the SQL text rather than binding them.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;

namespace SelveLor.Classes
{
    public class NotesTypesPrivilege
    {
        public long NotesTypesID { get; set; }
        public int UserId { get; set; }

        public NotesTypesPrivilege()
        {
            NotesTypesID = 0;
            UserId = 0;

        }

        public bool insert()
        {
            try
            {
                // Both ids come from numeric properties and are written as quoted text.
                MySQLClass.cmd1.CommandText = "INSERT INTO notestypesprivilege (NotesTypesID,UserId) VALUES ('" + NotesTypesID.ToString() + "','" + UserId.ToString() + "');";

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException myException)
            {
                return false;
            }
        }

        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM notestypesprivilege where NotesTypesID = '" + NotesTypesID.ToString() + "' and userid = '" + UserId.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                // Unlike insert, any exception here gives false, not only a MySqlException.
                return false;
            }
        }

        public static List<NotesTypesPrivilege> AllNotesTypes()
        {
            List<NotesTypesPrivilege> retrievedNotesTypes = new List<NotesTypesPrivilege>();

            MySQLClass.cmd1.CommandText = "SELECT * FROM  notestypesprivilege;";

            MySql.Data.MySqlClient.MySqlDataReader myreader = MySQLClass.cmd1.ExecuteReader();

            while (myreader.Read())
            {
                NotesTypesPrivilege TempRecord;
                TempRecord = new NotesTypesPrivilege();

                // The first column is read as a 64-bit note type id and the second as a 32-bit
                // user id, matching the property types.
                TempRecord.NotesTypesID = myreader.GetInt64(0);
                TempRecord.UserId = myreader.GetInt32(1);

                retrievedNotesTypes.Add(TempRecord);
            }
            myreader.Close();
            return retrievedNotesTypes;
        }
    }
}
