using System;
using System.Windows.Forms;
using Zen.Barcode;

namespace SelveLor.Money
{
    partial class Account_Money
    {
        private void ArrangeHeaderPerfect()
        {
            try
            {
                if (PP.Width == 0 || PP.Height == 0)
                    return;


                if (P_TotalInOut.Visible)
                {
                    L_AccountName.Visible = lbl_AccountId.Visible = txt_AccountStr.Visible = false;
                    InOutData(txt_AccountStr.Text.Contains("بضاعة"));
                    return;
                }

                ArrangeMain();
                ArrangeGreen();
                ArrangeRed();

            }
            catch { }
        }


        private void ArrangeMain()
        {
            System.Collections.Generic.List<Control>
                Lbls = new System.Collections.Generic.List<Control>(),
                txts = new System.Collections.Generic.List<Control>();

            if (L_AccountName.Visible)
            {
                Lbls.Add(L_AccountName);
                txts.Add(txt_AccountStr);
            }
            if (L_AccMoneyType.Visible)
            {
                Lbls.Add(L_AccMoneyType);
                txts.Add(cmb_Type);
            }
            if (L_CurrString.Visible)
            {
                Lbls.Add(L_CurrString);
                txts.Add(cmb_Curr);
            }
            if (L_PlaceName.Visible)
            {
                Lbls.Add(L_PlaceName);
                txts.Add(cmb_Place);
            }
            if (Chk_PosANeg.Visible)
            {
                Lbls.Add(null);
                txts.Add(Chk_PosANeg);
            }
            if (txt_DateFrom.Visible)
            {
                Lbls.Add(L_FromDate);
                txts.Add(txt_DateFrom);
            }
            if (txt_DateTo.Visible)
            {
                Lbls.Add(L_ToDate);
                txts.Add(txt_DateTo);
            }

            if (txts.Count == 0 || Lbls.Count == 0)
                return;

            txts.Reverse();
            Lbls.Reverse();

            Style.ControlsStyle.setBoxesBounds(L_AccountName.Top, 20, 5, null
                , btn_SMSD.Visible ? btn_SMSD.Right : btn_Print.Right, P1.Width - 5
                , null, Lbls.ToArray());
            Style.ControlsStyle.setBoxesBounds(txt_AccountStr.Top, 20, 5, null
                , btn_SMSD.Visible ? btn_SMSD.Right : btn_Print.Right, P1.Width - 5
                , null, txts.ToArray());


            lbl_AccountId.Left = txt_AccountStr.Left;
            lbl_AccountId.Top = L_AccountName.Top;
            txt_AccountStr.BringToFront();

        }
        private void ArrangeRed()
        {
            if (!(PRed.Left < 0)) PRed.Left = btn_Print.Right;
            else
            {
                PRed.Width = P1.Width - btn_Print.Right;
                PRed.Left = -PRed.Width;
            }

            System.Collections.Generic.List<Control>
                Lbls = new System.Collections.Generic.List<Control>(),
                txts = new System.Collections.Generic.List<Control>();

            if (cmb_Project.Visible)
            {
                Lbls.Add(L_Project);
                txts.Add(cmb_Project);
            }
            if (cmb_Sort.Visible)
            {
                Lbls.Add(L_Sort);
                txts.Add(cmb_Sort);
            }
            if (chk_late.Visible)
            {
                Lbls.Add(chk_late);
                txts.Add(chk_late);
            }
            if (chk_OrderBy.Visible)
            {
                Lbls.Add(chk_OrderBy);
                txts.Add(chk_OrderBy);
            }
            if (txt_Search.Visible)
            {
                Lbls.Add(L_Search);
                txts.Add(txt_Search);
            }

            if (txts.Count == 0 || Lbls.Count == 0)
                return;

            txts.Reverse();
            Lbls.Reverse();

            Style.ControlsStyle.setBoxesBounds(L_Project.Top, 20, 5, null, 5, PRed.Width - 5
               , null, Lbls.ToArray());
            Style.ControlsStyle.setBoxesBounds(cmb_Project.Top, 20, 5, null, 5, PRed.Width - 5
                , null, txts.ToArray());
            PRed.BringToFront();
        }
        private void ArrangeGreen()
        {
            if (!(PGreen.Left < 0)) PGreen.Left = btn_Print.Right;
            else
            {
                PGreen.Width = P1.Width - btn_Print.Right;
                PGreen.Left = -PGreen.Width;
            }

            System.Collections.Generic.List<Control>
                Lbls = new System.Collections.Generic.List<Control>(),
                txts = new System.Collections.Generic.List<Control>();

            if (chk_Group.Visible)
            {
                Lbls.Add(chk_Group);
                txts.Add(chk_Group);
            }
            if (chk_lastMove.Visible)
            {
                Lbls.Add(chk_lastMove);
                txts.Add(chk_lastMove);
            }
            if (chk_Serial.Visible)
            {
                Lbls.Add(chk_Serial);
                txts.Add(chk_Serial);
            }

            if (txt_group.Visible)
            {
                Lbls.Add(L_Group);
                txts.Add(txt_group);
            }

            if (txts.Count == 0 || Lbls.Count == 0)
                return;

            txts.Reverse();
            Lbls.Reverse();

            Style.ControlsStyle.setBoxesBounds(L_Group.Top, 20, 5, null, 5, Pic_PrevInv.Left
               , null, Lbls.ToArray());
            Style.ControlsStyle.setBoxesBounds(txt_group.Top, 25, 5, null, 5, Pic_PrevInv.Left
                , null, txts.ToArray());

            lbl_groupid.Visible = false;
            L_Group.BringToFront();
            PGreen.BringToFront();
        }

        private void cmb_Serial_CheckedChanged(object sender, EventArgs e)
        {
            Classes.Database.SystemOptions.StoreOneOption("Account-Money-Serial", chk_Serial.Checked ? "Y" : "N", null);
            Global.Vars.AccountMoneySerial = chk_Serial.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
