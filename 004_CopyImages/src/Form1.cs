/*
 * Copies or renames item records and their PNG images from one item code prefix to another, driven
 * by command-line arguments. The constructor optionally reads interface texts from mlang.txt,
 * stores arguments in fields and picks a mode: rename (RenameImgs), interactive or "Auto" copy
 * (btn_OK_Click), or barcode image copy (CopyByBarcode). Database work goes through short-lived
 * connections from GetTempConnection, held in the shared con field and closed after each use.
 * Image names are rebuilt with ReplaceFirstOccurrence. Every headless mode ends the process with
 * Environment.Exit, and so does a completed copy.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace CopyImages
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// When allowshowdisplay is false the form is never shown, whatever visibility is
        /// requested, which keeps the headless modes invisible.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(this.allowshowdisplay ? value : this.allowshowdisplay);
        }
        /// <summary>
        /// Image folder: the grandparent of the startup folder plus args[0]. File names are
        /// appended to it directly, so args[0] must end with a separator.
        /// </summary>
        string path = "";
        /// <summary>
        /// Source and target item codes. Item ids and image names beginning with from get that
        /// prefix replaced by to.
        /// </summary>
        string from = "";
        string to = "";
        /// <summary>
        /// Kept so that btn_OK_Click can check args.Length and args[10].
        /// </summary>
        string[] args = null;

        string theDBHost = "";
        string theDBName = "";
        string theDBUser = "";
        string theDBPassword = "";

        /// <summary>
        /// PNGs in path whose names start with from. Set by the constructor for copy modes and by
        /// RenameImgs.
        /// </summary>
        FileInfo[] Files;
        bool allowshowdisplay = true;

        string ItemsCopied = "";
        string ImagesCopied = "";
        string Error = "";

        /// <summary>
        /// Shared connection, reassigned by each GetTempConnection call and closed in finally
        /// blocks and on form close.
        /// </summary>
        MySqlConnection con = null;

        public Form1(string[] args)
        {
            try
            {
                InitializeComponent();
                // args[0] (image folder) and args[5] (font file) are appended to this folder, two
                // levels above the startup folder.
                string ss = Directory.GetParent(Directory.GetParent(Application.StartupPath).FullName).FullName;
                if (File.Exists(Application.StartupPath + "//mlang.txt"))
                {
                    try
                    {
                        string[] s = File.ReadAllLines(Application.StartupPath + "//mlang.txt");
                        label1.Text = s[2];
                        label2.Text = s[3];

                        label7.Text = s[2];
                        label5.Text = s[3];

                        chk_CopyItems.Text = s[4];
                        chk_CopyImages.Text = s[5];
                        chk_OverWrite.Text = s[6];
                        chk_CopyItemProp.Text = s[7];

                        btn_OK.Text = s[8];

                        ItemsCopied = s[9];
                        ImagesCopied = s[10];
                        Error = s[11];

                        this.Text = chk_CopyItems.Text;
                    }
                    catch
                    { }
                }
                this.args = args;
                // args[0] to args[9] are read without length checks, so a shorter list throws into
                // the constructor's catch.
                this.path = ss + args[0];
                from = args[1];

                // In rename mode RenameImgs exits the process, so the rest of the constructor
                // never runs.
                if (args[args.Length - 1].Trim().ToLower() == "rename")
                {
                    this.allowshowdisplay = false;
                    to = args[2];
                    RenameImgs();
                }
                else if (!args.Contains("BarcodeCopy"))
                {
                    // Skipped whenever "BarcodeCopy" appears anywhere in args, which leaves to
                    // empty and Files null.
                    to = args[2];
                    lbl_FItemId.Text = from; lbl_TItemId.Text = to;
                    lbl_FItemString.Text = args[3]; lbl_TItemString.Text = args[4];
                    DirectoryInfo dir = new DirectoryInfo(path);
                    // The wildcard matches any continuation. With from "10001", both "10001_0.png"
                    // and "100015_0.png" match.
                    Files = dir.GetFiles(from + "*.png");

                    // Every control in PP gets the first family of the font file at size 16.
                    System.Drawing.Text.PrivateFontCollection fontCollection = new System.Drawing.Text.PrivateFontCollection();
                    fontCollection.AddFontFile(ss + args[5]);
                    foreach (var item in PP.Controls)
                    {
                        ((Control)item).Font = new System.Drawing.Font(fontCollection.Families[0], 16, System.Drawing.FontStyle.Regular);
                    }
                }

                theDBHost = args[6];
                theDBName = args[7];
                theDBUser = args[8];
                theDBPassword = args[9];

                // args[10] picks the mode. Absent or "GetResult" shows the form. "Auto" hides it,
                // takes the four checkbox states from args[11] to args[14] as "True"/"False" text,
                // and runs the copy at once. "BarcodeCopy" hides it and copies images by barcode.
                if (args.Length <= 10) this.allowshowdisplay = true;
                else if (args[10] == "GetResult") this.allowshowdisplay = true;
                else if (args[10] == "Auto")
                {
                    this.allowshowdisplay = false;
                    chk_CopyItems.Checked = Convert.ToBoolean(args[11]);
                    chk_CopyImages.Checked = Convert.ToBoolean(args[12]);
                    chk_OverWrite.Checked = Convert.ToBoolean(args[13]);
                    chk_CopyItemProp.Checked = Convert.ToBoolean(args[14]);
                    btn_OK_Click(null, null);
                }
                else if (args[10] == "BarcodeCopy")
                {
                    this.allowshowdisplay = false;
                    // args[11], if present, is a comma-separated list of target item ids.
                    CopyByBarcode(args.Length > 11 ? args[11] : "");
                }
            }
            catch (System.Exception)
            {
                // Headless runs end with exit code 1 on any failure. Interactive runs swallow the
                // error and show the form as far as it got.
                if (!this.allowshowdisplay || (args != null && args.Length > 10 && args[10] == "Auto"))
                    Environment.Exit(1);
            }
        }

        /// <summary>
        /// Moves each matching PNG to its renamed path, e.g. "10001_0.png" with to "20001" becomes
        /// "20001_0.png". A failing file, such as one whose target already exists, is skipped, and
        /// the process then exits with code 0.
        /// </summary>
        private void RenameImgs()
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            Files = dir.GetFiles(from + "*.png");
            for (int i = 0; i < Files.Length; i++)
            {
                try
                {
                    File.Move(Files[i].FullName, path + Form1.ReplaceFirstOccurrence(Files[i].Name, from, to));
                }
                catch (System.Exception)
                { }
            }
            Environment.Exit(0);
        }

        /// <summary>
        /// Copies from's "_0.png" image over the "_0.png" of each target id. Targets come from
        /// itemsid, where "'12','13'" becomes 12 and 13, or, when itemsid is empty, from other
        /// items sharing from's barcode.
        /// </summary>
        private void CopyByBarcode(string itemsid)
        {
            List<string> Barcodes = new List<string>();
            MySqlDataReader reader = null;
            if (itemsid == "")
            {
                try
                {
                    con = GetTempConnection();
                    if (con == null) throw new InvalidOperationException();
                    MySqlCommand command = con.CreateCommand();
                    // If from has no row, the subquery yields NULL, which equals nothing, so the
                    // list stays empty and nothing is copied.
                    command.CommandText = "Select itemid from items where itemid != @from and barcode = (Select barcode from items where itemid = @from);";
                    command.Parameters.AddWithValue("@from", from);
                    reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        Barcodes.Add(reader.GetString(0));
                    }
                    reader?.Close();
                }
                catch
                {
                }
                finally
                {
                    reader?.Close();
                    con?.Close();
                }
            }
            else Barcodes = itemsid.Replace("'", "").Split(',').ToList();

            try
            {
                for (int i = 0; i < Barcodes.Count; i++)
                {
                    try
                    {
                        // Overwrites existing targets. A missing source or another per-file error
                        // is ignored.
                        File.Copy(path + from + "_0.png", path + Barcodes[i] + "_0.png", true);
                    }
                    catch
                    { }
                }
            }
            catch
            { }
            Environment.Exit(0);
        }

        /// <summary>
        /// Opens a connection with a 1-second connect timeout and zero-datetime options. It returns
        /// null on any failure, and the caller must close what it gets.
        /// </summary>
        public MySqlConnection GetTempConnection()
        {
            string Mydata;

            try
            {
                Mydata = "SERVER= " + theDBHost + ";DATABASE=" + theDBName +
                        ";UID=" + theDBUser + ";PASSWORD='" + theDBPassword +
                        "';charset=utf8; Connection Timeout=1;Convert Zero Datetime=True;Allow Zero Datetime=True;";
                MySqlConnection connection = new MySqlConnection(Mydata);
                connection.Open();
                return connection;
            }
            catch
            { }
            return null;
        }

        /// <summary>
        /// In GetResult mode it only reports the checkbox states and closes. Otherwise it copies
        /// items, then images, shows a summary for plain interactive runs, and exits with code 0.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            try
            {
                if (args.Length > 10 && args[10] == "GetResult")
                {
                    // Prints e.g. "True True False False", in the order items, images, overwrite,
                    // properties.
                    Console.WriteLine(chk_CopyItems.Checked.ToString() + " " + chk_CopyImages.Checked.ToString()
                                + " " + chk_OverWrite.Checked.ToString() + " " + chk_CopyItemProp.Checked.ToString());
                    Close();
                }
                else
                {
                    // Prevents a second click while the copy runs.
                    btn_OK.Enabled = false;
                    string result = "";
                    if (chk_CopyItems.Checked)
                    {
                        try
                        {
                            con = GetTempConnection();
                            // Without a connection the items are reported as not copied, and the
                            // handler goes on to the images and exits.
                            if (con == null) throw new InvalidOperationException();
                            MySqlCommand command = con.CreateCommand();
                            command.Parameters.AddWithValue("@from", from);
                            command.Parameters.AddWithValue("@to", to);
                            // A and B must stay aligned column for column. B swaps the id prefix:
                            // with from "10001" and to "20001", child "100015" becomes "20001" +
                            // "5" = "200015". REPLACE changes every occurrence of from in
                            // ItemParent. Unchecked properties insert 0, 0, 0 and an empty prop3.
                            string A = "ItemId,ItemString,Barcode,ItemType,ItemCost,ItemUnit,ItemParent,ItemDefStore,ItemMax,ItemMin1,ItemMin2,prop3,ExpDays,ItemNote,ChRange,prop1,prop2,prop4,prop5,prop6,isActive";
                            string B = "CONCAT(@to,SUBSTRING(ItemId, CHAR_LENGTH(@from) + 1)),ItemString,Barcode,ItemType,ItemCost,ItemUnit,REPLACE(ItemParent, @from, @to),ItemDefStore," + (chk_CopyItemProp.Checked ? "ItemMax,ItemMin1,ItemMin2,prop3" : "0,0,0,''") + ",ExpDays,ItemNote,ChRange,prop1,prop2,prop4,prop5,prop6,isActive";

                            // Only direct children of from are copied, not from itself. A target
                            // id that already exists makes the statement fail, and items are
                            // reported as not copied.
                            command.CommandText = "INSERT INTO items (" + A + ") SELECT " + B + " From items WHERE itemparent = @from;";
                            command.ExecuteNonQuery();
                            try
                            {
                                // Overwrites existing word rows with the same key. The subquery
                                // selects the source children's ids, which still exist. A failure
                                // here is ignored, and items still count as copied.
                                command.CommandText = "Replace INTO words(WordId, LangId, WordString,type)  SELECT CONCAT(@to,SUBSTRING(WordId, CHAR_LENGTH(@from) + 1)), LangId, WordString,type FROM words  WHERE type = 'Item' AND WordId in (SELECT itemid From items WHERE itemparent = @from);";
                                command.ExecuteNonQuery();
                            }
                            catch
                            { }
                            result += ItemsCopied + Environment.NewLine;
                        }
                        catch
                        {
                            result += "لم يتم نسخ الأصناف" + Environment.NewLine;
                        }
                        finally
                        {
                            con?.Close();
                        }
                    }
                    if (chk_CopyImages.Checked)
                    {
                        try
                        {
                            // When false, File.Copy throws for existing targets, and those files
                            // are skipped.
                            bool K = chk_OverWrite.Checked;
                            for (int i = 0; i < Files.Length; i++)
                            {
                                try
                                {
                                    File.Copy(Files[i].FullName, path + Form1.ReplaceFirstOccurrence(Files[i].Name, from, to), K);
                                }
                                catch (System.Exception)
                                { }
                            }
                            // Reported as copied even if some individual files failed.
                            result += ImagesCopied + Environment.NewLine;
                        }
                        catch
                        {
                            result += "لم يتم نسخ الصور" + Environment.NewLine;
                        }
                    }

                    // Only runs without a mode argument (args up to index 9) show the summary.
                    if (args.Length <= 10)
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            MessageBox.Show(result);
                        }
                    Environment.Exit(0);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Replaces only the first match. "10001_0.png" with "10001" → "20001" gives "20001_0.png".
        /// If Find is absent, Place is -1 and Remove throws, which callers catch per file.
        /// </summary>
        public static string ReplaceFirstOccurrence(string Source, string Find, string Replace)
        {
            int Place = Source.IndexOf(Find);
            return Source.Remove(Place, Find.Length).Insert(Place, Replace);
        }

        /// <summary>
        /// Closes a connection still open if the window closes mid-run.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                con?.Close();
            }
            catch
            {
            }
        }
    }
}
