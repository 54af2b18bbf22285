/*
 * Shows one record at a time from the '|'-separated lines of "cdata.it" in a print preview and
 * prints it on a custom-sized page. ReadLines builds one row per field of the first line in
 * P_Data: a checkbox plus X and Y boxes, named by field index. PrintPage then finds those controls
 * by name and draws each checked field of the current line at its X/Y. Next advances the shared
 * currpage and re-renders. On load, ReadCnfgFile must read the lines first, so the rows exist
 * before saved XML values are applied to controls by name; on close, every textbox and checkbox is
 * written back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace CheckTemplate
{
    public partial class CheckPrinterForm : Form
    {
        /// <summary>
        /// Relative path, so it resolves against the working directory; if it is missing,
        /// loadDefault is used instead.
        /// </summary>
        private String FileSettingName = "CheckPrinter.settings";
        /// <summary>
        /// Page size in printer units; BeginPrint recomputes both from the text fields before every
        /// render.
        /// </summary>
        private int width, height;

        /// <summary>
        /// One entry per record; PrintPage draws lines[currpage - 1].
        /// </summary>
        private List<String> lines = new List<string>();

        /// <summary>
        /// 1-based index into lines; ReadLines resets it to 1 and btn_Next_Click wraps it.
        /// </summary>
        int currpage = 1;

        /// <summary>
        /// Overwritten by BeginPrint with the action of the current job, so PrintPage can tell a
        /// preview from real printing.
        /// </summary>
        PrintAction printAction = PrintAction.PrintToFile;

        public CheckPrinterForm()
        {
            InitializeComponent();
            L_NumOfItem.Font = new Font("SelveLor", 16);
            L_CurrentPage.Font = new Font("SelveLor", 16);
        }

        /// <summary>
        /// Recurses through all descendants, but only affects controls existing at call time;
        /// dynamic rows set their own white text in GetControls.
        /// </summary>
        void colorLabelsWhite(Control p)
        {
            if (p is Label
                || p is RadioButton
                || p is CheckBox
                || p is GroupBox
                || p is Button)
            {
                p.ForeColor = Color.White;
            }
            foreach (Control c in p.Controls)
                colorLabelsWhite(c);
        }

        /// <summary>
        /// Only the page-size, padding and font fields get defaults; field rows keep their creation
        /// values (checked, empty X/Y).
        /// </summary>
        void loadDefault()
        {
            pageHeightTxt.Text      = Properties.Settings.Default.pageHeightTxt;
            pageWidthTxt.Text       = Properties.Settings.Default.pageWidthTxt;
            PaddingUp.Text          = Properties.Settings.Default.PaddingUp;
            PaddingBottom.Text      = Properties.Settings.Default.PaddingBottom;
            PaddingRight.Text       = Properties.Settings.Default.PaddingRight;
            PaddingLeft.Text        = Properties.Settings.Default.PaddingLeft;
            FontTxt.Text            = Properties.Settings.Default.Font;
        }

        //read setting cnfg, if not exists set default (configured in Settings.Designer)
        private void Form1_Load(object sender, EventArgs e)
        {
            //check if another instance of this app is running.
            bool first = false;
            // The first matching process only sets the flag; any further match shows the message
            // and exits, so exactly one match is tolerated.
            foreach (var p in Process.GetProcessesByName(Application.ProductName))
            {
                if (first && p.ProcessName == Application.ProductName)
                {
                    MessageBox.Show("التطبيق يعمل مسبقاً");
                    Application.Exit();
                }
                else if(p.ProcessName == Application.ProductName)
                    first = true;
            }
            //set background form
            this.BackColor = Color.FromArgb(0, 119, 142);
            panel1.BackColor = P_Data.BackColor = Color.FromArgb(148, 193, 31);
            colorLabelsWhite(this);
            // Called after colorLabelsWhite, so rows built inside it are not recolored by that
            // pass.
            ReadCnfgFile();
            MaximizeBox = false;
            MinimizeBox = false;
        }

        //Read from textBox
        double readFromField(Control c)
        {
            double val;
            // On parse failure val stays 0, so empty or non-numeric text yields 0.
            double.TryParse(c.Text, out val);
            return convertToUnit(val);
        }
        #region Generate Page
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            var bounds = e.PageSettings.PrintableArea;
            var g = e.Graphics;
            // Only the preview is shifted by the printable-area offset; real printing draws with
            // the graphics as given.
            if (printAction == PrintAction.PrintToPreview)
                g.TranslateTransform(bounds.X, bounds.Y);
            printPreviewControl1.Zoom = 0.50;
            float sizeFont;
            float.TryParse(FontTxt.Text, out sizeFont);
            // An unparsable or zero size falls back to 18.
            if (sizeFont == 0) sizeFont = 18;
            Font f = new Font("SelveLor", sizeFont);
            String[] data = lines[currpage - 1].Split('|');

            // Each field index i needs controls named chk{i}, txt_X{i} and txt_Y{i}. Those exist
            // only for the field count of the first line, so fields beyond that count are
            // skipped.
            for (int i = 0; i < data.Length; i++)
            {
                //skipp this label if checkBox is missing or unchecked
                Control[] chkFound = Controls.Find("chk" + i.ToString(), true);
                if (chkFound.Length == 0 || !((CheckBox)chkFound[0]).Checked)
                    continue;
                //get Values
                int x, y;
                // The X/Y boxes are created together with the checkbox, so once chk{i} is found
                // these lookups have a match; bad text parses to 0.
                int.TryParse(Controls.Find("txt_X" + i.ToString(), true)[0].Text, out x);
                int.TryParse(Controls.Find("txt_Y" + i.ToString(), true)[0].Text, out y);
                //define Drawn Area
                var size = e.Graphics.MeasureString(data[i], f);
                Int32 dx = x, dy = y;
                Int32 Width = (int)size.Width + 5, Height = (int)size.Height;
                // x marks the right edge of the text: with x=300 and a measured width of 80, the
                // rectangle spans 220 to 305, the extra 5 giving slack.
                Rectangle rect = new Rectangle(dx - (int)size.Width, dy, Width, Height);
                //define Format
                StringFormat format = new StringFormat(StringFormatFlags.DirectionRightToLeft);
                format.LineAlignment = StringAlignment.Near;
                format.Alignment = StringAlignment.Center;
                //Draw text only if not empty
                if (!string.IsNullOrWhiteSpace(data[i]))
                    e.Graphics.DrawString(data[i], f, Brushes.Black, rect, format);
            }
            printPreviewControl1.InvalidatePreview();
        }
#endregion

        //utils to convert mm to uints
        public void changeValues()
        {
            // Example: 100 mm gives 393.8 units, rounded by Convert.ToInt32 to 394, before the
            // hard margin is subtracted.
            width = Convert.ToInt32(readFromField(pageWidthTxt));
            height = Convert.ToInt32(readFromField(pageHeightTxt));
            // Margin-adjusted values last only until the next BeginPrint, which reassigns width
            // and height without this subtraction.
            width -= (int)printDocument1.PrinterSettings.DefaultPageSettings.HardMarginX;
            height -= (int)printDocument1.PrinterSettings.DefaultPageSettings.HardMarginY;
        }

        public double convertToUnit(double numMM)
        {
            return numMM * 3.93809524;
        }

        /// <summary>
        /// Both size boxes recompute on losing focus.
        /// </summary>
        private void textBox7_Leave(object sender, EventArgs e)
        {
            changeValues();
        }

        private void textBox8_Leave(object sender, EventArgs e)
        {
            changeValues();
        }

        //print to the printer chosen in the print dialog
        private void Print()
        {
            printDialog1.Document = printDocument1;
            DialogResult result = printDialog1.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // Under Mono the preview leaves its own controller on the document: print through the usual one.
                printDocument1.PrintController = new StandardPrintController();
                // PrintPage never sets HasMorePages, so each job prints exactly one page: the
                // current record.
                printDocument1.Print();
            }
        }

        //save setting cnfg
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveCnfgFile();
        }

        private void ReadCnfgFile()
        {
            // Must run first: it creates the chk/txt controls that the saved element names are
            // matched against.
            ReadLines();
            if(!File.Exists(FileSettingName))
            {
                loadDefault();
            }
            else
            {
                //load cnfg
                XmlDocument doc = new XmlDocument();
                doc.Load(FileSettingName);
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    try
                    {
                        // Names starting with "chk" restore Checked; any other name restores Text.
                        if (node.Name.StartsWith("chk"))
                            ((CheckBox)Controls.Find(node.Name, true)[0]).Checked = Convert.ToBoolean(node.InnerText);
                        else
                            Controls.Find(node.Name, true)[0].Text = node.InnerText;
                    }
                    catch { }
                }
            }
        }

        //save setting cnfg
        private void SaveCnfgFile()
        {
            try
            {
                //collect all txtBoxes which will serialized to xml
                List<Control> list = new List<Control>();
                // Element names are control names, which stay unique because dynamic rows are
                // suffixed with their field index.
                list.AddRange(GetListTextBoxes(panel1));
                list.AddRange(GetListTextBoxes(P_Data));
                //serialize settings to xml
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = ("    ");
                settings.CloseOutput = true;
                // XmlDocument.Load reads the file without a declaration.
                settings.OmitXmlDeclaration = true;

                using (XmlWriter writer = XmlWriter.Create(FileSettingName, settings))
                {
                    writer.WriteStartElement("config");
                    foreach (var item in list)
                    {
                        if(item is CheckBox)
                            writer.WriteElementString(item.Name, ((CheckBox)item).Checked.ToString());
                        else
                            writer.WriteElementString(item.Name, item.Text);
                    }
                    writer.WriteEndElement();
                    writer.Flush();
                }               
            }
            catch (Exception)
            {
            }
        }
        //get list of all txtboxes and checkboxes in panel control
        private List<Control> GetListTextBoxes(Control pp)
        {
            // CheckBox is tested before TextBox; only Panel and GroupBox are descended into, so
            // other containers' inputs are not saved.
            List<Control> list = new List<Control>();
            foreach (Control c in pp.Controls)
            {
                if (c is CheckBox)
                    list.Add(c);
                else if (c is TextBox)
                    list.Add(c);
                else if (c is Panel || c is GroupBox)
                    list.AddRange(GetListTextBoxes(c));
            }
            return list;
        }

        //read lines from txt file
        private void ReadLines()
        {
            lines.Clear();
            currpage = 1;
            // A missing or empty file disables Next and Print and leaves lines empty, which the
            // button handlers then reject.
            if (!File.Exists("cdata.it"))
            {
                L_CurrentPage.Text = "";
                btn_Next.Enabled = btn_Print.Enabled = false;
                return;
            }
            lines = File.ReadAllLines("cdata.it").ToList();
            if (lines.Count == 0)
            {
                L_CurrentPage.Text = "";
                btn_Next.Enabled = btn_Print.Enabled = false;
                return;
            }
            // Clears before rebuilding so rows from a previous read don't pile up and shift Top
            // positions.
            P_Data.Controls.Clear();
            
            // Rows come from the first line only; later lines with more fields have no controls
            // for the extras.
            int count = lines[0].Split('|').Length;
            for (int i = 0; i < count; i++)
                GetControls(i, lines[0].Split('|')[i]);
            L_NumOfItem.Text = lines.Count.ToString();
            // Shows "current-total", e.g. "1-12".
            L_CurrentPage.Text = string.Format("{0}-{1}", currpage, lines.Count);
        }
        //create 3 controls for each item, checkbox with its text, and 2 txtboxes for gain x and y values
        void GetControls(int i, string data0)
        {
            Panel pan = new Panel();
            pan.Height = 30;
            pan.Width = P_Data.Width;
            pan.Left = 0;
            // Rows stack by count: the third row (two already present) gets Top = 60.
            pan.Top = P_Data.Controls.Count * pan.Height;

            CheckBox chk = new CheckBox();
            chk.Checked = true;
            chk.Name = "chk" + i.ToString();
            chk.CheckAlign = ContentAlignment.MiddleRight;
            chk.Text = data0;
            chk.ForeColor = Color.White;
            chk.AutoSize = true;
            TextBox txtX = new TextBox();
            txtX.Name = "txt_X" + i.ToString();
            txtX.TextAlign = HorizontalAlignment.Center;
            txtX.AutoSize = false;
            txtX.Width = 70;
            TextBox txtY = new TextBox();
            txtY.Name = "txt_Y" + i.ToString();
            txtY.TextAlign = HorizontalAlignment.Center;
            txtY.AutoSize = false;
            txtY.Width = 70;

            pan.Controls.Add(chk);
            pan.Controls.Add(txtX);
            pan.Controls.Add(txtY);
            P_Data.Controls.Add(pan);

            // Placed after adding to the panel: checkbox flush right with a 5-pixel gap, Y box at
            // the left, X box just right of it, all vertically centered.
            chk.Location = new Point(pan.Width - chk.Width - 5, (pan.Height - chk.Height) / 2);
            txtY.Location = new Point(5, (pan.Height - txtY.Height) / 2);
            txtX.Location = new Point(txtY.Right + 5, (pan.Height - txtX.Height) / 2);
            txtY.BringToFront();
            txtX.BringToFront();
        }

        //update Preview Print Pages
        private void btnRefreshPreview_Click(object sender, EventArgs e)
        {
            if (lines == null || lines.Count() == 0)
            {
                MessageBox.Show("لا يوجد عناصر لطباعتها");
                return;
            }
            // Next and Print only become usable after a successful refresh.
            btn_Next.Enabled = btn_Print.Enabled = true;
            // Assigning the document makes the control run BeginPrint and PrintPage for the
            // current record.
            printPreviewControl1.Document = printDocument1;
            printPreviewControl1.Refresh();
            printPreviewControl1.InvalidatePreview();
        }

        //Call printer to print document
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (lines == null || lines.Count() == 0)
            {
                MessageBox.Show("لا يوجد عناصر لطباعتها");
                return;
            }
            Print();
        }

        //Apply Settings of printer before printing
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            width = Convert.ToInt32(readFromField(pageWidthTxt));
            height = Convert.ToInt32(readFromField(pageHeightTxt));
            // PaperSize takes hundredths of an inch; the name is only a label.
            PaperSize s = new PaperSize("CustomSize", width, height);
            this.printDocument1.DefaultPageSettings.PaperSize = s;
            this.printDocument1.PrinterSettings.DefaultPageSettings.PaperSize = s;

            // Preview and printing each fire BeginPrint, so PrintPage always sees the right
            // action.
            printAction = e.PrintAction;
            printDocument1.OriginAtMargins = false;
            printDocument1.DefaultPageSettings.Landscape = false;
            printPreviewControl1.InvalidatePreview();
        }

        private void btn_Next_Click(object sender, EventArgs e)
        {
            // With 3 lines: at page 3 it resets to 0 so the pre-increment shows "1-3"; otherwise
            // it just advances.
            if (currpage == lines.Count)
                currpage = 0;
            L_CurrentPage.Text = string.Format("{0}-{1}", ++currpage, lines.Count);
            // Reuses the refresh handler to re-render with the new currpage.
            btn_RefreshPreview.PerformClick();
        }
    }
}
