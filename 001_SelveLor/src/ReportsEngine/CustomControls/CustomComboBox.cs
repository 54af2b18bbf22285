/*
 * Extends the WinForms combo box with a required flag, a linked label and a type tag, and adds a
 * static check over a list of these boxes. The check colours each required box with no selection
 * red, then reports the collected text through an optional label and an optional message box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static SelveLor.Global.Enums;
using Color = System.Drawing.Color;
using SelveLor.ReportsEngine.Helpers;

namespace SelveLor.ReportsEngine.CustomControls
{
    public class CustomComboBox : ComboBox
    {
        public bool IsRequired { get; set; }
        public Label TextLable { get; set; }
        public ComboBoxType Type { get; set; }

        #region FlagsInDatabase

        public QueryFilter EnumType{ get; set; }


        #endregion
             
        #region Methods

        #region Static

        /// <summary>
        /// Throws on a null or empty list. When showErrorInMessage is false it returns true even if
        /// required boxes have no selection, so the red colour and the label are then the only
        /// signs of failure.
        /// </summary>
        public static bool ValedationData(List<CustomComboBox> items, bool showErrorInMessage = true, Label errorMessage = null)
        {
            var erroMessage = string.Empty;
            if (items == null || items.Count == 0)
                throw new Exception("The Items List Controls is Null");
            if (errorMessage != null)
            {
                errorMessage.Visible = true;
                errorMessage.Text = string.Empty;
            }
            // Each failing box appends the same text with no separator, so two failing boxes show
            // it twice.
            foreach (var item in items.Where(temp => temp.IsRequired && temp.SelectedIndex == -1))
            {
                item.BackColor = Color.Red;
                erroMessage += Strings.ItemNotSelected;

                if (errorMessage != null)
                    errorMessage.Text = erroMessage;
            }
            // Hides the label again when no box failed.
            if (errorMessage != null && string.IsNullOrWhiteSpace(errorMessage.Text))
                errorMessage.Visible = false;
            if (showErrorInMessage && !string.IsNullOrEmpty(erroMessage))
            {
                MessageBox.Show(erroMessage);
                return false;
            }
            return true;
        }
        #endregion Static

        #endregion Methods

    }
}
