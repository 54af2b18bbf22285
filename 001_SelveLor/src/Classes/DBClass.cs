/*
 * Looks up, in MySQL's INFORMATION_SCHEMA, which tables of the schema named by
 * GlobalVars.theDBName contain certain column names, using the shared command MySQLClass.cmd1.
 * ListTableName turns each table and column pair it finds into the text of an UPDATE statement.
 * ListTableNameList returns the pairs themselves. Both methods overwrite cmd1's text and
 * parameters and close their reader before returning.
 */
using SelveLor.Classes.Database;
using System;
using System.Collections.Generic;

namespace SelveLor.Classes
{
    public class DBClass
    {
        public static string ListTableName()
        {
            // DISTINCT collapses repeated table and column pairs, and ORDER BY groups the rows by
            // column name, so tables with ItemId come before those with theitemid.
            MySQLClass.cmd1.CommandText = $" SELECT DISTINCT TABLE_NAME,COLUMN_NAME " +
                                          $" FROM INFORMATION_SCHEMA.COLUMNS " +
                                          $" WHERE COLUMN_NAME IN('ItemId','theitemid') " +
                                          $" AND TABLE_SCHEMA = @SchemaName " +
                                          $" ORDER BY COLUMN_NAME;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@SchemaName", GlobalVars.theDBName);

            var Reader = MySQLClass.cmd1.ExecuteReader();

            var strUpdStat = "";
            while (Reader.Read())
            {
                // Each row adds one line: for a table orders with column ItemId it adds UPDATE
                // orders set ItemId = 'XXXNew'  WHERE ItemId = 'XXXOld'; and a newline. When the
                // query finds no rows, the result is an empty string.
                strUpdStat += "UPDATE " + Reader.GetValue<string>(0) +  $" set " +
                              Reader.GetValue<string>(1) +  $" = 'XXXNew'  WHERE " +
                              Reader.GetValue<string>(1) +  $" = 'XXXOld';" + Environment.NewLine;

            }
            Reader.Close();
            return strUpdStat;
        }

        /// <summary>
        /// ColumnNames is pasted into IN(...) exactly as given, so it must already be a
        /// comma-separated list of single-quoted names, like the default.
        /// </summary>
        public static List<Tuple<string, string>> ListTableNameList(string ColumnNames = "'ItemId','theitemid','ItemParent','ItemsRoot','ResourceItem','notef3','notef9'")
        {

            var lst = new List<Tuple<string,string>>();

            MySQLClass.cmd1.CommandText = $" SELECT DISTINCT TABLE_NAME,COLUMN_NAME " +
                                          $" FROM INFORMATION_SCHEMA.COLUMNS " +
                                          $" WHERE COLUMN_NAME IN({ColumnNames}) " +
                                          $" AND TABLE_SCHEMA = @SchemaName " +
                                          $" ORDER BY COLUMN_NAME;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@SchemaName", GlobalVars.theDBName);

            var Reader = MySQLClass.cmd1.ExecuteReader();

            while (Reader.Read())
            {
               lst.Add(new Tuple<string, string>(Reader.GetValue<string>(0), Reader.GetValue<string>(1)));
            }
            // This pair is added after the query rows whatever the query finds, so the list is
            // never empty and the words entry always comes last.
            lst.Add(new Tuple<string, string>("words", "WordId"));

            Reader.Close();
            return lst;
        }
    }
}
