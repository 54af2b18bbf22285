using MySql.Data.MySqlClient;
using System.Data;


namespace AlveTro.Classes
{
    public class SystemOptions
    {
        /// <summary>
        /// Returns an empty string when no row matches or the query throws, so a caller cannot tell
        /// a missing option from an empty one.
        /// </summary>
        public static string getsystemoption(string stroption)
        {
            // This uses the shared command object, so its text and parameters are replaced on
            // every call.
            AlveTro.cmdtemp.CommandText = "SELECT optionval FROM systemoptions where optiondesc = @optiondesc;";
            AlveTro.cmdtemp.Parameters.Clear();
            AlveTro.cmdtemp.Parameters.AddWithValue("@optiondesc", stroption);
            string result = "";
            MySqlDataReader readertemp = null;

            try
            {
                readertemp = AlveTro.cmdtemp.ExecuteReader();
                if (readertemp.Read()) { result = readertemp.GetString(0); }
            }
            catch { }

            finally { if (readertemp != null) readertemp.Close(); }


            return result;
        }
        public static long ForTouchOrderStoreOneOption(string OpDesc)
        {
            MySqlDataReader readertemp = null;
            long NO = 0;

            try
            {
                // The update runs first and records the new value for this connection, so the select
                // reads the value after this call's own increment. For example, a stored value of 41 returns 42.
                AlveTro.cmdtemp.CommandText = "Update systemoptions set OptionVal = LAST_INSERT_ID(OptionVal + 1) where optionDesc = @optiondesc;" +
                "Select CAST(IF(ROW_COUNT() > 0, LAST_INSERT_ID(), 0) AS SIGNED);";
                AlveTro.cmdtemp.Parameters.Clear();
                AlveTro.cmdtemp.Parameters.AddWithValue("@optiondesc", OpDesc);

                readertemp = AlveTro.cmdtemp.ExecuteReader();
                if (readertemp.Read()) NO = readertemp.GetInt64(0);

            }
            finally { if (readertemp != null) readertemp.Close(); }


            // Returns 0 when no row matches; a failed query reaches the caller, which gets no number.
            return NO;
        }

    }//SystemOptions

}//namespace
