/*
 * Links employees to invoices or to notes with a points value, stored in the InvoiceEmployee table
 * through the shared command MySQLClass.cmd1. A row points at an invoice through theInvoiceId or
 * at a note through NoteId, and AllEmployeeConnect picks which link to follow by whether NoteId is
 * blank. insert and update write the current properties, and insert stores the generated id back
 * into Id. AllEmployeeConnect appends the linked employees to a grid. AllEmployeeInvoiceDt and
 * AllEmployeeNotesDt build per-employee report tables over a date range.
 */
using SelveLor.Classes.Database;
using System;
using System.Data;
using System.Windows.Forms;

namespace SelveLor.Classes
{
    public class InvoiceEmployee
    {


        #region Attributes

        public long Id { get; set; }
        public string theEmpID { get; set; }
        public long theInvoiceId { get; set; }
        public double Points { get; set; }
        public string NoteId { get; set; }

        #endregion

        #region Constractors
        /// <summary>
        /// The defaults are zero and empty strings. An empty NoteId is what AllEmployeeConnect
        /// treats as an invoice link.
        /// </summary>
        public InvoiceEmployee()
        {
            this.theInvoiceId = 0;
            this.Points = 0;
            this.theEmpID = "";
            this.NoteId = "";
        }
        #endregion

