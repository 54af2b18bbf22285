/*
 * Runs a five-stage production screen. The constructor ties each stage's label and picture to one
 * shared click handler, fills stages 1 and 2, then shows stage 1's panel. Each handler checks
 * ProdStatus so the user cannot go back past the current stage or skip ahead. Stages 4 and 5 save
 * first, then report the result in stage 1's text and panel. ShowOne switches panels, and all the
 * state is read from and written to the shared StartProduction object.
 */
using System;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Itqan2024.Global24;

namespace SelveLor.Itqan2024.Production
{
	public class EventProduction
	{
		private StartProduction startProduction;

		public EventProduction(StartProduction startProduction)
		{
			this.startProduction = startProduction;
			startProduction.form.Stage1.Click += L_Stage1_Click;
			startProduction.form.Pic_Stage1.Click += L_Stage1_Click;
			startProduction.form.Stage2.Click += L_Stage2_Click;
			startProduction.form.Pic_Stage2.Click += L_Stage2_Click;
			startProduction.form.Stage3.Click += L_Stage3_Click;
			startProduction.form.Pic_Stage3.Click += L_Stage3_Click;
			startProduction.form.Stage4.Click += L_Stage4_Click;
			startProduction.form.Pic_Stage4.Click += L_Stage4_Click;
			startProduction.form.Stage5.Click += L_Stage5_Click;
			startProduction.form.Pic_Stage5.Click += L_Stage5_Click;
			startProduction.form.P_ProductionAll.Visible = true;
			// LoadStage1 is async void, so the constructor continues once the summary text is set
			// and the save is pending; LoadStage2 has no await and finishes before the container
			// is hidden.
			LoadStage1();
			LoadStage2();
			startProduction.form.P_ProductionAll.Visible = false;
			ShowOne(startProduction.form.P_Stage1);
		}

		private async void LoadStage1()
		{
			// Order1 is copied from the form's order on every load, so returning to stage 1 counts
			// the current inputs.
			startProduction.production24.Order1 = startProduction.form.order;
			string Stage1 = "تم بدأ العملية الإنتاج " + startProduction.production24.ProdDate.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + Environment.NewLine;
			Stage1 = Stage1 + "عدد الأصناف المدخلة " + startProduction.production24.Order1.OrderDetailList.Count + Environment.NewLine;
			// The produced-items line appears only when Order2 has entries, and the note only when
			// it is not blank.
			if (startProduction.production24.Order2.OrderDetailList.Count > 0)
			{
				Stage1 = Stage1 + "عدد الأصناف المنتجة " + startProduction.production24.Order2.OrderDetailList.Count + Environment.NewLine;
			}
			if (!string.IsNullOrWhiteSpace(startProduction.production24.Note))
			{
				Stage1 = Stage1 + startProduction.production24.Note + Environment.NewLine;
			}
			Stage1 = Stage1 + "المرحلة " + startProduction.production24.ProdStatus;
			startProduction.form.LStage1Data.Text = Stage1;
			// Nothing waits on this save through async void, so a failure here is not seen by the
			// constructor or the stage 1 handler.
			await SaveProduction.SaveStage1(startProduction);
		}

		private async void LoadStage2()
		{
			Stage2Fun.LoadStage2Right(startProduction);
			// The left list is built only while its scroller is null, so a later call rebuilds
			// only the right side. Only Order2 items with Col1 equal to 0 are listed.
			if (startProduction.LeftStage2VScroller == null)
			{
				Stage2Fun.LoadStage2Left(startProduction, startProduction.production24.Order2.OrderDetailList.FindAll((OrdersDet it) => it.Col1 == 0.0), 0);
			}
		}

