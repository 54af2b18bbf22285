/*
 * Reconciles stock counts from a spreadsheet into buy and sell invoices, and runs one-off data
 * jobs: resetting check statuses, opening the next invoice for editing, importing item images from
 * a folder and importing saved money and invoice records. The stock handler depends on ReadExcel
 * filling the itemsnames, itemscolors and itemssize fields and the dictionaries before
 * InvoicesDet.ReadDBData reads the database with them. The check repair builds its batch on the
 * shared MySQLClass.cmd1, and the invoice opener hands its id to the editor tab through
 * GlobalVars. The long jobs report through a progress dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using ExcelDataReader;
using Newtonsoft.Json;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Home;

using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using MySql.Data.MySqlClient;

namespace SelveLor.Home
{
	public partial class ExportingForm : Form
	{
		private async void BTT10_Click(object sender, EventArgs e)
		{
			// These fields collect values during ReadExcel, so they are cleared first to keep an
			// earlier click's values out of the database lookup.
			this.itemsnames = "";
			this.itemscolors = "";
			this.itemssize = "";
			Dictionary<string, int> DicItemColor = new Dictionary<string, int>();
			Dictionary<double, int> DicSize = new Dictionary<double, int>();
			Dictionary<string, double> DicItemPrice = new Dictionary<string, double>();
			Dictionary<string, double> DicIdCost = new Dictionary<string, double>();
			Dictionary<string, string> DicNameId = new Dictionary<string, string>();
			string accid = "";
			// ReadExcel fills the dictionaries and returns counts indexed as [item-color index,
			// size index]; a null result means nothing is processed.
			double[,] RData = this.ReadExcel(DicItemColor, DicSize, DicItemPrice, ref accid);
			if (RData == null)
			{
				return;
			}
			// The collected strings end with one trailing separator character, which is cut off
			// before they are passed on to the query.
			if (!string.IsNullOrWhiteSpace(this.itemsnames))
			{
				this.itemsnames = this.itemsnames.Substring(0, this.itemsnames.Length - 1);
			}
			if (!string.IsNullOrWhiteSpace(this.itemscolors))
			{
				this.itemscolors = this.itemscolors.Substring(0, this.itemscolors.Length - 1);
			}
			if (!string.IsNullOrWhiteSpace(this.itemssize))
			{
				this.itemssize = this.itemssize.Substring(0, this.itemssize.Length - 1);
			}
			// The stored quantities use the same [item-color, size] indexes; a cell holding -1 is
			// skipped below. DicNameId and DicIdCost are passed in empty and used as filled by
			// this call.
			double[,] RDataExist = InvoicesDet.ReadDBData(DicItemColor, DicSize, DicNameId, DicIdCost, this.itemsnames, this.itemscolors, this.itemssize);
			Invoices BInv = new Invoices();
			Invoices SInv = new Invoices();
			// idx is a 1-based counter of item-color groups, used both for the progress bar and as
			// Col4 of each detail in the group.
			int idx = 1;
			double SumQnt = 0.0;
			string Sizes = "";
			string Qnts = "";
			this.PrgDialog.progressBar1.Value = 0;
			// Each key has the form "name|color": the name part finds the item id in DicNameId and
			// the color part is shown after the localized set label.
			foreach (KeyValuePair<string, int> x in DicItemColor)
			{
				this.SetProgressValue(idx, DicItemColor.Count, "جار ادخال البيانات - ");
				SumQnt = 0.0;
				Sizes = "";
				Qnts = "";
				List<InvoicesDet> listIdet = new List<InvoicesDet>();
				foreach (KeyValuePair<double, int> y in DicSize)
				{
					if (RDataExist[x.Value, y.Value] != -1.0)
					{
                        InvoicesDet idet = new InvoicesDet();
                        idet.Col1 = 1.0;
                        idet.Col4 = idx;
                        idet.Size = y.Key.ToString();
                        idet.Col6 = "";
                        idet.Color = Global.Functions.getLangStr("ShoesSet", "") + GlobalVars.SEP.ToString() + x.Key.Split(new char[]
						{
							'|'
						})[1];
						// The difference between the sheet and the database decides the invoice:
						// sheet 5 against stored 3 gives +2 on the buy invoice, sheet 1 against
						// stored 4 gives -3 on the sell invoice, and equal counts add no line.
						idet.Quantity = RData[x.Value, y.Value] - RDataExist[x.Value, y.Value];
						idet.theItemId = DicNameId[x.Key.Split(new char[]
						{
							'|'
						})[0]];
						idet.Price = DicItemPrice[x.Key];
						idet.StoreId = 1;
						if (idet.Quantity != 0.0)
						{
							SumQnt += idet.Quantity;
							Sizes = Sizes + y.Key.ToString() + ",";
							// Quantities are prepended while sizes are appended, so sizes 38 then
							// 40 with quantities 2 and 3 give Sizes "38,40" and Qnts "3,2" once
							// the edge commas are trimmed below.
							Qnts = "," + idet.Quantity.ToString() + Qnts;
							listIdet.Add(idet);
							if (idet.Quantity < 0.0)
							{
								SInv.InvoiceDetailList.Add(idet);
							}
							else if (idet.Quantity > 0.0)
							{
								BInv.InvoiceDetailList.Add(idet);
							}
						}
					}
				}
				// Only groups with at least one changed size get the joined lists; the group's
				// signed total goes on its first detail alone, and each detail carries the same
				// size and quantity strings.
				if (Sizes.Trim() != "")
				{
					Sizes = Sizes.Substring(0, Sizes.Length - 1);
					Qnts = Qnts.Substring(1);
					listIdet[0].Col3 = SumQnt;
					foreach (InvoicesDet it in listIdet)
					{
						it.tSize = Sizes;
						it.tQnts = Qnts;
					}
				}
				idx++;
			}
			BInv.invoiceType = "Buy";
			SInv.invoiceType = "Sell";
			BInv.totValue = BInv.InvoiceDetailList.Sum((InvoicesDet it) => it.Price * it.Quantity);
			// Sell lines hold negative quantities, so the absolute value turns the total into a
			// positive amount.
			SInv.totValue = Math.Abs(SInv.InvoiceDetailList.Sum((InvoicesDet it) => it.Price * it.Quantity));
			BInv.theAccountId = accid;
			SInv.theAccountId = accid;
			// An invoice is inserted only when it has lines, so a sheet that matches the database
			// creates no invoices.
			if (BInv.InvoiceDetailList.Count > 0)
			{
				BInv.InsertInvoice(Enums.FormType._ADD, "", null, 0.0, 0.0, "0", "0", 1, 1.0, 0, 1, null, false, true, "", 0.0, null, "");
			}
			if (SInv.InvoiceDetailList.Count > 0)
			{
				SInv.InsertInvoice(Enums.FormType._ADD, "", null, 0.0, 0.0, "0", "0", 1, 1.0, 0, 1, null, false, true, "", 0.0, null, "");
			}
			this.EndProgressDialog(true, "تمت عملية المطابقة بنجاح", "");
		}
		
		private void RepairCheckRoyal_Click(object sender, EventArgs e)
		{
			// Fetches every other check row that shares a refid with a row of this moneyid,
			// grouped by refid with checkids ascending.
			MySQLClass.cmd1.CommandText = "SELECT checkid,moneyid,status,refid FROM checksdet AS cd WHERE cd.refid IN (SELECT refid FROM checksdet AS cd3 WHERE cd3.moneyid = '140591') AND moneyid != '140591' ORDER BY refid,checkid;";
			DataTable table = new DataTable();
			new MySqlDataAdapter(MySQLClass.cmd1).Fill(table);
			MySQLClass.cmd1.Parameters.Clear();
			string query = "";
			string previousRefId = "";
			bool groupHeadReopened = false;
			// Walking from the last row, the first row met in each refid group is the one with the
			// highest checkid.
			for (int i = table.Rows.Count - 1; i >= 0; i--)
			{
				// The row index makes each parameter name unique, so all the updates can run as
				// one batch on the shared command.
				string checkParam = "@checkid" + i.ToString();
				// A new group starts here. If its highest check is InClosed it is reopened to In,
				// and the lower checks of the same group are then set to InClosed; if it is not
				// InClosed, the whole group is left as it is.
				if (previousRefId != table.Rows[i][3].ToString())
				{
					groupHeadReopened = false;
					if (table.Rows[i][2].ToString() == "InClosed")
					{
						query = query + "UPDATE checksdet SET STATUS = 'In' WHERE checkid = " + checkParam + ";";
						MySQLClass.cmd1.Parameters.AddWithValue(checkParam, table.Rows[i][0].ToString());
						groupHeadReopened = true;
					}
				}
				else if (groupHeadReopened && previousRefId == table.Rows[i][3].ToString())
				{
					query = query + "UPDATE checksdet SET STATUS = 'InClosed' WHERE checkid = " + checkParam + ";";
					MySQLClass.cmd1.Parameters.AddWithValue(checkParam, table.Rows[i][0].ToString());
				}
				previousRefId = table.Rows[i][3].ToString();
			}
			// The status changes run before the delete, because the select that chose these groups
			// needs the moneyid rows to still exist.
			MySQLClass.cmd1.CommandText = query;
			MySQLClass.cmd1.ExecuteNonQuery();
			MySQLClass.cmd1.Parameters.Clear();
			MySQLClass.cmd1.CommandText = "DELETE FROM checksdet WHERE moneyid = '140591';";
			MySQLClass.cmd1.ExecuteNonQuery();
			ControlsStyle.StatusBarStyle(this.PP, "تمت العملية", false, 20, 850, 60, 488, 2000, false, null, true);
		}
		
		private void B09_Click(object sender, EventArgs e)
		{
			// getnext looks up the invoice that follows the typed id; nothing opens when the box
			// is blank or no id comes back.
			if (string.IsNullOrWhiteSpace(this.txt_invID.Text))
			{
				return;
			}
			GlobalVars.idParameter = Invoices.getnext(this.txt_invID.Text);
			if (!string.IsNullOrWhiteSpace(GlobalVars.idParameter))
			{
				// The editor tab reads idParameter and AutoSave from GlobalVars, so both are set
				// before the tab is opened.
				GlobalVars.AutoSave = true;
				StartForm.myHome.TabMethod("new", "InvoicesEdit", SelveLor.Global.Functions.getLangStr("InvoiceEdit"));
			}
		}
		
		private async void BTT11_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			if (fbd.ShowDialog() == DialogResult.OK)
			{
				this.IntializeProgressBar("جارى استيراد صور الأصناف - ");
				// The option's first '|' segment holds "width:height", which gives the pixel size
				// the images are resized to.
				string[] ImageDim = SystemOptions.GetVal("Items-Img-W-H").Split(new char[]
				{
					'|'
				})[0].Split(new char[]
				{
					':'
				});
				string dir = "UserFiles/Items" + Vars.DirPrefix + "/";
				try
				{
					string[] filespng = Directory.GetFiles(fbd.SelectedPath, "*.png", SearchOption.TopDirectoryOnly);
					// The "*.jp*" pattern picks up both .jpg and .jpeg files, and only the top
					// level of the chosen folder is searched.
					string[] filesjpg = Directory.GetFiles(fbd.SelectedPath, "*.jp*", SearchOption.TopDirectoryOnly);
					List<string> list = new List<string>();
					list.AddRange(filespng);
					list.AddRange(filesjpg);
					string name = "";
					int idx = 1;
					foreach (string item in list)
					{
						try
						{
							this.SetProgressValue(idx++, list.Count, "جارى استيراد صور الأصناف - ");
							// The text before the first dot, without its folder, is taken as a
							// barcode: "C:\imgs\123.png" gives "123", which is then turned into an
							// item id.
							name = Path.GetFileName(item.Split(new char[]
							{
								'.'
							})[0]);
							name = Classes.Items.retreiveItemIdByBarCode(name);
							if (string.IsNullOrWhiteSpace(name))
							{
								continue;
							}
							Image img = Image.FromFile(item);
							// The image is stored as "<itemId>_0.png" under the items folder. Any
							// error in one file is swallowed, so one bad image does not stop the
							// rest.
							FunctionsClass.SendFile(FunctionsClass.imageToByteArray(Functions.ResizeImage(img, int.Parse(ImageDim[0]), int.Parse(ImageDim[1]))), dir + name + "_0.png");
						}
						catch
						{
						}
					}
					this.EndProgressDialog(true, "تم الحفظ بنجاح", "");
				}
				catch (Exception ex)
				{
					// This catch only gets errors from listing the folder, since errors for single
					// files never leave the loop.
					this.EndProgressDialog(false, "تمت العملية بنجاح", ex.Message);
				}
				finally
				{
				}
			}
		}
		
		private async void BTT15_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			if (fbd.ShowDialog() == DialogResult.OK)
			{
				string MoneyPath = fbd.SelectedPath + "/Money";
				string InvoicePath = fbd.SelectedPath + "/Invoice";
				if (!Directory.Exists(MoneyPath) && !Directory.Exists(InvoicePath))
				{
					ScreenMessages.GetPanel("", "No Data Exists", true, true, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396, false, false, null);
				}
				else
				{
					List<Classes.Money> ListMoney = new List<Classes.Money>();
					if (Directory.Exists(MoneyPath))
					{
						string[] mfiles = Directory.GetFiles(MoneyPath);
						foreach (string item in mfiles)
						{
							// Every file in a subfolder is read as JSON of the matching type, so a
							// file that does not parse stops the handler before any insert runs.
							Classes.Money money = JsonConvert.DeserializeObject<Classes.Money>(File.ReadAllText(item));
							ListMoney.Add(money);
						}
					}
					List<Invoices> ListInvoice = new List<Invoices>();
					if (Directory.Exists(InvoicePath))
					{
						string[] mfiles = Directory.GetFiles(InvoicePath);
						foreach (string item2 in mfiles)
						{
							Invoices money2 = JsonConvert.DeserializeObject<Invoices>(File.ReadAllText(item2));
							ListInvoice.Add(money2);
						}
					}
					ProgressBarC PrgDialog = new ProgressBarC(false);
					PrgDialog.lbl_Title.Text = "يتم الآن الإستيراد ... انتظر قليلاً";
					PrgDialog.progressBar1.Value = 0;
					string error = null;
					// The inserts run on a worker thread sharing one temporary connection and
					// command, while ShowDialog below blocks the handler until the dialog closes.
					new Thread(delegate()
					{
						MySqlConnection conn = null;
						try
						{
							conn = MySQLClass.GetTempConnection();
							if (conn != null)
							{
								MySqlCommand cmd = conn.CreateCommand();
								int total = ListMoney.Count + ListInvoice.Count;
								int idx = 1;
								ListMoney.ForEach(delegate(Classes.Money it)
								{
									it.Insert(cmd, "money", "moneydet");
									PrgDialog.lbl_Title.Text = string.Format("{0} - {1}", idx, total);
									// Money rows come first and invoices continue the same count,
									// so with 4 records the bar reads 25, 50, 75 and 100.
									PrgDialog.progressBar1.Value = idx++ * 100 / total;
								});
								ListInvoice.ForEach(delegate(Invoices it)
								{
									it.InsertInvoice(Enums.FormType._ADD, "", cmd, 0.0, 0.0, "0", "0", 1, 1.0, 0, 1, null, false, true, "", 0.0, null, "");
									PrgDialog.lbl_Title.Text = string.Format("{0} - {1}", idx, total);
									PrgDialog.progressBar1.Value = idx++ * 100 / total;
								});
								PrgDialog.lbl_Title.Text = "تم الاستيراد بنجاح";
								PrgDialog.progressBar1.Value = 100;
							}
						}
						catch (Exception ex)
						{
							// An error ends the import: the progress window closes at 100 and the error is told below.
							error = ex.Message;
							PrgDialog.progressBar1.Value = 100;
						}
						finally
						{
							if (conn != null)
							{
								conn.Close();
							}
						}
					}).Start();
					if (PrgDialog.ShowDialog() == DialogResult.OK)
					{
					}
					// The worker sets error before the dialog closes, so it can be read once
					// ShowDialog returns.
					if (error != null)
						ControlsStyle.StatusBarStyle(this.PP, error, true, holdOn: true);
				}
			}
		}
		
		private void PP_Resize(object sender, EventArgs e)
		{
			// A zero width or height (such as a minimized window) skips restyling the header.
			if (this.PP.Width == 0 || this.PP.Height == 0)
			{
				return;
			}
			ControlsStyle.HeaderLabelStyle(this.LLL, this.P1);
		}
		
		private static DataTable ReadExcelToDataTable(string path, int sheetIndex = 0, bool firstRowAsHeader = true)
		{
			DataTable result;
			// FileShare.ReadWrite lets the file be read while another program still has it open
			// for writing.
			using (FileStream fileStream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				// A ".xls" extension in any case uses the binary reader; every other extension is
				// read as an OpenXml workbook.
				using (IExcelDataReader excelDataReader = Path.GetExtension(path).Equals(".xls", StringComparison.OrdinalIgnoreCase) ? ExcelReaderFactory.CreateBinaryReader(fileStream, null) : ExcelReaderFactory.CreateOpenXmlReader(fileStream, null))
				{
					// With firstRowAsHeader the first row gives the column names; a sheetIndex
					// beyond the workbook's sheets makes the Tables lookup fail.
					result = excelDataReader.AsDataSet(new ExcelDataReader.ExcelDataSetConfiguration
					{
						ConfigureDataTable = ((IExcelDataReader _) => new ExcelDataReader.ExcelDataTableConfiguration
						{
							UseHeaderRow = firstRowAsHeader
						})
					}).Tables[sheetIndex];
				}
			}
			return result;
		}
	}
}
