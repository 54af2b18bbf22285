/*
 * Shows one employee's attendance punches for a date range, pairs them into in/out shifts, flags
 * missing punches, and, once none are missing, summarizes each day with rest time and a printable
 * report. readFromDB loads punches from hrattnotready into dataGridView1 and
 * calcTotalAndColorEmpty computes shift lengths and marks gaps pink. Only when no gaps remain does
 * moveToDataGrid2 collapse the shifts into one row per day in dataGridView2. Gaps can be filled by
 * button20 or the double-click popup, which turn cells green; button2 stores green values as new
 * punches and reruns the whole chain. Separately, a background timer from the constructor pulls
 * logs from a network attendance device into the same table and reports the result in the parent
 * window's status label.
 */
namespace POS2018
{
    using MySql.Data.MySqlClient;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using zkemkeeper;
    using Microsoft.Reporting.WinForms;

    public class Attendance01 : Form
    {
        /// <summary>
        /// Single command shared by every database step on the form; each step replaces CommandText
        /// and clears Parameters before and after, so a caller must close any open reader before
        /// the next step runs.
        /// </summary>
        private MySqlCommand cmd;
        private DataGridView dataGridView1;
        private DateTimePicker Todate;
        private DateTimePicker FROMdate;
        private ComboBox comboBox1;
        private Button button1;
        private ComboBox comboBox2;
        private DataGridView dataGridView2;
        private Button button20;
        private Button button2;
        private Timer timer1;
        private Button button3;
        /// <summary>
        /// Set in Attendance01_Load from the MDI parent so the static timer callback has a window
        /// to post status messages to.
        /// </summary>
        public static MDIParent1 myParent;
        /// <summary>
        /// Flipped on every timer tick, so ticks alternate between reading the device and clearing
        /// the status label.
        /// </summary>
        private static bool tryConnect = true;
        /// <summary>
        /// Twenty hours, the longest span accepted as one shift in calcTotalAndColorEmpty, and the
        /// fallback width for the bounds in dataGridView1_CellDoubleClick.
        /// </summary>
        private TimeSpan max = new TimeSpan(20, 0, 0);
        private ReportViewer report;
        private IContainer components = null;

        public Attendance01(MySqlCommand c)
        {
            this.InitializeComponent();
            this.cmd = c;

            // A System.Timers.Timer fires on a thread-pool thread, not the UI thread, which is why
            // OnTimedEvent reports only through PutMessage. With a 5000 ms interval and the
            // tryConnect toggle, the device is read every second tick, about every 10 seconds.
            System.Timers.Timer aTimer = new System.Timers.Timer();
            aTimer.Elapsed += new System.Timers.ElapsedEventHandler(Attendance01.OnTimedEvent);
            aTimer.Interval = 5000;
            aTimer.Enabled = true;
        }

        private static void OnTimedEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            // Reads the device address from the shared options table; a leading "F" on it is
            // handled inside ConnectWithMachine.
            ConnectWithMachine(SellByBarcode.OptionsHash["Attendance-IP"].ToString(), Attendance01.myParent);
        }

        private void Attendance01_Load(object sender, EventArgs e)
        {
            this.dataGridView1.Font = (this.button1.Font = (this.FROMdate.Font = (this.Todate.Font = (this.dataGridView2.Font = (this.comboBox1.Font = (this.button2.Font = this.button3.Font = new Font(SellByBarcode.defFont, 14f)))))));
            // Defaults the range to the whole previous month: on the 15th, AddDays(-14) gives the
            // 1st of this month and AddMonths(-1) the 1st of the previous month.
            this.FROMdate.Value = DateTime.Now.AddDays(-(DateTime.Now.Day - 1)).AddMonths(-1);
            // One month after the start, minus a day, is the last day of that same month.
            this.Todate.Value = this.FROMdate.Value.AddMonths(1).AddDays(-1.0);
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView2.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.ReadOnly = this.dataGridView2.ReadOnly = true;
            this.dataGridView2.Visible = false;
            this.button2.Visible = false;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Columns.Add("ID", "رقم الموظف");
            this.dataGridView1.Columns.Add("DAY", "اليوم");
            this.dataGridView1.Columns.Add("Date1", "تاريخ دخول");
            this.dataGridView1.Columns.Add("START", "وقت دخول");
            this.dataGridView1.Columns.Add("Date2", "تاريخ خروج");
            this.dataGridView1.Columns.Add("END", "وقت خروج");
            // ID and DAY stay in each row, for grouping and for the daily summary, but are not
            // shown.
            this.dataGridView1.Columns[0].Visible = this.dataGridView1.Columns[1].Visible = false;
            this.dataGridView1.Columns.Add("TOTAL", "ساعات العمل");
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.Columns.Add("ID", "رقم الموظف");
            this.dataGridView2.Columns.Add("DATE1", "التاريخ");
            this.dataGridView2.Columns.Add("DAY", "اليوم");
            this.dataGridView2.Columns.Add("START", "دخول");
            this.dataGridView2.Columns.Add("DATE2", "التاريخ");
            this.dataGridView2.Columns[4].Visible = this.dataGridView2.Columns[0].Visible = false;
            this.dataGridView2.Columns.Add("END", "خروج");
            this.dataGridView2.Columns.Add("REST", "استراحة");
            this.dataGridView2.Columns.Add("TOTAL", "ساعات العمل");
            // comboBox1 gets names and the hidden comboBox2 gets ids in the same order, so an
            // index in one picks the matching entry in the other; readFromDB relies on this.
            this.cmd.CommandText = "SELECT employeeid, employeestring FROM employees;";
            MySqlDataReader reader = this.cmd.ExecuteReader();
            while (reader.Read())
            {
                this.comboBox1.Items.Add(reader.GetString(1));
                this.comboBox2.Items.Add(reader.GetString(0));
            }
            reader.Close();
            // MdiParent is only known once the form is loaded, so the shared parent reference is
            // captured here rather than in the constructor.
            Attendance01.myParent = (MDIParent1)base.MdiParent;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no employee is chosen, and readFromDB would fail indexing
            // comboBox2 with it.
            if (this.comboBox1.SelectedIndex == -1)
            {
                MessageBox.Show("الرجاء اختيار موظف");
            }
            else
            {
                this.button2.Visible = false;
                this.button3.Visible = false;
                // Both grids are cleared and the raw grid shown first, because
                // calcTotalAndColorEmpty decides afterwards whether to switch to the summary.
                this.dataGridView1.Rows.Clear();
                this.dataGridView2.Rows.Clear();
                this.dataGridView1.Visible = true;
                this.dataGridView2.Visible = false;
                this.readFromDB();
                this.calcTotalAndColorEmpty();
            }
        }

