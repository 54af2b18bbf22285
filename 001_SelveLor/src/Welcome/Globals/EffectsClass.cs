using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace SelveLor.Welcome.Globals
{
    class EffectsClass
    {

        #region methods
        public static Control getControlByName(Control P, String N)
        {
            for (Int32 i = 0; i < P.Controls.Count; i++)
                if (P.Controls[i].Name.Equals(N)) return P.Controls[i];
            return null;
        }
        public static void ClearAll(Control C)
        {
            // Grid and report viewer children are left alone and only the control itself is
            // disposed. Everything else is emptied depth first, because disposing a child removes
            // it from its parent's Controls, so index 0 keeps moving to the next child until the
            // loop ends.
            if (!C.GetType().ToString().EndsWith("DataGridView") && !C.GetType().ToString().EndsWith("ReportViewer"))
                while (C.Controls.Count > 0)
                    ClearAll(C.Controls[0]);
            // Setting C to null only clears the local copy of the parameter; the caller's
            // reference is not changed.
            C.Dispose(); C = null;
            GC.Collect();
        }
        #endregion methods

        #region effects

        /// <summary>
        /// زخارف وأنيميشن على التكست بوكس
        /// </summary>
        /// <param name="I"></param>
        /// <param name="theType"> ممكن يكون: فاضي، أرقام، 1، 2، 3،0</param>
        public static void TextBox_Effects(TextBox I, String theType = "")
        {
            // Each call adds new handlers. Calling this twice on the same box makes every handler
            // run twice.
            I.Leave += new EventHandler(textBox__Leave);
            I.Enter += new EventHandler(textBox__Enter);
            // "1", "2" and "3" allow digits and a dot, and reformat the value on leave to that
            // many decimal places. "0" allows digits only. Any other value just adds the focus
            // colours.
            if (theType.Equals("1") || theType.Equals("2") || theType.Equals("3"))
            {
                if (theType.Equals("1")) I.Leave += new EventHandler(textBoxNumbersLeave1);
                else if (theType.Equals("2")) I.Leave += new EventHandler(textBoxNumbersLeave2);
                else I.Leave += new EventHandler(textBoxNumbersLeave3);
                I.KeyPress += new KeyPressEventHandler(NumbersText1_KeyPress);
            }
            if (theType.Equals("0"))
                I.KeyPress += new KeyPressEventHandler(NumbersText0_KeyPress);
        }
        /// <summary>
        /// Text that does not parse is left as it is. For example, on leave "3.14159" becomes "3.1"
        /// here, "3.14" with type 2 and "3.142" with type 3; rounding and the decimal mark follow
        /// the current culture.
        /// </summary>
        private static void textBoxNumbersLeave1(object sender, EventArgs e)
        { double v; if (double.TryParse(((TextBox)sender).Text, out v)) ((TextBox)sender).Text = v.ToString("0.0"); }
        private static void textBoxNumbersLeave2(object sender, EventArgs e)
        { double v; if (double.TryParse(((TextBox)sender).Text, out v)) ((TextBox)sender).Text = v.ToString("0.00"); }
        private static void textBoxNumbersLeave3(object sender, EventArgs e)
        { double v; if (double.TryParse(((TextBox)sender).Text, out v)) ((TextBox)sender).Text = v.ToString("0.000"); }

        private static void NumbersText0_KeyPress(object sender, KeyPressEventArgs e)
        //ارقام فقط
        { e.Handled = !char.IsDigit(e.KeyChar) && e.KeyChar != 8; }
        private static void NumbersText1_KeyPress(object sender, KeyPressEventArgs e)
        //ارقام ونقطة فقط
        { e.Handled = !char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '.'; }


        public static void TextBox_Keys(Control I, Control After, Control Up, Control Down, String Op)
        {
            I.KeyDown += (sender, e) =>
            {
                // A "NoEnter" option lets Enter reach the control, for example to type a new line
                // in a multiline box.
                if (e.KeyCode == Keys.Return && !Op.Contains("NoEnter")) //enter
                {
                    // SuppressKeyPress stops the key from also reaching the box as a character,
                    // for example the beep or the newline from Enter.
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    After.Focus();
                }
                // Tab reaches KeyDown only on controls that accept it, for example a multiline box
                // with AcceptsTab. Otherwise the form's own tab order handles it.
                if (e.KeyCode == Keys.Tab) //tab
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    After.Focus();
                }
                if (e.KeyCode == Keys.Up) //up
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    Up.Focus();
                }
                if (e.KeyCode == Keys.Down) //down
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    Down.Focus();
                }
            };
        }

        private static void textBox__Leave(object sender, EventArgs e) { ((TextBox)sender).BackColor = Color.White; }
        private static void textBox__Enter(object sender, EventArgs e) { ((TextBox)sender).BackColor = Color.AliceBlue; }



        /// <summary>
        /// زخارف على الصور اللي عم تتحول لأزرار ويحط أيقونة ويحط تكست
        /// </summary>
        /// <param name="I"></param>
        /// <param name="theLoc"> مكانها ال100*45، لو بدك الأول خليه 1 ولو الثاني خليه 2 ، إلخ</param>
        /// <param name="L"></param>
        public static void IMGBTN_Effects(PictureBox I, int theLoc, Label L)
        {
            // Tag must be set before this call. The icon files are named after the tag plus "-1"
            // for normal and "-0" for hover, and a missing file throws.
            I.Image = Image.FromFile("SystemFiles/C-Icons/" + I.Tag.ToString() + "-1.png");
            I.MouseLeave += new EventHandler(IMGBTN_MouseLeave);
            I.VisibleChanged += new EventHandler(I_VisibleChanged);
            I.MouseEnter += new EventHandler(IMGBTN_MouseEnter);
            if (theLoc != 0)
            {
                I.Top = 485;
                // Button slots sit 90 pixels apart on a fixed row at Y 485; slot 1 is at X 50 and
                // slot 3 at 230. A slot of 0 keeps the designer position.
                I.Left = 50 + 90 * (theLoc - 1);
            }

            // The caption goes 47 pixels below the image and 22 pixels further left, so a wider
            // label stays centred under the icon.
            L.Top = I.Top + 47;
            L.Left = I.Left - 22;
        }
        /// <summary>
        /// بدك تعمل أزرار؟؟ مُتِشي — بس من غير تكست
        /// </summary>
        /// <param name="I"></param>
        /// <param name="theLoc"> مكانها ال100*45، لو بدك الأول خليه 1 ولو الثاني خليه 2 ، إلخ</param>
        public static void IMGBTN_Effects(PictureBox I, int theLoc)
        {
            I.Image = Image.FromFile("SystemFiles/C-Icons/" + I.Tag.ToString() + "-1.png");
            I.BackgroundImageLayout = ImageLayout.Stretch;
            I.SizeMode = PictureBoxSizeMode.StretchImage;

            I.MouseLeave += new EventHandler(IMGBTN_MouseLeave);
            I.VisibleChanged += new EventHandler(I_VisibleChanged);
            I.MouseEnter += new EventHandler(IMGBTN_MouseEnter);
            if (theLoc != 0)
            {
                I.Top = 485;
                I.Left = 50 + 90 * (theLoc - 1);
            }
        }
        private static void IMGBTN_MouseLeave(object sender, EventArgs e)
        { ((PictureBox)sender).Image = Image.FromFile("SystemFiles/C-Icons/" + ((PictureBox)sender).Tag.ToString() + "-1.png"); }
        private static void IMGBTN_MouseEnter(object sender, EventArgs e)
        {
            ((PictureBox)sender).Image = Image.FromFile("SystemFiles/C-Icons/" + ((PictureBox)sender).Tag.ToString() + "-0.png");
            StartForm.myMain.playClickSound();
        }
        /// <summary>
        /// Resetting to the normal image when visibility changes keeps a button from showing its
        /// hover image if it was hidden while the mouse was over it.
        /// </summary>
        private static void I_VisibleChanged(object sender, EventArgs e)
        {
            ((PictureBox)sender).Image = Image.FromFile("SystemFiles/C-Icons/" + ((PictureBox)sender).Tag.ToString() + "-1.png");
        }


        /// <summary>
        /// تركيب بانل بشكل ويندوز 8
        /// </summary>
        /// <param name="PP"> البانل الأب يلي رح تنحط عليها</param>
        /// <param name="P"> البانل يلي رح تنحط في PP</param>
        /// <param name="clr"> اسم صورة الخلفية من SystemFiles\Win8\Bg</param>
        /// <param name="fun">
        /// dashboard_notes أو dashboard_sms أو logo أو back
        /// أو اسم أيقونة من الفولدر SystemFiles\Win8\White
        /// </param>
        /// <param name="str">النص يلي تحت الأيقونة</param>
        /// <param name="size">1 أو 2 أو 4 أو 6</param>
        /// <param name="x">من 1 إلى 6</param>
        /// <param name="y">من 1 إلى 4</param>
        public static void win8Panel(Panel PP, Panel P, String clr, String fun, String str, int size, int x, int y, EventHandler EV = null)
        {
            PP.Controls.Add(P);
            // For any size other than 1, 2, 4 or 6, the panel keeps its current size and padding.
            if (size == 1)
            {
                P.Size = new Size(120, 120);
                P.Padding = new Padding(2);
            }
            else if (size == 2)
            {
                P.Size = new Size(255, 120);
                P.Padding = new Padding(2, 2, 1, 2);
            }
            else if (size == 4)
            {
                P.Size = new Size(255, 255);
                P.Padding = new Padding(2, 2, 1, 0);
            }
            else if (size == 6)
            {
                P.Size = new Size(255, 390);
                P.Padding = new Padding(2, 2, 1, 0);
            }

            PictureBox PB = new PictureBox();
            PB.Image = Image.FromFile(@"SystemFiles\Win8\Bg\" + clr + ".jpg");
            PB.Cursor = Cursors.Hand;
            P.Controls.Add(PB);
            PB.SizeMode = PictureBoxSizeMode.StretchImage;
            PB.Dock = DockStyle.Fill;
            PB.MouseEnter += new EventHandler(PB_MouseEnter);
            PB.MouseLeave += new EventHandler(PB_MouseLeave);

            //-------------

            if (fun.Equals("dashboard_notes"))
            {
                dashboardNotesWin8(PB, "check", 1, "محمد محمود خالد", "يصرف الشيك بعد 3 أيام");
                dashboardNotesWin8(PB, "task", 2, "متابعة أعمال الصيانة", "هناك 5 عمليات بانتظار المتابعة");
                dashboardNotesWin8(PB, "time", 3, "سليم عبد الرحمن أيمن", "الموعد بعد 6 ساعات");
                dashboardNotesWin8(PB, "task", 4, "تجهيز تقرير رواتب الموظفين", "7 موظفين في انتظار عملية التجهيز");
                dashboardNotesWin8(PB, "note", 5, "يوسف عبد الله أحمد", "الغد، هو موعد الدفعة المستحقة");
                dashboardNotesWin8(PB, "time", 6, "جعفر يحيى سامر عبد الودود", "الموعد بعد 12 يومًا");
            }
            else if (fun.Equals("dashboard_sms"))
            {
                TextBox T1 = new TextBox(); T1.Bounds = new Rectangle(30, 46, 195, 20);
                T1.BorderStyle = BorderStyle.FixedSingle;
                PB.Controls.Add(T1);
                Label L1 = new Label(); L1.ForeColor = Color.White; L1.Text = "إرسال إلى :"; L1.BackColor = Color.Transparent;
                L1.Bounds = new Rectangle(130, 29, 95, 15); PB.Controls.Add(L1);
                TextBox T2 = new TextBox(); T2.Bounds = new Rectangle(30, 98, 195, 20);
                T2.BorderStyle = BorderStyle.FixedSingle; T2.RightToLeft = RightToLeft.No;
                PB.Controls.Add(T2);
                Label L2 = new Label(); L2.ForeColor = Color.White; L2.Text = "الرقم :"; L2.BackColor = Color.Transparent;
                L2.Bounds = new Rectangle(30, 81, 195, 15); PB.Controls.Add(L2);
                TextBox T3 = new TextBox(); T3.Bounds = new Rectangle(30, 150, 195, 20);
                T3.BorderStyle = BorderStyle.FixedSingle; T3.ReadOnly = true; T3.BackColor = Color.White;
                T3.MaxLength = 11; T3.RightToLeft = RightToLeft.No;
                PB.Controls.Add(T3);
                Label L3 = new Label(); L3.ForeColor = Color.White; L3.Text = "اسم المرسل :"; L3.BackColor = Color.Transparent;
                L3.Bounds = new Rectangle(30, 133, 195, 15); PB.Controls.Add(L3);
                TextBox T4 = new TextBox(); T4.Bounds = new Rectangle(30, 202, 195, 80);
                T4.BorderStyle = BorderStyle.FixedSingle; T4.ScrollBars = ScrollBars.Vertical;
                T4.Multiline = true;
                PB.Controls.Add(T4);
                Label L4 = new Label(); L4.ForeColor = Color.White; L4.Text = "نص الرسالة :"; L4.BackColor = Color.Transparent;
                L4.Bounds = new Rectangle(30, 185, 195, 15); PB.Controls.Add(L4);
                T3.Font = T4.Font = T1.Font = T2.Font = Style.ControlsStyle.coconFont[4];
                //-------
                new Classes.A_Searcher(PB, P, T1, T2, T2, T2, "AccountPhone", 4, 4, 0);
                TextBox_Keys(T2, T3, T1, T3, "");
                TextBox_Keys(T3, T4, T2, T4, "");
                // The message box is multiline, so Enter must stay a new line there. Tab and the
                // arrow keys still move the focus, and focus wraps around to the recipient box.
                TextBox_Keys(T4, T1, T3, T1, "NoEnter");
                //-------
                String Mode = Classes.Database.SystemOptions.Arr[11], MSEND = Classes.Database.SystemOptions.Arr[13];
                // The sender name comes from system option 13 and can only be edited when option
                // 11 is "MU_Test".
                T3.Text = MSEND; if (Mode.Equals("MU_Test")) { T3.ReadOnly = false; }
                T1.MouseEnter += new EventHandler(PB_P_MouseEnter); T1.MouseLeave += new EventHandler(PB_P_MouseLeave);
                T2.MouseEnter += new EventHandler(PB_P_MouseEnter); T2.MouseLeave += new EventHandler(PB_P_MouseLeave);
                T3.MouseEnter += new EventHandler(PB_P_MouseEnter); T3.MouseLeave += new EventHandler(PB_P_MouseLeave);
                T4.MouseEnter += new EventHandler(PB_P_MouseEnter); T4.MouseLeave += new EventHandler(PB_P_MouseLeave);
                T2.TextAlign = T3.TextAlign = HorizontalAlignment.Center;
                L1.MouseEnter += new EventHandler(PB_P_MouseEnter); L1.MouseLeave += new EventHandler(PB_P_MouseLeave);
                L2.MouseEnter += new EventHandler(PB_P_MouseEnter); L2.MouseLeave += new EventHandler(PB_P_MouseLeave);
                L3.MouseEnter += new EventHandler(PB_P_MouseEnter); L3.MouseLeave += new EventHandler(PB_P_MouseLeave);
                L4.MouseEnter += new EventHandler(PB_P_MouseEnter); L4.MouseLeave += new EventHandler(PB_P_MouseLeave);

                //زخارف
                TextBox_Effects(T1);
                TextBox_Effects(T2);
                TextBox_Effects(T3);
                TextBox_Effects(T4);
                //أيقونة وتكست
                PictureBox ICO = new PictureBox(); ICO.Image = Image.FromFile(@"SystemFiles\Win8\Dashboard\sms.png");
                ICO.Bounds = new Rectangle(95, 300, 65, 48); ICO.SizeMode = PictureBoxSizeMode.StretchImage;
                ICO.BackColor = Color.Transparent; PB.Controls.Add(ICO);
                Label LL = new Label();
                LL.ForeColor = Color.White; LL.Text = "إرسال الرسالة"; LL.BackColor = Color.Transparent;
                LL.Bounds = new Rectangle(95, 345, 65, 48); PB.Controls.Add(LL);
                LL.MouseEnter += new EventHandler(PB_P_MouseEnter); LL.MouseLeave += new EventHandler(PB_P_MouseLeave);
                ICO.MouseEnter += new EventHandler(PB_P_MouseEnter); ICO.MouseLeave += new EventHandler(PB_P_MouseLeave);

                // The label shows the character count, for example "(12)", and goes back to the
                // plain caption when the box is empty.
                T4.TextChanged += (sender, e) =>
                {
                    if (T4.Text.Length == 0) L4.Text = "نص الرسالة :";
                    else L4.Text = "نص الرسالة (" + T4.Text.Length + ") :";
                };

                PictureBox PLoading = new PictureBox();
                Label LL1 = new Label();
                PLoading.Visible = LL1.Visible = false;
                EventHandler sendClick = (sender, e) =>
                {
                    // While the loading image or the result message is showing, further clicks are
                    // ignored. This keeps a second click from starting more timers.
                    if (PLoading.Visible || LL1.Visible)
                        return;
                    ICO.Visible = LL.Visible = T1.Visible = T2.Visible = T3.Visible = T4.Visible = L1.Visible = L2.Visible = L3.Visible = L4.Visible = false;
                    PLoading.Image = Image.FromFile(@"SystemFiles\Win8\Dashboard\loading.gif");
                    // PLoading and LL1 are created once but added again on every send. Adding a
                    // control that is already in the same Controls collection does not duplicate
                    // it.
                    PLoading.Visible = true; PB.Controls.Add(PLoading); PLoading.Bounds = new Rectangle(85, 180, 85, 85);
                    PLoading.BackColor = Color.Transparent; PLoading.SizeMode = PictureBoxSizeMode.StretchImage;

                    LL1.ForeColor = Color.White; LL1.Text = "لم يتم الإرسال\nتأكد من تعبئة الرقم بالشكل الصحيح";
                    LL1.BackColor = Color.Transparent; LL1.Font = Style.ControlsStyle.coconFont[4];
                    LL1.Bounds = new Rectangle(5, 180, 245, 48); LL1.TextAlign = ContentAlignment.MiddleCenter;
                    LL1.Visible = false; PB.Controls.Add(LL1);
                    //-------
                    Timer Timer1 = new Timer(); //انتقال من حالة التحميل لحالة العودة العادية
                    Timer1.Tick += delegate(object s1, EventArgs e1)
                    {
                        LL1.Visible = true; PLoading.Visible = false;
                        Timer1.Enabled = false;
                    };
                    Timer1.Interval = 2000;
                    Timer1.Enabled = true;
                    Timer Timer2 = new Timer(); //فرجع ضوي اللي طفي
                    Timer2.Tick += delegate(object s2, EventArgs e2)
                    {
                        ICO.Visible = LL.Visible = T1.Visible = T2.Visible = T3.Visible = T4.Visible = L1.Visible = L2.Visible = L3.Visible = L4.Visible = true;
                        LL1.Visible = false;
                        Timer2.Enabled = false;
                    };
                    Timer2.Interval = 4500;
                    Timer2.Enabled = true;
                };
                PB.Click += sendClick;
                ICO.Click += sendClick;
                LL.Click += sendClick;
                T4.KeyDown += (sender, e) =>
                {
                    if (e.KeyCode == Keys.A && e.Control)
                    {
                        e.Handled = e.SuppressKeyPress = true;
                        T4.SelectAll();
                    }
                };
                // Focus is set from a timer tick rather than right away, so it runs after the
                // current message processing, when the new controls can take focus.
                requestFocus(T1);
            }
            else if (fun.Equals("logo"))
            {
                PictureBox PBlogo = new PictureBox(); PBlogo.Dock = DockStyle.Fill;
                PBlogo.Image = Image.FromFile(@"UserFiles\white-logo.png");
                PBlogo.BackColor = Color.Transparent;
                PB.Controls.Add(PBlogo);
            }
            else if (!fun.Equals(""))
            {
                PictureBox PB3 = new PictureBox(); PB3.Image = Image.FromFile(@"SystemFiles\Win8\White\" + fun + ".png");
                // Wide tiles centre a 140-pixel icon at X 57, and single tiles centre a 70-pixel
                // icon at X 23.
                if (size == 1) { PB3.Location = new Point(23, 15); PB3.Size = new Size(70, 70); }
                else { PB3.Location = new Point(57, 15); PB3.Size = new Size(140, 70); }
                PB3.BackColor = Color.Transparent; PB.Controls.Add(PB3);
                PB3.MouseEnter += new EventHandler(PB_P_MouseEnter); PB3.MouseLeave += new EventHandler(PB_P_MouseLeave);
                PB3.SizeMode = PictureBoxSizeMode.StretchImage;
                Label Str = new Label(); Str.Text = str; Str.BackColor = Color.Transparent;
                Str.ForeColor = Color.White; Str.Font = Style.ControlsStyle.coconFont[4];
                Str.TextAlign = ContentAlignment.TopCenter;
                // The caption spans the full width of the tile, size times 120: 120 for size 1 and
                // 240 for size 2. It is positioned below the icon, which ends at 85.
                Str.Location = new Point(0, 90); Str.Size = new Size(size * 120, 20);
                Str.MouseEnter += new EventHandler(PB_P_MouseEnter); Str.MouseLeave += new EventHandler(PB_P_MouseLeave);
                PB.Controls.Add(Str);

                // A caller's handler takes priority, then "back" closes the current tab, and
                // anything else opens a tab from the tile's tag.
                if (EV != null)
                {
                    Str.Click += new EventHandler(EV); PB3.Click += new EventHandler(EV);
                    PB.Click += new EventHandler(EV);
                }
                else if (fun.Equals("back"))
                {

                    EventHandler cb = new EventHandler(delegate(object sender, System.EventArgs e)
                    {
                        StartForm.myHome.TabClose();
                    });
                    Str.Click += new EventHandler(cb);
                    PB3.Click += new EventHandler(cb);
                    PB.Click += new EventHandler(cb);
                }
                else
                {
                    // The tag holds "icon name SEP caption". PB_P_Click splits it and opens a new
                    // tab with those two parts, so the caption text must not contain SEP.
                    Str.Tag = PB3.Tag = PB.Tag = fun + GlobalVars.SEP + str;
                    Str.Click += (sender, e) => { PB_P_Click(sender, e); };
                    PB3.Click += (sender, e) => { PB_P_Click(sender, e); };
                    PB.Click += (sender, e) => { PB_P_Click(sender, e); };
                }
            }


            //-------------
            if (size % 2 == 0) x++;
            // Maps column 1..6 to an X offset that decreases, so column 1 sits at the right edge
            // (750) and column 6 at the left (25). Even sizes (2, 4, 6) are two tiles wide, so x
            // was shifted one column first; a size-2 tile at x=1 lands at 615 and its 255 width
            // reaches the right edge. A column outside 1..6 (7 after the shift) is used as a raw
            // pixel offset.
            if (x == 1) x = 750; else if (x == 2) x = 615; else if (x == 3) x = 455; else if (x == 4) x = 320; else if (x == 5) x = 160; else if (x == 6) x = 25;
            // Row 1..4 maps to Y offsets 135 pixels apart (21, 156, 291, 426), which is one
            // 120-pixel tile plus a gap. Any other value is used as a raw pixel offset.
            if (y == 1) y = 21; else if (y == 2) y = 156; else if (y == 3) y = 291; else if (y == 4) y = 426;
            P.Location = new Point(x, y);
        }

        private static void requestFocus(Control CC)
        {
            Timer aTimer = new Timer();
            aTimer.Tick += delegate(object sender, System.EventArgs e)
            {
                CC.Focus();
                aTimer.Enabled = false;
            };
            aTimer.Enabled = true;
        }




        private static void dashboardNotesWin8(PictureBox P, String T, int ind, String str1, String str2)
        {
            // Each note row is 63 pixels tall, starting at 15: ind 1 gives 15, ind 2 gives 78, and
            // ind 6 gives 330, which fits inside the 390-pixel height of a size-6 tile.
            int t = ind * 63 - 48;
            PictureBox PB = new PictureBox();
            PB.Size = new Size(46, 38); PB.Location = new Point(190, t);
            PB.Image = Image.FromFile(@"SystemFiles\Win8\Dashboard\" + T + "-w.png");
            PB.BackColor = Color.Transparent; PB.MouseEnter += new EventHandler(PB_D_MouseEnter);
            PB.MouseLeave += new EventHandler(PB_D_MouseLeave);
            P.Controls.Add(PB);
            //-------------
            Label L1 = new Label();
            L1.Text = str1; L1.Font = Style.ControlsStyle.coconFont[5]; L1.ForeColor = Color.White;
            L1.BackColor = Color.Transparent; L1.Location = new Point(15, t);
            L1.Size = new Size(175, 20); L1.MouseEnter += new EventHandler(PB_D_MouseEnter);
            L1.MouseLeave += new EventHandler(PB_D_MouseLeave);
            P.Controls.Add(L1);
            //-------------
            Label L2 = new Label();
            L2.Text = str2; L2.Font = Style.ControlsStyle.coconFont[3]; L2.ForeColor = Color.White;
            L2.BackColor = Color.Transparent; L2.Location = new Point(15, t + 20);
            L2.Size = new Size(175, 18); L2.MouseEnter += new EventHandler(PB_D_MouseEnter);
            L2.MouseLeave += new EventHandler(PB_D_MouseLeave);
            P.Controls.Add(L2);
            //-------------
            PB.Tag = L1.Tag = L2.Tag = ind.ToString() + GlobalVars.SEP + T;
        }

        private static void PB_D_MouseEnter(object sender, EventArgs e)
        {
            ((Control)sender).Parent.Parent.BackColor = Color.Black;
            for (int i = 0; i < ((Control)sender).Parent.Controls.Count; i++)
            {
                // Every sibling of the hovered control must have a non-null Tag, or this ToString
                // throws. Only controls built by dashboardNotesWin8 are added to the notes picture
                // box, so each one carries a tag.
                if (((Control)sender).Parent.Controls[i].Tag.ToString().Equals(((Control)sender).Tag.ToString()))
                {
                    ((Control)sender).Parent.Controls[i].BackColor = Color.White;
                    ((Control)sender).Parent.Controls[i].ForeColor = Color.Black;
                    if (((Control)sender).Parent.Controls[i].GetType().ToString().EndsWith("PictureBox"))
                        ((PictureBox)((Control)sender).Parent.Controls[i]).Image = Image.FromFile(@"SystemFiles\Win8\Dashboard\" + ((Control)sender).Parent.Controls[i].Tag.ToString().Split(GlobalVars.SEP)[1] + "-b.png");
                }
            }
        }
        private static void PB_D_MouseLeave(object sender, EventArgs e)
        {
            ((Control)sender).Parent.Parent.BackColor = Color.White;
            for (int i = 0; i < ((Control)sender).Parent.Controls.Count; i++)
            {
                if (((Control)sender).Parent.Controls[i].Tag.ToString().Equals(((Control)sender).Tag.ToString()))
                {
                    ((Control)sender).Parent.Controls[i].BackColor = Color.Transparent;
                    ((Control)sender).Parent.Controls[i].ForeColor = Color.White;
                    if (((Control)sender).Parent.Controls[i].GetType().ToString().EndsWith("PictureBox"))
                        ((PictureBox)((Control)sender).Parent.Controls[i]).Image = Image.FromFile(@"SystemFiles\Win8\Dashboard\" + ((Control)sender).Parent.Controls[i].Tag.ToString().Split(GlobalVars.SEP)[1] + "-w.png");
                }
            }
        }


        private static void PB_P_MouseEnter(object sender, EventArgs e) { ((Control)sender).Parent.Parent.BackColor = Color.Black; }
        private static void PB_P_MouseLeave(object sender, EventArgs e) { ((Control)sender).Parent.Parent.BackColor = Color.White; }
        private static void PB_MouseEnter(object sender, EventArgs e) { ((PictureBox)sender).Parent.BackColor = Color.Black; }
        private static void PB_MouseLeave(object sender, EventArgs e) { ((PictureBox)sender).Parent.BackColor = Color.White; }
        private static void PB_P_Click(object sender, EventArgs e)
        {
            String[] wff = ((Control)sender).Tag.ToString().Split(GlobalVars.SEP);
            StartForm.myHome.TabMethod("new", wff[0], wff[1]);
        }
        public class MyRenderer : ToolStripProfessionalRenderer
        {
            public MyRenderer()
                : base(new MyColors())
            {
            }
        }
        class MyColors : ProfessionalColorTable
        {
            /// <summary>
            /// The selected item and the image margin use the app's green, and drop-downs and
            /// pressed or selected gradients take colour (0,0) from the style.
            /// </summary>
            public override Color MenuItemSelected { get { return GlobalVars.myGreenColor; } }
            public override Color ImageMarginGradientBegin { get { return GlobalVars.myGreenColor; } }
            public override Color ImageMarginGradientEnd { get { return GlobalVars.myGreenColor; } }
            public override Color ToolStripDropDownBackground { get { return Style.ControlsStyle.getColor(0, 0); } }
            public override Color MenuItemPressedGradientBegin { get { return Style.ControlsStyle.getColor(0, 0); } }
            public override Color MenuItemPressedGradientEnd { get { return Style.ControlsStyle.getColor(0, 0); } }
            public override Color MenuItemSelectedGradientBegin { get { return Style.ControlsStyle.getColor(0, 0); } }
            public override Color MenuItemSelectedGradientEnd { get { return Style.ControlsStyle.getColor(0, 0); } }
        }
        #endregion effects
    }

}
