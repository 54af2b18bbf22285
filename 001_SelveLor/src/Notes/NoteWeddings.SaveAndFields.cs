/*
 * Handles saving, deleting and field syncing for the wedding-suit booking form. saveFun runs a
 * fixed chain of checks: booking-conflict errors, required fields, the store's revenue account,
 * payment boxes, sell privilege and free stock. Only after all of them pass does it log, copy the
 * controls into note through getDataFromFields and call note.update, then write money records, the
 * employee link, images and the signature file. The suit, date and note-type handlers set
 * WeddingErrorString, Wedding1ErrorString and ReturnErrorString from booking-conflict queries, and
 * saveFun reads them back to block saving. Payment boxes recompute the remaining amount and, when
 * AccSearcher is set, write into the payment grid's DataTable through ChangeDgvDof3a.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using SelveLor.Style;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Notes
{
	public partial class NoteWeddings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each failed check shows its message in the status bar for 2000 ms and returns without
		/// saving, so the order of the checks decides which problem the user is told about first.
		/// </summary>
		private void saveFun(object sender, System.EventArgs e)
		{
			// When the save comes through SAVECLK, it is ignored while btn_Save is hidden, so that
			// path can only save when the button itself is on screen.
			if (sender == (object)SAVECLK && !btn_Save.Visible)
				return;
			// These three strings are filled by suID_TextChanged, secondSu_TextChanged and
			// noteType_SelectedIndexChanged. A non-blank value means a booking conflict was found,
			// and that text is shown as the reason.
			if (!string.IsNullOrWhiteSpace(WeddingErrorString))
			{
				ControlsStyle.StatusBarStyle(PP, WeddingErrorString, true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
				return;
			}
			if (!string.IsNullOrWhiteSpace(Wedding1ErrorString))
			{
				ControlsStyle.StatusBarStyle(PP, Wedding1ErrorString, true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
				return;
			}
			if (!string.IsNullOrWhiteSpace(ReturnErrorString))
			{
				ControlsStyle.StatusBarStyle(PP, ReturnErrorString, true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
				return;
			}
			// In account-search mode the person must have been picked, so lbl_AccId needs an id.
			// In both modes the name box must not be empty.
			if ((AccSearcher && lbl_AccId.Text == "") || txt_AccountName.Text == "")
			{
				ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من تعبئة اسم الشخص", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
				return;
			}
			if (string.IsNullOrWhiteSpace(lbl_DefMoneyBox.Text))
			{
				ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد الصندوق النقدي", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
				return;
			}
			if (string.IsNullOrWhiteSpace(lbl_StoreId.Text))
			{
				ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من المخزن", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
				return;
			}
			if (ItemSearcher && SuitCode.Text == "")
			{
				ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من تعبئة اسم البدلة", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
				return;
			}
			// The store is loaded by the id in lbl_StoreId, which was only checked for blankness.
			// Without a store or its SDefAccount the save stops.
			store = Stores.retreiveStore(int.Parse(lbl_StoreId.Text), null);
			if (store == null || string.IsNullOrWhiteSpace(store.SDefAccount))
			{
				ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من حساب ايرادات المخزن", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
				return;
			}
			// Unless test is set, a suit number in txt_suID is required.
			if (!test && txt_suID.Text == "")
			{
				ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من تعبئة رقم البدلة", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
				return;
			}
			// All four amounts must be present, even when zero, because getDataFromFields copies
			// them into the note as text.
			if (price.Text.Trim().Equals("") || firstPay.Text.Trim().Equals("") || secondPay.Text.Trim().Equals("") || thirdPay.Text.Trim().Equals(""))
			{
				ControlsStyle.StatusBarStyle(PP, "تأكد من قيم المبلغ والدفعات المدخلة", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
				return;
			}
			// A true result from CheckSellPrivilege ends the save here, with no message from this
			// method.
			if (CheckSellPrivilege())
				return;
			// Stock is checked only for suits picked through the item searcher, and only when
			// NegQuantity is off. The first code must have free quantity above zero, and the
			// second code is checked only when SuitCode1 is filled.
			if (ItemSearcher && !NegQuantity)
			{
				double freeQuantity = InvoicesDet.FreeQuantityItem(SuitCode.Text, 0L, "", "", "", "");
				if (freeQuantity <= 0.0)
				{
					ControlsStyle.StatusBarStyle(PP, "لا يوجد كمية كافية من الصنف " + txt_suID.Text, true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
					return;
				}
				if (!string.IsNullOrWhiteSpace(SuitCode1.Text))
				{
					freeQuantity = InvoicesDet.FreeQuantityItem(SuitCode1.Text, 0L, "", "", "", "");
					if (freeQuantity <= 0.0)
					{
						ControlsStyle.StatusBarStyle(PP, "لا يوجد كمية كافية من الصنف " + txt_secondSu.Text, true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
						return;
					}
				}
			}
			// The log entry is written before the fields are copied and updated, so an "Edit"
			// entry exists even when note.update fails.
			LogData("Edit");
			getDataFromFields();
			if (note.update())
			{
				// These steps run only after a successful update. AddMoneyDgv runs only if
				// AddMoneyData returns true. FillMoney then reloads the grid from the stored
				// payments in account mode, and the employee relation is saved only when its
				// system option is "Y".
				SaveLongNote();
				if (AddMoneyData())
					AddMoneyDgv();
				if (AccSearcher)
					FillMoney();
				if (orderEmployee != null && SystemOptions.GetVal("Order-Emp-RelationShip") == "Y")
					orderEmployee.Save(0L, note.NoteId.ToString(), 0.0);
				ControlsStyle.StatusBarStyle(PP, "تمت عملية التعديل بنجاح", false, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
				putImagesOnServer();
				try
				{
					// The signature bitmap is written under UserFiles/TempFiles with the note id
					// in its name, and any failure to write it is ignored.
					bmp.Save("UserFiles//TempFiles//MySign" + note.NoteId.ToString() + ".png");
				}
				catch
				{
				}
				panel1.Visible = (P_Reports.Visible = false);
			}
			else
			{
				ControlsStyle.StatusBarStyle(PP, "لقد حدث خطأ اثناء عملية الاضافة", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
			}
		}

		/// <summary>
		/// Writes a UserLog entry only when the "User-Log" option is "Y", a note is loaded and the
		/// current user's log options contain "W". The entry is tagged LType "Note" and OPName
		/// "Wedding", stored under note.NoteId, and every exception is swallowed so the caller
		/// carries on.
		/// </summary>
		public void LogData(string Action)
		{
			try
			{
				if (SystemOptions.GetVal("User-Log").Equals("Y") && note != null)
				{
					LogOptions logOptions = LogOptions.retrieveLogOption(UserParameter.CurrentUser.UserId);
					if (logOptions != null && logOptions.Options.Contains("W"))
					{
						new UserLog("")
						{
							Action = Action,
							LType = "Note",
							OPName = "Wedding",
							TDate = DateTime.Now,
							UserId = UserParameter.CurrentUser.UserId,
							UserMonitor = logOptions.UserMonitor
						}.Insert(note.NoteId);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Loads the note's payments, keyed by NoteId and NoteTitle, into dgv and sums the الدفعة
		/// column into txt_Total. txt_Remain and left become price minus that sum; for example,
		/// price 500 with rows 200 and 100 gives 300.0 and 200.0. A load or parse failure ends the
		/// try early and leaves these fields partly updated.
		/// </summary>
		private void FillMoney()
		{
			try
			{
				DataTable dataTable = SelveLor.Classes.Notes.getMoneyNotes(note.NoteId.ToString(), note.NoteTitle);
				dgv.DataSource = dataTable;
				// The two id columns stay in the table for later lookups, such as moneyid below,
				// but are hidden from the user.
				dgv.Columns["moneyId"].Visible = false;
				dgv.Columns["detid"].Visible = false;
				dgv.Columns["moneyId"].FillWeight = 0.5f;
				dgv.Columns["detid"].FillWeight = 0.5f;
				dgv.Columns["التاريخ"].FillWeight = 2f;
				dgv.Columns["الدفعة"].FillWeight = 1f;
				double totalPaid = 0.0;
				for (int i = 0; i < dataTable.Rows.Count; i++)
				{
					totalPaid += double.Parse(dataTable.Rows[i]["الدفعة"].ToString());
				}
				FillPaymentOld();
				txt_Total.Text = totalPaid.ToString("0.0");
				txt_Remain.Text = (double.Parse(price.Text) - totalPaid).ToString("0.0");
				left.Text = txt_Remain.Text;
			}
			catch
			{
			}
			// The first payment's money record decides the cash box. The account of its detail
			// line at index 1 is shown by name in txt_DefMoneyStr and its id is kept in
			// lbl_DefMoneyBox, which saveFun requires.
			if (dgv.Rows.Count > 0)
			{
				try
				{
					long moneyid = long.Parse(dgv.Rows[0].Cells["moneyid"].Value.ToString());
					Classes.Money money = Classes.Money.retreiveMoney(moneyid, null, "money", "moneydet", 0L);
					string boxName = Classes.Accounts.RetreiveAccountString(money.MoneyDetailList[1].theAccountId, null);
					txt_DefMoneyStr.Enabled = false;
					txt_DefMoneyStr.Text = boxName;
					lbl_DefMoneyBox.Text = money.MoneyDetailList[1].theAccountId;
					txt_DefMoneyStr.Enabled = true;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Maps the grid rows onto the three payment boxes: row 0 goes to firstPay, row 1 to
		/// secondPay with its date, and every later row is summed into thirdPay. For example, rows
		/// 100, 50, 30 and 20 give 100.0, 50.0 and 50.0.
		/// </summary>
		private void FillPaymentOld()
		{
			double firstAmount = 0.0;
			double secondAmount = 0.0;
			double thirdAmount = 0.0;
			DateTime secondDate = DateTime.Now;
			DateTime thirdDate = DateTime.Now;
			for (int i = 0; i < dgv.Rows.Count; i++)
			{
				if (i == 0)
				{
					firstAmount = double.Parse(dgv.Rows[i].Cells["الدفعة"].Value.ToString());
				}
				else if (i == 1)
				{
					secondDate = DateTime.Parse(dgv.Rows[i].Cells["التاريخ"].Value.ToString());
					secondAmount = double.Parse(dgv.Rows[i].Cells["الدفعة"].Value.ToString());
				}
				else
				{
					// The third date is always read from row 2, the first of the summed rows.
					thirdDate = DateTime.Parse(dgv.Rows[2].Cells["التاريخ"].Value.ToString());
					thirdAmount += double.Parse(dgv.Rows[i].Cells["الدفعة"].Value.ToString());
				}
			}
			// The boxes are disabled while their text is rewritten. ChangeDgvDof3a returns at once
			// for a disabled box, so these writes are not copied back into the grid.
			firstPay.Enabled = (secondPay.Enabled = (thirdPay.Enabled = false));
			firstPay.Text = firstAmount.ToString("0.0");
			secondPay.Text = secondAmount.ToString("0.0");
			thirdPay.Text = thirdAmount.ToString("0.0");
			// A date picker is moved only when its payment is non-zero, so an empty payment keeps
			// the picker's current date.
			if (secondAmount != 0.0)
			{
				Date_SecPay.Value = secondDate;
			}
			if (thirdAmount != 0.0)
			{
				Date_ThirdPay.Value = thirdDate;
			}
			firstPay.Enabled = (secondPay.Enabled = true);
			// With more than three rows, thirdPay shows a sum of several payments and is locked.
			// With three or fewer it stays editable.
			if (dgv.Rows.Count > 3)
			{
				thirdPay.Enabled = false;
			}
			else
			{
				thirdPay.Enabled = true;
			}
		}

		/// <summary>
		/// Replaces blank amount boxes with "0.0" so that later double.Parse calls on them do not
		/// get empty text.
		/// </summary>
		private void checkNums()
		{
			if (price.Text == "")
			{
				price.Text = "0.0";
			}
			if (firstPay.Text == "")
			{
				firstPay.Text = "0.0";
			}
			if (secondPay.Text.Equals(""))
			{
				secondPay.Text = "0.0";
			}
			if (thirdPay.Text == "")
			{
				thirdPay.Text = "0.0";
			}
		}

		/// <summary>
		/// Recomputes the remaining amount first, then, in account mode, mirrors the amount into
		/// grid row 0. The row's date is todayDate when the box itself raised the event, and the
		/// current time otherwise.
		/// </summary>
		private void firstPay_TextChanged(object sender, EventArgs e)
		{
			thirdPay_TextChanged(null, null);
			if (!AccSearcher)
				return;
			double.TryParse(firstPay.Text, out double result);
			ChangeDgvDof3a(firstPay, 0, result, ((sender == firstPay) ? todayDate.Value : DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"));
		}

		/// <summary>
		/// Writes the box's amount and the given date into row idx of the grid's DataTable. If that
		/// row does not exist yet, a new row ("0", date, amount, "") is added, but only for a
		/// non-zero amount. For example, with one row and secondPay 75, idx 1 is not below Count 1,
		/// so a row with "75" is appended. Nothing happens while first is set or the box is
		/// disabled, errors are swallowed, and updateTotal always runs.
		/// </summary>
		private void ChangeDgvDof3a(TextBox textBox, int idx, double val, string date)
		{
			if (first || !textBox.Enabled)
				return;
			try
			{
				DataTable dataTable = (DataTable)dgv.DataSource;
				double.TryParse(textBox.Text, out double result);
				if (idx < dataTable.Rows.Count)
				{
					dataTable.Rows[idx]["الدفعة"] = result.ToString();
					dataTable.Rows[idx]["التاريخ"] = date;
				}
				else if (result != 0.0)
				{
					dataTable.Rows.Add("0", date, result.ToString(), "");
				}
			}
			catch
			{
			}
			updateTotal();
		}

		/// <summary>
		/// Empties text boxes in Pup, sets those in PRight to "0", resets the totals to "0.0",
		/// clears the grid rows and hides the report panels. It then removes each picture from
		/// listView1 together with its image in LargeImageList by key, ignoring any error.
		/// </summary>
		private void clearFields()
		{
			foreach (Control control in Pup.Controls)
				if (control is TextBox)
					control.Text = "";
			foreach (Control control2 in PRight.Controls)
				if (control2 is TextBox)
					control2.Text = "0";
			txt_note1.Text = (txt_note2.Text = "");
			txt_Total.Text = (txt_Remain.Text = (txt_Dof3a.Text = "0.0"));
			((DataTable)dgv.DataSource).Rows.Clear();
			panel1.Visible = (P_Reports.Visible = false);
			try
			{
				foreach (ListViewItem item in listView1.Items)
				{
					string key = item.ImageKey;
					item.Remove();
					listView1.LargeImageList.Images.RemoveByKey(key);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Same as firstPay_TextChanged, but for grid row 1 and dated from Date_SecPay.
		/// </summary>
		private void secondPay_TextChanged(object sender, EventArgs e)
		{
			thirdPay_TextChanged(null, null);
			if (!AccSearcher)
				return;
			double.TryParse(secondPay.Text, out double result);
			ChangeDgvDof3a(secondPay, 1, result, Date_SecPay.Value.ToString("yyyy-MM-dd HH:mm:ss"));
		}

		/// <summary>
		/// Packs the controls into the note's generic slots, several of which hold more than one
		/// value joined by GlobalVars.SEP. F6 and F7 are amount SEP date, and F13 is checkBox3 SEP
		/// Other1..Other4 SEP PID. NoteBody is note1 SEP OutDate SEP ProfaDate SEP note2, and F1
		/// holds the four phone numbers. Code that reads these slots must split them in the same
		/// order.
		/// </summary>
		private void getDataFromFields()
		{
			note.NoteTitle = (AccSearcher ? lbl_AccId.Text : txt_AccountName.Text);
			note.NoteUsers = lbl_userid.Text;
			note.NoteF2 = txt_Address.Text;
			note.NoteF3 = (ItemSearcher ? SuitCode.Text : txt_suID.Text);
			note.NoteF4 = price.Text;
			note.NoteManualId = txt_ManualId.Text;
			// 'Y' marks a premium booking; otherwise the char is '\0'.
			note.NoteChecked = (chk_Premium.Checked ? 'Y' : '\0');
			// In account mode the amounts are stored as "0" and only the dates are kept, since the
			// payments are held in the grid's money records.
			if (AccSearcher)
			{
				note.NoteF5 = "0";
				note.NoteF6 = "0" + GlobalVars.SEP + Date_SecPay.Value.ToString(GlobalVars.DateOnlyFormat);
				note.NoteF7 = "0" + GlobalVars.SEP + Date_ThirdPay.Value.ToString(GlobalVars.DateOnlyFormat);
			}
			else
			{
				note.NoteF5 = firstPay.Text;
				note.NoteF6 = secondPay.Text + GlobalVars.SEP + Date_SecPay.Value.ToString(GlobalVars.DateOnlyFormat);
				note.NoteF7 = thirdPay.Text + GlobalVars.SEP + Date_ThirdPay.Value.ToString(GlobalVars.DateOnlyFormat);
			}
			note.NoteF8 = firstWear.Checked.ToString();
			note.NoteF9 = (ItemSearcher ? SuitCode1.Text : txt_secondSu.Text);
			// cmb_NoteType must have a selection here, because SelectedItem is used directly.
			note.NoteF10 = cmb_NoteType.SelectedItem.ToString();
			note.NoteF11 = checkBox1.Checked.ToString();
			note.NoteF12 = checkBox2.Checked.ToString();
			note.NoteF13 = checkBox3.Checked.ToString();
			note.NoteF13 += GlobalVars.SEP + txt_Other1.Text;
			note.NoteF13 += GlobalVars.SEP + txt_Other2.Text;
			note.NoteF13 += GlobalVars.SEP + txt_Other3.Text;
			note.NoteF13 += GlobalVars.SEP + txt_Other4.Text;
			note.NoteF13 += GlobalVars.SEP + txt_PID.Text;
			note.NoteDate1 = todayDate.Value;
			note.NoteDate2 = weddingDate.Value;
			note.NoteDate3 = returnDate.Value;
			note.NoteBody = txt_note1.Text;
			note.NoteBody += GlobalVars.SEP + OutDate.Value.ToString(GlobalVars.DateOnlyFormat);
			note.NoteBody += GlobalVars.SEP + ProfaDate.Value.ToString(GlobalVars.DateOnlyFormat);
			note.NoteBody += GlobalVars.SEP + txt_note2.Text;
			note.NoteF1 = txt_PhoneNO0.Text + GlobalVars.SEP;
			note.NoteF1 = note.NoteF1 + phoneNO1.Text + GlobalVars.SEP;
			note.NoteF1 = note.NoteF1 + phoneNO2.Text + GlobalVars.SEP;
			note.NoteF1 += phoneNO3.Text;
		}

		private void price_TextChanged(object sender, EventArgs e)
		{
			thirdPay_TextChanged(null, null);
		}

		/// <summary>
		/// Sets left and txt_Remain to price minus the three payments, and outside account mode
		/// also minus txt_Total. For example, price 1000 with payments 300, 200 and 100 and total 0
		/// gives 400. Prefixing "0" lets an empty total parse as 0, and "0150.0" still parses as
		/// 150. If any box is blank the method returns, and a parse failure leaves left unchanged.
		/// </summary>
		private void thirdPay_TextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(price.Text) || string.IsNullOrWhiteSpace(firstPay.Text) || string.IsNullOrWhiteSpace(secondPay.Text) || string.IsNullOrWhiteSpace(thirdPay.Text))
				return;
			try
			{
				left.Text = (double.Parse(price.Text) - double.Parse(firstPay.Text) - double.Parse(secondPay.Text) - double.Parse(thirdPay.Text) - (AccSearcher ? 0.0 : double.Parse("0" + txt_Total.Text))).ToString();
				txt_Remain.Text = left.Text;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Re-evaluates booking conflicts for the first suit, taking the code from SuitCode in item
		/// mode and from txt_suID otherwise. The checks run in order and the first match wins: a
		/// restricted period (types 0 and 2), booked as first wear after the return date, a wedding
		/// overlap (types 0 and 2), and an engagement overlap (type 1). It then reloads the picture
		/// and the counter label.
		/// </summary>
		private void suID_TextChanged(object sender, EventArgs e)
		{
			Pic = new string[2];
			WeddingErrorString = "";
			errorProvider1.BlinkRate = 500;
			errorProvider1.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;
			errorProvider1.RightToLeft = true;
			string suitCode = txt_suID.Text;
			if (ItemSearcher)
				suitCode = SuitCode.Text;
			// "0" and blank both count as no suit, so no conflict query is made for them.
			if (suitCode != "0" && !string.IsNullOrWhiteSpace(suitCode) && (cmb_NoteType.SelectedIndex == 0 || cmb_NoteType.SelectedIndex == 2) && isRestricted(suitCode))
			{
				WeddingErrorString = "لا يمكن الحجز ضمن هذه الفترة";
			}
			else if (suitCode != "0" && !string.IsNullOrWhiteSpace(suitCode) && SelveLor.Classes.Notes.thereBeforeFirst(suitCode, returnDate.Value, (note == null) ? (-1) : note.NoteId))
			{
				WeddingErrorString = "لا يمكن حجز هذه البدلة في هذا الموعد, لانها محجوزة كلبسة اولى في تاريخ بعده";
			}
			else if (suitCode != "0" && !string.IsNullOrWhiteSpace(suitCode) && ((cmb_NoteType.SelectedIndex == 0 || cmb_NoteType.SelectedIndex == 2) ? SelveLor.Classes.Notes.Before1After2(suitCode, returnDate.Value, weddingDate.Value, (note == null) ? (-1) : note.NoteId) : false))
			{
				WeddingErrorString = "بدلة العرس محجوزة في هذا الموعد";
			}
			else if (suitCode != "0" && !string.IsNullOrWhiteSpace(suitCode) && cmb_NoteType.SelectedIndex == 1 && SelveLor.Classes.Notes.Before1After1(suitCode, returnDate.Value, (note == null) ? (-1) : note.NoteId, 1))
			{
				WeddingErrorString = "بدلة الخطبة محجوزة في هذا الموعد";
			}
			// errorProvider1.Clear removes every error on the provider, including ones set by the
			// other handlers.
			if (string.IsNullOrWhiteSpace(WeddingErrorString))
			{
				errorProvider1.Clear();
			}
			else
			{
				errorProvider1.SetError(weddingDate, WeddingErrorString);
			}
			if (!string.IsNullOrWhiteSpace(suitCode))
			{
				// The noImage.png placeholder is shown first, then LoadImage starts from the first
				// candidate name.
				SuitPic1.Image = getImagesFromServer("noImage.png", returnImage: true);
				idxs[0] = 0;
				LoadImage(0);
			}
			txt_Desc.Visible = false;
			label4.Cursor = Cursors.Default;
			if (!string.IsNullOrWhiteSpace(suitCode))
			{
				// The counter text is "Z0" followed by getCounts with "3"; the second suit uses
				// "9".
				string t = "Z0" + SelveLor.Classes.Notes.getCounts(suitCode, "3");
				if (ItemSearcher == false)
				{
					SuitCode.Text = t;
					txt_Desc.Text = SelveLor.Classes.Suit.GetDescription(suitCode);
				}
				else
				{
					label4.Text = SelveLor.Global.Functions.getLangStr("FirstSuit") + " [" + t + "]";
					label4.Cursor = Cursors.Hand;
					txt_Desc.Text = SelveLor.Classes.Items.retreiveItemNote(suitCode);
				}
			}
			else
			{
				txt_Desc.Text = "";
				if (!ItemSearcher)
				{
					SuitCode.Text = "";
				}
				else
				{
					label4.Text = SelveLor.Global.Functions.getLangStr("FirstSuit");
				}
			}

		}

		private Image getImagesFromServer(string name, bool returnImage = false)
		{
			if (string.IsNullOrWhiteSpace(name))
				return null;
			Image image = null;
			if (Uri.TryCreate("http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + HTTP_PORT + (ItemSearcher ? $"/Items{Global.Vars.DirPrefix}/" : "/SuitPic/") + name, UriKind.Absolute, out Uri result))
			{
				WebRequest webRequest = WebRequest.Create(result);
				try
				{
					using (WebResponse webResponse = webRequest.GetResponse())
					{
						using (Stream stream = webResponse.GetResponseStream())
						{
							// The image keeps reading from its stream for its lifetime, so it is
							// given its own copy that stays open.
							MemoryStream memoryStream = new MemoryStream();
							stream.CopyTo(memoryStream);
							memoryStream.Position = 0;
							image = Image.FromStream(memoryStream);
							if (returnImage)
								return image;
							SuitPic1.Image = image;
						}
					}
				}
				catch (Exception)
				{
				}
			}
			return image;
		}

		/// <summary>
		/// While adding, a return date whose Arabic day name starts with the tested word is moved
		/// one day later. Both suits are then rechecked against the new date.
		/// </summary>
		private void returnDate_ValueChanged(object sender, EventArgs e)
		{
			lblday2.Text = Functions.GetArabicName(returnDate.Value.DayOfWeek.ToString(), 10);
			if (add && lblday2.Text.StartsWith("الجمعة"))
			{
				returnDate.Value = returnDate.Value.AddDays(1.0);
			}
			suID_TextChanged(null, null);
			secondSu_TextChanged(null, null);
		}

		/// <summary>
		/// The phone panel appears just under the first phone box while that box has focus and is
		/// hidden again on leave.
		/// </summary>
		private void phoneNO0_Enter(object sender, EventArgs e)
		{
			P_Phones.Left = txt_PhoneNO0.Left;
			P_Phones.Top = txt_PhoneNO0.Bottom + 5;
			P_Phones.Visible = true;
			P_Phones.BringToFront();
		}

		private void phoneNO0_Leave(object sender, EventArgs e)
		{
			P_Phones.Visible = false;
		}

		private void NoteWeddings_Load(object sender, EventArgs e)
		{
			report.RefreshReport();
		}

		/// <summary>
		/// Rechecks only txt_suID when the note type changes, skipping the restricted-period test.
		/// It records the result in ReturnErrorString and shows it on returnDate. Nothing runs
		/// while first is set.
		/// </summary>
		private void noteType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!first)
			{
				ReturnErrorString = "";
				errorProvider1.BlinkRate = 500;
				errorProvider1.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;
				errorProvider1.RightToLeft = true;
				if (txt_suID.Text != "0" && !string.IsNullOrWhiteSpace(txt_suID.Text) && SelveLor.Classes.Notes.thereBeforeFirst(txt_suID.Text, returnDate.Value, (note == null) ? (-1) : note.NoteId))
				{
					ReturnErrorString = "لا يمكن حجز هذه البدلة في هذا الموعد, لانها محجوزة كلبسة اولى في تاريخ بعده";
				}
				else if (txt_suID.Text != "0" && !string.IsNullOrWhiteSpace(txt_suID.Text) && ((cmb_NoteType.SelectedIndex == 0 || cmb_NoteType.SelectedIndex == 2) ? SelveLor.Classes.Notes.Before1After2(txt_suID.Text, returnDate.Value, weddingDate.Value, (note == null) ? (-1) : note.NoteId) : false))
				{
					ReturnErrorString = "بدلة العرس محجوزة في هذا الموعد";
				}
				else if (txt_suID.Text != "0" && !string.IsNullOrWhiteSpace(txt_suID.Text) && cmb_NoteType.SelectedIndex == 1 && SelveLor.Classes.Notes.Before1After1(txt_suID.Text, returnDate.Value, (note == null) ? (-1) : note.NoteId, 1))
				{
					ReturnErrorString = "بدلة الخطبة محجوزة في هذا الموعد";
				}
				if (string.IsNullOrWhiteSpace(ReturnErrorString))
				{
					errorProvider1.Clear();
				}
				else
				{
					errorProvider1.SetError(returnDate, ReturnErrorString);
				}
			}
		}

		/// <summary>
		/// While adding, the "Wedding-Return-Date" option is split on '|' into day offsets for the
		/// return, out and profa dates, with defaults of -1 and -10 for the last two. For example,
		/// "2|-1|-7" with a wedding on the 10th gives the 12th, the 9th and the 3rd. A parse error
		/// stops at the failing date. When editing, the return date simply follows the wedding
		/// date.
		/// </summary>
		private void weddingDate_ValueChanged(object sender, EventArgs e)
		{
			lblday1.Text = Functions.GetArabicName(weddingDate.Value.DayOfWeek.ToString(), 10);
			if (!first)
			{
				if (add)
				{
					try
					{
						string[] array = SystemOptions.GetVal("Wedding-Return-Date").Split(new char[1] { '|' });
						returnDate.Value = weddingDate.Value.AddDays(double.Parse(array[0]));
						OutDate.Value = weddingDate.Value.AddDays((array.Length > 1) ? double.Parse(array[1]) : (-1.0));
						ProfaDate.Value = weddingDate.Value.AddDays((array.Length > 2) ? double.Parse(array[2]) : (-10.0));
					}
					catch
					{
					}
				}
				else
				{
					returnDate.Value = weddingDate.Value;
				}
				suID_TextChanged(null, null);
				secondSu_TextChanged(null, null);
			}
		}

		/// <summary>
		/// Shows the first loadable picture for suit slot 0 or 1. Item mode tries the names code_0
		/// to code_3.png, and otherwise Suit.getPic supplies the names. It tries up to Count names
		/// starting at idxs[slot], advancing and wrapping to 0 after the last. For example, with 4
		/// names and idxs 3 it tries 3 and then 0. The cursor is left past the shown image.
		/// </summary>
		private void LoadImage(int suitIDX)
		{
			PictureBox pictureBox = ((suitIDX == 0) ? SuitPic1 : SuitPic2);
			bool? forward = true;
			string suitCode = "";
			suitCode = (ItemSearcher ? ((suitIDX == 0) ? SuitCode.Text : SuitCode1.Text) : ((suitIDX == 0) ? txt_suID.Text : txt_secondSu.Text));
			if (ItemSearcher)
			{
				Pic = new string[4]
				{
				suitCode + "_0.png",
				suitCode + "_1.png",
				suitCode + "_2.png",
				suitCode + "_3.png"
				};
			}
			else
			{
				Pic = SelveLor.Classes.Suit.getPic(suitCode);
			}
			List<string> list = new List<string>();
			list.AddRange(Pic);
			for (int i = 0; i < list.Count; i++)
			{
				Image image = getImagesFromServer(list[idxs[suitIDX]], returnImage: true);
				if (forward.HasValue && forward.GetValueOrDefault())
				{
					idxs[suitIDX]++;
				}
				else
				{
					if (forward.HasValue && !forward.GetValueOrDefault())
					{
						idxs[suitIDX]--;
					}
				}
				if (idxs[suitIDX] >= list.Count)
				{
					idxs[suitIDX] = 0;
				}
				if (idxs[suitIDX] < 0)
				{
					idxs[suitIDX] = list.Count - 1;
				}
				if (image != null)
				{
					pictureBox.Image = image;
					break;
				}
			}
		}

		/// <summary>
		/// Does for the second suit what suID_TextChanged does for the first, without the
		/// first-wear check. It stores the result in Wedding1ErrorString and uses counter kind "9"
		/// with SuitPic2.
		/// </summary>
		private void secondSu_TextChanged(object sender, EventArgs e)
		{
			string suitCode = txt_secondSu.Text;
			if (ItemSearcher)
				suitCode = SuitCode1.Text;
			Wedding1ErrorString = "";
			if (suitCode != "0" && !string.IsNullOrWhiteSpace(suitCode) && (cmb_NoteType.SelectedIndex == 0 || cmb_NoteType.SelectedIndex == 2) && isRestricted(suitCode))
			{
				Wedding1ErrorString = "لا يمكن الحجز ضمن هذه الفترة";
			}
			else if (suitCode != "0" && !string.IsNullOrWhiteSpace(suitCode) && ((cmb_NoteType.SelectedIndex == 0 || cmb_NoteType.SelectedIndex == 2) ? SelveLor.Classes.Notes.Before1After2(suitCode, returnDate.Value, weddingDate.Value, (note == null) ? (-1) : note.NoteId) : false))
			{
				Wedding1ErrorString = "بدلة العرس محجوزة في هذا الموعد";
			}
			else if (suitCode != "0" && !string.IsNullOrWhiteSpace(suitCode) && cmb_NoteType.SelectedIndex == 1 && SelveLor.Classes.Notes.Before1After1(suitCode, returnDate.Value, (note == null) ? (-1) : note.NoteId, 1))
			{
				Wedding1ErrorString = "بدلة الخطبة محجوزة في هذا الموعد";
			}
			if (string.IsNullOrWhiteSpace(Wedding1ErrorString))
			{
				errorProvider1.Clear();
			}
			else
			{
				errorProvider1.SetError(weddingDate, Wedding1ErrorString);
			}
			if (!string.IsNullOrWhiteSpace(suitCode))
			{
				SuitPic2.Image = getImagesFromServer("noImage.png", returnImage: true);
				idxs[1] = 0;
				LoadImage(1);
			}
			label13.Cursor = Cursors.Default;
			if (!string.IsNullOrWhiteSpace(suitCode))
			{
				string t = "Z0" + SelveLor.Classes.Notes.getCounts(suitCode, "9");
				if (ItemSearcher == false)
				{
					SuitCode1.Text = t;
				}
				else
				{
					label13.Text = SelveLor.Global.Functions.getLangStr("SecondSuit") + " [" + t + "]";
					label13.Cursor = Cursors.Hand;
				}
			}
			else if (ItemSearcher == false)
			{
				SuitCode1.Text = "";
			}
			else
			{
				label13.Text = SelveLor.Global.Functions.getLangStr("SecondSuit");
			}
			if (ItemSearcher == false)
			{
				if (!string.IsNullOrWhiteSpace(suitCode))
				{
					SuitCode1.Text = "Z0" + SelveLor.Classes.Notes.getCounts(suitCode, "9");
				}
				else
				{
					SuitCode1.Text = "";
				}
			}

		}

		/// <summary>
		/// After confirmation, logs "Delete" before anything is removed. It then resets both suits'
		/// status to "0", deletes the note permanently, and deletes moneytmp across its money,
		/// detail and check tables if it exists, ignoring errors. Finally FunBack leaves the form.
		/// </summary>
		private void deleteFun(object sender, EventArgs e)
		{
			if (ScreenMessages.GetPanel("تأكيد الحذف", "هل تريد الحذف فعلاً؟", true, true, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396, false, false, null))
			{
				LogData("Delete");
				SelveLor.Classes.Suit.updateSuitStatus(txt_suID.Text, "0");
				SelveLor.Classes.Suit.updateSuitStatus(txt_secondSu.Text, "0");
				note.PermenantDelete();
				try
				{
					if (moneytmp != null)
					{
						moneytmp.PermenantDeleteMoney("money", "moneydet", "checksdet", null);
					}
				}
				catch
				{
				}
				ControlsStyle.StatusBarStyle(PP, "تمت عملية الحذف بنجاح", false, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
				FunBack(sender, e);
			}
		}
	}
}