        /// <summary>
        /// Maps a weekday to its Arabic name; Thursday is the fallback and so covers every value
        /// not tested above.
        /// </summary>
        private string DayToArabic(DayOfWeek D)
        {
            if (D == DayOfWeek.Friday)
            {
                return "الجمعة";
            }
            if (D == DayOfWeek.Saturday)
            {
                return "السبت";
            }
            if (D == DayOfWeek.Sunday)
            {
                return "الأحد";
            }
            if (D == DayOfWeek.Monday)
            {
                return "الإثنين";
            }
            if (D == DayOfWeek.Tuesday)
            {
                return "الثلاثاء";
            }
            if (D == DayOfWeek.Wednesday)
            {
                return "الأربعاء";
            }
            return "الخميس";
        }

        /// <summary>
        /// Turns the ordered punch stream into rows of one start and one end. An "I" punch always
        /// opens a row; an "O" punch closes the last row unless the employee changed or the
        /// previous punch was also "O", in which case it opens a row with only an end. Example: I
        /// 08:00, O 12:00, I 13:00, O 17:00 gives two complete rows, while I 08:00, I 13:00, O
        /// 17:00 leaves the first row without an end.
        /// </summary>
        private void readFromDB()
        {
            this.cmd.Parameters.Clear();
            this.cmd.CommandText = "SELECT empid, transinfo, inouttype FROM hrattnotready WHERE Date(transinfo) >= @fromDate AND Date(transinfo) <= @toDate AND empid = @empid ORDER BY empid, transinfo ;";
            // Both bounds are compared against Date(transinfo), so the whole last day is included
            // whatever time the pickers hold.
            this.cmd.Parameters.AddWithValue("@fromDate", this.FROMdate.Value.ToString("yyyy-MM-dd"));
            this.cmd.Parameters.AddWithValue("@toDate", this.Todate.Value.ToString("yyyy-MM-dd"));
            this.cmd.Parameters.AddWithValue("@empid", this.comboBox2.Items[this.comboBox1.SelectedIndex].ToString());
            MySqlDataReader reader = this.cmd.ExecuteReader();
            // previousId and previousInOut hold the previous punch's id and type; starting with "O" makes a
            // leading out punch open its own row.
            string previousId = "0";
            string previousInOut = "O";
            DateTime previousTime = new DateTime(1990, 1, 1);
            while (reader.Read())
            {
                string id = reader.GetString(0);
                string inout = reader.GetString(2);
                DateTime transinfo = reader.GetDateTime(1);
                string day = this.DayToArabic(transinfo.DayOfWeek);
                // An "A" punch carries no direction, so it counts as an end when the last row is
                // still open on the same day, and as a new start otherwise.
                if (inout.Equals("A"))
                {
                    // The END cell holds "" rather than null in open rows, so ToString is safe
                    // here on rows this method added.
                    if (this.dataGridView1.Rows.Count == 0 || !this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].Cells["END"].Value.ToString().Equals("") || (previousTime.Date != transinfo.Date))
                    {
                        this.dataGridView1.Rows.Add(new object[]{ id, day, transinfo.ToString("yyyy-MM-dd"), transinfo.ToString("HH:mm:ss"), "", "", "" });
                    }
                    else
                    {
                        this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].Cells["DATE2"].Value = transinfo.ToString("yyyy-MM-dd");
                        this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].Cells["END"].Value = transinfo.ToString("HH:mm:ss");
                    }
                }
                else if (inout.Equals("I"))
                {
                    this.dataGridView1.Rows.Add(new object[]{ id, day, transinfo.ToString("yyyy-MM-dd"), transinfo.ToString("HH:mm:ss"), "", "", "" });
                }
                else if (!id.Equals(previousId) || previousInOut.Equals("O"))
                {
                    this.dataGridView1.Rows.Add(new object[]{ id, day, "", "", transinfo.ToString("yyyy-MM-dd"), transinfo.ToString("HH:mm:ss"), "" });
                }
                else
                {
                    this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].Cells["DATE2"].Value = transinfo.ToString("yyyy-MM-dd");
                    this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].Cells["END"].Value = transinfo.ToString("HH:mm:ss");
                }
                previousInOut = inout;
                previousId = id;
                previousTime = transinfo;
            }
            reader.Close();
            this.cmd.Parameters.Clear();
        }
        
        /// <summary>
        /// First loop computes a TOTAL for each row with both times, formatted as
        /// hours:minutes:seconds, e.g. 08:15:00 to 17:20:30 gives "09:05:30". Second loop marks
        /// every missing start or end pink. The daily summary is built only when nothing is pink
        /// and at least one row exists.
        /// </summary>
        private void calcTotalAndColorEmpty()
        {
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                if (!this.dataGridView1.Rows[i].Cells["START"].Value.Equals("") && !this.dataGridView1.Rows[i].Cells["END"].Value.Equals(""))
                {
                    TimeSpan span = (TimeSpan)(Convert.ToDateTime(this.dataGridView1.Rows[i].Cells["DATE2"].Value + " " + this.dataGridView1.Rows[i].Cells["END"].Value) - Convert.ToDateTime(this.dataGridView1.Rows[i].Cells["DATE1"].Value + " " + this.dataGridView1.Rows[i].Cells["START"].Value));
                    // A span over max (twenty hours) is taken as two separate half-punches, not
                    // one long shift. The row is split into a start-only row and an end-only row,
                    // and both missing halves are colored pink.
                    if (span > this.max)
                    {
                        // Incrementing i here both places the new row directly after the current
                        // one and makes the loop skip it, since it has no start to measure from.
                        i++;
                        this.dataGridView1.Rows.Insert(i, new object[0]);
                        this.dataGridView1.Rows[i].Cells["ID"].Value = this.dataGridView1.Rows[i - 1].Cells["ID"].Value;
                        this.dataGridView1.Rows[i].Cells["DAY"].Value = this.dataGridView1.Rows[i - 1].Cells["DAY"].Value;
                        this.dataGridView1.Rows[i].Cells["DATE1"].Value = "";
                        this.dataGridView1.Rows[i].Cells["START"].Value = "";
                        this.dataGridView1.Rows[i].Cells["DATE2"].Value = this.dataGridView1.Rows[i - 1].Cells["DATE2"].Value;
                        this.dataGridView1.Rows[i].Cells["END"].Value = this.dataGridView1.Rows[i - 1].Cells["END"].Value;
                        this.dataGridView1.Rows[i].Cells["TOTAL"].Value = "";
                        this.dataGridView1.Rows[i - 1].Cells["DATE2"].Value = "";
                        this.dataGridView1.Rows[i - 1].Cells["END"].Value = "";
                        this.dataGridView1.Rows[i - 1].Cells["TOTAL"].Value = "";
                        DataGridViewCellStyle style = this.dataGridView1.Rows[i].Cells["START"].Style;
                        DataGridViewCellStyle style2 = this.dataGridView1.Rows[i].Cells["DATE1"].Style;
                        DataGridViewCellStyle style3 = this.dataGridView1.Rows[i - 1].Cells["END"].Style;
                        Color lightPink = Color.LightPink;
                        this.dataGridView1.Rows[i - 1].Cells["DATE2"].Style.BackColor = lightPink;
                        Color color3 = lightPink;
                        style3.BackColor = color3;
                        style2.BackColor = color3;
                        style.BackColor = color3;
                    }
                    else
                    {
                        // TotalHours is cast to int so spans of a day or more still show all their
                        // hours instead of wrapping as TimeSpan.Hours would.
                        this.dataGridView1.Rows[i].Cells["TOTAL"].Value = ((int)span.TotalHours).ToString("00") + ":" + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
                    }
                }
            }
            bool hasMissingPunch = false;
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
            {
                if (this.dataGridView1.Rows[j].Cells["START"].Value.ToString().Equals(""))
                {
                    hasMissingPunch = true;
                    // The chained assignment colors both the START cell and its date cell.
                    cellStyle = this.dataGridView1.Rows[j].Cells["START"].Style;
                    this.dataGridView1.Rows[j].Cells["DATE1"].Style.BackColor = cellStyle.BackColor = Color.LightPink;
                }
                if (this.dataGridView1.Rows[j].Cells["END"].Value.ToString().Equals(""))
                {
                    hasMissingPunch = true;
                    cellStyle = this.dataGridView1.Rows[j].Cells["END"].Style;
                    this.dataGridView1.Rows[j].Cells["DATE2"].Style.BackColor = cellStyle.BackColor = Color.LightPink;
                }
            }
            if (!hasMissingPunch && (this.dataGridView1.Rows.Count > 0))
            {
                this.moveToDataGrid2();
            }
        }

        /// <summary>
        /// Copies rows from dataGridView1 into dataGridView2, reordering to date, day, start, end,
        /// rest, total, with rest starting at "00:00:00". Rows of the same employee on the same
        /// start date merge into one daily row: the gap between the previous end and this start is
        /// added to REST, TOTAL adds up, and END moves to the later end. Example: 08:00–12:00 and
        /// 13:00–17:00 give one row 08:00–17:00 with REST 01:00:00 and TOTAL 08:00:00. Assumes
        /// every row is complete, which calcTotalAndColorEmpty ensures before calling.
        /// </summary>
        private void moveToDataGrid2()
        {
            this.dataGridView1.Visible = false;
            this.dataGridView2.Visible = true;
            this.button3.Visible = true;
            // Row 0 is copied before the loop because the loop compares each row with the one
            // before it.
            this.dataGridView2.Rows.Add(new object[]{ this.dataGridView1.Rows[0].Cells[0].Value, this.dataGridView1.Rows[0].Cells[2].Value, this.dataGridView1.Rows[0].Cells[1].Value, this.dataGridView1.Rows[0].Cells[3].Value, this.dataGridView1.Rows[0].Cells[4].Value, this.dataGridView1.Rows[0].Cells[5].Value, "00:00:00", this.dataGridView1.Rows[0].Cells[6].Value }
);
            for (int i = 1; i < this.dataGridView1.Rows.Count; i++)
            {
                if (this.dataGridView1.Rows[i].Cells["ID"].Value.ToString().Equals(this.dataGridView1.Rows[i - 1].Cells["ID"].Value.ToString()) && this.dataGridView1.Rows[i].Cells["DATE1"].Value.ToString().Equals(this.dataGridView1.Rows[i - 1].Cells["DATE1"].Value.ToString()))
                {
                    // The last summary row's end, not the previous raw row's, is used, so REST
                    // keeps growing correctly across three or more shifts in one day.
                    DateTime time = DateTime.Parse(this.dataGridView2.Rows[this.dataGridView2.Rows.Count - 1].Cells["DATE2"].Value.ToString() + " " + this.dataGridView2.Rows[this.dataGridView2.Rows.Count - 1].Cells["END"].Value.ToString());
                    DateTime time2 = DateTime.Parse(this.dataGridView1.Rows[i].Cells["DATE1"].Value.ToString() + " " + this.dataGridView1.Rows[i].Cells["START"].Value.ToString());

                    TimeSpan ts1 = TimeSpan.Parse(this.dataGridView2.Rows[this.dataGridView2.Rows.Count - 1].Cells["REST"].Value.ToString());
                    TimeSpan ts2 = ts1.Add(time2 - time);
                    this.dataGridView2.Rows[this.dataGridView2.Rows.Count - 1].Cells["REST"].Value = ts2.ToString("hh\\:mm\\:ss");

                    TimeSpan ts3 = TimeSpan.Parse(this.dataGridView2.Rows[this.dataGridView2.Rows.Count - 1].Cells["TOTAL"].Value.ToString());
                    TimeSpan ts4 = TimeSpan.Parse(this.dataGridView1.Rows[i].Cells["TOTAL"].Value.ToString());
                    ts3 = ts3.Add(ts4);
                    this.dataGridView2.Rows[this.dataGridView2.Rows.Count - 1].Cells["TOTAL"].Value = ((int)ts3.TotalHours).ToString("00") + ":" + ts3.Minutes.ToString("00") + ":" + ts3.Seconds.ToString("00");
                    this.dataGridView2.Rows[this.dataGridView2.Rows.Count - 1].Cells["END"].Value = this.dataGridView1.Rows[i].Cells["END"].Value;
                }
                else
                {
                    // Days with no punches get blank rows: a row dated the 3rd followed by one
                    // dated the 6th gives totalDays 3, so j is 1 and 2 and the 4th and 5th are
                    // filled in.
                    double totalDays = (Convert.ToDateTime(this.dataGridView1.Rows[i].Cells["DATE1"].Value) - Convert.ToDateTime(this.dataGridView1.Rows[i - 1].Cells["DATE1"].Value)).TotalDays;
                    for (int j = 1; j < totalDays; j++)
                    {
                        DateTime time3 = Convert.ToDateTime(this.dataGridView1.Rows[i - 1].Cells["DATE1"].Value).AddDays(j);
                        this.dataGridView2.Rows.Add(new object[]{ this.dataGridView1.Rows[i - 1].Cells[0].Value, time3.ToString("yyyy-MM-dd"), this.DayToArabic(time3.DayOfWeek), "", "", "", "", "" }
);
                    }
                    this.dataGridView2.Rows.Add(new object[]{ this.dataGridView1.Rows[i].Cells[0].Value, this.dataGridView1.Rows[i].Cells[2].Value, this.dataGridView1.Rows[i].Cells[1].Value, this.dataGridView1.Rows[i].Cells[3].Value, this.dataGridView1.Rows[i].Cells[4].Value, this.dataGridView1.Rows[i].Cells[5].Value, "00:00:00", this.dataGridView1.Rows[i].Cells[6].Value }
);
                }
            }
        }
        
        /// <summary>
        /// Fills each missing time with one second from the known time on the same date (START
        /// 08:00:00 with no end gets END 08:00:01), colors the filled cells green, and recomputes
        /// TOTAL for every row. Setting the value while the cell is still pink raises
        /// dataGridView1_CellValueChanged, which shows button2.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                if (this.dataGridView1.Rows[i].Cells["END"].Value.ToString().Equals(""))
                {
                    this.dataGridView1.Rows[i].Cells["DATE2"].Value = this.dataGridView1.Rows[i].Cells["DATE1"].Value;
                    // Convert.ToDateTime on a bare time gives today's date at that time; only the
                    // time part is kept.
                    this.dataGridView1.Rows[i].Cells["END"].Value = Convert.ToDateTime(this.dataGridView1.Rows[i].Cells["START"].Value).AddSeconds(1.0).ToString("HH\\:mm\\:ss");
                    this.dataGridView1.Rows[i].Cells["END"].Style.BackColor = this.dataGridView1.Rows[i].Cells["DATE2"].Style.BackColor = Color.LightGreen;
                }
                if (this.dataGridView1.Rows[i].Cells["START"].Value.ToString().Equals(""))
                {
                    this.dataGridView1.Rows[i].Cells["DATE1"].Value = this.dataGridView1.Rows[i].Cells["DATE2"].Value;
                    this.dataGridView1.Rows[i].Cells["START"].Value = Convert.ToDateTime(this.dataGridView1.Rows[i].Cells["END"].Value).AddSeconds(-1.0).ToString("HH\\:mm\\:ss");
                    this.dataGridView1.Rows[i].Cells["START"].Style.BackColor = this.dataGridView1.Rows[i].Cells["DATE1"].Style.BackColor = Color.LightGreen;
                }
                TimeSpan span = (TimeSpan)(Convert.ToDateTime(this.dataGridView1.Rows[i].Cells["DATE2"].Value + " " + this.dataGridView1.Rows[i].Cells["END"].Value) - Convert.ToDateTime(this.dataGridView1.Rows[i].Cells["DATE1"].Value + " " + this.dataGridView1.Rows[i].Cells["START"].Value));
                this.dataGridView1.Rows[i].Cells["TOTAL"].Value = ((int)span.TotalHours).ToString("00") + ":" + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
            }
        }

        private void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Writes each green, filled-in time back to hrattnotready as a new "I" punch for a start
        /// or an "O" punch for an end. Then reruns button1_Click so the grid is rebuilt from the
        /// database, now including these punches.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                if (this.dataGridView1.Rows[i].Cells["START"].Style.BackColor == Color.LightGreen)
                {
                    this.cmd.Parameters.Clear();
                    this.cmd.CommandText = "insert into hrattnotready values (@id, @trans,0, 'User', 'I', 'N', 1 )";
                    this.cmd.Parameters.AddWithValue("@id", this.dataGridView1.Rows[i].Cells["ID"].Value.ToString());
                    this.cmd.Parameters.AddWithValue("@trans", this.dataGridView1.Rows[i].Cells["DATE1"].Value.ToString() + " " + this.dataGridView1.Rows[i].Cells["START"].Value.ToString());
                    this.cmd.ExecuteNonQuery();
                    this.cmd.Parameters.Clear();
                }
                if (this.dataGridView1.Rows[i].Cells["END"].Style.BackColor == Color.LightGreen)
                {
                    this.cmd.Parameters.Clear();
                    this.cmd.CommandText = "insert into hrattnotready values (@id, @trans,0, 'User', 'O', 'N', 1 )";
                    this.cmd.Parameters.AddWithValue("@id", this.dataGridView1.Rows[i].Cells["ID"].Value.ToString());
                    this.cmd.Parameters.AddWithValue("@trans", this.dataGridView1.Rows[i].Cells["DATE2"].Value.ToString() + " " + this.dataGridView1.Rows[i].Cells["END"].Value.ToString());
                    this.cmd.ExecuteNonQuery();
                    this.cmd.Parameters.Clear();
                }
            }
            this.button1_Click(null, null);
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The grid is read-only, so values change only from code; a change to a pink cell
            // means a missing punch was filled and there is something to store.
            if (this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor == Color.LightPink)
            {
                this.button2.Visible = true;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        // Messages
        public static void PutMessage(MDIParent1 prnt, string msg)
        {
            // The clock is read on a thread-pool thread; the label is set on the window's own thread.
            prnt.BeginInvoke(new Action(() => prnt.toolStripStatusLabel.Text = msg));
        }
        /// <summary>
        /// Each call either only clears the status label or does a full read, as the tryConnect
        /// toggle decides. A read connects to the device at port 4370 and reads every log record in
        /// turn, inserting each as a punch. It then posts the record count, or a "no data" or
        /// "check the device" message. Any exception outside the per-record handling posts the
        /// install hint instead.
        /// </summary>
        public static void ConnectWithMachine(string myip, MDIParent1 prnt)
        {
            Attendance01.tryConnect = !Attendance01.tryConnect;
            if (Attendance01.tryConnect)
            {
                PutMessage(prnt, "");
                return;
            }
            // Connection to machine
            try
            {
                bool overFlat = false;
                int total = 0;
                CZKEMClass axCZKEM1 = new CZKEMClass();
                
                // An address starting with "F" is used without that letter, and the device's log
                // is read with ReadGeneralLogData before records are fetched.
                if (myip.StartsWith("F"))
                {
                    myip = myip.Substring(1);
                    overFlat = true;
                }
                int port = 4370;

                if (axCZKEM1.Connect_Net(myip, port))
                {
                    // The value 1 is passed as the first argument of both log calls.
                    int idwErrorCode = 1;
                    if (overFlat)
                    {
                        axCZKEM1.ReadGeneralLogData(idwErrorCode);
                    }
                    // Save attendance into DB
                    MySqlCommand myCommand = new MySqlCommand();
                    // Uses its own connection and command rather than the form's cmd, since this
                    // runs on a timer thread and not on the form.
                    MySqlConnection myConnection = new MySqlConnection(SellByBarcode.connectionString);
                    SellByBarcode.tryOpenConn(myConnection, myCommand);
                    while (true)
                    {
                        // Read data from attendance machine
                        string sdwEnrollNumber = "";
                        int idwVerifyMode = 0;
                        int inout = 0;
                        int idwYear = 0, idwMonth = 0, idwDay = 0, idwHour = 0, idwMinute = 0, idwSecond = 0;
                        int idwWorkcode = 0;
                        if (!axCZKEM1.SSR_GetGeneralLogData(idwErrorCode, out sdwEnrollNumber, out idwVerifyMode, out inout, out idwYear, out idwMonth, out idwDay, out idwHour, out idwMinute, out idwSecond, ref idwWorkcode))
                        {
                            // Stop at the end of readings
                            break;
                        }
                        // Counts every record the device returns, including ones whose insert
                        // fails below.
                        total++;

                        // Each record has its own try so one failing record, for example date
                        // parts that DateTime rejects, is written to the console and the loop
                        // moves on to the next.
                        try
                        {
                            DateTime d1 = new DateTime(idwYear, idwMonth, idwDay, idwHour, idwMinute, idwSecond);
                            string inouttype = "";

                            // Maps the device's in/out code to the letters readFromDB understands:
                            // 255 to "A", 0, 2 and 4 to "I", 1, 3 and 5 to "O". Any other code
                            // shows a message box and leaves the type empty.
                            if (inout == 255)
                                inouttype = "A";
                            else if (inout == 0)
                                inouttype = "I";
                            else if (inout == 1)
                                inouttype = "O";
                            else if (inout == 4)
                                inouttype = "I";
                            else if (inout == 5)
                                inouttype = "O";
                            else if (inout == 2)
                            {
                                inouttype = "I";
                                MessageBox.Show(" | " + inout + " | ");
                            }
                            else if (inout == 3)
                            {
                                inouttype = "O";
                                MessageBox.Show(" | " + inout + " | ");
                            }
                            else
                            { 
                                MessageBox.Show(sdwEnrollNumber + " | " + inout + " | " + d1.ToString( "yyyy-MM-dd hh:mm:ss" ) );
                            }
                            myCommand.Parameters.Clear();
                            myCommand.CommandText = "insert into hrattnotready values (@id, @trans,0, 'User', @inouttype, 'N', 1 )";
                            myCommand.Parameters.AddWithValue("@id", sdwEnrollNumber);
                            myCommand.Parameters.AddWithValue("@trans", d1.ToString("yyyy-MM-dd HH:mm:ss"));
                            myCommand.Parameters.AddWithValue("@inouttype", inouttype);
                            myCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("#" + ex.Message + "-" + sdwEnrollNumber);
                        }
                    }
                    
                    try
                    {
                        axCZKEM1.Disconnect();
                    }
                    catch
                    {
                    }

                    if (total > 0)
                        PutMessage(prnt, "تمت قراءة (" + total + ") سجلات بنجاح");
                    else
                    {
                       PutMessage(prnt, "لم يتم العثور على أية بيانات");
                    }
                    myConnection.Close();
                }
                else
                    PutMessage(prnt, "تأكد من توصيل الساعة وإعداداتها (" + myip + ")");

                axCZKEM1.Disconnect();
            }
            catch (Exception e)
            {
                PutMessage(prnt, "تأكد من تثبيت برنامج ساعة الدوام، تستطيع تنزيله من الرابط www.vendor.example/attdriver");
            }
        }

        /// <summary>
        /// Toggles between the daily grid and a printed report; Tag "1" marks that the report is
        /// showing, so a second click hides it and restores the button text. The report is laid
        /// over dataGridView2 with the same location and size.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if ((button3.Tag != null) && (button3.Tag.ToString() == "1"))
            {
                button3.Tag = "";
                button3.Text = "طباعة";
                report.Visible = false;
                return;
            }

            string startDate = FROMdate.Value.Date.ToString("yyyy-MM-dd");
            string endDate = Todate.Value.Date.ToString("yyyy-MM-dd");
            // Swaps the dates so the printed StartDate is never after EndDate when the pickers
            // were set in reverse.
            if (FROMdate.Value.Date > Todate.Value.Date)
            {
                string tmp = startDate;
                startDate = endDate;
                endDate = tmp;
            }

            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "POS2018.Reports.Hr_Total_Employees_Report.rdlc";
            report.Location = dataGridView2.Location;
            report.Size = dataGridView2.Size;

            DataTable MyTable = new DataTable();
            MyTable.Columns.Add("C1");
            MyTable.Columns.Add("C2");
            MyTable.Columns.Add("C3");
            MyTable.Columns.Add("C4");
            MyTable.Columns.Add("C5");
            MyTable.Columns.Add("C6");

            // Fill values
            for (int idx = 0; idx < dataGridView2.Rows.Count; idx++)
            {
                MyTable.Rows.Add(dataGridView2.Rows[idx].Cells[1].Value.ToString(), // date
                                    dataGridView2.Rows[idx].Cells[2].Value.ToString(), // day
                                    dataGridView2.Rows[idx].Cells[3].Value.ToString(), // start
                                    dataGridView2.Rows[idx].Cells[5].Value.ToString(), // end
                                    dataGridView2.Rows[idx].Cells[6].Value.ToString(), // rest
                                    dataGridView2.Rows[idx].Cells[7].Value.ToString()); // total
            }
            // With no daily rows the report stays hidden and the button keeps its print text, so
            // the next click tries again.
            if (MyTable.Rows.Count == 0)
            {
                report.Visible = false;
            }
            else
            {
                report.BringToFront();
                report.Visible = true;
                report.LocalReport.DisplayName = "كل الموظفين";
                report.LocalReport.EnableExternalImages = true;

                ReportParameter[] P = new ReportParameter[4];
                P[0] = new ReportParameter("StartDate", startDate);
                P[1] = new ReportParameter("EndDate", endDate);
                P[2] = new ReportParameter("P_FontName", SellByBarcode.defFont);
                // Uses the name selected in comboBox1, which button1_Click required before the
                // summary could appear.
                P[3] = new ReportParameter("EmpName", comboBox1.SelectedItem.ToString());

                ReportDataSource RD = new ReportDataSource("DataSet1", MyTable);
                report.LocalReport.DataSources.Clear();
                report.LocalReport.SetParameters(P);
                report.LocalReport.DataSources.Add(RD);
                report.RefreshReport();

                button3.Tag = "1";
                button3.Text = "رجوع";
            }
        }

        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Opens the time editor only for pink (missing) or green (filled-in) cells. It passes
        /// bounds so a new time falls between the neighbouring punches, a starting value, and the
        /// row's date and time cells to edit.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        { 
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                if(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor == Color.LightPink || dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor == Color.LightGreen)
                {
                    DateTime max_seconds = DateTime.Now;
                    DateTime min_seconds = DateTime.Now;
                    DateTime orig_val = DateTime.Now;
                    DataGridViewCell dataGrid1 = null;
                    DataGridViewCell dataGrid2 = null;
                    if(e.ColumnIndex == 2 || e.ColumnIndex == 3)
                    {
                        // For a start cell the upper bound is this row's end, and the lower bound
                        // is midnight of that day.
                        max_seconds = DateTime.Parse(dataGridView1.Rows[e.RowIndex].Cells[4].Value +" "+ dataGridView1.Rows[e.RowIndex].Cells[5].Value);
                        min_seconds = max_seconds.Subtract(max_seconds.TimeOfDay);

                        if (e.RowIndex > 0)
                        {
                            try
                            {
                                // With a previous row, that row's end becomes the lower bound; if
                                // it has no parsable end, the bound falls back to twenty hours
                                // before this row's end.
                                min_seconds = DateTime.Parse(dataGridView1.Rows[e.RowIndex - 1].Cells[4].Value + " " + dataGridView1.Rows[e.RowIndex - 1].Cells[5].Value);
                            }
                            catch
                            {
                                min_seconds = max_seconds.Subtract(max);
                            }
                        }
                        
                        orig_val = max_seconds;
                        // A green cell already holds a filled-in start, so the editor opens on
                        // that value instead of the end time.
                        if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor == Color.LightGreen)
                            orig_val = DateTime.Parse(dataGridView1.Rows[e.RowIndex].Cells[2].Value + " " + dataGridView1.Rows[e.RowIndex].Cells[3].Value);
                        dataGrid1 = dataGridView1.Rows[e.RowIndex].Cells[2];
                        dataGrid2 = dataGridView1.Rows[e.RowIndex].Cells[3];
                    }
                    else if (e.ColumnIndex == 4 || e.ColumnIndex == 5)
                    {
                        min_seconds = DateTime.Parse(dataGridView1.Rows[e.RowIndex].Cells[2].Value + " " + dataGridView1.Rows[e.RowIndex].Cells[3].Value);
                        // With no next row, the upper bound is the midnight that ends the in's day.
                        max_seconds = min_seconds.Subtract(min_seconds.TimeOfDay).AddDays(1);
                        if (e.RowIndex < dataGridView1.Rows.Count - 1)
                        {
                            try
                            {
                                // The next row's start is the upper bound; if it has no parsable
                                // start, the bound is twenty hours after this row's start.
                                max_seconds = DateTime.Parse(dataGridView1.Rows[e.RowIndex + 1].Cells[2].Value + " " + dataGridView1.Rows[e.RowIndex + 1].Cells[3].Value);
                            }
                            catch
                            {
                                max_seconds = min_seconds.Add(max);
                            }
                        }
                        
                        orig_val = min_seconds;
                        if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor == Color.LightGreen)
                            orig_val = DateTime.Parse(dataGridView1.Rows[e.RowIndex].Cells[4].Value + " " + dataGridView1.Rows[e.RowIndex].Cells[5].Value);
                        dataGrid1 = dataGridView1.Rows[e.RowIndex].Cells[4];
                        dataGrid2 = dataGridView1.Rows[e.RowIndex].Cells[5];
                    }
                    
                    // For columns outside 2 to 5 the bounds and start value are all the current
                    // time and both cells are null.
                    AttendancePopUp AP = new AttendancePopUp(min_seconds, max_seconds, orig_val, dataGrid1, dataGrid2);
                    AP.RightToLeft = this.RightToLeft;
                    AP.RightToLeftLayout = this.RightToLeftLayout;
                    AP.MaximizeBox = false;
                    AP.MinimizeBox = false;
                    AP.StartPosition = FormStartPosition.CenterScreen;
                    AP.Show();
                    
                }
            
        }

        /// <summary>
        /// Standard form cleanup: disposes the designer container and its components before the
        /// base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both grids share one location and size, so only one is visible at a time, and the report
        /// viewer starts hidden until button3 places it over them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Todate = new System.Windows.Forms.DateTimePicker();
            this.FROMdate = new System.Windows.Forms.DateTimePicker();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.button20 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button3 = new System.Windows.Forms.Button();
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(48, 79);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1019, 475);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            // 
            // report
            // 
            this.report.DocumentMapWidth = 98;
            this.report.IsDocumentMapWidthFixed = true;
            this.report.Location = new System.Drawing.Point(20, 20);
            this.report.Name = "report";
            this.report.Size = new System.Drawing.Size(100, 100);
            this.report.TabIndex = 9;
            this.report.Visible = false;
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;
            // 
            // Todate
            // 
            this.Todate.CustomFormat = "yyyy-MM-dd";
            this.Todate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Todate.Location = new System.Drawing.Point(646, 30);
            this.Todate.Name = "Todate";
            this.Todate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Todate.RightToLeftLayout = true;
            this.Todate.Size = new System.Drawing.Size(200, 20);
            this.Todate.TabIndex = 11;
            // 
            // FROMdate
            // 
            this.FROMdate.CustomFormat = "yyyy-MM-dd";
            this.FROMdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.FROMdate.Location = new System.Drawing.Point(416, 31);
            this.FROMdate.Name = "FROMdate";
            this.FROMdate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.FROMdate.RightToLeftLayout = true;
            this.FROMdate.Size = new System.Drawing.Size(200, 20);
            this.FROMdate.TabIndex = 10;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(48, 30);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(329, 21);
            this.comboBox1.TabIndex = 9;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(912, 28);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(155, 34);
            this.button1.TabIndex = 8;
            this.button1.Text = "احسب";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(48, 57);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(329, 21);
            this.comboBox2.TabIndex = 12;
            this.comboBox2.Visible = false;
            // 
            // dataGridView2
            // 
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Location = new System.Drawing.Point(48, 79);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.Size = new System.Drawing.Size(1019, 475);
            this.dataGridView2.TabIndex = 13;
            this.dataGridView2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellClick);
            this.dataGridView2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellValueChanged);
            // 
            // button20
            // 
            this.button20.Location = new System.Drawing.Point(1073, 79);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(45, 34);
            this.button20.TabIndex = 14;
            this.button20.Text = "*";
            this.button20.UseVisualStyleBackColor = true;
            this.button20.Click += new System.EventHandler(this.button20_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(48, 570);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(155, 34);
            this.button2.TabIndex = 15;
            this.button2.Text = "اعتماد التغييرات";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(912, 570);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(155, 34);
            this.button3.TabIndex = 16;
            this.button3.Text = "طباعة";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // Attendance01
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1130, 622);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button20);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.Todate);
            this.Controls.Add(this.FROMdate);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.report);
            this.Name = "Attendance01";
            this.Text = "Attendance01";
            this.Load += new System.EventHandler(this.Attendance01_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
