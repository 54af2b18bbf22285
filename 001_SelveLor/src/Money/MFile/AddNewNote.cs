/*
 * Dialog for editing one appointment note. It shows a grid of clickable time-slot labels for the
 * chosen day, room and user, lets the user pick slots, writes the choice back into the passed-in
 * Notes object and recolours the caller's label. The constructor fills the pickers while `first`
 * is still true, so those selections do not rebuild anything. It then clears `first` and sets
 * Cmb_SysType.SelectedIndex, which runs the shared change handler. That handler regenerates the
 * slot strings, calls Load_Free_Time (which creates each label through GETLABEL) and then Others,
 * which paints slots held by other notes red. Slot clicks keep note.NoteF5 current; OK and Delete
 * then set NoteF4 and the label colour, while Close sets neither.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Money.MFile
{
    public partial class AddNewNote : Form
    {
        /// <summary>
        /// Guard flag: while true, the shared change handler returns at once, so programmatic
        /// changes to the pickers or the date do not clear and rebuild the slot grid.
        /// </summary>
        bool first = true;
        SelveLor.Classes.Notes note;
        /// <summary>
        /// Label owned by the caller; its background is set on OK or Delete to show whether this
        /// note holds a reservation.
        /// </summary>
        Label lbl = null;
        /// <summary>
        /// Template label that is never shown; it only carries the configured button size that
        /// GETLABEL copies and Load_Free_Time uses for the grid layout.
        /// </summary>
        Label lblItem;
        /// <summary>
        /// Slot strings in the form "end-start" (for example "08:30-08:00"), in the order their
        /// labels are added to P1.
        /// </summary>
        List<string> listFTime = null;
        /// <summary>
        /// Other notes; Others checks them and blocks the slots they hold for the same day and the
        /// same room or user.
        /// </summary>
        List<Classes.Notes> MFileNote = null;

        /// <summary>
        /// Time of the first slot, slot length in minutes (diffbetw) and number of hours shown, all
        /// read from the MFile-Appointment option in the constructor.
        /// </summary>
        TimeSpan startTime;
        int numofhours = 0;
        int diffbetw = 0;
        /// <summary>
        /// When the Drive-Lessons option is "Y", the room picker lists "Car" resources instead of
        /// "Room" resources.
        /// </summary>
        bool DriveLessons = Classes.Database.SystemOptions.GetVal("Drive-Lessons").Equals("Y");

        public AddNewNote(SelveLor.Classes.Notes note, Label lbl, List<Classes.Notes> MFileNote)
        {
            InitializeComponent();
            this.MFileNote = MFileNote;
            Icon = Welcome.StartForm.myMain.Icon;
            this.note = note;
            this.lbl = lbl;
            listFTime = new List<string>();
            lblItem = new Label();
            lblItem.AutoSize = false;
            lblItem.RightToLeft = RightToLeft.Yes;
            // Option value is "width|height" in pixels; both parts must parse as integers or the
            // constructor throws.
            string[] s = Classes.Database.SystemOptions.GetVal("TouchScreen-ButtonSize").Split('|');
            lblItem.Size = new Size(int.Parse(s[0]), int.Parse(s[1]));
            // Fields are start time, slot minutes and hours; the slot minutes are also the only
            // item put in Cmb_SysType.
            string[] xArray = Classes.Database.SystemOptions.GetVal("MFile-Appointment").Split(Welcome.Globals.GlobalVars.SEP);
            startTime = TimeSpan.Parse(xArray[0]);
            Cmb_SysType.Items.Clear();
            Cmb_SysType.Items.Add(xArray[1]);
            // A slot length of 0 falls back to 30 minutes, which also avoids dividing by zero when
            // the slot count and slot indexes are computed.
            diffbetw = int.Parse(xArray[1]);
            if (diffbetw == 0)
                diffbetw = 30;
            numofhours = int.Parse(xArray[2]);

            // Missing language keys are ignored, and the designer's Arabic captions stay in place.
            try
            {
                Text = Welcome.Globals.GlobalVars.langTable["New_Note"].ToString();
                label2.Text = Welcome.Globals.GlobalVars.langTable["noteBody"].ToString();
                label3.Text = Welcome.Globals.GlobalVars.langTable["noteDate"].ToString();
                label4.Text = Welcome.Globals.GlobalVars.langTable["ResourceName"].ToString();
                label5.Text = Welcome.Globals.GlobalVars.langTable["UserName"].ToString();
            }

            catch
            {
            }
            Rectangle ParentBounds = Screen.GetWorkingArea(this);
            // Centres the form using half the working area's right and bottom edges.
            this.Location = new Point(ParentBounds.Right / 2 - this.Size.Width / 2, ParentBounds.Bottom / 2 - this.Size.Height / 2);
            PPAll.BackColor = Style.ControlsStyle.getColor(0, 0);
            Style.ControlsStyle.PanelBackground(PP, 1, 4);
            Style.ControlsStyle.PanelBackground(P1, 1, 4);
            Style.ControlsStyle.DateTimePicker_LangProblem(txt_Date, "DateTime");
            btn_Close.Font = btn_Ok.Font = txt_ReserveType.Font = btn_Del.Font = Style.ControlsStyle.coconFont[5];
            btn_Close.ForeColor = btn_Ok.ForeColor = btn_Del.ForeColor = Color.White;
            
            
            this.Cmb_Room.DataSource = Classes.Resources.AllResources(DriveLessons? "Car":"Room", false, null);
            this.Cmb_Room.DisplayMember = "ResourceString";
            this.Cmb_Room.ValueMember = "ResourceId";
            this.Cmb_User.DataSource = Classes.Users.AllUsers(false, null);
            this.Cmb_User.DisplayMember = "UserString";
            this.Cmb_User.ValueMember = "UserId";
            // A non-empty NoteF4 marks an existing reservation, so its saved body, date, room
            // (NoteF1) and user (NoteF2) are restored; otherwise the current user's default
            // resource and id are preselected.
            if (!this.note.NoteF4.Trim().Equals(""))
            {
            
             
                txt_NoteBody.Text = this.note.NoteBody;
                txt_Date.Value=this.note.NoteDate1;
               
    
               
                if (!string.IsNullOrEmpty(note.NoteF1))
                    this.Cmb_Room.SelectedValue = int.Parse( note.NoteF1);
                if (!string.IsNullOrEmpty(note.NoteF2))
                    Cmb_User.SelectedValue = int.Parse(note.NoteF2);
                
                // Minutes = slot length × number of saved slots, counted as commas + 1; for
                // example, NoteF5 "a,b,c" with 30-minute slots gives "حجز 90 دقيقة".
                txt_ReserveType.Text = "حجز " + (double.Parse(xArray[1]) * (this.note.NoteF5.Count(it => it == ',') + 1)) + " دقيقة  ";
            }
            else
            {
              
              
                try
                {
                    Classes.Resources r = null;
                    // Loops over every item rather than stopping at the first match, so the last
                    // resource whose id equals DefResource wins; any failure leaves the room
                    // unselected.
                    for(int i =0; i < Cmb_Room.Items.Count;i++)
                    {  r = (Classes.Resources)Cmb_Room.Items[i];
                        if(r!=null &&  r.ResourceId.ToString().Equals(SelveLor.Global.UserParameter.CurrentUser.DefResource))
                            Cmb_Room.SelectedItem = r;
                    }
                }catch { }
                   Cmb_User.SelectedValue = Global.UserParameter.CurrentUser.UserId;
            }
            int sysType = 0;
       
            // An unparsable NoteF3 leaves sysType at 0. Clearing `first` before the next line lets
            // that assignment raise SelectedIndexChanged and build the grid for the first time.
            int.TryParse(note.NoteF3, out sysType);
            first = false;
            this.Cmb_SysType.SelectedIndex = sysType;

        }

        /// <summary>
        /// Slots saved in this note's NoteF5, reloaded on every rebuild. `clicked` becomes true
        /// after the first slot click and lets GETLABEL refresh the minutes text.
        /// </summary>
        List<string> listdatetime = new List<string>();
        bool clicked = false;
        private void btn_Ok_Click(object sender, EventArgs e)
        {

           
            note.NoteBody = txt_NoteBody.Text;
            note.NoteDate1 = txt_Date.Value;
            note.NoteUsers = "*";
            note.NoteRepetition = "no";
            note.NotePriority =2;
            note.NoteCategory = 'M';
            note.NoteF = 'Y';
            if (Cmb_Room.SelectedValue != null)
                note.NoteF1 =( Cmb_Room.SelectedValue.ToString());
            if (Cmb_User.SelectedValue != null)
                note.NoteF2 =( Cmb_User.SelectedValue.ToString());
            int count = 0;

            // Counts the selected slots: green for new picks and blue for this note's own slots.
            // NoteF5 itself was already rebuilt by the click handler.
            for (int t = 0; t < P1.Controls.Count; t++)
            {

                    if (P1.Controls[t].BackColor == Color.Green || P1.Controls[t].BackColor == Color.Blue)
                    {
                     
                        count++;
                    }
                

            

            }
            // The note is marked as a reservation ("R") only if the minutes text is non-blank and
            // at least one slot is selected; otherwise NoteF4 is cleared and the caller's label
            // turns transparent.
            if ((!string.IsNullOrWhiteSpace(txt_ReserveType.Text)) && count!=0 )
            {
                note.NoteF4 = "R";
                lbl.BackColor = Style.ControlsStyle.getColor(2, 0);
            }
            else
            {
                note.NoteF4 = "";
                lbl.BackColor = Color.Transparent;
            }
            this.Close();
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
          
            this.Close();
        }

        private void btn_Del_Click(object sender, EventArgs e)
        {
            note.NoteF4 = "";
            lbl.BackColor = Color.Transparent;
            this.Close();
        }


        /// <summary>
        /// Lays the slot labels out right to left in rows. For example, a 595×196 panel with 100×40
        /// labels fits 595/110 = 5 columns and 196/50 = 3 rows, so at most 15 slots are shown and
        /// any further slots get no label.
        /// </summary>
        public void Load_Free_Time()
        {
            int totalBlock = listFTime.Count;
            int HeightOfBlock = lblItem.Height;
            int WidthOfBlock = lblItem.Width;

            int Height_No_Row = P1.Height / (HeightOfBlock + 10);
            int With_No_col = P1.Width / (WidthOfBlock + 10);

            int r = 0;
            for (int i = 0; i < Height_No_Row; i++)
            {
                for (int j = 0; j < With_No_col && r < totalBlock; j++)
                {
                    Label lbl = GETLABEL(listFTime[r]);
                    // For the first column, x = 595 − 2 − 105 = 488, so column 0 sits at the right
                    // edge to suit the right-to-left layout.
                    int p_X = ((j) * (lbl.Width + 10)) + 2;
                    int p_Y = ((i) * (lbl.Height + 10)) + 6;
                    
                    lbl.Location = new System.Drawing.Point(
                    P1.Width - p_X - (lbl.Width + 5), p_Y);
                    r++;
                }
            }
        }

       /// <summary>
       /// Builds one slot label, adds it to P1, and chooses its colour from CheckAvailableTime and
       /// this note's saved slots. The slot start is the part after '-'.
       /// </summary>
       private  Label GETLABEL(string Name)
        {
            Label NewS = new Label();
            NewS.Width = lblItem.Width;
            NewS.Height = lblItem.Height;
            NewS.Size = lblItem.Size;
            NewS.ForeColor = Color.White ;
           
            NewS.Font = SelveLor.Style.ControlsStyle.coconFont[5];
            NewS.Text = Name;
            TimeSpan tim;
            TimeSpan.TryParse(NewS.Text.Split('-')[1], out tim);
            // The check gets the slot start on the picked date. When it returns true, a slot that
            // is neither in this note's list nor equal to NoteF13 turns red and cannot be clicked.
            if (note.CheckAvailableTime(Cmb_Room.SelectedValue.ToString(), Cmb_User.SelectedValue.ToString(), Cmb_SysType.SelectedIndex.ToString(),(txt_Date.Value.Date+tim).ToString(Welcome.Globals.GlobalVars.DateTimeFormat),Name))
            {
                if (listdatetime.Contains(Name))
                {
                    NewS.BackColor = Color.Blue;
                    // Remembers this note's own slot, so the slot stays unblocked on later
                    // rebuilds even when it is no longer in the list.
                    note.NoteF13 = Name;
                }
                else
                {
                    if (!note.NoteF13.Equals(Name))
                        NewS.BackColor = Color.Red;
                    else
                        NewS.BackColor = Style.ControlsStyle.getColor(0, 0);
                }


            }
            else
             {
                    if (listdatetime.Contains(Name))
                    {
                        NewS.BackColor = Color.Green;
                    
                    if (clicked)
                        txt_ReserveType.Text = "حجز " + Cmb_SysType.SelectedItem.ToString() + " دقيقة  ";
                }
                   
                    else
                         NewS.BackColor = Style.ControlsStyle.getColor(0, 0);
             }
            NewS.TextAlign = ContentAlignment.MiddleCenter;
            NewS.Cursor = Cursors.Hand;
            P1.Controls.Add(NewS);
            // Right-click deselects and left-click selects. Either way, NoteF5 is then rebuilt
            // from every green or blue label in P1 order, joined with commas (the trailing comma
            // is trimmed).
            NewS.MouseClick += delegate(object sender, MouseEventArgs e)
            {
                if (NewS.BackColor == Color.Red)
                    return;
                if (e.Button == MouseButtons.Right)
                {
                 
                   NewS.BackColor = Style.ControlsStyle.getColor(0, 0);
             
                }
                else if (e.Button == MouseButtons.Left)
                {
                
                    NewS.BackColor = Color.Green;
                }
                clicked = true;
                note.NoteF3 = Cmb_SysType.SelectedIndex.ToString();
                note.NoteF5 = "";
                int Count = 0;
                for (int t = 0; t < P1.Controls.Count; t++)
                {
          
                        if (P1.Controls[t].BackColor == Color.Green || P1.Controls[t].BackColor == Color.Blue)
                        {
                      
                            Count++;

                            note.NoteF5 += P1.Controls[t].Text + ",";
                        }
                   

                }
                if (!string.IsNullOrWhiteSpace(note.NoteF5))
                {
                    note.NoteF5 = note.NoteF5.Substring(0, note.NoteF5.Length - 1);
                }
                if (Count == 0)
                    txt_ReserveType.Text = "";
                else
                    txt_ReserveType.Text = "حجز " + (Double.Parse(Cmb_SysType.SelectedItem.ToString()) * Count) + " دقيقة  ";

                // Moves the date picker to the clicked slot's start while `first` is true, so
                // ValueChanged does not clear P1 and discard the labels just coloured.
                first = true;
                TimeSpan tim7;
                TimeSpan.TryParse(NewS.Text.Split('-')[1], out tim7);
                txt_Date.Value = txt_Date.Value.Date + tim7;
                first = false;
            };

            return NewS;
        }

        /// <summary>
        /// Shared by the room, user and type pickers and the date picker. It rebuilds the whole
        /// grid. Slot count = hours × 60 / slot minutes; for example, starting at 08:00 with 2
        /// hours of 30-minute slots gives "08:30-08:00" through "10:00-09:30". Any exception is
        /// swallowed, leaving the grid partly built.
        /// </summary>
        private void Cmb_SysType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (first)
                return;
            try
            {
                listFTime.Clear();
                P1.Controls.Clear();
                TimeSpan time1 = startTime;
                int number = (numofhours * 60 / diffbetw);

                if (Cmb_SysType.SelectedIndex == 0)
                {
                    string Time2 = "";
                    for (int i = 0; i < number; i++)
                    {
                        Time2 = time1.ToString(@"hh\:mm");
                        time1 = time1.Add(TimeSpan.FromMinutes(diffbetw));
                        Time2 = time1.ToString(@"hh\:mm") + "-" + Time2;
                        listFTime.Add(Time2);
                    }
                }
                listdatetime = note.NoteF5.Split(',').ToList();

                Load_Free_Time();
                Others();
                // Shows the abbreviated weekday of the picked date in Arabic (ar-SA culture).
                txt_days.Text = txt_Date.Value.ToString("ddd", new System.Globalization.CultureInfo("ar-SA"));
            }
            catch
            {

            }
        }


        /// <summary>
        /// Paints red every slot held by another note of the same type on the same date that shares
        /// the room or the user. If a newly picked green slot collides, the minutes text is
        /// cleared.
        /// </summary>
        private void Others()
        {
            TimeSpan start1 = startTime;
            TimeSpan tim2;
            for (int j = 0; j < MFileNote.Count; j++)
            {
                if (MFileNote[j].NoteF3.Equals(Cmb_SysType.SelectedIndex.ToString()) && MFileNote[j].NoteDate1.Date.CompareTo(txt_Date.Value.Date) == 0 && (MFileNote[j].NoteF1.Equals(Cmb_Room.SelectedValue.ToString()) || MFileNote[j].NoteF2.Equals(Cmb_User.SelectedValue.ToString())))
                {

                    if (Cmb_SysType.SelectedIndex == 0)
                    {
                        List<string> list = MFileNote[j].NoteF5.Split(',').ToList();
                        foreach (string item in list)
                        {
                            string[] parts = item.Split('-');
                            if (parts.Length < 2)
                                continue;
                            TimeSpan.TryParse(parts[1], out tim2);
                            // The index into P1.Controls comes from the slot start, for example
                            // (09:00 − 08:00) / 30 = 2, the third label. This works because labels
                            // are added in time order; out-of-range indexes are skipped.
                            int ss = (int)((tim2.Subtract(start1)).TotalMinutes / diffbetw);
                            if (ss < 0 || ss >= P1.Controls.Count)
                                continue;
                            if (P1.Controls[ss].BackColor == Color.Green)
                                txt_ReserveType.Text = "";
                            P1.Controls[ss].BackColor = Color.Red;
                        }

                    }
                    else if (Cmb_SysType.SelectedIndex == 1)
                    {
                        List<string> list = MFileNote[j].NoteF5.Split(',').ToList();
                        foreach (string item in list)
                        {
                            string[] parts = item.Split('-');
                            if (parts.Length < 2)
                                continue;
                            TimeSpan.TryParse(parts[1], out tim2);
                            // Type index 1 uses one-hour steps instead of the configured slot
                            // length.
                            int ss = (int)((tim2.Subtract(start1)).TotalMinutes / 60);
                            if (ss < 0 || ss >= P1.Controls.Count)
                                continue;
                            if (P1.Controls[ss].BackColor == Color.Green)
                                txt_ReserveType.Text = "";
                            P1.Controls[ss].BackColor = Color.Red;
                        }
                    }
                }

            }
        }

        private void AddNewNote_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape, which closes the dialog without changing NoteF4.
            if (e.KeyChar == 27)
                Close();
        }



    }
}
