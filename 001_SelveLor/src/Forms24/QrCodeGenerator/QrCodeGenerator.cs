/*
 * Builds a QR code image from the typed text at the chosen scale, shows it centred in a picture
 * box, and saves it as a PNG. Generate clears the last image first, so the image shown always
 * belongs to the latest attempt. Save makes an image first if none is shown.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Forms24.QrCodeGenerator
{
    /// <summary>
    /// Makes the QR code of a text (QRCodeGeneratorItqan, the program's QR drawing) in the chosen
    /// size, shows it and saves it as a PNG picture.
    /// </summary>
    public class QrCodeGenerator : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public readonly TextBox txt_Text = new TextBox { Name = "txt_Text", Multiline = true, Bounds = new Rectangle(120, 27, 720, 60) };
        /// <summary>
        /// The scale is limited to 1 through 20 and starts at 4; Generate passes it as an int.
        /// </summary>
        public readonly NumericUpDown num_Scale = new NumericUpDown { Name = "num_Scale", Minimum = 1, Maximum = 20, Value = 4, Bounds = new Rectangle(10, 27, 100, 25) };
        public readonly PictureBox pic_Code = new PictureBox { Name = "pic_Code", Bounds = new Rectangle(20, 140, 850, 340), SizeMode = PictureBoxSizeMode.CenterImage, BackColor = Color.White };

        public QrCodeGenerator()
        {
            Panel P1 = ControlsStyle.TitledPanel(PP, "إنشاء رمز QR", 90, pic_Code);
            P1.Controls.AddRange(new Control[] { new Label { Text = "النص", Bounds = new Rectangle(120, 3, 720, 22), ForeColor = Color.White }, txt_Text,
                new Label { Text = "الحجم", Bounds = new Rectangle(10, 3, 100, 22), ForeColor = Color.White }, num_Scale });
            CustomButton btn_Generate = new CustomButton { Name = "btn_Generate", labelText = "إنشاء", Icon = Properties.Resources.Refresh, Location = new Point(810, 488) };
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = "حفظ", Icon = Properties.Resources.FunSave, Location = new Point(730, 488) };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(650, 488) };
            btn_Generate.Click += (s, e) => Generate();
            btn_Save.Click += (s, e) => Save();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { btn_Generate, btn_Save, btn_Back });
        }

        /// <summary>Shows the code of the text; false (with the reason) for no text or a text too long for a code.</summary>
        public bool Generate()
        {
            // The old image is cleared before anything else, so a failed or empty attempt leaves
            // no stale code behind and the return value reflects only this attempt.
            pic_Code.Image = null;
            // Text made only of spaces counts as empty, but the code is built from the text
            // exactly as typed, spaces included.
            if (txt_Text.Text.Trim() == "")
            {
                ControlsStyle.StatusBarStyle(PP, "أدخل النص", true);
                return false;
            }
            // Any exception from encoding is reported as text too long for a code; the image then
            // stays null, so Generate returns false.
            try { pic_Code.Image = new QRCodeGeneratorItqan().Encoding(txt_Text.Text, (int)num_Scale.Value, 0, "M"); }
            catch (Exception) { ControlsStyle.StatusBarStyle(PP, "النص أطول من أن يحمله الرمز", true); }
            return pic_Code.Image != null;
        }

        void Save()
        {
            // An image already on screen is saved as it is, even if the text has changed since it
            // was made. The file is written only when the dialog returns OK.
            if (pic_Code.Image == null && !Generate()) return;
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PNG|*.png", FileName = "QrCode.png" })
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    pic_Code.Image.Save(dialog.FileName, ImageFormat.Png);
                    ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false);
                }
        }
    }
}
