/*
 * Drives an order and invoice editing form: it rearranges the screen for invoice or consignment
 * mode, builds the window title, and fills the default project, resource, store, accounts and
 * currency from the current user. It also copies item lines, lets the user compare price lists,
 * and sizes a popup of store grids. Item lines are the panels inside PAll, each holding controls
 * named itemType, itemId, T3, cmb_unit and so on, and most methods walk or edit those panels.
 * comboBox1.SelectedIndex picks the document type for the title. putTitle clones
 * GlobalVars.userlog and then clears it, so that global must be set before each call, including
 * the ones made by invoiceFrom and fillData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Linq;
using System.Text.Json;
using System.Web;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Orders;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using QRCoder;
using Suprema;
using System.Net.Http;
using System.Security.Cryptography;
using System.Net.Cache;
using Zen.Barcode;
using Ionic.Zip;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;


namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment : Form, IMessageFilter
	{





































































		public void Dgv_StatusLog_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// A new status log row is inserted only when the language-keyed "Data" cell no
				// longer matches the hidden "testdata" cell, so leaving a cell unchanged writes
				// nothing. Any exception, such as a null cell value or a StatusId that does not
				// parse, is swallowed and the edit is not logged.
				if (!dgv_StatusLog.Rows[e.RowIndex].Cells[Functions.getLangStr("Data", "")].Value.ToString().Trim().Equals(dgv_StatusLog.Rows[e.RowIndex].Cells["testdata"].Value.ToString().Trim()))
				{
					OrderStatusLog orderStatusLog = new OrderStatusLog();
					orderStatusLog.userid = UserParameter.CurrentUser.UserId;
					orderStatusLog.StatusId = long.Parse(dgv_StatusLog.Rows[e.RowIndex].Cells["StatusId"].Value.ToString());
					orderStatusLog.mydate = DateTime.Now;
					orderStatusLog.mydata = dgv_StatusLog.Rows[e.RowIndex].Cells[Functions.getLangStr("Data", "")].Value.ToString();
					orderStatusLog.OrderId = orderId;
					orderStatusLog.insert(null);
					// BeginInvoke queues the reload for after this handler returns, so the grid is
					// not rebuilt while it is still inside its own end-edit event.
					StartForm.myHome.BeginInvoke(new MethodInvoker(delegate
					{
						LoadLogStatus();
					}));
				}
			}
			catch
			{
			}
		}

		public void invoiceFrom()
		{
			// Invoices have no second note field, so the note label and box take over the hidden
			// pair's width and left edge.
			LNote.Width += LNoteInVis.Width;
			txt_Note.Width += txt_NoteInVis.Width;
			LNote.Left = LNoteInVis.Left;
			txt_Note.Left = txt_NoteInVis.Left;
			LNoteInVis.Visible = false;
			txt_NoteInVis.Visible = false;
			lbl_state.Visible = false;
			cmb_status.Visible = false;
			P_Status.Visible = false;
			LOrderDate.Text = Functions.getLangStr("InvoiceDate", "");
			LOrderType.Text = Functions.getLangStr("InvoiceType", "");
			btn_CloneBuy.Text = Functions.getLangStr("InvoiceBuy", "");
			btn_CloneSell.Text = Functions.getLangStr("InvoiceSell", "");
			btn_CloneMachine.Text = Functions.getLangStr("InvoiceMachine", "");
			btn_CloneReturnBuy.Text = Functions.getLangStr("ReturnBuy", "");
			btn_CloneReturnSell.Text = Functions.getLangStr("ReturnSell", "");
			LGetDate.Visible = (getDate.Visible = false);
			// The delete button is taken out of PP entirely, not only hidden.
			PP.Controls.Remove(btn_DeleteOrder);
			btn_Invoice.Visible = false;
			btn_New.Visible = true;
			// New moves to the Back button's row, and the three buttons are set 70 pixels apart at
			// 740, 670 and 600.
			btn_New.Location = new Point(btn_New.Location.X, btn_Back.Location.Y);
			btn_New.Left = 740;
			btn_Report.Left = 670;
			btn_Back.Left = 600;
			// Each chained assignment passes its value outward, so every control in the chain
			// becomes visible.
			lbl_StoreId.Visible = (LStore.Visible = (txt_StoreString.Visible = (lblProject.Visible = (LProject.Visible = (txt_ProjectString.Visible = true)))));
			lbl_OtherAccountId.Visible = (LOtherAccount.Visible = (txt_otherAccountString.Visible = true));
			loadTaxesAndDiscounts();
			putTitle();
			AccessibleF1();
		}

		public void consignmentForm()
		{
			btn_Invoice.Hide();
			btn_New.Hide();
			// Report takes the slot of the Invoice button, which has just been hidden.
			btn_Report.Location = btn_Invoice.Location;
			btn_DeleteOrder.Left = 670;
			btn_Back.Left = 600;
			LOrderDate.Text = "تاريخ الإرسالية";
			btn_Transfer.Hide();
		}

		public void putTitle()
		{
			// There are three branches: an invoice (new or edited), a new order, and an existing
			// order. An index with no matching case leaves title as it was before the call.
			if (isInvoice)
			{
				// When _IsNotSave is set, a loaded invoice still gets the "new" titles.
				if (invoice == null || _IsNotSave)
				{
					switch (comboBox1.SelectedIndex)
					{
					case 0:
						title = Functions.getLangStr("BuyInvoiceNew", "");
						break;
					case 1:
						title = Functions.getLangStr("SellInvoiceNew", "");
						break;
					case 2:
						title = Functions.getLangStr("MachineInvoiceNew", "");
						break;
					case 3:
						title = Functions.getLangStr("Add", "") + " " + Functions.getLangStr("Invoice", "") + " " + Functions.getLangStr("ReturnBuy", "");
						break;
					case 4:
						title = Functions.getLangStr("Add", "") + " " + Functions.getLangStr("Invoice", "") + " " + Functions.getLangStr("ReturnSell", "");
						break;
					}
				}
				else
				{
					switch (comboBox1.SelectedIndex)
					{
					case 0:
						title = Functions.getLangStr("BuyInvoiceEdit", "");
						break;
					case 1:
						title = Functions.getLangStr("SellInvoiceEdit", "");
						break;
					case 2:
						title = Functions.getLangStr("MachineInvoiceEdit", "");
						break;
					case 3:
						title = Functions.getLangStr("InvoiceEdit", "") + " " + Functions.getLangStr("ReturnBuy", "");
						break;
					case 4:
						title = Functions.getLangStr("InvoiceEdit", "") + " " + Functions.getLangStr("ReturnSell", "");
						break;
					}
					// For a saved invoice, a money record linked to its id replaces the type-based
					// title with Edit plus that record's text. Otherwise the id is appended, e.g.
					// index 1 with invoice 57 gives the SellInvoiceEdit string, then Number, then
					// 57.
					Classes.Money money = Classes.Money.getMoneyFromInvoiceId(invoice.InvoiceId, MySQLClass.cmd1, "money", "moneydet", 0L, true);
					if (money != null)
					{
						title = Functions.getLangStr("Edit", "") + " " + money.MoneyString;
					}
					else
					{
						title = title + " " + Functions.getLangStr("Number", "") + " " + invoice.InvoiceId;
					}
				}
			}
			else if (order == null)
			{
				// Orders and consignments only map indices 0 (buy) and 1 (sell).
				if (!isConsignment)
				{
					switch (comboBox1.SelectedIndex)
					{
					case 0:
						title = Functions.getLangStr("BuyOrderNew", "");
						break;
					case 1:
						title = Functions.getLangStr("SellOrderNew", "");
						break;
					}
				}
				else
				{
					switch (comboBox1.SelectedIndex)
					{
					case 0:
						title = Functions.getLangStr("Add", "") + " " + Functions.getLangStr("ConsignmentBuy", "");
						break;
					case 1:
						title = Functions.getLangStr("Add", "") + " " + Functions.getLangStr("ConsignmentSell", "");
						break;
					}
				}
			}
			else
			{
				if (!isConsignment)
				{
					switch (comboBox1.SelectedIndex)
					{
					case 0:
						title = Functions.getLangStr("BuyOrderEdit", "");
						break;
					case 1:
						title = Functions.getLangStr("SellOrderEdit", "");
						break;
					}
				}
				else
				{
					switch (comboBox1.SelectedIndex)
					{
					case 0:
						title = Functions.getLangStr("Edit", "") + " " + Functions.getLangStr("ConsignmentBuy", "");
						break;
					case 1:
						title = Functions.getLangStr("Edit", "") + " " + Functions.getLangStr("ConsignmentSell", "");
						break;
					}
				}
				title = title + " " + Functions.getLangStr("Number", "") + " " + order.OrderId;
			}
			// The same title goes to the home tab, the form's own label and the home title label.
			StartForm.myHome.TabMethod("change", "", title);
			userlog = (UsersLog)GlobalVars.userlog.Clone();
			GlobalVars.userlog = null;
			LLL.Text = title;
			StartForm.myHome.lbl_Title.Text = title;
		}

		public void fillData()
		{
			LNote.Text = Functions.getLangStr("Notes", "");
			LAccountName.Text = Functions.getLangStr("AccountName", "");
			LOrderType.Text = Functions.getLangStr("OrderType", "");
			LManualId.Text = Functions.getLangStr("ManualId", "");
			LStore.Text = Functions.getLangStr("Store", "");
			LProject.Text = Functions.getLangStr("Project", "");
			LOrderDate.Text = Functions.getLangStr("OrderDate", "");
			LGetDate.Text = Functions.getLangStr("GetDate", "");
			// putTitle runs after the field labels are set, so a failure there leaves LTotalMoney
			// and LOtherAccount with their old text.
			putTitle();
			LTotalMoney.Text = Functions.getLangStr("TotalMoney", "");
			LOtherAccount.Text = Functions.getLangStr("OtherAccount", "");
		}

		public void LoadUserValues()
		{
			// These lookup boxes are disabled while defaults are written and re-enabled at the
			// end. txt_StoreString is the exception: its final state is decided separately from
			// lbl_StoreId.Tag.
			txt_ProjectString.Enabled = (tbResource.Enabled = (txt_StoreString.Enabled = (txt_BuyAccountString.Enabled = (txt_SellAccountString.Enabled = (txt_Curr1.Enabled = false)))));
			// The default ids are parsed with long.Parse and int.Parse without a catch, so a blank
			// or non-numeric default throws out of this method.
			Projects projects = Projects.staticRetreiveProject(long.Parse(UserParameter.CurrentUser.DefProject));
			Resources resources = Resources.retreiveResource(int.Parse(UserParameter.CurrentUser.DefResource));
			SelveLor.Classes.Stores store = Classes.Stores.retreiveStore(long.Parse(UserParameter.CurrentUser.DefStore), MySQLClass.cmd1);
			Classes.Accounts accounts = Classes.Accounts.staticRetreiveAccount(UserParameter.CurrentUser.DefBuyBox, null);
			Classes.Accounts accounts2 = Classes.Accounts.staticRetreiveAccount(UserParameter.CurrentUser.DefSellBox, null);
			// A DefCurrency of "0" or blank falls back to the default currency record. Either way,
			// the sale currency and the cost currency fields get the same name, id and rate.
			if (UserParameter.CurrentUser.DefCurrency.Equals("0") || UserParameter.CurrentUser.DefCurrency.Trim().Equals(""))
			{
				Currency currency = new Currency();
				currency.retreiveCurrencyDef();
				txt_Curr1.Text = currency.CurrString;
				lbl_Curr1.Text = currency.CurrId.ToString();
				txt_Curr2.Text = currency.CurrVal.ToString(Vars.CurrencyAccuracy);
				txt_CostCurrStr.Text = currency.CurrString;
				lbl_CostCrrId.Text = currency.CurrId.ToString();
				txt_CostCurrVal.Text = currency.CurrVal.ToString(Vars.CurrencyAccuracy);
			}
			else
			{
				Currency currency2 = new Currency();
				currency2.retreiveCurrency(long.Parse(UserParameter.CurrentUser.DefCurrency), null);
				txt_Curr1.Text = currency2.CurrString;
				lbl_Curr1.Text = currency2.CurrId.ToString();
				txt_Curr2.Text = currency2.CurrVal.ToString(Vars.CurrencyAccuracy);
				txt_CostCurrStr.Text = currency2.CurrString;
				lbl_CostCrrId.Text = currency2.CurrId.ToString();
				txt_CostCurrVal.Text = currency2.CurrVal.ToString(Vars.CurrencyAccuracy);
			}
			if (projects != null && projects.ProjectId != 0 && projects != null)
			{
				txt_ProjectString.Text = projects.ProjectString;
				lblProject.Text = projects.ProjectId.ToString();
			}
			if (resources != null && resources.ResourceId != 0)
			{
				tbResource.Text = resources.ResourceString;
				lblResource.Text = resources.ResourceId.ToString();
			}
			if (store != null && store.StoreId != 0 && store != null)
			{
				txt_StoreString.Text = store.StoreString;
				lbl_StoreId.Text = store.StoreId.ToString();
				// txt_StoreString is still disabled from the first line of this method, so
				// reaching this point always runs the store-change handler directly.
				if (!txt_StoreString.Enabled)
				{
					lblStore_TextChanged(null, null);
				}
			}
			// Default buy and sell accounts are filled only when STN is false.
			if (!Classes.Database.GlobalVars.STN)
			{
				if (accounts != null && accounts.AccountId != "0")
				{
					txt_BuyAccountString.Text = accounts.AccountString;
					lbl_BuyAccountId.Text = accounts.AccountId;
				}
				if (accounts2 != null && accounts2.AccountId != "0")
				{
					txt_SellAccountString.Text = accounts2.AccountString;
					lbl_SellAccountId.Text = accounts2.AccountId;
				}
			}
			txt_ProjectString.Enabled = (tbResource.Enabled = (txt_BuyAccountString.Enabled = (txt_SellAccountString.Enabled = (txt_Curr1.Enabled = true))));
			// A non-blank Tag is cast to bool, so it must hold a boolean. With no tag, the store
			// box is simply enabled.
			if (lbl_StoreId.Tag != null && !string.IsNullOrWhiteSpace(lbl_StoreId.Tag.ToString()))
			{
				txt_StoreString.Enabled = (bool)lbl_StoreId.Tag;
			}
			else
			{
				txt_StoreString.Enabled = true;
			}
		}

		public bool CopyControl(Control SelectedPanel, string toFocusName = "", Control newPanel = null)
		{
			// With no target panel given, the first line in PAll whose itemType is blank is used.
			// If every line is in use, nothing is copied and false is returned.
			if (newPanel == null)
			{
				int rowIndex = 0;
				while (true)
				{
					if (rowIndex < PAll.Controls.Count)
					{
						if (string.IsNullOrWhiteSpace(PAll.Controls[rowIndex].Controls["itemType"].Text.Trim()))
						{
							break;
						}
						rowIndex++;
						continue;
					}
					return false;
				}
				newPanel = PAll.Controls[rowIndex];
			}
			// itemType is disabled while its text and itemId are written and re-enabled
			// afterwards. The source lookup "itemtype" still finds "itemType" because
			// ControlCollection name lookups ignore case.
			newPanel.Controls["itemType"].Enabled = false;
			newPanel.Controls["itemType"].Text = SelectedPanel.Controls["itemtype"].Text;
			newPanel.Controls["itemId"].Text = SelectedPanel.Controls["itemId"].Text;
			newPanel.Controls["itemType"].Enabled = true;
			Control control = null;
			for (int i = 0; i < SelectedPanel.Controls.Count; i++)
			{
				// Controls whose names start with "T" or "lblBarCode" copy both Text and Tag, so
				// the target panel must contain a control of each such name or this throws. Other
				// controls copy only a combo box's selected index, when the target has a combo box
				// of that name.
				if (SelectedPanel.Controls[i].Name.StartsWith("T") || SelectedPanel.Controls[i].Name.StartsWith("lblBarCode"))
				{
					newPanel.Controls[SelectedPanel.Controls[i].Name].Text = SelectedPanel.Controls[i].Text;
					newPanel.Controls[SelectedPanel.Controls[i].Name].Tag = SelectedPanel.Controls[i].Tag;
				}
				else if (newPanel.Controls[SelectedPanel.Controls[i].Name] is ComboBox)
				{
					((ComboBox)newPanel.Controls[SelectedPanel.Controls[i].Name]).SelectedIndex = ((ComboBox)SelectedPanel.Controls[i]).SelectedIndex;
				}
			}
			// The line is focused first. Then the named control gets focus if toFocusName matches
			// one, and any error from that lookup is ignored.
			focusPanel((Panel)newPanel, false);
			try
			{
				if (toFocusName != "")
				{
					control = newPanel.Controls[toFocusName];
				}
				if (control != null)
				{
					control.Focus();
				}
			}
			catch
			{
			}
			return true;
		}

		public void DisplayMultiPrice()
		{
			// Each price list in turn writes its prices into T3 of every filled line. The total
			// shown at that moment is captured for its button, and after the loop all lines get
			// their original prices back.
			List<PriceLists> priceLists = PriceLists.AllPriceLists(false, null);
			List<string> originalPrices = new List<string>();
			List<string> buttonLabels = new List<string>();
			List<string> priceListIds = new List<string>();
			bool firstPriceList = true;
			foreach (PriceLists item in priceLists)
			{
				foreach (Control line in PAll.Controls)
				{
					try
					{
						string itemId = line.Controls["itemId"].Text.Trim();
						if (line.Controls["itemType"].Text.Equals("") || itemId == "")
						{
							continue;
						}
						// Original prices are saved only on the first pass, one per filled line in
						// panel order. The save happens before the price lookup, so a failed
						// lookup does not shift the list.
						if (firstPriceList)
						{
							originalPrices.Add(line.Controls["T3"].Text);
						}
						string itemUnit = GetUnitEquivalent((Panel)line)?.ItemUnit;
						ItemsPrices itemsPrices = ItemsPrices.retreiveItemsPrice(item.PriceListId, itemId, itemUnit, null);
						// isbuy selects the buy price. Otherwise the sell price is used, for the
						// unit chosen on that line.
						string price = ((!isbuy) ? itemsPrices.SellPrice.ToString() : itemsPrices.BuyPrice.ToString());
						line.Controls["T3"].Text = price;
					}
					catch
					{
					}
				}
				firstPriceList = false;
				priceListIds.Add(item.PriceListId.ToString());
				// Each button label combines the list id, the list name and the txt_totalAmount
				// text read after that list's prices were written.
				buttonLabels.Add(item.PriceListId + "  " + item.PriceListString + "   " + txt_totalAmount.Text);
			}
			foreach (Control line in PAll.Controls)
			{
				try
				{
					string itemId = line.Controls["itemId"].Text.Trim();
					if (line.Controls["itemType"].Text.Equals("") || itemId == "")
					{
						continue;
					}
					// Prices are restored by taking the front of the saved list, in the same line
					// order they were saved. For example, lines A and B with 10 and 20 save [10,
					// 20], and the restore gives A 10 and B 20. With no price lists nothing was
					// saved, so the index error is caught and each line keeps its price.
					line.Controls["T3"].Text = originalPrices[0];
					originalPrices.Remove(originalPrices[0]);
				}
				catch
				{
				}
			}
			// A blank result, when the chooser returns no id, leaves the original prices in place.
			string chosenPriceListId = ListButtons.Show(buttonLabels, priceListIds, (IWin32Window)null, false);
			if (string.IsNullOrWhiteSpace(chosenPriceListId))
			{
				return;
			}
			long priceListId = long.Parse(chosenPriceListId);
			// The chosen list is then written into every filled line. A line whose lookup throws
			// keeps its current price.
			foreach (Control line in PAll.Controls)
			{
				try
				{
					string itemId = line.Controls["itemId"].Text.Trim();
					if (!line.Controls["itemType"].Text.Equals("") && !(itemId == ""))
					{
						string itemUnit2 = GetUnitEquivalent((Panel)line).ItemUnit;
						ItemsPrices itemsPrices2 = ItemsPrices.retreiveItemsPrice(priceListId, itemId, itemUnit2, null);
						string newPrice = ((!isbuy) ? itemsPrices2.SellPrice.ToString() : itemsPrices2.BuyPrice.ToString());
						line.Controls["T3"].Text = newPrice;
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// A new empty ItemUnitEquivalent is returned when unit equivalents are off or no unit is
		/// selected, so callers never get null.
		/// </summary>
		public ItemUnitEquivalent GetUnitEquivalent(Panel panel)
		{
			if (EnableItemUnitEquivalent)
			{
				Control control = panel.Controls["cmb_unit"];
				if (control != null && ((ComboBox)control).SelectedItem != null)
				{
					ComboBox comboBox = (ComboBox)control;
					return (ItemUnitEquivalent)comboBox.SelectedItem;
				}
			}
			return new ItemUnitEquivalent();
		}

		public void LoadP_ItemStore(int width = 400, int maxheight = 500, params string[] headertext)
		{
			// The panel is attached to PP once and sent behind other controls while it is resized.
			// BringToFront at the end shows it over them.
			if (!PP.Controls.Contains(P_ItemsStores))
			{
				PP.Controls.Add(P_ItemsStores);
			}
			P_ItemsStores.SendToBack();
			P_ItemsStores.Visible = true;
			// headertext must hold at least one entry. A second entry labels dgv_Stores1, but only
			// when that grid is visible.
			label_P_ItemsStores.Text = headertext[0];
			// shownGrids counts dgv_Stores plus each extra grid that has rows. Extra grids are
			// made visible here but never hidden again.
			int shownGrids = 1;
			if (dgv_Stores1.RowCount > 0)
			{
				dgv_Stores1.Visible = true;
				shownGrids++;
			}
			if (dgv_Stores2.RowCount > 0)
			{
				dgv_Stores2.Visible = true;
				shownGrids++;
			}
			if (headertext.Length > 1 && dgv_Stores1.Visible)
			{
				label_P_ItemsStores1.Text = headertext[1];
				label_P_ItemsStores1.Visible = true;
			}
			ControlsStyle.FormatDgv(dgv_Stores, false, false, false, false, 1, false, RightToLeft.Yes);
			ControlsStyle.FormatDgv(dgv_Stores1, false, false, false, false, 1, false, RightToLeft.Yes);
			ControlsStyle.FormatDgv(dgv_Stores2, false, false, false, false, 1, false, RightToLeft.Yes);
			// Each grid's natural height is its header height, when headers are shown, plus the
			// heights of its visible rows. A hidden extra grid counts as zero.
			int storesHeight = (dgv_Stores.ColumnHeadersVisible ? dgv_Stores.ColumnHeadersHeight : 0) + dgv_Stores.Rows.OfType<DataGridViewRow>().Where((DataGridViewRow r) => r.Visible).Sum((DataGridViewRow r) => r.Height);
			int stores1Height = (dgv_Stores1.Visible ? ((dgv_Stores1.ColumnHeadersVisible ? dgv_Stores1.ColumnHeadersHeight : 0) + dgv_Stores1.Rows.OfType<DataGridViewRow>().Where((DataGridViewRow r) => r.Visible).Sum((DataGridViewRow r) => r.Height)) : 0);
			int stores2Height = (dgv_Stores2.Visible ? ((dgv_Stores2.ColumnHeadersVisible ? dgv_Stores2.ColumnHeadersHeight : 0) + dgv_Stores2.Rows.OfType<DataGridViewRow>().Where((DataGridViewRow r) => r.Visible).Sum((DataGridViewRow r) => r.Height)) : 0);
			int panelHeight = label_P_ItemsStores.Height + (label_P_ItemsStores1.Visible ? label_P_ItemsStores1.Height : 0) + 25 + storesHeight + stores1Height + stores2Height;
			// When the content is taller than maxheight, the panel is clamped and the height is
			// split evenly across the shown grids. For example, maxheight 500, two grids and a
			// 23-pixel header label with no second label give each grid 500/2 - 23 - 20 = 207.
			if (panelHeight > maxheight)
			{
				panelHeight = maxheight;
				storesHeight = ((shownGrids > 1) ? (panelHeight / shownGrids) : panelHeight) - label_P_ItemsStores.Height - (label_P_ItemsStores1.Visible ? label_P_ItemsStores1.Height : 0) - 20;
				stores1Height = ((shownGrids > 1) ? (panelHeight / shownGrids) : 0) - label_P_ItemsStores.Height - (label_P_ItemsStores1.Visible ? label_P_ItemsStores1.Height : 0) - 20;
				stores2Height = ((shownGrids > 1) ? (panelHeight / shownGrids) : 0) - label_P_ItemsStores.Height - (label_P_ItemsStores1.Visible ? label_P_ItemsStores1.Height : 0) - 20;
			}
			P_ItemsStores.Height = panelHeight;
			label_P_ItemsStores1.Width = (label_P_ItemsStores.Width = (P_ItemsStores.Width = width));
			dgv_Stores2.Height = stores2Height;
			dgv_Stores1.Height = stores1Height;
			dgv_Stores.Height = storesHeight;
			// The grids are 40 pixels narrower than the panel, which is centred in PP. The grids
			// are stacked 5 pixels apart, with the second label between the first two when it is
			// shown.
			dgv_Stores1.Width = (dgv_Stores2.Width = (dgv_Stores.Width = P_ItemsStores.Width - 40));
			P_ItemsStores.Left = (PP.Width - P_ItemsStores.Width) / 2;
			P_ItemsStores.Top = (PP.Height - P_ItemsStores.Height) / 2;
			label_P_ItemsStores1.Top = dgv_Stores.Bottom + 5;
			dgv_Stores1.Top = (label_P_ItemsStores1.Visible ? (label_P_ItemsStores1.Bottom + 5) : (dgv_Stores.Bottom + 5));
			dgv_Stores2.Top = dgv_Stores1.Bottom + 5;
			P_ItemsStores.BringToFront();
		}
	}
}