		private async void L_Stage1_Click(object sender, EventArgs e)
		{
			// The guards use the ProdStatus order: stage 1 opens only up to New, stage 2 up to
			// InputCompleted, stage 3 up to OutputCompleted, stage 4 up to Sent and stage 5 below
			// Prodused.
			if (startProduction.production24.ProdStatus > ProductionStatus.New)
			{
				Itqan2024.Global24.Messages.ShowError(startProduction.form, "لا يمكن الرجوع للخلف");
				return;
			}
			LoadStage1();
			ShowOne(startProduction.form.P_Stage1);
		}

		private async void L_Stage2_Click(object sender, EventArgs e)
		{
			if (startProduction.production24.ProdStatus > ProductionStatus.InputCompleted)
			{
				Itqan2024.Global24.Messages.ShowError(startProduction.form, "لا يمكن الرجوع للخلف");
				return;
			}
			// The right side of stage 2 is rebuilt on every visit, but the left list is built only
			// once.
			ShowOne(startProduction.form.P_Stage2);
			LoadStage2();
		}

		private async void L_Stage3_Click(object sender, EventArgs e)
		{
			if (startProduction.production24.ProdStatus > ProductionStatus.OutputCompleted)
			{
				Itqan2024.Global24.Messages.ShowError(startProduction.form, "لا يمكن الرجوع للخلف");
				return;
			}
			// The expenses of the products; saving the screen sends them with the materials to
			// production (SaveCostStage3, SaveStage3).
			ShowOne(startProduction.form.P_Stage3);
			Stage3.Stage3Fun.LoadStage3Right(startProduction);
		}

		private async void L_Stage4_Click(object sender, EventArgs e)
		{
			if (startProduction.production24.ProdStatus > ProductionStatus.Sent)
			{
				Itqan2024.Global24.Messages.ShowError(startProduction.form, "لا يمكن الرجوع للخلف");
				return;
			}
			// Stage 4 also needs a status above InputCompleted, so it opens only for statuses
			// above InputCompleted up to Sent.
			if (!(startProduction.production24.ProdStatus > ProductionStatus.InputCompleted))
			{
				Itqan2024.Global24.Messages.ShowError(startProduction.form, "أكمل المراحل بالترتيب");
				return;
			}
			await SaveProduction.SaveStage4(startProduction);
			// An InvoiceId of 0 after the save counts as no purchase invoice. The outcome goes to
			// stage 1's label, and stage 1's panel is shown instead of stage 4's.
			string Stage1 = ((startProduction.production24.InvoiceBuy.InvoiceId == 0L) ? "لا يوجد بيانات" : "تم التجهيز الإنتاج");
			startProduction.form.LStage1Data.Text = Stage1;
			ShowOne(startProduction.form.P_Stage1);
		}

		private async void L_Stage5_Click(object sender, EventArgs e)
		{
			if (startProduction.production24.ProdStatus >= ProductionStatus.Prodused)
			{
				Itqan2024.Global24.Messages.ShowError(startProduction.form, "لا يمكن الرجوع للخلف");
				return;
			}
			// Stage 5 opens only for statuses above OutputCompleted and below Prodused.
			if (!(startProduction.production24.ProdStatus > ProductionStatus.OutputCompleted))
			{
				Itqan2024.Global24.Messages.ShowError(startProduction.form, "أكمل المراحل بالترتيب");
				return;
			}
			await SaveProduction.SaveStage5(startProduction);
			// Same reporting as stage 4, but it checks the InvoiceSell2 id.
			string Stage1 = ((startProduction.production24.InvoiceSell2.InvoiceId == 0L) ? "لا يوجد بيانات" : "تمت الفوترة");
			startProduction.form.LStage1Data.Text = Stage1;
			ShowOne(startProduction.form.P_Stage1);
		}

		private async void ShowOne(Panel panel)
		{
			foreach (Control item in startProduction.form.P_ProductionAll.Controls)
			{
				// The header is skipped, so its visibility never changes here.
				if (item == startProduction.form.PHeaderProduction)
				{
					continue;
				}
				// Only the control that is the requested panel stays visible.
				item.Visible = panel == item;
			}
			panel.BringToFront();
		}
	}
}
