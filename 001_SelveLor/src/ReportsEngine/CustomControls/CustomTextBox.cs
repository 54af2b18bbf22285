using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.ReportsEngine.Helpers;
using TextBoxType = SelveLor.Global.Enums.TextBoxType;

namespace SelveLor.ReportsEngine.CustomControls
{
    public class CustomTextBox : TextBox
    {
        public bool IsRequired { get; set; }
        public TextBoxType InputeType { get; set; }
        public Label TextLable { get; set; }

        #region Methods

        /// <summary>
        /// Check if a required box is empty or blank and give it a red background
        /// </summary>
        /// <param name="items">List Control</param>
        /// <param name="errorMessage"> text message error</param>
        /// <returns>bool value True if the validation correct else False</returns>
        public static bool CheckRequiredFieald(List<CustomTextBox> items, Label errorMessage)
        {
            // An empty or null list throws instead of counting as valid. errorMessage must be
            // non-null whenever a required box is blank.
            if (items == null || items.Count == 0)
                throw new Exception("The Items List Controls is Null");
            var result = true;
            foreach (var item in items.Where(temp => temp.IsRequired && string.IsNullOrWhiteSpace(temp.Text)))
            {
                // The box background and the label text use the same colour.
                item.BackColor = Color.FromArgb(247,116,116);
                errorMessage.Visible = true;
                errorMessage.ForeColor = Color.FromArgb(247, 116, 116);
                errorMessage.Text = Strings.RequiredField;
                // Every blank required box is marked. The loop does not stop at the first one.
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Check the input from list of text box witht specalized type and return false if a value is not of the
        /// correct type and true if all values are of the correct type (blank values of optional boxes are skipped)
        /// </summary>
        /// <param name="items">Lsit of Object TextBox</param>
        /// <param name="showErrorInMessaeg">Show the Error Massaga in Output</param>
        /// <param name="errorMessage"> lable from UI to display the value</param>
        /// <returns>True if all values are correct, otherwise False</returns>
        public static bool ValedationData(List<CustomTextBox> items, bool showErrorInMessaeg = false, Label errorMessage = null)
        {
            if (items == null || items.Count == 0)
                throw new Exception("The Items List Controls is Null");
            var result = true;
            var erroMessage = string.Empty;
            if (errorMessage != null)
            {
                errorMessage.Visible = true;
                errorMessage.Text = string.Empty;
            }
            foreach (var item in items)
            {
                // Backgrounds are reset first, so a box corrected since the last check loses its
                // red mark.
                item.BackColor = Color.White;
                // Blank optional boxes are skipped. Blank required boxes go on to the type check,
                // which rejects blank text, so they turn red.
                if (item.IsRequired == false && string.IsNullOrWhiteSpace(item.Text))
                    continue;
                // Types not listed here, including None, are never marked.
                switch (item.InputeType)
                {
                    case TextBoxType.String:
                        if (!InputeValidation.Is_String(item.Text))
                        {
                            item.BackColor = Color.Red;
                            result = false;
                        }
                        break;
                    case TextBoxType.Integer:
                        if (!InputeValidation.Is_Integer(item.Text))
                        {
                            item.BackColor = Color.Red;
                            result = false;

                        }
                        break;
                    case TextBoxType.Email:
                        if (!InputeValidation.Is_Email(item.Text))
                        {
                            item.BackColor = Color.Red;
                            result = false;

                        }
                        break;
                    case TextBoxType.Double:
                        if (!InputeValidation.Is_Double(item.Text))
                        {
                            item.BackColor = Color.Red;
                            result = false;

                        }
                        break;

                    default:
                        break;
                }
            }

            // The label text is cleared above and is not set anywhere in this method, so a
            // non-null label always ends up hidden.
            if (errorMessage != null && string.IsNullOrWhiteSpace(errorMessage.Text))
                errorMessage.Visible = false;
            if (showErrorInMessaeg && !string.IsNullOrWhiteSpace(erroMessage))
            {
                MessageBox.Show(erroMessage);
            }
            return result;
        }
        /// <summary>
        /// To Set Data in Text Box by authentition the insert data specialized type
        /// </summary>
        /// <param name="item"> Text Box Item to Set the Data</param>
        /// <param name="text"> The text to Set</param>
        public static void ValedationSetData(CustomTextBox item, string text)
        {
            // Text that fails its type check is replaced by an empty string. None leaves the box
            // unchanged, and a value outside the enum throws.
            switch (item.InputeType)
            {
                case TextBoxType.String:
                    item.Text = InputeValidation.Is_String(text) ? text : string.Empty;
                    break;
                case TextBoxType.Integer:
                    item.Text = InputeValidation.Is_Integer(text) ? text : string.Empty;
                    break;
                case TextBoxType.Email:
                    item.Text = InputeValidation.Is_Email(text) ? text : string.Empty;
                    break;
                case TextBoxType.Double:
                    item.Text = InputeValidation.Is_Double(text) ? text : string.Empty;
                    break;
                case TextBoxType.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion Methods
    }
}
