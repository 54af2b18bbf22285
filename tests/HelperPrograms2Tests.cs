using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Enterprise.Tests
{
    // Tests of the helper programs that read their files from the working folder: they share it, so they run one at a time.
    [Collection("WorkingFolder")]
    public class CheckTemplateTests
    {
        // Draws the printed page on a bitmap, as a printer would receive it.
        class BitmapPrintController : PrintController
        {
            public Bitmap Page;
            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                Page = new Bitmap(800, 400);
                var g = Graphics.FromImage(Page);
                g.Clear(Color.White);
                return g;
            }
        }

        static bool Inked(Bitmap page, Rectangle area)
        {
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (page.GetPixel(x, y).GetBrightness() < 0.5) return true;
            return false;
        }

        static Bitmap PrintPage(Form form)
        {
            var document = (PrintDocument)form.GetType().GetField("printDocument1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            var controller = new BitmapPrintController();
            document.PrintController = controller;
            document.Print();
            return controller.Page;
        }

        [Fact]
        public void CheckTemplate_PrintsTheTickedFieldsOfTheChequeAtTheirPositions()
        {
            Folder.Run(dir =>
            {
                File.WriteAllLines(Path.Combine(dir, "cdata.it"), new[] { "2024-01-05|Ahmad Ali|150.0|one hundred fifty|1|rent", "2024-02-05|Sami|75.5|seventy-five|2|fee" });
                using (var form = new CheckTemplate.CheckPrinterForm())
                {
                    form.Show();
                    Application.DoEvents();
                    Assert.Equal("2", form.Controls.Find("L_NumOfItem", true)[0].Text);
                    form.Controls.Find("txt_X1", true)[0].Text = "400";
                    form.Controls.Find("txt_Y1", true)[0].Text = "100";
                    form.Controls.Find("txt_X2", true)[0].Text = "700";
                    form.Controls.Find("txt_Y2", true)[0].Text = "250";
                    ((CheckBox)form.Controls.Find("chk2", true)[0]).Checked = false;

                    Bitmap page = PrintPage(form);
                    Assert.True(Inked(page, new Rectangle(300, 100, 100, 30)));   // the name ends at X = 400
                    Assert.False(Inked(page, new Rectangle(410, 90, 390, 50)));
                    Assert.False(Inked(page, new Rectangle(450, 240, 300, 40)));  // the amount is not ticked
                    form.Close();
                }
                // Closing keeps the layout for the next cheque.
                using (var form = new CheckTemplate.CheckPrinterForm())
                {
                    form.Show();
                    Application.DoEvents();
                    Assert.Equal("400", form.Controls.Find("txt_X1", true)[0].Text);
                    Assert.False(((CheckBox)form.Controls.Find("chk2", true)[0]).Checked);
                    Assert.Equal("175", form.Controls.Find("pageWidthTxt", true)[0].Text);
                    form.Close();
                }
            });
        }
    }

    public class FtpServerUploaderTests
    {
        [Fact]
        public void FtpServerUploader_ExportsTheItemsAndDumpsEachTableIntoTheArchive()
        {
            TestDb.Create("helpers_ftp_test",
                "CREATE TABLE items (ItemId varchar(20) primary key, ItemString varchar(100), ItemNote varchar(100))",
                "INSERT INTO items VALUES ('1','Pen',NULL),('2','O''Neil ink','x')",
                "CREATE TABLE words (WordId varchar(20), WordString varchar(100))");
            // The program runs the mysqldump.exe of its folder: here, the system's.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ftp" + Guid.NewGuid().ToString("N"))).FullName;
            System.Diagnostics.Process.Start("ln", "-s /usr/bin/mysqldump " + Path.Combine(dir, "mysqldump.exe")).WaitForExit();

            // "localhost": for 127.0.0.1 the program looks for a Windows mysqld process first.
            TestDb.RunProgram("FtpServerUploader.exe", dir, "localhost", "helpers_ftp_test", TestDb.User, TestDb.Password);

            Assert.Equal(new[] { "INSERT INTO items(ItemId,ItemString,ItemNote) VALUES ('1','Pen','');",
                "INSERT INTO items(ItemId,ItemString,ItemNote) VALUES ('2','O\\'Neil ink','x');" },
                File.ReadAllLines(Directory.GetFiles(Path.Combine(dir, "FTPQuery"), "*.sql").Single()));
            using (var zip = Ionic.Zip.ZipFile.Read(Path.Combine(dir, "JalmetroSQL", "Jalmetro.rar")))
            {
                Assert.Equal(new[] { "items", "words" }, zip.EntryFileNames.OrderBy(n => n));
                var dump = new MemoryStream();
                zip["items"].Extract(dump);
                Assert.Contains("INSERT INTO `items` VALUES", System.Text.Encoding.UTF8.GetString(dump.ToArray()));
            }
        }
    }

    // Runs an action in a fresh working folder and goes back to the previous one.
    static class Folder
    {
        public static void Run(Action<string> action)
        {
            string previous = Environment.CurrentDirectory;
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "helpers" + Guid.NewGuid().ToString("N"))).FullName;
            Environment.CurrentDirectory = dir;
            try { action(dir); }
            finally { Environment.CurrentDirectory = previous; }
        }
    }
}
