/*
 * Rebuilds the secondary indexes of the main and log MySQL databases, and separately runs a table
 * repair, each behind a confirmation prompt and a modal ProgressBarC dialog. StartSpeed shows the
 * dialog and starts SpeedUP from its Shown event. SpeedUP drops every non-unique index through
 * DropAllIndexes, then adds a fixed set of indexes through SpeedUPQuery, log database first and
 * main database second. RepairDB follows the same pattern with RepairRollBack. Both workers share
 * the static MySQLClass.cmd1 and MySQLClass.CmdLog commands, overwriting their CommandText and
 * parameters for each statement, and close the dialog by setting its DialogResult.
 */
using SelveLor.Classes.Database;
using SelveLor.Style;
using SelveLor.Welcome;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelveLor.Classes.Helper
{
    internal class MYSQLFunction
    {
        /// <summary>
        /// Disables the home form and its clock timer for the whole run and restores them in
        /// finally, whether indexing finishes or throws. PrgDialog may be null; the work then runs
        /// with no progress updates and no dialog result is set.
        /// </summary>
        public static async Task SpeedUP(ProgressBarC PrgDialog)
        {

            try
            {
                // This runs on the UI thread once the dialog is shown, so it may touch WinForms
                // controls directly.
                StartForm.myHome.Enabled = false;
                StartForm.myHome.DateTimeTimer.Enabled = false;
                if (PrgDialog != null)
                    PrgDialog.progressBar1.Value = 0;


                // Existing non-unique indexes are dropped before any are added. Re-adding an
                // unnamed index over an existing one makes MySQL create another index under a
                // suffixed name, and the named idx_ indexes would fail as duplicate names.
                await DropAllIndexes(PrgDialog, MySQLClass.cmd1, GlobalVars.theDBName);
                await DropAllIndexes(PrgDialog, MySQLClass.CmdLog, GlobalVars.TheLogDbName);


                // The log tables get their logid index (id for userslog) from one
                // semicolon-separated string, which SpeedUPQuery splits and runs one statement at
                // a time.
                string Query2022 = " ALTER TABLE `checksdetlog` ADD INDEX (logid);  ALTER TABLE `costsdetlog` ADD INDEX (logid);  ALTER TABLE `invoicesdetlog` ADD INDEX (logid);  ALTER TABLE `invoiceslog` ADD INDEX (logid);  ALTER TABLE `moneydetlog` ADD INDEX (logid);  ALTER TABLE `moneylog` ADD INDEX (logid);  ALTER TABLE `orderslog` ADD INDEX (logid);  ALTER TABLE `ordersdetlog` ADD INDEX (logid);  ALTER TABLE `userslog` ADD INDEX (id); ";
                string Query = "ALTER TABLE items ADD INDEX (itemid);" +
                    "ALTER TABLE items ADD INDEX (ItemString);" +
                    "ALTER TABLE itemunitequivalent ADD INDEX (theItemId);" +
                    "ALTER TABLE itemunitequivalent ADD INDEX (id);" +
                    "ALTER TABLE invoices ADD INDEX (InvoiceId);" +
                    "ALTER TABLE invoices ADD INDEX (theAccountId);" +
                    "ALTER TABLE invoicesdet ADD INDEX (theItemId);" +
                    "ALTER TABLE invoicesdet ADD INDEX (theInvoiceId);" +
                    "ALTER TABLE orders ADD INDEX (orderid);" +
                    "ALTER TABLE ordersdet ADD INDEX (theItemId);" +
                    "ALTER TABLE ordersdet ADD INDEX (theorderId);" +
                    "ALTER TABLE invoicesdata ADD INDEX (theinvoiceid);" +
                    "ALTER TABLE accounts ADD INDEX (accountid);" +
                    "ALTER TABLE money ADD INDEX (MoneyId);" +
                    "ALTER TABLE money ADD INDEX (FileId);" +
                    "ALTER TABLE itemsprices ADD INDEX (pricelistid, itemid);" +
                    "ALTER TABLE itemsdata ADD INDEX (theitemid, id);" +
                    "ALTER TABLE currency ADD INDEX (CurrId);" +
                    "ALTER TABLE moneydet ADD INDEX (MoneyId);" +
                    "ALTER TABLE moneydet ADD INDEX (Checks);" +
                    "ALTER TABLE moneydet ADD INDEX (theinvoiceid);" +
                    "ALTER TABLE moneydet ADD INDEX (theAccountId);" +
                    "ALTER TABLE checksdet ADD INDEX (MoneyId);" +
                    "ALTER TABLE checksdet ADD INDEX (CheckId);" +
                    "ALTER TABLE checksdet ADD INDEX (refid);" +
                    "ALTER TABLE banks ADD INDEX (BankId);" +
                    "ALTER TABLE costsdet ADD INDEX (theinvoiceid);" +
                    "ALTER TABLE costsdet ADD INDEX (relatedinvoiceid);" +
                    "ALTER TABLE itemserials ADD INDEX (itemid);" +
                    "ALTER TABLE itemserials ADD INDEX (invoiceid);" +
                    "ALTER TABLE itemserials ADD INDEX (usedinvoice);" +
                    "ALTER TABLE itemsprices ADD INDEX (itemid);" +
                    "ALTER TABLE itemserials ADD INDEX (serialstring);" +
                    "ALTER TABLE ItemsTypes24 ADD INDEX (ItemTypeId);" +
                    "ALTER TABLE notes ADD INDEX (notetitle);" +
                    "ALTER TABLE notes ADD INDEX (notef3); " +
                    "ALTER TABLE notes ADD INDEX (noteid);" +
                    "ALTER TABLE itemsshoesmap ADD INDEX (Barcode);" +
                    "ALTER TABLE itemsshoesmap ADD INDEX (refitemid);" +
                    "ALTER TABLE itemserialnew ADD INDEX idx_serial_sell (ItemId, InvType, SerialId);" +
                    "ALTER TABLE itemserialnew ADD INDEX idx_serialid (serialid);" +
                    "ALTER TABLE itemserialnew ADD INDEX idx_serial_ref (refid, invid, InvType, LInvId, ItemId);";
                
                // SpeedUPQuery already catches each log statement's error. This outer catch keeps
                // any other exception from the log pass from skipping the main database pass.
                try
                {

                    await SpeedUPQuery(PrgDialog, MySQLClass.CmdLog, Query2022);
                }
                catch
                {
                }

                try
                {
                    // Success is marked only when the main pass returns. SpeedUPQuery catches
                    // per-statement errors itself, so OK here means the loop finished, not that
                    // every index was created.
                    await SpeedUPQuery(PrgDialog, MySQLClass.cmd1, Query);

                    if (PrgDialog != null)
                    {
                        PrgDialog.progressBar1.Value = 100;
                        // Setting DialogResult on a form shown with ShowDialog closes it, which
                        // hands control back to StartSpeed.
                        PrgDialog.DialogResult = DialogResult.OK;
                    }
                   
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {

                // Setting TopMost to true and straight back to false brings the re-enabled home
                // form to the front without leaving it pinned above other windows.
                StartForm.myHome.TopMost = true;
                StartForm.myHome.Enabled = true;
                StartForm.myHome.DateTimeTimer.Enabled = true;
                StartForm.myHome.TopMost = false;
                SelveLor.Welcome.Globals.GlobalVars.SearchDisable = false;
                
            }
            // This runs after both success and failure. An OK result set earlier is kept;
            // otherwise it closes the dialog as a failure.
            if (PrgDialog != null && PrgDialog.DialogResult != DialogResult.OK)
                PrgDialog.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Nothing runs unless the warning prompt returns true; a false or null result skips the
        /// whole operation.
        /// </summary>
        public static void StartSpeed()
        {
            bool? result = BeautifulDialog.Show("تحذير", "ستبدأ عملية التسريع", DialogType.Warning, true, RightToLeft.Yes);

            if (result == true)
            {
                using (ProgressBarC PrgDialog = new ProgressBarC(false))
                {
                    

                    PrgDialog.lbl_Title.Text = "جار التسريع ... الرجاء الانتظار";
                    // SpeedUP starts on the UI thread once the dialog is shown, so ShowDialog
                    // blocks here until SpeedUP sets a DialogResult.
                    PrgDialog.Shown += async (s, e) =>
                    {
                        await SpeedUP(PrgDialog);
                    };

                    // OK comes only from SpeedUP's success path; Cancel, or closing the dialog any
                    // other way, leads to the retry error message.
                    if (PrgDialog.ShowDialog() == DialogResult.OK)
                        BeautifulDialog.Show("رسالة", "تمت التسريع بنجاح", DialogType.Success, true, RightToLeft.Yes);
                    else
                        BeautifulDialog.ShowError("خطأ", "أعد المحاولة", RightToLeft.Yes);
                }
            }
        }

        /// <summary>
        /// Builds its drop statements from information_schema, then runs them one by one on the
        /// given command. The lookup reads only non-unique indexes of DbName, so primary keys and
        /// unique indexes stay. A null command makes it return without doing anything.
        /// </summary>
        private static async Task DropAllIndexes(ProgressBarC PrgDialog, MySqlCommand cmd,string DbName)
        {
            if (cmd == null)
                return;
            // information_schema.statistics has one row per indexed column, so the inner GROUP BY
            // folds a multi-column index into one row. The outer GROUP BY then joins each table's
            // indexes: table t with indexes a and b yields "ALTER TABLE t DROP INDEX a, DROP INDEX
            // b;".
            string DropFromAllDb = @"
                SELECT CONCAT('ALTER TABLE ', `Table`, ' DROP INDEX ', GROUP_CONCAT(`Index` SEPARATOR ', DROP INDEX '),';' )
                FROM (
                    SELECT table_name AS `Table`,index_name AS `Index`
                    FROM information_schema.statistics
                    WHERE NON_UNIQUE = 1 AND table_schema = @DbName 
                    GROUP BY `Table`, `Index`) AS tmp
                GROUP BY `Table`; ";
            List<string> DropList = new List<string>();
            DbDataReader reader = null;
            try
            {


                cmd.CommandText = DropFromAllDb;
                // The command object is shared, so leftover parameters are cleared before @DbName
                // is added. They are cleared again in finally so the drop statements run without
                // it.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@DbName", DbName);
  
                // If the lookup throws, the empty catch leaves DropList empty and the method drops
                // nothing.
                reader = await cmd.ExecuteReaderAsync();

                while (reader.Read())
                {
                    DropList.Add(reader.GetString(0));
                }
            }
            catch
            {

            }
            finally
            {
                // The reader is closed before the same command runs the drop statements, because
                // the connection allows one open reader at a time.
                reader?.Close();
                cmd.Parameters.Clear();
            }
            int i = 0;

            foreach (string query in DropList)
            {
                if (string.IsNullOrWhiteSpace(query))
                    continue;

                try
                {
                    cmd.CommandText = query ;
                    await cmd.ExecuteNonQueryAsync();
                    if (PrgDialog != null)
                    {
                        // i counts only successful drops, so a failed statement doesn't advance
                        // the bar. With 4 tables, the first success shows (1 / 4) * 100 = 25.
                        PrgDialog.progressBar1.Value = (int)(((i + 1) * 1.0 / (DropList.Count * 1.0)) * 100);
                        PrgDialog.lbl_Title.Text = $"Remove Indexes {PrgDialog.progressBar1.Value}%";
                    }
                    i++;

                }
                catch (Exception ex)
                {
                    Console.WriteLine(query);
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs each semicolon-separated statement of Query on its own, so a failing ALTER, for
        /// example on a missing table or column, is written to the console and the rest still run.
        /// Splitting on ';' assumes no statement contains a semicolon of its own.
        /// </summary>
        private static async Task SpeedUPQuery(ProgressBarC PrgDialog, MySqlCommand cmd, string Query)
        {
            int i = 0;
            string[] Qries = Query.Split(';');
            foreach (string query in Qries)
            {
                if (string.IsNullOrWhiteSpace(query))
                    continue;

                try
                {
                    // Split removes the separator, so it is appended back to each statement.
                    cmd.CommandText = query + ";";
                    await cmd.ExecuteNonQueryAsync();
                    if (PrgDialog != null)
                    {
                        // The divisor is the number of split pieces, blank ones included. The log
                        // string splits into nine statements plus a trailing blank piece, ten in
                        // all, so three successes show (3 / 10) * 100 = 30.
                        PrgDialog.progressBar1.Value = (int)(((i + 1) * 1.0 / (Qries.Length * 1.0)) * 100);
                        PrgDialog.lbl_Title.Text = $"Start Indexing {PrgDialog.progressBar1.Value}%";
                    }
                    i++;
                    
                }
                catch (Exception ex)
                {
                    Console.WriteLine(query);
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same confirm-and-show pattern as StartSpeed, but RepairRollBack is started through
        /// Task.Run on a thread-pool thread just before ShowDialog. ShowDialog then blocks until a
        /// DialogResult is set.
        /// </summary>
        public static void RepairDB()
        {
            bool? result = BeautifulDialog.Show("تحذير", "ستبدأ عملية الإصلاح", DialogType.Warning, true, RightToLeft.Yes);

            if (result == true)
            {
                using (ProgressBarC PrgDialog = new ProgressBarC(false))
                {
                   

                    PrgDialog.lbl_Title.Text = "جار الإصلاح ... الرجاء الانتظار";
                    Task.Run(async () =>
                    {
                        await RepairRollBack(PrgDialog);
                    });

                    if (PrgDialog.ShowDialog() == DialogResult.OK)
                        BeautifulDialog.Show("رسالة", "تم الإصلاح بنجاح", DialogType.Success, true, RightToLeft.Yes);
                    else
                        BeautifulDialog.ShowError("خطأ", "أعد المحاولة", RightToLeft.Yes);
                }
            }
        }

        /// <summary>
        /// Repairs the tables of the main database, then the log database, then calls the OrdersDet
        /// and InvoicesDet repairs on the main command. Any exception skips the remaining steps and
        /// leaves DialogResult unset, so the check after finally closes the dialog as Cancel.
        /// PrgDialog is used without a null check, so callers must pass a dialog.
        /// </summary>
        private static async Task RepairRollBack(ProgressBarC PrgDialog)
        {
            try
            {
                StartForm.myHome.Enabled = false;
                StartForm.myHome.DateTimeTimer.Enabled = false;
                PrgDialog.progressBar1.Value = 0;
                await Users.RepairTablesAsync(PrgDialog, GlobalVars.theDBName, MySQLClass.cmd1);
                await Users.RepairTablesAsync(PrgDialog, GlobalVars.TheLogDbName, MySQLClass.CmdLog);
                OrdersDet.Repair(MySQLClass.cmd1, "1");
                InvoicesDet.Repair(MySQLClass.cmd1, "1");
                PrgDialog.progressBar1.Value = 100;
                PrgDialog.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {

                StartForm.myHome.TopMost = true;
                StartForm.myHome.Enabled = true;
                StartForm.myHome.DateTimeTimer.Enabled = true;
                StartForm.myHome.TopMost = false;
                SelveLor.Welcome.Globals.GlobalVars.SearchDisable = false;
            }
            if (PrgDialog.DialogResult != DialogResult.OK)
                PrgDialog.DialogResult = DialogResult.Cancel;
        }
    }
}
