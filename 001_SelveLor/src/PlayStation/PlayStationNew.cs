/*
 * Drives a touch screen for timed stations: the constructor sizes and anchors panels from system
 * options, makes sure a timing item id is stored, and fills the shared category and item cache in
 * GlobalVars once. It then lays out station tiles (LoadSalat), category and item labels
 * (putItemsAll, then putItemsCat), and starts the timers. A left click on a tile loads that room's
 * food, money and time grids. A double click clears two resource fields, and a right click is
 * handed to DoProgress. Loading stays true during construction and while a click loads data.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using ExcelDataReader;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.PlayStation
{
	public partial class PlayStationNew : System.Windows.Forms.Form
	{
		
		private SelveLor.Classes.InvoicesData inData;
		private CustomButton btn_Back;
		private CustomButton btn_Save;
		private Panel P_Tables;
		private Label LTables;
		private Label lblItem;
		public Panel PP;
		private Panel P_Time_Foods_Money;
		private DataGridView dgv_Money;
		private Label label2;
		private Label label1;
		private TextBox txt_TotMoney;
		private TextBox txt_cost;
		private Button btn_ChangeTime;
		private Panel P_Note;
		private TextBox txt_Note;
		private Label label3;
		private Label L_Split2;
		private Label L_Split1;
		private DataGridView dgv_Time;
		private Panel PItemsAll;
		private TextBox TWeight;
		private Panel PItems;
		private Panel PCats;
		private Label lblCat;
		private Label LAddMoney;
		private TextBox txt_AddMoney;
		private Label LTOTALCOSTS;
		private Label label5;
		private TextBox txt_TotTime;
		private Timer timer1;
		private Button btn_StopTime;
		private CustomButton btn_Close;
		private Button SAVECLK;
		private Button btn_AddTime;
		private Timer timer2;
		private DataGridView dgv_Test_Time;
		private Timer TimerAll;
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
		private DataGridView dgv_Test_Food;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
		private DataGridView dgv_Test_Money;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
		private DataGridViewTextBoxColumn cost1;
		private DataGridViewTextBoxColumn start1;
		private DataGridViewTextBoxColumn date1;
		private DataGridViewTextBoxColumn المجموع1;
		private DataGridViewTextBoxColumn الحالة1;
		private CustomButton Btn_Print;
		private Panel P_Time;
		private Panel P_Money;
		private DataGridView dgv_Foods;
		private TextBox txt_TotFoods;
		private Label label6;
		private TextBox txt_Discount;
		private Label label4;
		private Label lblScreen;
		private DataGridViewTextBoxColumn MoneyId;
		private DataGridViewTextBoxColumn DetId;
		private DataGridViewTextBoxColumn الدفعات;
		private DataGridViewTextBoxColumn itmid;
		private DataGridViewTextBoxColumn cost;
		private DataGridViewTextBoxColumn start;
		private DataGridViewTextBoxColumn date;
		private DataGridViewTextBoxColumn المجموع;
		private DataGridViewTextBoxColumn الحالة;
		private TextBox txt_ScreenName;
		private Label label7;
		private Label LTimeDetails;
		private DataGridViewTextBoxColumn itemid;
		private DataGridViewTextBoxColumn الصنف;
		private DataGridViewTextBoxColumn العدد;
		private DataGridViewTextBoxColumn السعر;
		private DataGridViewTextBoxColumn num;
		private DataGridViewTextBoxColumn raf;
		private DataGridViewTextBoxColumn printed;
		private DataGridViewTextBoxColumn DetIdd;
		/// <summary>
		/// Starts at 1 and is not changed by any code in this file.
		/// </summary>
		private int priceListId = 1;
		private int Col5 = 1;
		private string Col6 = "";
		private int RoomId = 0;
		private string RoomName = "";
		private bool insert = true;
		/// <summary>
		/// Set to false only as the last step of the constructor. NewS_MouseClick sets it true
		/// again for the duration of a room load.
		/// </summary>
		private bool Loading = true;
		private Invoices invoice = null;
		private bool TimerNotEnd = true;
		/// <summary>
		/// Used by NewS_MouseClick to format the end time it writes into label3.
		/// </summary>
		private string TimeFormat = "hh:mm:ss tt";
		private string DateFormat = "yyyy-MM-dd";
		private List<string> listCol5 = new List<string>();
		/// <summary>
		/// Read once per form instance when the field initializers run, and true only when the
		/// option is exactly "Y".
		/// </summary>
		public bool Orders_Unified_Number = SelveLor.Classes.Database.SystemOptions.GetVal("Orders-Unified-Number").Equals("Y");
		/// <summary>
		/// LoadSalat posts to this address only when it is non-blank and not "N".
		/// </summary>
		private string link = SelveLor.Classes.Database.SystemOptions.GetVal("Link-PlayStation");
		private bool AutoSave = false;
		/// <summary>
		/// Extra pixels added to the item panels. It stays 0 when the option does not parse.
		/// </summary>
		private int ItemWidth = 0;
		/// <summary>
		/// Rebuilt by each LoadSalat call from the database rooms plus any remote entries.
		/// NewS_MouseClick searches it by ResourceId.
		/// </summary>
		private List<SelveLor.Classes.Resources> listRes = null;
		/// <summary>
		/// True only around the constructor's direct call to timer2_Tick, so that tick can tell a
		/// manual call from a timer event.
		/// </summary>
		private bool ManualTimer2 = true;
		private string id = "";
		private bool AddedNotSaved = false;
		private int RowIndx1 = -1;
		/// <summary>
		/// This dictionary and DicQuantReturned are emptied at the start of every room load in
		/// NewS_MouseClick.
		/// </summary>
		private Dictionary<string, List<string>> DicInvoiceReturned = new Dictionary<string, List<string>>();
		private Dictionary<string, double> DicQuantReturned = new Dictionary<string, double>();
		private Dictionary<DataGridViewRow, Color> r_color = new Dictionary<DataGridViewRow, Color>();
		private int selectedCount = 0;
		private bool NewDof3a = false;
		private long theId = 0L;
		private Dictionary<string, List<string>> DicInvoice = new Dictionary<string, List<string>>();
		private string prevmytime = "";
		private bool first = true;
		private string PrintItemOption = SelveLor.Classes.Database.SystemOptions.GetVal("Print-Play-Station-Item");
		private System.ComponentModel.IContainer components = null;
		
		public PlayStationNew()
		{
			// Controls must exist before any of the size, anchor and style changes below touch
			// them.
			this.InitializeComponent();
			try
			{
				// With a value of 40, PItemsAll, PCats and PItems all grow 40 pixels wider.
				// PItemsAll also moves 40 pixels left, so its right edge stays where the designer
				// put it. A failed parse leaves 0 and nothing changes.
				int.TryParse(SelveLor.Classes.Database.SystemOptions.GetVal("Play-Station-Item-Width"), out this.ItemWidth);
				this.PItemsAll.Width = this.PItemsAll.Width + this.ItemWidth;
				this.PCats.Width = this.PCats.Width + this.ItemWidth;
				this.PItems.Width = this.PItems.Width + this.ItemWidth;
				this.PItemsAll.Left = this.PItemsAll.Left + -1 * this.ItemWidth;
			}
			catch
			{
			}
			// These anchors let the main panels and grids stretch with the form. The grids are
			// anchored to the side of their own column only.
			this.PP.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.PItemsAll.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
			this.PItemsAll.Dock = DockStyle.None;
			this.P_Tables.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.P_Time_Foods_Money.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.dgv_Time.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
			this.dgv_Foods.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.dgv_Money.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
			this.P_Time.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
			this.P_Money.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
			this.PCats.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.PItems.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			// Anchoring only to Bottom keeps the totals and discount boxes a fixed distance from
			// the bottom edge, with no horizontal anchor.
			AnchorStyles anchor = AnchorStyles.Bottom;
			AnchorStyles anchor2 = AnchorStyles.Bottom;
			AnchorStyles anchor3 = AnchorStyles.Bottom;
			AnchorStyles anchor4 = AnchorStyles.Bottom;
			AnchorStyles anchor5 = AnchorStyles.Bottom;
			AnchorStyles anchor6 = AnchorStyles.Bottom;
			AnchorStyles anchor7 = AnchorStyles.Bottom;
			AnchorStyles anchor8 = AnchorStyles.Bottom;
			AnchorStyles anchor9 = AnchorStyles.Bottom;
			this.txt_TotFoods.Anchor = AnchorStyles.Bottom;
			this.label4.Anchor = anchor9;
			this.txt_Discount.Anchor = anchor8;
			this.label6.Anchor = anchor7;
			this.txt_TotMoney.Anchor = anchor6;
			this.txt_AddMoney.Anchor = anchor5;
			this.LAddMoney.Anchor = anchor4;
			this.label2.Anchor = anchor3;
			this.label5.Anchor = anchor2;
			this.txt_TotTime.Anchor = anchor;
			this.L_Split1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
			this.L_Split2.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
			AnchorStyles anchor11 =  (AnchorStyles.Top | AnchorStyles.Right);
			AnchorStyles anchor12 =  (AnchorStyles.Top | AnchorStyles.Right);
			AnchorStyles anchor13 =  (AnchorStyles.Top | AnchorStyles.Right);
			AnchorStyles anchor14 =  (AnchorStyles.Top | AnchorStyles.Right);
			this.btn_Back.Anchor =  (AnchorStyles.Top | AnchorStyles.Right);
			this.btn_Save.Anchor = anchor13;
			this.btn_Close.Anchor = anchor14;
			this.Btn_Print.Anchor = anchor12;
			this.LTOTALCOSTS.Anchor = anchor11;
			this.P_Note.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.txt_Note.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.label3.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			// TimerAll is kept off while the form is being built. It is switched on again after
			// the tiles and the first manual ticks at the end of the constructor.
			if (this.TimerAll.Enabled)
			{
				this.TimerAll.Enabled = false;
			}
			if (SelveLor.Classes.Database.SystemOptions.GetVal("Touch-Orders-HideDiscount").Equals("Y"))
			{
				this.label6.Visible = (this.txt_Discount.Visible = false);
			}
			this.label4.Text = Functions.getLangStr("EatCost", "");
			// When no timing item id is configured, the user is asked for one. A blank answer
			// closes through btn_Back_Click and returns at once, so the rest of the setup never
			// runs.
			string iD = SelveLor.Classes.Database.SystemOptions.GetVal("Play-Station-Item-Id");
			if (string.IsNullOrWhiteSpace(iD))
			{
				string enteredId = ScreenMessages.GetPanelEditText("الصنف الخاص بالتوقيت غير معرف", true, true, "موافق", "إلغاء", "ItemBarCode", "", null, null, false, false, "", false);
				if (string.IsNullOrWhiteSpace(enteredId))
				{
					this.btn_Back_Click(null, null);
					return;
				}
				SelveLor.Classes.Database.SystemOptions.StoreOneOption("Play-Station-Item-Id", enteredId, null);
				iD = enteredId;
			}
			// Sets the item type of the configured timing item. The id is escaped before it is put
			// into the condition.
			Functions.setval("itemtype", "'a_storeNote'", "items", "itemid = '" + MySqlHelper.EscapeString(iD ?? "") + "'", (MySqlCommand)null);
			try
			{
				// The cache is built only when GlobalVars.DicItems is still null, so later
				// instances of this form reuse it. An exception is swallowed, which can leave
				// DicItems null or only partly filled.
				if (GlobalVars.DicItems == null)
				{
					// Leaves out items whose barcode is "***" from both categories and items.
					string barcodeCondition = " AND IFNULL(BARCODE,'') != '***' ";
					GlobalVars.cats = SelveLor.Classes.Items.allCats(barcodeCondition);
					GlobalVars.DicItems = new Dictionary<string, List<SelveLor.Classes.Items>>();
					// Categories are ordered by Barcode, which sets the tile order in putItemsAll
					// and which category is shown first.
					GlobalVars.cats = Enumerable.ToList<SelveLor.Classes.Items>(Enumerable.OrderBy<SelveLor.Classes.Items,  string>(GlobalVars.cats, (Func<SelveLor.Classes.Items,  string>)((SelveLor.Classes.Items it) =>it.Barcode)));
					if (GlobalVars.cats.Count == 0)
					{
						// With no categories, all items are stored under the empty key.
						// putItemsAll then calls putItemsCat("") to read them back.
						GlobalVars.DicItems.Add("", SelveLor.Classes.Items.allItemsList("<>", false, 'Y', barcodeCondition));
					}
					else
					{
						int catIndex = 0;
						while (catIndex < GlobalVars.cats.Count)
						{
							GlobalVars.DicItems.Add(GlobalVars.cats[catIndex].ItemId, SelveLor.Classes.Items.allItemsCat(GlobalVars.cats[catIndex].ItemId, "", 'Y', barcodeCondition));
							catIndex++;
						}
					}
				}
			}
			catch
			{
			}
			this.PP.BackColor = ControlsStyle.getColor(0, 0);
			ControlsStyle.PanelBackground(this.P_Tables, 1, 4);
			ControlsStyle.PanelBackground(this.PItemsAll, 0, 4);
			ControlsStyle.PanelBackground(this.PItems, 1, 4);
			ControlsStyle.PanelBackground(this.P_Time_Foods_Money, 1, 4);
			ControlsStyle.PanelBackground(this.P_Note, 1, 4);
			ControlsStyle.PanelBackground(this.P_Time, 1, 4);
			ControlsStyle.PanelBackground(this.P_Money, 1, 4);
			this.PCats.BackColor = ControlsStyle.getColor(1, 15);
			this.L_Split1.BackColor = (this.L_Split2.BackColor = ControlsStyle.getColor(0, 0));
			this.LTables.ForeColor = (this.LTOTALCOSTS.ForeColor = Color.White);
			this.LTOTALCOSTS.BackColor = ControlsStyle.getColor(2, 0);
			this.LTables.BackColor = ControlsStyle.getColor(5, -30);
			// The back button takes the save button's position, so the two share one spot on
			// screen.
			this.btn_Back.Location = this.btn_Save.Location;
			ControlsStyle.FormatDgv(this.dgv_Time, true, false, true, false, 1, false, RightToLeft.Yes);
			ControlsStyle.FormatDgv(this.dgv_Money, false, false, false, false, 1, false, RightToLeft.Yes);
			ControlsStyle.FormatDgv(this.dgv_Foods, false, false, false, false, 1, false, RightToLeft.Yes);
			// Every time-grid column is locked first. The option then unlocks only start, date and
			// cost for editing.
			foreach (DataGridViewColumn dataGridViewColumn in this.dgv_Time.Columns)
			{
				dataGridViewColumn.ReadOnly = true;
			}
			if (SelveLor.Classes.Database.SystemOptions.GetVal("Change-Time-Play-Station") == "Y")
			{
				this.dgv_Time.Columns["start"].ReadOnly = false;
				this.dgv_Time.Columns["date"].ReadOnly = false;
				this.dgv_Time.Columns["cost"].ReadOnly = false;
			}
			// The option is a pipe-separated size list. Entries 0 and 1 give the item size and
			// must parse, because nothing catches a failure there. Entries 2–3 give the category
			// size and entries 8–9 the screen size, each falling back to the item size. Example:
			// "120|80|100|60" gives lblCat 100×60, while lblScreen falls back to 120×80 because
			// entry 8 is missing.
			string[] buttonSizes = SelveLor.Classes.Database.SystemOptions.GetVal("TouchScreen-ButtonSize").Split(new char[]
			{
				'|'
			});
			this.lblItem.Size = new Size(int.Parse(buttonSizes[0]), int.Parse(buttonSizes[1]));
			try
			{
				this.lblCat.Size = new Size(int.Parse(buttonSizes[2]), int.Parse(buttonSizes[3]));
			}
			catch
			{
				this.lblCat.Size = this.lblItem.Size;
			}
			try
			{
				this.lblScreen.Size = new Size(int.Parse(buttonSizes[8]), int.Parse(buttonSizes[9]));
			}
			catch
			{
				this.lblScreen.Size = this.lblItem.Size;
			}
			// The order matters here. Tiles and item labels exist before the first manual ticks,
			// the timers are enabled before TimerAll's manual tick, and ManualTimer2 and Loading
			// are reset last.
			this.ManualTimer2 = true;
			this.LoadSalat();
			this.putItemsAll();
			this.timer2_Tick(null, null);
			this.timer1.Enabled = true;
			this.timer2.Enabled = true;
			this.TimerAll.Enabled = true;
			this.TimerAll_Tick(null, null);
			this.ManualTimer2 = false;
			this.Loading = false;
		}
		
		public void LoadSalat()
		{
			// Removes every existing tile before rebuilding, so repeated calls do not stack
			// controls.
			this.P_Tables.BringToFront();
			this.P_Tables.Visible = true;
			this.P_Tables.Controls.Clear();
			this.listRes = SelveLor.Classes.Resources.AllRooms("'شاشات','PS5'", false);
			if (!string.IsNullOrWhiteSpace( this.link) && this.link != "N")
			{
				try
				{
					// Sends an empty POST and expects a JSON array of arrays. Each entry supplies
					// its name at index 1, seconds at index 2, and its kind as the last element.
					string response = Functions.SendAndReceivePOST("", this.link, "x-www-form-urlencoded");
					JArray jarray = (JArray)JsonConvert.DeserializeObject(response);
					try
					{
						int i = 0;
						while (i < jarray.Count)
						{
							SelveLor.Classes.Resources resources = new SelveLor.Classes.Resources();
							resources.ResourceString = jarray[i][1].ToString();
							try
							{
								// 5400 seconds becomes "01:30". The format shows only the hours
								// part of the span, so 90000 seconds becomes "01:00" because the
								// day is dropped.
								TimeSpan timeSpan = TimeSpan.FromSeconds(double.Parse(jarray[i][2].ToString()));
								resources.ResourceF1 = timeSpan.ToString("hh\\:mm");
							}
							catch
							{
								// Fallback that shows minutes with one decimal, for example 90
								// seconds gives "1.5". A value that does not parse throws here as
								// well, which ends the loop through the enclosing catch.
								resources.ResourceF1 = (double.Parse(jarray[i][2].ToString()) / 60.0).ToString("0.0");
							}
							try
							{
								resources.ResourceF7 = jarray[i][jarray[i].Count<JToken>() - 1].ToString();
							}
							catch
							{
								// The default kind contains "PC", so GETLABEL draws these entries
								// as a station control.
								resources.ResourceF7 = "GPC";
							}
							this.listRes.Add(resources);
							i++;
						}
					}
					catch
					{
					}
				}
				catch (Exception)
				{
				}
			}
			int scrollBarGap = 0;
			// Tile capacity is rows times columns. Example: a 500×400 panel with 120×80 tiles
			// gives 400/85 = 4 rows and 495/125 = 3 columns, so 12 tiles fit. More tiles than that
			// reserves 40 pixels on the right for the scroll bar.
			int rowCount = this.P_Tables.Height / (this.lblScreen.Height + 5);
			int columnCount = (this.P_Tables.Width - 5) / (this.lblScreen.Width + 5);
			int tileIndex = 0;
			if (rowCount * columnCount < this.listRes.Count)
			{
				scrollBarGap = 40;
			}
			// Clamped to at least 1. Otherwise the inner loop would never advance tileIndex and
			// the outer loop would not end.
			if (columnCount < 1)
			{
				columnCount = 1;
			}
			for (int j = 0; tileIndex < this.listRes.Count; j++)
			{
				for (int k = 0; k < columnCount && tileIndex < this.listRes.Count; k++)
				{
					try
					{
						Control control = this.GETLABEL(Convert.ToString(this.listRes[tileIndex].ResourceId), this.listRes[tileIndex].ResourceString, this.listRes[tileIndex].ResourceF1, this.listRes[tileIndex].ResourceF7, this.listRes[tileIndex].ResourceItem, this.listRes[tileIndex].ResourceF4);
						// Tiles fill from right to left. In the 500-wide example, column 0 sits at
						// x = 500 − 5 − 125 = 370 and column 1 at 245, and rows step down by
						// height + 5.
						int offsetFromRight = k * (control.Width + 5) + 5;
						int top = j * (control.Height + 5) + 6;
						control.Location = new Point( this.P_Tables.Width - offsetFromRight - (control.Width + 5) - scrollBarGap,  top);
						this.Repeater(control, 1000);
					}
					catch
					{
					}
					finally
					{
						// Incrementing in finally skips a tile that throws, instead of retrying it
						// forever.
						tileIndex++;
					}
				}
			}
		}
		
		private void putItemsAll()
		{
			this.PCats.Controls.Clear();
			List<SelveLor.Classes.Items> cats = GlobalVars.cats;
			// The column count comes from PItems' width, not PCats'. PCats is then sized to fit
			// exactly: 7 categories in 3 columns of 60-high labels gives 3 × 65 + 9 = 204 pixels.
			int columnCount = this.PItems.Width / (this.lblCat.Width + 5);
			this.PCats.Height = (int)Math.Ceiling((double)cats.Count / (double)columnCount) * (this.lblCat.Height + 5) + 12 - 3;
			// The item panel starts one pixel below the category strip and takes the rest of
			// PItemsAll's height.
			this.PItems.Top = this.PCats.Top + this.PCats.Height + 1;
			this.PItems.Height = this.PItemsAll.Height - this.PItems.Top;
			int rowCount = this.PCats.Height / (this.lblCat.Height + 5);
			int catIndex = 0;
			for (int i = 0; i < rowCount; i++)
			{
				for (int j = 0; j < columnCount; j++)
				{
					if (catIndex >= cats.Count)
					{
						break;
					}
					Label label = this.getLbl(cats[catIndex++]);
					// Only the first category label is highlighted, matching the category that
					// putItemsCat shows at the end of this method.
					if (catIndex == 1)
					{
						label.BackColor = ControlsStyle.getColor(0, 15);
					}
					this.PCats.Controls.Add(label);
					int offsetFromRight = j * (this.lblCat.Width + 5) + 2;
					int top = i * (this.lblCat.Height + 5) + 8;
					label.Location = new Point( this.PCats.Width - offsetFromRight - (this.lblCat.Width + 5), top);
				}
			}
			// A null cache means the build in the constructor failed. A status message is shown
			// and no items are listed.
			if (GlobalVars.DicItems == null)
			{
				ControlsStyle.StatusBarStyle(this.PP, "أدخل الأصناف في شجرة الحسابات", false,  this.P_Time_Foods_Money.Left,  this.P_Time_Foods_Money.Width, 60,  this.P_Time_Foods_Money.Bottom - 60, 2000, false, null, true);
				return;
			}
			if (cats.Count == 0)
			{
				this.putItemsCat("");
				return;
			}
			this.putItemsCat(cats[0].ItemId);
		}
		
		private void putItemsCat(string catId = "")
		{
			this.PItems.Controls.Clear();
			// Throws if catId is not a key in the cache. Callers pass either a category id or the
			// empty key that the constructor stores when there are no categories.
			List<SelveLor.Classes.Items> list = GlobalVars.DicItems[catId];
			int rowCount = this.PItems.Height / (this.lblItem.Height + 5);
			int columnCount = this.PItems.Width / (this.lblItem.Width + 5);
			// Only rows × columns items are placed. Any items beyond that count get no label on
			// this panel.
			int itemIndex = 0;
			for (int i = 0; i < rowCount; i++)
			{
				for (int j = 0; j < columnCount; j++)
				{
					if (itemIndex >= list.Count)
					{
						break;
					}
					Label label = this.getLbl(list[itemIndex++]);
					this.PItems.Controls.Add(label);
					int offsetFromRight = j * (this.lblItem.Width + 5) + 2;
					int top = i * (this.lblItem.Height + 5) + 6;
					label.Location = new Point( this.PItems.Width - offsetFromRight - (this.lblItem.Width + 5),  top);
				}
			}
		}
		
		private Control GETLABEL(string Id, string Name, string F1, string F7, string Res7, string Cleaned)
		{
			Control control;
			// Three tile kinds are handled. For this kind, the control gets Res7 and F1 and its
			// click events are wired whatever the Id is. For PC or Steer kinds, F7 is passed
			// instead, F1 appears as the total, and events are wired only when Id is not "0". Any
			// other kind becomes a plain Label.
			if (F7== "PS5")
			{
				control = new PLSControl(this.lblScreen.Size, Res7, F1);
				((PLSControl)control).L_Name = Name;
				((PLSControl)control).L_Food = "";
				((PLSControl)control).L_Time = "";
				((PLSControl)control).L_Total = "";
				((PLSControl)control).mouseEvent += this.NewS_MouseClick;
				((PLSControl)control).doubleClickEvent += this.NewS_DoubleClick;
			}
			
			else if ( F7.Contains("PC") || F7.Contains("Steer") )
			{
				control = new PLSControl(this.lblScreen.Size, Res7, F7);
				((PLSControl)control).L_Name = Name;
				((PLSControl)control).L_Food = "";
				((PLSControl)control).L_Time = "";
				((PLSControl)control).L_Total = F1;
				if (Id != "0")
				{
					((PLSControl)control).mouseEvent += this.NewS_MouseClick;
					((PLSControl)control).doubleClickEvent += this.NewS_DoubleClick;
				}
			}
			else
			{
				control = new Label();
				control.ForeColor = Color.White;
				control.Font = ControlsStyle.coconFont[5];
				control.Size = this.lblScreen.Size;
				control.Text = Name;
				((Label)control).TextAlign = ContentAlignment.MiddleCenter;
				control.BackColor = ControlsStyle.getColor(0, 0);
				if (Id != "0")
				{
					control.MouseClick += this.NewS_MouseClick;
					control.DoubleClick += this.NewS_DoubleClick;
				}
			}
			// The Tag holds the id and the name on separate lines. Handlers split on '\n' and
			// Trim, which removes the '\r' that Environment.NewLine leaves on Windows.
			control.Tag = Id + Environment.NewLine + Name;
			control.Cursor = Cursors.Hand;
			this.P_Tables.Controls.Add(control);
			// "T" in the resource's F4 field marks the tile with the color that NewS_MouseClick
			// treats as needing cleaning.
			if (Cleaned.Equals("T"))
			{
				control.BackColor = ControlsStyle.getColor(5, -30);
			}
			// Any Res7 other than "" or "0" paints the tile red. Because this runs after the
			// cleaning color, red wins, and a red tile is not blocked by the cleaning check.
			if (!Res7.Equals("0") && Res7 != "")
			{
				control.BackColor = Color.Red;
			}
			return control;
		}

		
		private void NewS_DoubleClick(object sender, System.EventArgs e)
		{
			// Events can come from a child of a station control, so the handler moves up to the
			// parent, which holds the Tag.
			Control con = (Control)sender;
			if (con.Parent is PLSControl)
			{
				con = (Control)con.Parent;
			}
			// Clears ResourceF4, which feeds the cleaning flag in GETLABEL, and ResourceF3 for the
			// clicked resource id. Resetting the color then lets left clicks through again without
			// a reload.
			Functions.setval(SelveLor.Classes.Database.MySQLClass.cmd1, "ResourceF4", "", "resources", "ResourceId", con.Tag.ToString().Split(new char[]
			{
				'\n'
			})[0].Trim(), true);
			Functions.setval(SelveLor.Classes.Database.MySQLClass.cmd1, "ResourceF3", "", "resources", "ResourceId", con.Tag.ToString().Split(new char[]
			{
				'\n'
			})[0].Trim(), true);
			con.BackColor = ControlsStyle.getColor(0, 0);
		}
		
		private void NewS_MouseClick(object sender, MouseEventArgs e)
		{
			Control control = (Control)sender;
			PLSControl pLSControl = null;
			bool onStationControl = false;
			if (control.Parent is PLSControl)
			{
				control = control.Parent;
				pLSControl = (PLSControl)control;
				onStationControl = true;
			}
			// A right click only calls DoProgress and skips the whole room load.
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				this.DoProgress(control);
				return;
			}
			// A tile showing the cleaning color is rejected with a status message until a double
			// click clears it.
			if (control.BackColor == ControlsStyle.getColor(5, -30))
			{
				ControlsStyle.StatusBarStyle(this.PP, "لا يمكن استعمال الشاشة قبل تنظيفها", true,  this.P_Time_Foods_Money.Left,  this.P_Time_Foods_Money.Width, 60,  this.P_Time_Foods_Money.Bottom - 60, 2000, false, null, true);
				return;
			}
			// TimerAll is stopped and Loading is set while grids are refilled. This method does
			// not re-enable TimerAll.
			this.TimerAll.Enabled = false;
			this.Loading = true;
			this.LTables.Text = (onStationControl ? pLSControl.L_Name : control.Text.Split(new char[]
			{
				'\n'
			})[0]).Trim();
			this.ClearGUI();
			this.DicInvoiceReturned.Clear();
			this.DicQuantReturned.Clear();
			// int.Parse throws if the first line of the Tag is not an integer.
			this.RoomId = int.Parse(control.Tag.ToString().Split(new char[]
			{
				'\n'
			})[0].Trim());
			this.RoomName = (onStationControl ? pLSControl.L_Name : control.Text);
			// Grids are refilled after ClearGUI and after RoomId is set, since the fills run with
			// the new room. The close button is enabled only if invoice is non-null once they
			// finish.
			this.fillFoodData(this.dgv_Foods, null);
			this.fillMoneyData(this.dgv_Money);
			this.fillTimeData(this.dgv_Time);
			if (this.invoice == null)
			{
				this.btn_Close.Enable = false;
			}
			else
			{
				this.btn_Close.Enable = true;
			}
			this.label3.Text = "ملاحظة";
			// The search also covers entries added from the remote link.
			SelveLor.Classes.Resources resources = Enumerable.FirstOrDefault<SelveLor.Classes.Resources>(this.listRes, (Func<SelveLor.Classes.Resources, bool>)((SelveLor.Classes.Resources it) => it.ResourceId == this.RoomId));
			if (resources != null)
			{
				double value = 0.0;
				double.TryParse(resources.ResourceF5, out value);
				DateTime dateTime;
				// The end time is F6 plus F5 minutes. For example, F6 "2:00 PM" with F5 90 shows
				// "03:30 PM". F5 of 0, or an F6 that does not parse, leaves the note caption in
				// place.
				if (value != 0.0 && DateTime.TryParse(resources.ResourceF6, out dateTime))
				{
					try
					{
						dateTime = dateTime.AddMinutes(value);
					}
					catch (Exception ex)
					{
						if (ex is ArgumentOutOfRangeException)
						{
							// Adding minutes past the last representable time shows
							// DateTime.MaxValue instead of failing.
							dateTime = DateTime.MaxValue;
						}
					}
					this.label3.Text = dateTime.ToString(this.TimeFormat);
				}
			}
			// A manual tick refreshes the time display for the newly selected room before focus
			// moves to the cost box.
			this.timer1_Tick(null, null);
			this.txt_cost.Focus();
			this.Loading = false;
		}
	}
}