        #region Methods

        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@theEmpID", theEmpID);
                MySQLClass.cmd1.Parameters.AddWithValue("@NoteId", NoteId);
                // Points and theInvoiceId are spliced in as text; Points is formatted with the
                // invariant culture so MySQL always receives a dot decimal separator.
                MySQLClass.cmd1.CommandText = "INSERT INTO InvoiceEmployee(theEmpID,NoteId,Points,theInvoiceId) VALUES (@theEmpID,@NoteId,'" + Points.ToString(System.Globalization.CultureInfo.InvariantCulture) + "','" + theInvoiceId.ToString() + "');";
                // LAST_INSERT_ID() in the same batch returns the auto-increment id of the row just
                // inserted. ExecuteScalar reads it because the INSERT yields no result set.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // Id is set only on success; any exception returns false and leaves Id unchanged.
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch
            {
                return false;
            }
        }
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@theEmpID", this.theEmpID);
                MySQLClass.cmd1.Parameters.AddWithValue("@NoteId", this.NoteId);
                // All four data columns are overwritten for the row whose Id matches. When no row
                // matches, nothing changes and the method still returns true.
                MySQLClass.cmd1.CommandText =
                    @"UPDATE InvoiceEmployee SET " + Environment.NewLine +
                    "theEmpID = @theEmpID ," + Environment.NewLine +
                    "NoteId = @NoteId," + Environment.NewLine +
                    "Points = '{0}',".Fmt(this.Points) + Environment.NewLine +
                    "theInvoiceId = '{0}'".Fmt(this.theInvoiceId) + Environment.NewLine +
                    "WHERE Id = '{0}';".Fmt(this.Id);

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch 
            {
                return false;
            }
        }
        public static bool Delete(string ID)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ID", ID);
                // Removing an id that does not exist still returns true.
                MySQLClass.cmd1.CommandText = " Delete From invoiceemployee  WHERE id = @ID; ";
                MySQLClass.cmd1.ExecuteNonQuery();
            return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// New rows are added to the end of the grid after any rows already in it. Each row carries
        /// the link id, the employee id and the employee name, in descending link-id order. The
        /// grid's first three columns receive these values.
        /// </summary>
        public static void AllEmployeeConnect(DataGridView dgv,string InvId,string NoteId,bool  Archive = false)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@InvId", InvId);
            MySQLClass.cmd1.Parameters.AddWithValue("@NoteId", NoteId);
            // A blank or whitespace-only NoteId filters on theInvoiceId = InvId; otherwise it
            // filters on NoteId and InvId is not used. For example, NoteId " " with InvId "12"
            // lists the employees linked to invoice 12.
            MySQLClass.cmd1.CommandText = "SELECT invEmp.id,invEmp.theempid,emp.employeestring " + Environment.NewLine +
                                          "FROM invoiceemployee as invEmp " + Environment.NewLine +
                                          "JOIN Employees as emp ON emp.employeeid = invEmp.theempid " + Environment.NewLine +
                                          "WHERE " + (string.IsNullOrWhiteSpace(NoteId) ? " theInvoiceId = @InvId " : " NoteId = @NoteId ") +
                                          "  ORDER BY id DESC;";

            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            
                // The query runs outside the try block, so a failing query reaches the caller. A
                // failure while reading rows is swallowed and leaves the grid partly filled.
                Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                while (Reader.Read())
                {
                    dgv.Rows.Add(new object[] {
                Reader.GetValue<string>(0),
                Reader.GetValue<string>(1),
                Reader.GetValue<string>(2)  });
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closing the reader frees the shared connection so the next command on cmd1 can
                // run.
                Reader?.Close();
            }

        }
        /// <summary>
        /// The dates are compared through DATE(), so both ends count as whole days. A storeid of ""
        /// or "-1" skips the store join; any other value keeps only invoices with at least one line
        /// in that store.
        /// </summary>
        public static DataTable AllEmployeeInvoiceDt(string date1, string date2, string storeid = "")
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@date1", date1);
            MySQLClass.cmd1.Parameters.AddWithValue("@date2", date2);
            MySQLClass.cmd1.Parameters.AddWithValue("@storeid", storeid);
            // The innermost query pairs each link with its employee and its invoice in the date
            // range. The middle query adds each money detail's moneyid for that invoice. The outer
            // query keeps money rows whose type contains "Invoice", then groups by employee and
            // sums Points rounded to one decimal. Because the store join adds no columns, an
            // invoice with two lines in the store gives two identical inner rows. The middle
            // DISTINCT keeps only one of them, so its points are counted once per money id. The
            // invoice id and invoice name columns show one value from each employee's group.
            MySQLClass.cmd1.CommandText = " SELECT DISTINCT mdata.theempid AS '"+ Global.Functions.getLangStr("EmployeeNumber") + "',mdata.employeestring '"+ Global.Functions.getLangStr("Employee") + "',mdata.invoiceid '"+ Global.Functions.getLangStr("theinvoiceid") + "',ROUND(SUM(Points),1) AS 'النقاط',m.moneystring '"+ Global.Functions.getLangStr("Invoice") + "' " + Environment.NewLine +
                                          " FROM money AS m JOIN " + Environment.NewLine +
                                          " (SELECT DISTINCT empInv.*,mdet.moneyid  " + Environment.NewLine +
                                          " FROM moneydet AS mdet JOIN ( " + Environment.NewLine +
                                          " SELECT invEmp.id,emp.employeestring,i.invoiceid,invEmp.theempid,invEmp.Points " + Environment.NewLine +
                                          " FROM invoiceemployee AS invEmp  " + Environment.NewLine +
                                          " JOIN Employees AS emp ON emp.employeeid = invEmp.theempid  " + Environment.NewLine +
                                          " JOIN Invoices AS i ON i.invoiceid = invEmp.theinvoiceid  " + Environment.NewLine +(storeid != "" && storeid != "-1" ? " JOIN invoicesdet AS idet ON idet.theinvoiceid = i.invoiceid AND idet.storeid = @storeid " : "") + Environment.NewLine +
                                          " WHERE DATE(i.invoicedate) BETWEEN DATE(@date1) AND DATE(@date2)  " + Environment.NewLine +
                                          " ORDER BY id DESC) AS empInv " + Environment.NewLine +
                                          " ON empInv.invoiceid = mdet.theInvoiceId) AS mdata " + Environment.NewLine +
                                          " ON mdata.moneyid = m.moneyid " + Environment.NewLine +
                                          " WHERE m.moneytype LIKE '%Invoice%' " + Environment.NewLine +
                                          " GROUP BY mdata.theempid " + Environment.NewLine +
                                          " ORDER BY mdata.employeestring;";
            DataTable T = new DataTable();
            MySql.Data.MySqlClient.MySqlDataAdapter A = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            // There is no try block, so SQL errors from Fill reach the caller.
            A.Fill(T);
            return T;

        }
        /// <summary>
        /// Only links whose NoteId matches a note that has a matching account are counted, filtered
        /// by the note's first date with whole-day bounds. COUNT(Points) counts the linked rows,
        /// not their values. For example, three note links worth 2.5 points each show 3.
        /// </summary>
        public static DataTable AllEmployeeNotesDt(string date1, string date2)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@date1", date1);
            MySQLClass.cmd1.Parameters.AddWithValue("@date2", date2);
            // The number column shows one noteid from the group.
            MySQLClass.cmd1.CommandText = " SELECT DISTINCT emp.employeeid AS '"+ Global.Functions.getLangStr("EmployeeNumber") + "',emp.employeestring AS '"+ Global.Functions.getLangStr("Employee") + "',n.noteid AS '"+ Global.Functions.getLangStr("Number") + "',COUNT(Points) AS 'النقاط',acc.accountstring AS '"+ Global.Functions.getLangStr("AccountName") + "' " + Environment.NewLine +
                                          " FROM invoiceemployee AS invEmp  " + Environment.NewLine +
                                          " JOIN Employees AS emp ON emp.employeeid = invEmp.theempid  " + Environment.NewLine +
                                          " JOIN notes AS n ON n.noteid = invEmp.noteid  " + Environment.NewLine +
                                          " JOIN accounts AS acc ON acc.accountid = n.notetitle " + Environment.NewLine +
                                          " WHERE DATE(n.notedate1) BETWEEN DATE(@date1) AND DATE(@date2) " + Environment.NewLine +
                                          " GROUP BY emp.employeeid " + Environment.NewLine +
                                          " ORDER BY emp.employeestring;";
            DataTable T = new DataTable();
            MySql.Data.MySqlClient.MySqlDataAdapter A = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            A.Fill(T);
            return T;

        }

        #endregion

        #region StaticSqlExpression
        /// <summary>
        /// NoteId is text while theInvoiceId is numeric, and one table holds both kinds of link.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS InvoiceEmployee (" +
            "Id BIGINT AUTO_INCREMENT," +
            "theEmpID VARCHAR(30)," +
            "theInvoiceId BIGINT," +
            "Points DOUBLE," +
            "NoteId VARCHAR(30)," +
            "PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        #endregion

        #region statisticalFunc

        #endregion

        #region Functions

        #endregion
    }

}
