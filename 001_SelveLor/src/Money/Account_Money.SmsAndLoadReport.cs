/*
 * Handles the account-statement form's handlers for sending balance SMS messages, opening a
 * statement from a menu, list box or text box, and switching the report language. It also steps to
 * the next or previous account and fills the report data tables. btn_SMSD_Click stores the message
 * template in the SMSText field and arms SMSTimer. The tick reads that same field and builds one
 * HTTP GET per entry of MoneyDet.ListOfAccTot, handing each to DoWithResponse, which runs the
 * request off the UI thread. LoadReport fills dt or dt1 with opening, movement, total and closing
 * rows and returns running totals through its out parameters. LoadWords adds localized label
 * parameters.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace SelveLor.Money
{
    public partial class Account_Money : Form
    {
        /// <summary>
        /// Requires a loaded account, so a blank lbl_AccountId shows a status message and stops.
        /// The preview replaces the placeholder Val with 999 and turns the two-character sequence
        /// backslash-n into a real newline, so the user sees how a message will look. Only a No
        /// answer leaves SMSTimer off.
        /// </summary>
        private void btn_SMSD_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(lbl_AccountId.Text))
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("enterAccName", langid), negative: true, 20, 850, 60, 488, 2000);
                return;
            }
            // Kept in the SMSText field so the timer tick later sends exactly the template the
            // user confirmed here.
            SMSText = Classes.Database.SystemOptions.GetVal("SMS-Text");
            if (MessageBox.Show(SMSText.Replace("Val", "999").Replace("\\n", "\n"), "تأكيد نص الإرسال", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
            {
                SMSTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Sends one message per entry of MoneyDet.ListOfAccTot for the loaded account, then
        /// disables the timer, so each arming gives a single pass.
        /// </summary>
        private void SMSTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                string val = Classes.Database.SystemOptions.GetVal("SMS-Login");
                // SMS-Login must hold at least three fields joined by GlobalVars.SEP. Index 0 goes
                // to u, 1 to p and 2 to s in the URL. With fewer than three fields the timer stops
                // and a settings message shows, and nothing is sent.
                string[] smsLogin = val.Split(new char[1]
                {
                Welcome.Globals.GlobalVars.SEP
                });
                if (smsLogin.Length < 3)
                {
                    SMSTimer.Enabled = false;
                    ControlsStyle.StatusBarStyle(PP, "تأكد من إعدادات الإرسال", negative: true, 20, 850, 60, 488, 2000);
                    return;
                }
                List<string> accountTotals = MoneyDet.ListOfAccTot(lbl_AccountId.Text);
                string url = string.Empty;
                string[] accountTotal = null;
                for (int i = 0; i < accountTotals.Count; i++)
                {
                    // Each entry is split on the pipe. Index 1 replaces Val in the template and
                    // index 2 becomes n, so an entry A|150|B sends the template with 150 in place
                    // of Val to B. An entry with fewer than three parts throws, and the catch ends
                    // the whole pass.
                    accountTotal = accountTotals[i].Split('|');
                    // Every value goes through Uri.EscapeDataString so spaces, Arabic text and
                    // newlines reach the server as percent-encoded query values. The server
                    // setting loses any trailing slashes before /api.php is appended.
                    url = Classes.Database.SystemOptions.GetVal("SMS-Server").TrimEnd('/') + "/api.php?u=" + Uri.EscapeDataString(smsLogin[0]) + "&p=" + Uri.EscapeDataString(smsLogin[1]) + "&n=" + Uri.EscapeDataString(accountTotal[2]) + "&m=" + Uri.EscapeDataString(SMSText.Replace("Val", accountTotal[1]).Replace("\\n", "\n")) + "&s=" + Uri.EscapeDataString(smsLogin[2]);
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    // DoWithResponse returns at once, so the loop starts every request without
                    // waiting for replies, and the success status below can appear before any
                    // reply arrives.
                    DoWithResponse(request, delegate (HttpWebResponse response)
                    {
                        StreamReader streamReader = new StreamReader(response.GetResponseStream());
                        string answer = streamReader.ReadToEnd();
                    });
                }
                ControlsStyle.StatusBarStyle(PP, "تم الإرسال", negative: false, 20, 850, 60, 488, 2000);
            }
            catch
            {
            }
            // Reached after success or after any exception, so a failing pass does not repeat on
            // the next tick.
            SMSTimer.Enabled = false;
        }

        /// <summary>
        /// Runs the request asynchronously in two stages. wrapperAction is queued with delegate
        /// BeginInvoke, and it starts BeginGetResponse. The response callback ends the request
        /// through the request object passed as AsyncState and hands the HttpWebResponse to
        /// responseAction. Exceptions from the request or the action are caught inside that
        /// callback, so the caller gets no signal of failure. The outer callback calls EndInvoke on
        /// the wrapper, pairing it with its BeginInvoke.
        /// </summary>
        private void DoWithResponse(HttpWebRequest request, Action<HttpWebResponse> responseAction)
        {
            Action wrapperAction = delegate
            {
                request.BeginGetResponse(delegate (IAsyncResult iar)
                {
                    try
                    {
                        // The request comes back from AsyncState because the request itself is
                        // passed as the state argument of BeginGetResponse.
                        HttpWebResponse obj = (HttpWebResponse)((HttpWebRequest)iar.AsyncState).EndGetResponse(iar);
                        responseAction(obj);
                    }
                    catch (Exception)
                    {
                    }
                }, request);
            };
            wrapperAction.BeginInvoke(delegate (IAsyncResult iar)
            {
                Action action = (Action)iar.AsyncState;
                action.EndInvoke(iar);
            }, wrapperAction);
        }

        private void P1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Opens the statement for an account picked through a menu item, list box or text box. It
        /// copies the sender's text into txt_AccountStr, runs the Return-key handling on it, sets
        /// the tab caption and shows the report. Privilege values 0 to 4 stop here. So does an
        /// empty privilege when the current user has category-account privilege rows.
        /// txt_AccountStr stays disabled during the load and gets focus back at the end.
        /// </summary>
        public void HidRepMenuClick(object sender, EventArgs e)
        {
            string privilege = Welcome.Globals.FunctionsClass.User_Privilage("0");
            if (privilege.Equals("4") || privilege.Equals("3") || privilege.Equals("2") || privilege.Equals("1") || privilege.Equals("0"))
            {
                ControlsStyle.StatusBarStyle(PP, "ليس لديك صلاحيات لعمل التقرير", negative: true, 20, 850, 60, 488, 2000);
                this.report.Visible = false;
                P2.Visible = true;
                return;
            }
            if (privilege.Equals("") && Category_Account.Count_Cat_User_Acc_Privilege(UserParameter.CurrentUser.UserId.ToString()) > 0)
            {
                ControlsStyle.StatusBarStyle(PP, "ليس لديك صلاحيات لعمل كشف حساب", negative: true, 20, 850, 60, 488, 2000);
                this.report.Visible = false;
                P2.Visible = true;
                return;
            }
            txt_AccountStr.Enabled = false;
            // The sender kind is detected from its lower-cased runtime type name: a name
            // containing menu is cast to MenuItem and one containing listbox to ListBox. Anything
            // else is cast to TextBox, so any other sender type throws here.
            if (sender.GetType().ToString().ToLower().Contains("menu"))
            {
                object tag = ((MenuItem)sender).Tag;
                if (tag != null)
                {
                    string strAccPrice = tag.ToString();
                    // Tags of the form name|number carry a selection. For this prefix the number
                    // becomes CHB_Price.SelectedIndex, so a tag ending in |2 selects the third
                    // entry. A non-numeric part after the pipe leaves 0 through TryParse, but a
                    // tag with no pipe throws on index 1.
                    if (strAccPrice.StartsWith("قائمة الدخل"))
                    {
                        int CurrentlySelectedValue = 0;
                        int.TryParse(strAccPrice.Split('|')[1], out CurrentlySelectedValue);
                        CHB_Price.SelectedIndex = CurrentlySelectedValue;
                        txt_AccountStr.Text = "قائمة الدخل";
                    }
                    else if (strAccPrice.StartsWith("تقرير تكلفة البضاعة"))
                    {
                        // For this prefix the number is added as a new CHB_Price item and shown as
                        // its text, and the menu item's caption is kept in CHB_Price.Tag. Each
                        // such click adds one more item.
                        int CurrentlySelectedValue2 = 0;
                        int.TryParse(strAccPrice.Split('|')[1], out CurrentlySelectedValue2);
                        CHB_Price.Items.Add(CurrentlySelectedValue2.ToString());
                        CHB_Price.Text = CurrentlySelectedValue2.ToString();
                        CHB_Price.Tag = ((MenuItem)sender).Text;
                        txt_AccountStr.Text = "تقرير تكلفة البضاعة";
                    }
                    else
                    {
                        txt_AccountStr.Text = ((MenuItem)sender).Text;
                    }
                }
                else
                {
                    txt_AccountStr.Text = ((MenuItem)sender).Text;
                }
            }
            else if (sender.GetType().ToString().ToLower().Contains("listbox"))
            {
                txt_AccountStr.Text = ((ListBox)sender).Text;
            }
            else
            {
                txt_AccountStr.Text = ((TextBox)sender).Text;
            }
            // Calls the KeyDown handler with Return so the text is processed as if the user had
            // pressed Enter. This happens before the caption and report are built from
            // lbl_AccountId.
            txt_AccountStr_KeyDown(txt_AccountStr, new KeyEventArgs(Keys.Return));
            // When the text contains either word, the date range is reset to the whole current
            // calendar year, 1 January to 31 December.
            if (txt_AccountStr.Text.Contains("بضاعة") || txt_AccountStr.Text.Contains("الدخل"))
            {
                DateD1.Value = new DateTime(DateTime.Now.Year, 1, 1);
                DateD2.Value = new DateTime(DateTime.Now.Year, 12, 31);
            }
            // The caption uses the account's word in the current language when the lookup returns
            // one, and falls back to the typed text when it returns null or blank.
            string accountWord = Words.retreiveWord(lbl_AccountId.Text, langid, "Acc") ?.WordString;
            if (string.IsNullOrWhiteSpace(accountWord))
            {
                accountWord = txt_AccountStr.Text;
            }
            Welcome.StartForm.myHome.TabMethod("change", "AccountMoney", accountWord);
            // When no report type is chosen yet, the account-id change handler is invoked directly
            // before the report is shown.
            if (cmb_Type.SelectedItem == null)
            {
                lbl_AccountId_TextChanged(sender, e);
            }
            btn_Show_Click(null, null);
            txt_AccountStr.Enabled = true;
            txt_AccountStr.Focus();
        }

        /// <summary>
        /// Moves a key typed into the temporary box into txt_AccountStr, replacing its whole text
        /// with that one character and putting the caret after it so further typing continues
        /// there.
        /// </summary>
        private void tmptxtbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            txt_AccountStr.Enabled = false;
            txt_AccountStr.Text = e.KeyChar.ToString();
            txt_AccountStr.Focus();
            txt_AccountStr.SelectionStart = txt_AccountStr.Text.Length;
            txt_AccountStr.Enabled = true;
        }

        /// <summary>
        /// Dispatches on SAVECLK.Tag. F11 opens the current account in a new tab in a language
        /// picked from a list. OpenNewP re-shows the report with F5Click set. A null or any other
        /// tag does nothing.
        /// </summary>
        private void SAVECLK_Click(object sender, EventArgs e)
        {
            if (SAVECLK.Tag == null)
            {
                return;
            }
            if (SAVECLK.Tag.ToString() == "F11")
            {
                List<string> languageNames = new List<string>
                {
                    "العربية",
                    "English",
                    "עִברִית"
                };
                List<string> languageIds = new List<string>
                {
                    "ar",
                    "en",
                    "he"
                };
                // The three lists are parallel, so the chosen id matches the name at the same
                // position. A blank result leaves langid and everything else unchanged.
                string chosenLanguage = ListButtons.Show(languageNames, languageIds, null);
                if (string.IsNullOrWhiteSpace(chosenLanguage))
                {
                    return;
                }
                langid = chosenLanguage;
                // Each language's word table in GlobalVars is loaded only while its dictionary is
                // still empty, so later switches to that language reuse the loaded words.
                if (chosenLanguage == languageIds[0] && Welcome.Globals.GlobalVars.langTableAr.Count == 0)
                {
                    Welcome.Globals.GlobalVars.langTableAr = Words.getLangWordsDic(chosenLanguage);
                }
                else if (chosenLanguage == languageIds[1] && Welcome.Globals.GlobalVars.langTableEng.Count == 0)
                {
                    Welcome.Globals.GlobalVars.langTableEng = Words.getLangWordsDic(chosenLanguage);
                }
                else if (chosenLanguage == languageIds[2] && Welcome.Globals.GlobalVars.langTableHe.Count == 0)
                {
                    Welcome.Globals.GlobalVars.langTableHe = Words.getLangWordsDic(chosenLanguage);
                }
                // Type, accountId and accountName are set from the current state before
                // TabMethod("new") is called. The tab key carries the language after a pipe, for
                // example AccountMoney|en.
                Type = _Type0;
                accountId = lbl_AccountId.Text;
                accountName = txt_AccountStr.Text;
                string accountWord = Words.retreiveWord(lbl_AccountId.Text, langid, "Acc") ?.WordString;
                if (string.IsNullOrWhiteSpace(accountWord))
                {
                    accountWord = accountName;
                }
                Welcome.StartForm.myHome.TabMethod("new", "AccountMoney|" + langid, $"{Functions.getLangStr("AccountMoney", langid)} {accountWord}");
            }
            else if (SAVECLK.Tag.ToString().Equals("OpenNewP"))
            {
                // F5Click is true while btn_Show_Click runs. LoadWords adds no label parameters
                // while it is set.
                F5Click = true;
                try
                {
                    btn_Show_Click(sender, e);
                    F5Click = false;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Builds one statement for one currency. It fetches sums before from, adds an opening row,
        /// appends movements from the Money helper picked by SelectedIndex and report type, adds a
        /// total row when str is 5, then fetches sums after to and adds a closing row. With str 5
        /// the opening and closing rows go to dt1 instead of dt. SumIn and SumOut carry running
        /// totals between stages. SumHolla is always allocated and stays zero unless the Gold or
        /// JustHolla path fills it.
        /// </summary>
        private void LoadReport(int SelectedIndex, string Account, string from, string to, string str, string prjid, Classes.Accounts acc, AccountTitle acctitle, Currency Curr, List<ReportParameter> listparameter, DataTable dt, DataTable dt1, out double PrevSumIn, out double PrevSumOut, out double NextSumIn, out double NextSumOut, out double SumIn, out double SumOut, out double[] SumHolla, bool JustForThisCurr = false, bool JustHolla = false)
        {
            SumOut = (SumIn = 0.0);
            // With Prev the helper returns the in and out sums before from in elements 0 and 1.
            double[] array = new Classes.Money().RetreivePrevOrNxtSumInOut(Account, from, "Prev", Curr.CurrVal.ToString(), Curr.CurrId.ToString(), prjid, "", JustForThisCurr);
            PrevSumIn = array[0];
            PrevSumOut = array[1];
            double[] array2 =
            {
            0.0,
            0.0
            };
            // Holla sums before from are fetched only for report resources whose name contains
            // Gold or when JustHolla is set. Otherwise both stay 0.
            if (report.LocalReport.ReportEmbeddedResource.Contains("Gold") || JustHolla)
            {
                array2 = new Classes.Money().RetreivePrevOrNxtHolla(Account, from, "Prev");
            }
            // For these indexes and the OverallDate and OverallQ types, the previous sums are
            // netted so only one side stays non-zero: in 500 and out 200 become 300 and 0, and in
            // 100 and out 400 become 0 and 300. The netted values seed SumIn and SumOut. Indexes 1
            // and 7 of other types skip this, so the totals start at 0.
            if (SelectedIndex == 0 || SelectedIndex == 2 || SelectedIndex == 3 || SelectedIndex == 4 || SelectedIndex == 5 || SelectedIndex == 6 || SelectedIndex == 8 || SelectedIndex == 9 || cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallDate", langid) || cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallQ", langid))
            {
                if (PrevSumIn >= PrevSumOut)
                {
                    PrevSumIn -= PrevSumOut;
                    PrevSumOut = 0.0;
                }
                else
                {
                    PrevSumOut -= PrevSumIn;
                    PrevSumIn = 0.0;
                }
                SumIn = PrevSumIn;
                SumOut = PrevSumOut;
                if (!str.Equals("5"))
                {
                    // The opening row is written only when there is something to show: without
                    // JustHolla a non-zero netted balance, with JustHolla a non-zero Holla value.
                    if (!JustHolla && !(PrevSumIn == 0.0 && PrevSumOut == 0.0) || (JustHolla && (array2[0] != 0.0 || array2[1] != 0.0)))
                    {
                        if (cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallDate", langid))
                        {
                            // Three row shapes match the table layouts. OverallDate puts label and
                            // date together in the second column. Indexes up to 6, 9 and OverallQ
                            // use label, date, in, out, net, type and Holla columns. The rest put
                            // dashes in the in and out columns and shift the sums right.
                            dt.Rows.Add("", "رصيد بداية المدة  " + from, PrevSumIn.ToString(DecimalPlaces), PrevSumOut.ToString(DecimalPlaces), TotalFormat(PrevSumIn - PrevSumOut), "2", "", "", "", "", array2[0], array2[1], TotalFormat(array2[0] - array2[1]));
                        }
                        else if (SelectedIndex <= 6 || SelectedIndex == 9 || cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallQ", langid))
                        {
                            dt.Rows.Add("رصيد بداية المدة", from, PrevSumIn.ToString(DecimalPlaces), PrevSumOut.ToString(DecimalPlaces), TotalFormat(PrevSumIn - PrevSumOut), "2", "", "", "", "", array2[0], array2[1], TotalFormat(array2[0] - array2[1]));
                        }
                        else
                        {
                            dt.Rows.Add("رصيد بداية المدة", from, "-", "-", PrevSumIn.ToString(DecimalPlaces), PrevSumOut.ToString(DecimalPlaces), TotalFormat(PrevSumIn - PrevSumOut));
                        }
                    }
                }
                else if (!JustHolla && !(PrevSumIn == 0.0 && PrevSumOut == 0.0) || (JustHolla && (array2[0] != 0.0 || array2[1] != 0.0)))
                {
                    if (cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallDate", langid))
                    {
                        dt1.Rows.Add("", "رصيد بداية المدة  " + from, PrevSumIn.ToString(DecimalPlaces), PrevSumOut.ToString(DecimalPlaces), TotalFormat(PrevSumIn - PrevSumOut), "2");
                    }
                    else if (SelectedIndex <= 6 || SelectedIndex == 9 || cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallDate", langid) || cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallQ", langid))
                    {
                        dt1.Rows.Add("رصيد بداية المدة", from, PrevSumIn.ToString(DecimalPlaces), PrevSumOut.ToString(DecimalPlaces), TotalFormat(PrevSumIn - PrevSumOut), "2");
                    }
                    else
                    {
                        dt1.Rows.Add("رصيد بداية المدة", from, "-", "-", PrevSumIn.ToString(DecimalPlaces), PrevSumOut.ToString(DecimalPlaces), TotalFormat(PrevSumIn - PrevSumOut));
                    }
                }
            }
            // Movement rows come from the first matching case: commission mode, then index 4,
            // index 3, indexes up to 2 plus 5 and 9, and otherwise the simple report, for example
            // index 7 or 8. Each helper receives SumIn and SumOut and returns updated totals in
            // elements 0 and 1. Indexes 0 and 6, OverallDate and OverallQ use
            // AddWithoutInvoiceToReport instead.
            if (SelectedIndex != 0 && SelectedIndex != 6 && cmb_Type.SelectedItem.ToString() != Functions.getLangStr("OverallDate", langid) && cmb_Type.SelectedItem.ToString() != Functions.getLangStr("OverallQ", langid))
            {
                if (CommissionAccReport)
                {
                    // In commission mode the helper writes its rows directly, and the totals
                    // become 0 from the fresh two-element array.
                    array = new double[2];
                    Classes.Money.GetCommisssionDetails(Account, from, to, dt, dt1, Curr.CurrVal.ToString(), Curr.CurrId.ToString(), prjid);
                }
                else if (SelectedIndex == 4)
                {
                    array = Classes.Money.AddInvoicesToNewReport3(Account, from, to, SumIn, SumOut, dt, Curr.CurrVal.ToString(), Curr.CurrId.ToString(), prjid, chk_OrderBy.Checked, txt_Search.Text, langid);
                }
                else if (SelectedIndex == 3)
                {
                    array = Classes.Money.AddInvoicesToNewReport2(Account, from, to, SumIn, SumOut, dt, Curr.CurrVal.ToString(), Curr.CurrId.ToString(), prjid, chk_OrderBy.Checked, txt_Search.Text, langid);
                }
                else if (SelectedIndex <= 2 || SelectedIndex == 5 || SelectedIndex == 9)
                {
                    array = Classes.Money.AddInvoicesToReport(Account, from, to, SumIn, SumOut, dt, Curr.CurrVal.ToString(), Curr.CurrId.ToString(), prjid, chk_OrderBy.Checked, txt_Search.Text, Users.IsDefMoneyBox(Account), array2[0], array2[1], JustForThisCurr, JustHolla, langid);
                }
                else
                {
                    array = Classes.Money.AddInvoicesToSimpleReport(Account, from, to, SumIn, SumOut, dt, Curr.CurrVal.ToString(), Curr.CurrId.ToString(), prjid, chk_OrderBy.Checked, txt_Search.Text);
                }
                SumIn = array[0];
                SumOut = array[1];
            }
            else
            {
                double[] array4 = new Classes.Money().AddWithoutInvoiceToReport(Account, from, to, SumIn, SumOut, dt, Curr.CurrVal.ToString(), Curr.CurrId.ToString(), prjid, chk_OrderBy.Checked, txt_Search.Text, cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallDate", langid));
                SumIn = array4[0];
                SumOut = array4[1];
            }
            // With str 5 a total row goes to dt1. Indexes up to 6, 9 and OverallQ show the running
            // totals including the opening balance, and index 7 shows them in the dash layout.
            // Other indexes subtract the opening sums so only the period shows: SumIn 800 after an
            // opening 300 prints 500. The net column still uses the full totals.
            if (str.Equals("5"))
            {
                if (SelectedIndex <= 7 || SelectedIndex == 9 || cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallQ", langid))
                {
                    if (SelectedIndex <= 6 || SelectedIndex == 9 || cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallQ", langid))
                    {
                        dt1.Rows.Add("رصيد الإجمالي", to, SumIn.ToString(DecimalPlaces), SumOut.ToString(DecimalPlaces), TotalFormat(SumIn - SumOut), "2");
                    }
                    else
                    {
                        dt1.Rows.Add("رصيد الإجمالي", to, "-", "-", SumIn.ToString(DecimalPlaces), SumOut.ToString(DecimalPlaces), TotalFormat(SumIn - SumOut));
                    }
                }
                else if (SelectedIndex != 8)
                {
                    dt1.Rows.Add("رصيد الإجمالي", to, (SumIn - PrevSumIn).ToString(DecimalPlaces), (SumOut - PrevSumOut).ToString(DecimalPlaces), TotalFormat(SumIn - SumOut), "2");
                }
                else
                {
                    dt1.Rows.Add("رصيد الإجمالي", to, "-", "-", (SumIn - PrevSumIn).ToString(DecimalPlaces), (SumOut - PrevSumOut).ToString(DecimalPlaces), TotalFormat(SumIn - SumOut));
                }
            }
            double[] array3 =
            {
            0.0,
            0.0
            };
            // SumHolla adds elements 2 and 3 of the movement helper's result to the Holla sums
            // after to. This path needs that result to have at least four elements.
            SumHolla = new double[2];
            if (report.LocalReport.ReportEmbeddedResource.Contains("Gold") || JustHolla)
            {
                array3 = new Classes.Money().RetreivePrevOrNxtHolla(Account, to, "Nxt");
                SumHolla[0] = array[2] + array3[0];
                SumHolla[1] = array[3] + array3[1];
            }
            // Index 9 adds three gold parameters with two decimals: in, out, and their difference
            // formatted by TotalFormat.
            if (SelectedIndex == 9)
            {
                listparameter.Add(new ReportParameter("D_SumInGold", SumHolla[0].ToString("0.00")));
                listparameter.Add(new ReportParameter("D_SumOutGold", SumHolla[1].ToString("0.00")));
                listparameter.Add(new ReportParameter("D_SumAllGold", Classes.Money.TotalFormat(SumHolla[0] - SumHolla[1], "0.00")));
            }
            // The array variable is reused for the sums after to, so the movement helper's result
            // is no longer available past this line.
            array = new Classes.Money().RetreivePrevOrNxtSumInOut(Account, to, "Nxt", Curr.CurrVal.ToString(), Curr.CurrId.ToString(), prjid, "", JustForThisCurr, null);
            NextSumIn = array[0];
            NextSumOut = array[1];
            // Same cases as the opening netting. The after-period sums are added to the totals
            // without netting, so the closing row shows raw in and out while the net column shows
            // the grand total SumIn minus SumOut.
            if (SelectedIndex == 0 || SelectedIndex == 2 || SelectedIndex == 3 || SelectedIndex == 4 || SelectedIndex == 5 || SelectedIndex == 6 || SelectedIndex == 8 || SelectedIndex == 9 || (cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallDate", langid) || cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallQ", langid)))
            {
                SumIn += NextSumIn;
                SumOut += NextSumOut;
                if (!str.Equals("5"))
                {
                    if (!JustHolla && !(NextSumIn == 0.0 && NextSumOut == 0.0) || (JustHolla && (array3[0] != 0.0 || array3[1] != 0.0)))
                    {
                        if (cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallDate", langid))
                        {
                            dt.Rows.Add("", "رصيد نهاية المدة  " + to, NextSumIn.ToString(DecimalPlaces), NextSumOut.ToString(DecimalPlaces), TotalFormat(SumIn - SumOut), "2", "", "", "", "", array3[0], array3[1], TotalFormat(SumHolla[0] - SumHolla[1]));
                        }
                        else if (SelectedIndex <= 6 || SelectedIndex == 9 || cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallQ", langid))
                        {
                            dt.Rows.Add("رصيد نهاية المدة", to, NextSumIn.ToString(DecimalPlaces), NextSumOut.ToString(DecimalPlaces), TotalFormat(SumIn - SumOut), "2", "", "", "", "", array3[0], array3[1], TotalFormat(SumHolla[0] - SumHolla[1]));
                        }
                        else
                        {
                            dt.Rows.Add("رصيد نهاية المدة", to, "-", "-", NextSumIn.ToString(DecimalPlaces), NextSumOut.ToString(DecimalPlaces), TotalFormat(SumIn - SumOut));
                        }
                    }
                }
                else if (!JustHolla && !(NextSumIn == 0.0 && NextSumOut == 0.0) || (JustHolla && (array3[0] != 0.0 || array3[1] != 0.0)))
                {
                    if (cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallDate", langid))
                    {
                        dt1.Rows.Add("", "رصيد نهاية المدة  " + to, NextSumIn.ToString(DecimalPlaces), NextSumOut.ToString(DecimalPlaces), TotalFormat(SumIn - SumOut), "2");
                    }
                    else if (SelectedIndex <= 6 || SelectedIndex == 9 || cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallDate", langid) || cmb_Type.SelectedItem.ToString() == Functions.getLangStr("OverallQ", langid))
                    {
                        dt1.Rows.Add("رصيد نهاية المدة", to, NextSumIn.ToString(DecimalPlaces), NextSumOut.ToString(DecimalPlaces), TotalFormat(SumIn - SumOut), "2");
                    }
                    else
                    {
                        dt1.Rows.Add("رصيد نهاية المدة", to, "-", "-", NextSumIn.ToString(DecimalPlaces), NextSumOut.ToString(DecimalPlaces), TotalFormat(SumIn - SumOut));
                    }
                }
            }
        }

        /// <summary>
        /// Adds localized caption parameters for the report labels, each parameter fed from a
        /// getLangStr key in langid. Nothing is added during an F5Click refresh, in commission
        /// mode, or when LandScape-AccountMoney is Y. Nothing is added either for report types
        /// other than Overall, OverallQ, Clip and Detailed1.
        /// </summary>
        private void LoadWords(List<ReportParameter> listparameter)
        {
            string reportType = cmb_Type.SelectedItem.ToString();
            if (!F5Click && !CommissionAccReport && !SelveLor.Classes.Database.SystemOptions.GetVal("LandScape-AccountMoney").Equals("Y") && (reportType.Equals(Functions.getLangStr("Overall", langid)) || reportType.Equals(Functions.getLangStr("OverallQ", langid)) || reportType.Equals(Functions.getLangStr("Clip", langid)) || reportType.Equals(Functions.getLangStr("Detailed1", langid))))
            {
                listparameter.Add(new ReportParameter("langFromDate", Functions.getLangStr("FromDate", langid)));
                listparameter.Add(new ReportParameter("langToDate", Functions.getLangStr("ToDate", langid)));
                listparameter.Add(new ReportParameter("langStatement", Functions.getLangStr("QaidStatement", langid)));
                listparameter.Add(new ReportParameter("langRaseed", Functions.getLangStr("Balance", langid)));
                listparameter.Add(new ReportParameter("langItem", Functions.getLangStr("TheItem", langid)));
                listparameter.Add(new ReportParameter("langDate", Functions.getLangStr("Date", langid)));
                listparameter.Add(new ReportParameter("langQuantity", Functions.getLangStr("Quantity", langid)));
                listparameter.Add(new ReportParameter("langPrice", Functions.getLangStr("Price", langid)));
                listparameter.Add(new ReportParameter("langTotal", Functions.getLangStr("Total1", langid)));
                listparameter.Add(new ReportParameter("langBalanceStart", Functions.getLangStr("BalanceStart", langid)));
                listparameter.Add(new ReportParameter("langBalanceEnd", Functions.getLangStr("BalanceEnd", langid)));
                listparameter.Add(new ReportParameter("langChecksNotCollectedN", Functions.getLangStr("ChecksNotCollectedN", langid)));
                listparameter.Add(new ReportParameter("langChecksNotCollectedR", Functions.getLangStr("ChecksNotCollectedR", langid)));
                listparameter.Add(new ReportParameter("langSignature", Functions.getLangStr("Signature", langid)));
                listparameter.Add(new ReportParameter("langPage", Functions.getLangStr("Page", langid)));
                listparameter.Add(new ReportParameter("langFrom", Functions.getLangStr("From", langid)));
            }
        }

        /// <summary>
        /// Toggles the sliding PGreen panel after closing any open dropdowns and bringing the panel
        /// to the front. If it sits at -Width with no animation running, timer1 starts with
        /// ForwAback1 false. If it sits at Left 145 or more, timer1 starts with ForwAback1 true. A
        /// click during an animation or at an in-between position stops the timer, snaps the panel
        /// to -Width and returns focus to the account box.
        /// </summary>
        private void L_LEFTGreen_Click(object sender, EventArgs e)
        {
            cmb_Type.DroppedDown = (cmb_Curr.DroppedDown = (cmb_Place.DroppedDown = false));
            PGreen.BringToFront();
            if (ForwAback1 && !this.timer1.Enabled && PGreen.Left <= -PGreen.Width)
            {
                ForwAback1 = false;
                this.timer1.Enabled = true;
            }
            else if (!ForwAback1 && !this.timer1.Enabled && PGreen.Left >= 145)
            {
                ForwAback1 = true;
                this.timer1.Enabled = true;
            }
            else
            {
                ForwAback1 = true;
                this.timer1.Enabled = false;
                PGreen.Left = -PGreen.Width;
                txt_AccountStr.Focus();
            }
        }

        private void Pic_NextInv_Click(object sender, EventArgs e)
        {
            NextPrevInvoice(Forward: true);
        }

        private void Pic_PrevInv_Click(object sender, EventArgs e)
        {
            NextPrevInvoice(Forward: false);
        }

        /// <summary>
        /// Opens the account after or before the current one, as returned by
        /// RetreiveNXTPRVAccountId, in a new tab. An empty current id or an empty result shows a
        /// status message and opens nothing. Type, accountId and accountName are set before
        /// TabMethod("new") is called, the same order the F11 language switch uses.
        /// </summary>
        private void NextPrevInvoice(bool Forward)
        {
            if (lbl_AccountId.Text.Trim().Equals(""))
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("enterAccName", langid), negative: true, 20, 850, 60, 488, 2000);
                return;
            }
            string nextAccountId = Classes.Accounts.RetreiveNXTPRVAccountId(Forward, lbl_AccountId.Text);
            if (nextAccountId.Trim() == "")
            {
                ControlsStyle.StatusBarStyle(PP, "لا يوجد حساب تالي", negative: true, 20, 850, 60, 488, 2000);
                return;
            }
            Type = _Type0;
            accountId = nextAccountId;
            accountName = Classes.Accounts.RetreiveAccountString(nextAccountId);
            Welcome.StartForm.myHome.TabMethod("new", "AccountMoney", Functions.getLangStr("AccountMoney", langid) + " " + accountName);
        }

        /// <summary>
        /// A change to this option rebuilds the report at once through btn_Show_Click with null
        /// arguments.
        /// </summary>
        private void chk_Group_CheckedChanged(object sender, EventArgs e)
        {
            btn_Show_Click(null, null);
        }

        /// <summary>
        /// Same immediate rebuild as the grouping option.
        /// </summary>
        private void chk_lastMove_CheckedChanged(object sender, EventArgs e)
        {
            btn_Show_Click(null, null);
        }

        /// <summary>
        /// The header is re-arranged only when PP has a non-zero width and height.
        /// </summary>
        private void PP_Resize(object sender, EventArgs e)
        {
            if (PP.Width != 0 && PP.Height != 0)
            {
                ArrangeHeaderPerfect();
            }
        }
    }
}
