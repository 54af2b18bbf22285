/*
 * A borderless popup that slides up from the bottom-left of the screen, shows a message, and
 * reports the user's choice through DialogResult and SelveLor.Classes.Database.GlobalVars.Message
 * ("Y" or "N"). After any button it slides down and disposes itself. In import mode a combo box
 * lists Android profiles, and OK appends the chosen profile's login user and id to "Y". One timer,
 * run on the UI thread, drives both slides; the up flag sets the direction, and each button swaps
 * in a fresh timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.Home
{
	public class PopUpMessage: Form
	{
		[DllImport("user32.dll")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

		[DllImport("user32.dll")]
		private static extern bool IsIconic(IntPtr hWnd);

		private const int SW_RESTORE = 9;

		/// <summary>
		/// Set only in import mode; tells btn_Ok_Click to build the profile suffix.
		/// </summary>
		private bool AndroidShow = false;

		/// <summary>
		/// Parallel to comboBox1.Items, so SelectedIndex picks the matching id.
		/// </summary>
		private List<string> profIds = new List<string>();

		/// <summary>
		/// True while sliding in; the button handlers clear it so ticks move the panel down.
		/// </summary>
		private bool up = true;

		private System.Timers.Timer timer;

		public Panel PP;

		private PictureBox Close;

		private Label Message;

		private Button btn_Cancel;

		private Button btn_Ok;

		private PictureBox Light;

		private Label txt_UserString;

		private ComboBox comboBox1;

		private System.ComponentModel.IContainer components = null;

		public PopUpMessage(string str, bool flag = true, int fsize = 12, bool import = false, string DefProfile = "")
		{
			this.InitializeComponent();
			if (str == "")
			{
				base.Close();
				return;
			}
			try
			{
				// A missing or unplayable sound is ignored so the popup still shows.
				SoundPlayer soundPlayer = new SoundPlayer("SystemFiles/Sounds/AndroidSound.wav");
				soundPlayer.Play();
			}
			catch
			{
			}
			if (!flag)
			{
				this.btn_Ok.Visible = flag;
				// With OK hidden, Cancel is widened to span the form less 30 pixels.
				this.btn_Cancel.Size = new Size(base.Width - 30, this.btn_Cancel.Size.Height);
			}
			if (import && SelveLor.Global.UserParameter.CurrentUser != null && !string.IsNullOrWhiteSpace(DefProfile))
			{
				this.AndroidShow = true;
				this.comboBox1.Visible = true;
				this.txt_UserString.Visible = false;
				int currentUserId = SelveLor.Global.UserParameter.CurrentUser.UserId;
				string defaultProfileName = null;
				foreach (string profile in AndroidProfiles.GetAndroidProfile(currentUserId, false))
				{
					// Each entry is split on '-': part 1 is shown, part 0 is kept as the id, e.g.
					// "7-Main" shows "Main" with id "7".
					this.comboBox1.Items.Add(profile.Split(new char[] { '-' })[1]);
					this.profIds.Add(profile.Split(new char[] { '-' })[0]);
				}
				defaultProfileName = AndroidProfiles.GetProfileString(DefProfile);
				if (this.comboBox1.Items.Count > 0)
				{
					this.comboBox1.SelectedIndex = 0;
					if (this.comboBox1.Items.Count == 1)
					{
						this.comboBox1.Enabled = false;
					}
					try
					{
						this.comboBox1.SelectedItem = defaultProfileName;
					}
					catch
					{
						this.comboBox1.SelectedItem = 0;
					}
				}
				else
				{
					MessageBox.Show("لا يوجد بروفايل للاستيراد");
					// No profiles: after the notice the popup answers "N" and slides away, as if
					// cancelled.
					this.btn_Cancel_Click(null, null);
				}
			}
			base.Icon = StartForm.myHome.Icon;
			Rectangle workingArea = Screen.GetWorkingArea(this);
			base.Location = new Point(workingArea.Left, workingArea.Bottom - base.Size.Height);
			ControlsStyle.PanelBackground(this.PP, 0, 4);
			this.PP.BackColor = ControlsStyle.getColor(0, 15);
			this.Light.Image = Image.FromFile("SystemFiles/V-Imgs/BgMssg.png");
			this.Close.Image = Image.FromFile("SystemFiles/V-Imgs/win8DownArrowWhite.png");
			this.btn_Ok.ForeColor = Color.White;
			this.btn_Cancel.ForeColor = Color.White;
			Label label = this.txt_UserString;
			Label label2 = this.Message;
			Font font = ControlsStyle.coconFont[fsize];
			label2.Font = font;
			label.Font = font;
			// With two or more parts, the first becomes the title and the second the body; any
			// further parts are dropped.
			string[] array2 = str.Split(new char[] { SelveLor.Welcome.Globals.GlobalVars.SEPD2 });
			if (array2.Length > 1)
			{
				this.txt_UserString.Text = array2[0];
				this.Message.Text = array2[1];
			}
			else
			{
				this.Message.Text = array2[0];
			}
			base.BackColor = Color.Lime;
			// Lime is the transparency key, so the form background is see-through and only the
			// panel shows.
			base.TransparencyKey = Color.Lime;
			// Starts the panel just below the 295-pixel client area, hidden, for the timer to
			// raise.
			this.PP.Location = new Point(0, 295);
			if (this.up)
			{
				this.timer = new System.Timers.Timer(5.0);
				// SynchronizingObject runs Elapsed on the UI thread so the handler can move
				// controls.
				this.timer.SynchronizingObject = this;
				this.timer.Enabled = true;
				this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Tick);
				this.timer.Start();
			}
			if (IsIconic(base.Handle))
			{
				ShowWindowAsync(base.Handle, SW_RESTORE);
			}
			SetForegroundWindow(base.Handle);
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Ticks from a timer that has been replaced are ignored.
			if (sender != this.timer)
			{
				return;
			}
			if (this.up)
			{
				// Up 5 pixels per tick from 295 until Y is at most 5: 58 ticks.
				this.PP.Location = new Point(0, this.PP.Location.Y - 5);
				if (this.PP.Location.Y <= 5)
				{
					this.timer.Enabled = false;
				}
			}
			else
			{
				this.PP.Location = new Point(0, this.PP.Location.Y + 10);
				if (this.PP.Location.Y >= 295)
				{
					this.timer.Enabled = false;
					// The form disposes itself once the panel is back out of view.
					base.Dispose();
				}
			}
		}

		private void Close_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			SelveLor.Classes.Database.GlobalVars.Message = "N";
			this.up = false;
			if (this.timer != null)
			{
				this.timer.Dispose();
			}
			this.timer = new System.Timers.Timer(5.0);
			this.timer.SynchronizingObject = this;
			this.timer.Enabled = true;
			this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Tick);
			this.timer.Start();
		}

		private void btn_Ok_Click(object sender, EventArgs e)
		{
			string text = "";
			if (this.AndroidShow)
			{
				// Backslashes and single quotes are doubled before the id goes inside the quoted
				// SQL literal.
				string profileId = this.profIds[this.comboBox1.SelectedIndex].Replace("\\", "\\\\").Replace("'", "''");
				string val = Functions.GetVal2("optionval", "androidsystemoptions", "profileid = '" + profileId + "' AND optiondesc = 'Login-User'", null);
				// E.g. login user "admin" and id "7" give Message "Y-admin-7".
				text = "-" + val + "-" + this.profIds[this.comboBox1.SelectedIndex];
			}
			base.DialogResult = DialogResult.OK;
			SelveLor.Classes.Database.GlobalVars.Message = "Y" + text;
			this.up = false;
			if (this.timer != null)
			{
				// The old timer is dropped so only the downward one moves the panel.
				this.timer.Dispose();
			}
			this.timer = new System.Timers.Timer(5.0);
			this.timer.SynchronizingObject = this;
			this.timer.Enabled = true;
			this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Tick);
			this.timer.Start();
		}

		private void btn_Cancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			SelveLor.Classes.Database.GlobalVars.Message = "N";
			this.up = false;
			if (this.timer != null)
			{
				this.timer.Dispose();
			}
			this.timer = new System.Timers.Timer(5.0);
			this.timer.SynchronizingObject = this;
			this.timer.Enabled = true;
			this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Tick);
			this.timer.Start();
		}

		private void btn_Ok_MouseHover(object sender, EventArgs e)
		{
			// Shared by both buttons and the close image.
			StartForm.myMain.playClickSound();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.PP = new Panel();
			this.comboBox1 = new ComboBox();
			this.txt_UserString = new Label();
			this.Light = new PictureBox();
			this.btn_Cancel = new Button();
			this.btn_Ok = new Button();
			this.Close = new PictureBox();
			this.Message = new Label();
			this.PP.SuspendLayout();
			((ISupportInitialize)this.Light).BeginInit();
			((ISupportInitialize)this.Close).BeginInit();
			base.SuspendLayout();
			this.PP.BackColor = Color.White;
			this.PP.Controls.Add(this.comboBox1);
			this.PP.Controls.Add(this.txt_UserString);
			this.PP.Controls.Add(this.Light);
			this.PP.Controls.Add(this.btn_Cancel);
			this.PP.Controls.Add(this.btn_Ok);
			this.PP.Controls.Add(this.Close);
			this.PP.Controls.Add(this.Message);
			this.PP.Location = new Point(0, 0);
			this.PP.Name = "PP";
			this.PP.RightToLeft = RightToLeft.Yes;
			this.PP.Size = new Size(314, 295);
			this.PP.TabIndex = 0;
			this.comboBox1.BackColor = Color.DarkTurquoise;
			this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox1.Font = new Font("Microsoft Sans Serif", 20f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new Point(53, 12);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new Size(174, 39);
			this.comboBox1.TabIndex = 7;
			this.comboBox1.Visible = false;
			this.txt_UserString.BackColor = Color.Transparent;
			this.txt_UserString.Location = new Point(80, 9);
			this.txt_UserString.Name = "txt_UserString";
			this.txt_UserString.Size = new Size(155, 38);
			this.txt_UserString.TabIndex = 6;
			this.txt_UserString.TextAlign = ContentAlignment.MiddleCenter;
			this.Light.Location = new Point(233, 4);
			this.Light.Name = "Light";
			this.Light.Size = new Size(76, 67);
			this.Light.SizeMode = PictureBoxSizeMode.StretchImage;
			this.Light.TabIndex = 5;
			this.Light.TabStop = false;
			this.btn_Cancel.Cursor = Cursors.Hand;
			this.btn_Cancel.FlatStyle = FlatStyle.Flat;
			this.btn_Cancel.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			this.btn_Cancel.Location = new Point(12, 243);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new Size(100, 40);
			this.btn_Cancel.TabIndex = 4;
			this.btn_Cancel.Text = "\u0625\u0644\u063a\u0627\u0621";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
			this.btn_Cancel.MouseHover += new EventHandler(this.btn_Ok_MouseHover);
			this.btn_Ok.Cursor = Cursors.Hand;
			this.btn_Ok.FlatStyle = FlatStyle.Flat;
			this.btn_Ok.Font = new Font("Tahoma", 8f, FontStyle.Bold);
			this.btn_Ok.Location = new Point(202, 243);
			this.btn_Ok.Name = "btn_Ok";
			this.btn_Ok.Size = new Size(100, 40);
			this.btn_Ok.TabIndex = 3;
			this.btn_Ok.Text = "\u0645\u0648\u0627\u0641\u0642";
			this.btn_Ok.UseVisualStyleBackColor = true;
			this.btn_Ok.Click += new EventHandler(this.btn_Ok_Click);
			this.btn_Ok.MouseHover += new EventHandler(this.btn_Ok_MouseHover);
			this.Close.Cursor = Cursors.Hand;
			this.Close.Location = new Point(12, 12);
			this.Close.Name = "Close";
			this.Close.Size = new Size(35, 35);
			this.Close.SizeMode = PictureBoxSizeMode.StretchImage;
			this.Close.TabIndex = 0;
			this.Close.TabStop = false;
			this.Close.Click += new EventHandler(this.Close_Click);
			this.Close.MouseHover += new EventHandler(this.btn_Ok_MouseHover);
			this.Message.BackColor = Color.Transparent;
			this.Message.Location = new Point(9, 68);
			this.Message.Name = "Message";
			this.Message.RightToLeft = RightToLeft.Yes;
			this.Message.Size = new Size(293, 172);
			this.Message.TabIndex = 2;
			this.Message.Text = "ANDROID";
			this.Message.TextAlign = ContentAlignment.MiddleCenter;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(314, 295);
			base.Controls.Add(this.PP);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "PopUpMessage";
			this.RightToLeft = RightToLeft.Yes;
			this.Text = "\u0627\u0633\u062a\u064a\u0631\u0627\u062f \u0648\u062a\u0635\u062f\u064a\u0631 \u0628\u064a\u0627\u0646\u0627\u062a";
			this.PP.ResumeLayout(false);
			((ISupportInitialize)this.Light).EndInit();
			((ISupportInitialize)this.Close).EndInit();
			base.ResumeLayout(false);
		}
	}
}
