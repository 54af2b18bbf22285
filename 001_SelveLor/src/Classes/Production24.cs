/*
 * Maps one row of the production24 table to an object that links two orders, a cost money record
 * and up to three invoices by their ids. INSERT, UPDATE and Delete build SQL on a MySqlCommand,
 * which defaults to the shared MySQLClass.cmd1, and they return false instead of throwing. The two
 * Retrieve methods run SELECT * and map the columns by position in FillTransfer24. After closing
 * the reader, they load each linked order, money or invoice whose id is not zero, using the same
 * command. AllProductionOrders builds a listing table with joins and filters, and
 * ProductionStageColor picks a display color from the stage and the active flag.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Threading.Tasks;
using static SelveLor.Classes.Database.MySQLClass;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// Holds the linked records as objects, but the table row stores only their ids. Reads fill in
    /// the full objects after the row itself has been loaded.
    /// </summary>
    public class Production24
    {
        /// <summary>
        /// Zero means the record has not been inserted yet. INSERT replaces it with the
        /// auto-increment id the database returns.
        /// </summary>
        public long Id { get; set; } = 0;
        public string ProdString { get; set; }
        public string ProdType { get; set; }
        /// <summary>
        /// Stored as the enum member's name, so it must match one of the ENUM values declared in
        /// StrQuery.
        /// </summary>
        public Enums.ProductionStages ProdStatus { get; set; }
        public Orders Order1 { get; set; }
        public Orders Order2 { get; set; }
        public Money CostMoney { get; set; }
        public Invoices InvoiceSell1 { get; set; }
        public Invoices InvoiceSell2 { get; set; }
        public Invoices InvoiceBuy { get; set; }
        public DateTime ProdDate { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Defaults to 'Y'. ProductionStageColor treats the text "N" as inactive for stages 4 and
        /// 5.
        /// </summary>
        public char IsActive { get; set; }

        /// <summary>
        /// Every linked object is created empty rather than left null. This lets FillTransfer24
        /// assign ids into them directly, and lets INSERT and UPDATE read their ids without null
        /// checks.
        /// </summary>
        public Production24(char isactive = 'Y')
        {
            Id = 0;
            ProdString = "";
            ProdType = "";
            ProdStatus = Enums.ProductionStages.Stage1;
            Order1 = new Orders();
            Order2 = new Orders();
            CostMoney = new Money();
            InvoiceSell1 = new Invoices();
            InvoiceSell2 = new Invoices();
            InvoiceBuy = new Invoices();
            ProdDate = DateTime.Now;
            Note = "";
            IsActive = isactive;
        }

        /// <summary>
        /// The ProdStatus ENUM is generated from the ProductionStages names, so adding an enum
        /// member needs this column to be altered as well. The column order here is the order
        /// FillTransfer24 relies on when it reads by position.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS production24(Id BIGINT AUTO_INCREMENT,ProdString VARCHAR(300),ProdType VARCHAR(100),"
                                        + $"ProdStatus ENUM({Enums.GetEnumData(typeof(Enums.ProductionStages))}) DEFAULT '{Enums.ProductionStages.Stage1}' NOT NULL,"
                                        + "OrderId1 BIGINT,OrderId2 BIGINT,CostMoneyId BIGINT,InvoiceSellId1 BIGINT,InvoiceSellId2 BIGINT,InvoiceBuyId BIGINT,ProdDate DATETIME,Note TEXT,IsActive CHAR(1),PRIMARY KEY(Id)) ENGINE = MyISAM DEFAULT CHARSET=utf8;";

        /// <summary>
        /// Sends the insert and SELECT LAST_INSERT_ID() in one command text, so ExecuteScalar
        /// returns the new auto-increment id, which is stored in Id. Only the three free-text
        /// fields are parameters. Ids, status, date and IsActive are written into the SQL as quoted
        /// literals. On any exception it returns false and Id keeps its previous value.
        /// </summary>
        public bool INSERT(MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null) cmd1 = MySQLClass.cmd1;

                cmd1.Parameters.Clear();
                cmd1.CommandText = "INSERT INTO " + "Production24" + " (ProdString,ProdType,ProdStatus,OrderId1,OrderId2,CostMoneyId,InvoiceSellId1,InvoiceSellId2,InvoiceBuyId,ProdDate,Note,IsActive) "
                            + " VALUES ( @prod24String,@prod24Type,"
                            + $"'{ProdStatus}',"
                            + $"'{Order1.OrderId}',"
                            + $"'{Order2.OrderId}',"
                            + $"'{CostMoney.MoneyId}',"
                            + $"'{InvoiceSell1.InvoiceId}',"
                            + $"'{InvoiceSell2.InvoiceId}',"
                            + $"'{InvoiceBuy.InvoiceId}',"
                            + "'" + ProdDate.ToString(GlobalVars.DateTimeFormat) + "',@prod24Note,"
                            + $"'{IsActive}');"
                            + "SELECT LAST_INSERT_ID();";
                // Null strings are saved as empty strings, not as SQL NULL.
                cmd1.Parameters.AddWithValue("@prod24String", ProdString ?? "");
                cmd1.Parameters.AddWithValue("@prod24Type", ProdType ?? "");
                cmd1.Parameters.AddWithValue("@prod24Note", Note ?? "");
                this.Id = Convert.ToInt64(cmd1.ExecuteScalar());
                return true;
            }
            catch
            { return false; }
        }

        /// <summary>
        /// Rewrites every column of the row whose Id matches, using the same literal and parameter
        /// split as INSERT. The affected row count is not checked, so true means only that no
        /// exception was raised. For example, an object whose Id is still 0 gets true without
        /// changing anything.
        /// </summary>
        public bool UPDATE(MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null) cmd1 = MySQLClass.cmd1;

                cmd1.Parameters.Clear();
                cmd1.CommandText = "UPDATE " + "Production24" + " SET ProdString = @prod24String, ProdType = @prod24Type, "
                          + $"ProdStatus = '{ProdStatus}', "
                          + $"OrderId1 = '{Order1.OrderId}', "
                          + $"OrderId2 = '{Order2.OrderId}', "
                          + $"CostMoneyId = '{CostMoney.MoneyId}', "
                          + $"InvoiceSellId1 = '{InvoiceSell1.InvoiceId}', "
                          + $"InvoiceSellId2 = '{InvoiceSell2.InvoiceId}', "
                          + $"InvoiceBuyId = '{InvoiceBuy.InvoiceId}', "
                          + "ProdDate = '" + ProdDate.ToString(GlobalVars.DateTimeFormat) + "', Note = @prod24Note, "
                          + $"IsActive = '{IsActive}'  "
                          + $"WHERE Id = '{Id}';";
                cmd1.Parameters.AddWithValue("@prod24String", ProdString ?? "");
                cmd1.Parameters.AddWithValue("@prod24Type", ProdType ?? "");
                cmd1.Parameters.AddWithValue("@prod24Note", Note ?? "");
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            { return false; }
        }

        /// <summary>
        /// Clears the linked records first and then deletes the production row itself. Order2 is
        /// deleted and the cost money is deleted permanently, with its lists emptied and MoneyId
        /// reset to 0. Each sell invoice has its detail list emptied and is then saved in edit
        /// mode. The buy invoice gets the same treatment, but only when its id is not 0. Order1 is
        /// left as it is.
        /// </summary>
        public bool Delete(MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null) cmd1 = MySQLClass.cmd1;

                if (Order2 != null)
                {
                    Order2.OrderDetailList.Clear();
                    Order2.delete("", true, cmd1);
                }


                if (CostMoney != null)
                {
                    CostMoney.PermenantDeleteMoney("money", "moneydet", "checksdet", cmd1);
                    CostMoney.MoneyDetailList.Clear();
                    CostMoney.CheckDetailList.Clear();
                    CostMoney.MoneyId = 0;
                }


                if (InvoiceSell1 != null)
                {
                    InvoiceSell1.InvoiceDetailList.Clear();
                    InvoiceSell1.InsertInvoice(Enums.FormType._EDIT, "", cmd1);
                }


                if (InvoiceSell2 != null)
                {
                    InvoiceSell2.InvoiceDetailList.Clear();
                    InvoiceSell2.InsertInvoice(Enums.FormType._EDIT, "", cmd1);
                }

                // This branch checks the id rather than null, so an unsaved buy invoice (id 0) is
                // not written back.
                if (InvoiceBuy.InvoiceId != 0)
                {
                    InvoiceBuy.InvoiceDetailList.Clear();
                    InvoiceBuy.InsertInvoice(Enums.FormType._EDIT, "", cmd1);
                }


                // Runs on the same command as the linked deletes. The statement uses no
                // parameters, so any parameters those calls left on the command do not affect it.
                cmd1.CommandText = "DELETE FROM " + "Production24" + " WHERE Id = '" + this.Id.ToString() + "';";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Reads columns by ordinal in the order declared in StrQuery, so SELECT * must return
        /// exactly that order. Inserting or reordering a column would shift every later read. The
        /// status text is parsed case-insensitively back into the enum. Only the ids of the linked
        /// objects are set here, and the rest of each object stays empty.
        /// </summary>
        static Production24 FillTransfer24(MySqlDataReader Reader)
        {
            int i = 0;
            Production24 r = new Production24();
            r.Id = Reader.GetInt64(i++);
            r.ProdString = Reader.GetValue<string>(i++);
            r.ProdType = Reader.GetValue<string>(i++);
            r.ProdStatus = (Enums.ProductionStages)Enum.Parse(typeof(Enums.ProductionStages), Reader.GetValue<string>(i++), true);
            r.Order1.OrderId = Reader.GetInt64(i++);
            r.Order2.OrderId = Reader.GetInt64(i++);
            r.CostMoney.MoneyId = Reader.GetInt64(i++);
            r.InvoiceSell1.InvoiceId = Reader.GetInt64(i++);
            r.InvoiceSell2.InvoiceId = Reader.GetInt64(i++);
            r.InvoiceBuy.InvoiceId = Reader.GetInt64(i++);
            r.ProdDate = Reader.GetDateTime(i++);
            r.Note = Reader.GetValue<string>(i++);
            r.IsActive = Reader.GetChar(i++);
            return r;
        }

        /// <summary>
        /// Finds the first production row whose OrderId1 equals the given value, passed as a
        /// parameter. It returns null when no row matches or when mapping throws, because the catch
        /// swallows the error. ExecuteReader sits outside the try, so a failing query still
        /// propagates to the caller.
        /// </summary>
        public static Production24 RetrieveProdByOrder24(string OrderId1, string invoicetable = "invoices", string invoicedettable = "invoicesdet", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            Production24 o = null;
            MySqlDataReader Reader = null;
            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT * FROM " + "Production24" + " WHERE OrderId1 = @prod24OrderId1 LIMIT 1;";
            cmd1.Parameters.AddWithValue("@prod24OrderId1", OrderId1 ?? "");
            Reader = cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    o = FillTransfer24(Reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The reader is closed before the linked records are loaded, because a MySQL
                // connection allows only one open reader at a time. The loaders all reuse cmd1.
                // Invoice tables come from the arguments, while the money tables are fixed.
                if (Reader != null) Reader.Close();
                if (o != null)
                {
                    if (o.Order1.OrderId != 0)
                        o.Order1 = Orders.retreiveOrder(o.Order1.OrderId, true, 0, cmd1);
                    if (o.Order2.OrderId != 0)
                        o.Order2 = Orders.retreiveOrder(o.Order2.OrderId, true, 0, cmd1);
                    if (o.CostMoney.MoneyId != 0)
                        o.CostMoney = Money.retreiveMoney(o.CostMoney.MoneyId, cmd1, "money", "moneydet");
                    if (o.InvoiceSell1.InvoiceId != 0)
                        o.InvoiceSell1 = Invoices.retreiveInvoice(o.InvoiceSell1.InvoiceId, cmd1, invoicetable, invoicedettable);
                    if (o.InvoiceSell2.InvoiceId != 0)
                        o.InvoiceSell2 = Invoices.retreiveInvoice(o.InvoiceSell2.InvoiceId, cmd1, invoicetable, invoicedettable);
                    if (o.InvoiceBuy.InvoiceId != 0)
                        o.InvoiceBuy = Invoices.retreiveInvoice(o.InvoiceBuy.InvoiceId, cmd1, invoicetable, invoicedettable);

                }
            }
            return o;
        }

        /// <summary>
        /// Works like RetrieveProdByOrder24 but matches on the row id. The id is taken as a string
        /// and passed as a parameter, and the method returns null when nothing matches.
        /// </summary>
        public static Production24 RetrieveProd24(string id, string invoicetable = "invoices", string invoicedettable = "invoicesdet", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            Production24 o = null;
            MySqlDataReader Reader = null;

            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT * FROM " + "Production24" + " WHERE id = @prod24Id LIMIT 1;";
            cmd1.Parameters.AddWithValue("@prod24Id", id ?? "");
            Reader = cmd1.ExecuteReader();

            try
            {
                if (Reader.Read())
                {
                    o = FillTransfer24(Reader);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader != null) Reader.Close();
                if (o != null)
                {
                    if (o.Order1.OrderId != 0)
                        o.Order1 = Orders.retreiveOrder(o.Order1.OrderId, true, 0, cmd1);
                    if (o.Order2.OrderId != 0)
                        o.Order2 = Orders.retreiveOrder(o.Order2.OrderId, true, 0, cmd1);
                    if (o.CostMoney.MoneyId != 0)
                        o.CostMoney = Money.retreiveMoney(o.CostMoney.MoneyId, cmd1, "money", "moneydet");
                    if (o.InvoiceSell1.InvoiceId != 0)
                        o.InvoiceSell1 = Invoices.retreiveInvoice(o.InvoiceSell1.InvoiceId, cmd1, invoicetable, invoicedettable);
                    if (o.InvoiceSell2.InvoiceId != 0)
                        o.InvoiceSell2 = Invoices.retreiveInvoice(o.InvoiceSell2.InvoiceId, cmd1, invoicetable, invoicedettable);
                    if (o.InvoiceBuy.InvoiceId != 0)
                        o.InvoiceBuy = Invoices.retreiveInvoice(o.InvoiceBuy.InvoiceId, cmd1, invoicetable, invoicedettable);
                }
            }
            return o;
        }

        /// <summary>
        /// Reports whether any production row uses the given invoice as its first sell invoice or
        /// its buy invoice. InvoiceSellId2 is not checked. "0" returns false at once, since
        /// unlinked slots hold 0 and would match many rows. Query errors are swallowed and also
        /// produce false.
        /// </summary>
        public static async Task<bool> IsExistHere(string InvoiceId, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            if (InvoiceId == "0") return false;
            DbDataReader Reader = null;
            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT * FROM " + "Production24" + " WHERE InvoiceSellId1 = @prod24InvoiceId OR InvoiceBuyId = @prod24InvoiceId;";
            cmd1.Parameters.AddWithValue("@prod24InvoiceId", InvoiceId ?? "");

            try
            {
                Reader = await cmd1.ExecuteReaderAsync();
                if (await Reader.ReadAsync()) return true;

            }
            catch (Exception)
            {
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
            return false;
        }

        public static async Task<DataTable> AllProductionOrders(string from, string to, string stage, int Status = 0)
        {
            string[] datesys = SystemOptions.GetVal("Date-Filter-Values").Split('|');
            string timeEnable = "";
            try { if (datesys[2] == "Y" || datesys[3] == "Y") timeEnable = " %h:%i %p"; }
            catch { }
            string StatusJoin = "";
            string StatusWhere = "";
            // The closed-invoice filter applies only to stage4 or stage5 and depends on Status. A
            // Status of 1 keeps rows where both the first sell invoice and the buy invoice are
            // either absent from invoiceclosed or not closed. A Status of 2 keeps rows where both
            // are present and closed. Any other Status, or any other stage, leaves both fragments
            // empty, so no filter is added.
            if (stage.ToLower().Trim() == "stage5" || stage.ToLower().Trim() == "stage4")
                if (Status == 1)
                {
                    StatusJoin = @"
                    LEFT JOIN invoiceclosed AS ic1 ON ic1.theinvoiceid = prod.invoicesellid1 
                    LEFT JOIN invoiceclosed AS ic2 ON ic2.theinvoiceid = prod.invoicebuyid";
                    StatusWhere = @"
                    AND (ISNULL(ic1.theinvoiceid) OR !ic1.isclosed)
                    AND (ISNULL(ic2.theinvoiceid) OR !ic2.isclosed)";
                }
                else if (Status == 2)
                {
                    StatusJoin = @"
                    LEFT JOIN invoiceclosed AS ic1 ON ic1.theinvoiceid = prod.invoicesellid1 
                    LEFT JOIN invoiceclosed AS ic2 ON ic2.theinvoiceid = prod.invoicebuyid";
                    StatusWhere = @"
                    AND !ISNULL(ic1.theinvoiceid) AND ic1.isclosed
                    AND !ISNULL(ic2.theinvoiceid) AND ic2.isclosed";
                }
            // Uses the statically imported cmd1, because this method takes no command argument.
            cmd1.Parameters.Clear();
            // The account name falls back from the order's account to the account of the second
            // sell invoice, and then to a fixed label. The order column falls back to the second
            // sell invoice number when there is no order. The date is formatted with a 12-hour
            // time. Rows come newest id first.
            cmd1.CommandText = @"SELECT o.orderid,i.invoiceid,prod.id AS '#',IFNULL(IFNULL(oacc.accountstring,iacc.accountstring),'#تم الادخال في المخزن#') AS 'اسم الحساب',IFNULL(CONCAT('طلبية # ',o.orderid),CONCAT('فاتورة # ',prod.invoicesellid2)) AS 'الطلبية',DATE_FORMAT(prod.proddate,'%Y-%m-%d %h:%i %p') AS 'التاريخ',prod.prodstatus AS 'الحالة',prod.IsActive
                    FROM production24 AS prod 
                    LEFT JOIN orders AS o ON o.orderid = prod.orderid1
                    LEFT JOIN accounts AS oacc ON oacc.`accountid` = o.`theaccountid`
                    LEFT JOIN invoices AS i ON i.invoiceid = prod.invoicesellid2
                    LEFT JOIN accounts AS iacc ON iacc.`accountid` = i.`theaccountid`
                    " + StatusJoin + $@"

                    WHERE ProdDate >= @prod24From AND ProdDate <= @prod24To   
                    " + (!string.IsNullOrWhiteSpace(stage) ? " AND ProdStatus = @prod24Stage" : "") + $@"
                    {StatusWhere}

                    Order BY prod.id DESC;";
            // from and to are compared against ProdDate exactly as given. The stage parameter is
            // always added, but it is used only when the stage condition was appended.
            cmd1.Parameters.AddWithValue("@prod24From", from ?? "");
            cmd1.Parameters.AddWithValue("@prod24To", to ?? "");
            cmd1.Parameters.AddWithValue("@prod24Stage", stage ?? "");
            DataTable dt = new DataTable();

            // The adapter runs cmd1 and fills a new DataTable, whose column headers are the
            // aliases in the query.
            MySqlDataAdapter MSDA = new MySqlDataAdapter(cmd1);
            await MSDA.FillAsync(dt);
            return dt;
        }

        /// <summary>
        /// Stages 1 to 3 each map to a fixed color whatever the active flag is. Stages 4 and 5
        /// share one rule: "N" gives IndianRed and any other text gives Green, so Stage5 with "Y"
        /// is Green. A value outside these cases falls through to White.
        /// </summary>
        internal static Color ProductionStageColor(Enums.ProductionStages productionStages, string isactive)
        {
            switch (productionStages)
            {
                case Enums.ProductionStages.Stage1:
                    {
                        return Color.LightGray;
                    }
                case Enums.ProductionStages.Stage2:
                    {
                        return Color.LightBlue;
                    }
                case Enums.ProductionStages.Stage3:
                    {
                        return Color.Khaki;
                    }
                case Enums.ProductionStages.Stage4:
                case Enums.ProductionStages.Stage5:
                    {
                        if (isactive == "N") return Color.IndianRed;
                        else return Color.Green;
                    }
                default:
                    {
                        return Color.White;
                    }
            }
        }
    }
}
