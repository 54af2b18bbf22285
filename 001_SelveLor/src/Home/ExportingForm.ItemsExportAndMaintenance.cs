/*
 * Fills an Excel sheet with item data and runs one-off database maintenance from buttons on the
 * exporting form. The export opens a visible workbook, writes a label/value pair and a styled
 * header row, and lets Classes.Items.ExportToExcel fill the sheet. The other handlers run SQL
 * through the shared MySQLClass.cmd1 command: lines read from text files, fixed check-table
 * updates and deletes, and removal of checks that have no matching moneydet row. Each handler sets
 * CommandText itself, and parameters are cleared around their use, so one handler's leftovers
 * don't change another's statement. Word-list export and import are delegated to the Word class,
 * and results are reported on PP through ControlsStyle.StatusBarStyle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Style;
using System.IO;

namespace SelveLor.Home
{
    public partial class ExportingForm : System.Windows.Forms.Form
    {
        public Panel PP;
        GroupBox groupBox2;

        /// <summary>
        /// Excel is made visible before writing, so the user watches the sheet fill. Row 1 gets a
        /// label in A1 and its value in B1, row 2 gets the 13 headers, and only after that is the
        /// sheet handed to Classes.Items.ExportToExcel.
        /// </summary>
        void BTB2_Click(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();
            excel.Visible = true;
            excel.Workbooks.Add(System.Reflection.Missing.Value);
            Microsoft.Office.Interop.Excel._Worksheet xlWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)excel.ActiveSheet;
            //--------------------------------------
            ((Microsoft.Office.Interop.Excel._Worksheet)xlWorkSheet).Cells[1, 1] = "مطابقة الكميات";
            ((Microsoft.Office.Interop.Excel._Worksheet)xlWorkSheet).Cells[1, 2] = "لا";
            //--------------------------------------
            string[] header = { "رقم الصنف", "باركود", "الاسم", "النوع", "الأب", "سعر البيع", "سعر الشراء", "الكمية", "مدى التسلسل", "الاسم بالإنجليزي", "ملاحظة (رقم الرف)", "سعر البيع جملة", "نسبة الخصم" };
            int length = header.Length;
            // Each header cell gets a gray fill and a black border; the bold setting applies to
            // the whole of row 2, so repeating it per column sets the same row each time.
            for (int i = 0; i < length; i++)
            {
                xlWorkSheet.Cells[2, i + 1] = header[i];
                //-------------------------------------
                xlWorkSheet.Cells[2, i + 1].Interior.Color = ColorTranslator.ToOle(Color.Gray);
                xlWorkSheet.Cells[2, i + 1].EntireRow.Font.Bold = true;
                xlWorkSheet.Cells[2, i + 1].Borders.Color = ColorTranslator.ToOle(Color.Black);
            }
            xlWorkSheet.Range["A1", "A4"].Style.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
            Classes.Items.ExportToExcel(xlWorkSheet);

            //-----------------------------------------
            int i1 = 1;
            // i1 is post-incremented, so these ten lines set columns 1 to 10 in turn: 1–5 at 18,
            // 6–9 at 9, 10 at 18. Columns 11–13 of the 13 headers keep Excel's default width.
            xlWorkSheet.Columns[i1++, Type.Missing].ColumnWidth = 18;
            xlWorkSheet.Columns[i1++, Type.Missing].ColumnWidth = 18;
            xlWorkSheet.Columns[i1++, Type.Missing].ColumnWidth = 18;
            xlWorkSheet.Columns[i1++, Type.Missing].ColumnWidth = 18;
            xlWorkSheet.Columns[i1++, Type.Missing].ColumnWidth = 18;
            xlWorkSheet.Columns[i1++, Type.Missing].ColumnWidth = 9;
            xlWorkSheet.Columns[i1++, Type.Missing].ColumnWidth = 9;
            xlWorkSheet.Columns[i1++, Type.Missing].ColumnWidth = 9;
            xlWorkSheet.Columns[i1++, Type.Missing].ColumnWidth = 9;
            xlWorkSheet.Columns[i1++, Type.Missing].ColumnWidth = 18;
        }

        void CloseWind_Click(object sender, EventArgs e)
        {
            groupBox2.Visible = false;
        }

        /// <summary>
        /// Every non-blank line of every chosen .txt file runs as one statement, files in dialog
        /// order and lines in file order. Cancelling the dialog returns before anything runs. The
        /// first exception stops the whole run: statements already executed stay applied, the rest
        /// are skipped, the error goes to the status bar, and the "done" message box is not shown.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            string[] SQ = null;
            string[] files;
            using (OpenFileDialog ofd = new OpenFileDialog { InitialDirectory = "D://", Filter = "*.txt|*.txt", Multiselect = true })
            {
                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                files = ofd.FileNames;
            }
            try
            {
                foreach (string FILENAME in files)
                {
                    SQ = File.ReadAllLines(FILENAME);
                    foreach (string v in SQ)
                    {
                        // Blank or whitespace-only lines are skipped, so empty lines between
                        // statements are harmless.
                        if (string.IsNullOrWhiteSpace(v))
                        {
                            continue;
                        }
                        MySQLClass.cmd1.CommandText = v;
                        MySQLClass.cmd1.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                ControlsStyle.StatusBarStyle(PP, "هناك مشكلة في فتح الملف", true);
                return;
            }
            MessageBox.Show("تم");
        }

        /// <summary>
        /// The two fixed statements run in this order on the shared command; with no try/catch, a
        /// failure in the first skips the second and the status message.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText = "UPDATE CHECksdet SET STATUS = 'In' WHERE CHECKID IN (130,134,135,128,136,127,131,133,129);";
            MySQLClass.cmd1.ExecuteNonQuery();
            //-----------
            MySQLClass.cmd1.CommandText = "DELETE FROM CHECKSDET WHERE CHECKID IN (261,264,265,259,266,258,262,263,260);";
            MySQLClass.cmd1.ExecuteNonQuery();

            ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false);
        }

        /// <summary>
        /// All orphan check ids are read and the reader is closed before any delete runs. The
        /// deletes use the same command and connection, and MySQL allows no other command while a
        /// reader is open on that connection.
        /// </summary>
        private void symevio_Click(object sender, EventArgs e)
        {
            // The LEFT JOIN keeps every checksdet row; ISNULL(mdet.moneyid) keeps only those for
            // which no moneydet row has checks equal to their moneyid.
            MySQLClass.cmd1.CommandText = "SELECT cd.checkid FROM checksdet AS cd LEFT JOIN moneydet AS mdet ON mdet.checks = cd.moneyid WHERE ISNULL(mdet.`moneyid`)";
            MySql.Data.MySqlClient.MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            //---------------------------------------
            List<string> ls = new List<string>();
            while (dr.Read())
            {
                ls.Add(dr.GetValue<string>(0));
            }
            dr.Close();
            //---------------------------------------
            for (int i = 0; i < ls.Count; i++)
            {
                MySQLClass.cmd1.CommandText = "Delete from checksdet where checkid = @checkid;";
                // Clearing before and after keeps @checkid on the shared command only for this
                // delete, so the later UPDATE and other handlers run with no parameters left over.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@checkid", ls[i]);
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.Parameters.Clear();
            }
            //-----------
            MySQLClass.cmd1.CommandText = "UPDATE checksdet SET STATUS = 'In' WHERE checkid = '53';";
            MySQLClass.cmd1.ExecuteNonQuery();
            ControlsStyle.StatusBarStyle(PP, "تم بنجاح الحفظ", true);
        }

        /// <summary>
        /// Both exports always run; a failure of the first doesn't stop the second, and each result
        /// is reported separately.
        /// </summary>
        private void btn_ExportWords_Click(object sender, EventArgs e)
        {
            if (Word.ExportWordsToFile(1))
            {
                ControlsStyle.StatusBarStyle(PP, "تم تصدير ملف اللغة العربية", false);
            }
            else
            {
                ControlsStyle.StatusBarStyle(PP, "فشل تصدير الملف", true);
            }
            if (Word.ExportWordsToFile(2))
            {
                ControlsStyle.StatusBarStyle(PP, "تم تصدير ملف اللغة الانجليزية", false);
            }
            else
            {
                ControlsStyle.StatusBarStyle(PP, "فشل تصدير الملف", true);
            }
        }

        private void btn_ImportWords_Click(object sender, EventArgs e)
        {
            if (Word.ImportWordsFromFile(""))
            {
                ControlsStyle.StatusBarStyle(PP, "تم استيراد الملف", false);
            }
            else
            {
                ControlsStyle.StatusBarStyle(PP, "فشل استيراد الملف", true);
            }
        }
    }
}
