/*
 * A modal prompt form that shows a label, a text box and OK/Cancel buttons inside two nested
 * panels, and hands back the typed text through Result. The buttons carry DialogResult values, so
 * a ShowDialog caller gets OK or Cancel. If the caption is exactly "Form" or "Text", an A_Searcher
 * is attached to the input box, with "myforms" or "words" and a hidden label named "id". Focus
 * moves to the input box through a BeginInvoke on StartForm.myHome.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Sql;
using MySql;
using MySql.Data;
using System.Data.SqlClient;
using System.Management;
using SelveLor.Itqan2024;
using SelveLor.Welcome;
using SelveLor.Orders;
using SelveLor.Classes;
using MySql.Data.MySqlClient;
using System.Diagnostics.Eventing.Reader;


namespace SelveLor.Style
{
    class myDialog:Form
    {
        /// <summary>
        /// Reads the text box each time it is called, so it returns whatever the box holds at that
        /// moment.
        /// </summary>
        public string Result
        {
            get { return inputBox.Text; }
        }
        public Label textLabel = new Label() { Left = 25, Top = 20 ,Width=350};
        public TextBox inputBox = new TextBox() { Left = 25, Top = 45 ,Width=350};
        /// <summary>
        /// Both buttons start on row 70; the constructor then moves each down by 10 and makes it 10
        /// taller.
        /// </summary>
        private Button confirmation = new Button() { Text = "Ok", Left = 230+75, Width = 70, Top = 70};
        private Button cancel = new Button() { Text = "Cancel", Left = 230, Width = 70, Top = 70};
        /// <summary>
        /// Hidden label named "id" that is passed to A_Searcher twice; for "Form" it also receives
        /// FormName.
        /// </summary>
        public Label l = new Label();
        public myDialog(string text, string caption,string FormName="")
        {
            textLabel.Text = text;
            this.Text = caption;
            Width = 400;
            Height = 500;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ControlBox =false;
            confirmation.Cursor = Cursors.Hand;
            cancel.Cursor = Cursors.Hand;
            textLabel.AutoSize = false;

            // With these set, clicking either button closes a modally shown dialog and returns
            // that value.
            cancel.DialogResult = DialogResult.Cancel;
            confirmation.DialogResult = DialogResult.OK;
            Panel p1 = new Panel();
            p1.Name = "pp1";
            p1.Width = this.Width;
            p1.Height = this.Height;

            Panel p = new Panel();
            p.Name = "pp";
            p.Width = this.Width;
            p.Height = this.Height;
            p.Controls.Add(confirmation);
            p.Controls.Add(textLabel);
            p.Controls.Add(inputBox);
            p.Controls.Add(cancel);

            l.Name = "id";
            l.Visible = false;
            p.Controls.Add(l);
            
            p1.Controls.Add(p);
            this.Controls.Add(p1);
            confirmation.Top += 10;
            cancel.Top += 10;
            confirmation.Height += 10;
            cancel.Height += 10;
            ControlsStyle.PanelBackground(p, 1, 4);
            ControlsStyle.PanelBackground(p1, 1, 4);
            inputBox.PreviewKeyDown += new PreviewKeyDownEventHandler(inputBox_PreviewKeyDown);

            inputBox.KeyDown += new KeyEventHandler(inputBox_KeyDown);
          

            // The comparison is exact and case-sensitive, so any other caption gets a plain prompt
            // with no searcher.
            if (caption.Equals("Form"))
            {
                new A_Searcher(p, p1, this.inputBox, l, l, inputBox, "myforms", 4, 4, 0, false, false, true, false);
                inputBox.Enabled = false;
                inputBox.Text = FormName;
                l.Text = FormName;
                inputBox.Enabled = true;
            }
            if (caption.Equals("Text"))
                new A_Searcher(p, p1, this.inputBox, l, l, inputBox, "words", 4, 4, 0, false, false, true, false);

            // Queued on StartForm.myHome's message loop, so the focus call runs after this
            // constructor returns.
            StartForm.myHome.BeginInvoke((MethodInvoker)(() =>
            {
                this.inputBox.Focus();
            }));
        }
        private void inputBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The form is three parents up from the text box: inputBox to p to p1 to the
                // dialog; any exception here is swallowed.
                if (e.KeyCode == Keys.Escape)
                    ((Form)((Control)sender).Parent.Parent.Parent).Close();
            }
            catch
            {
            }
            
        }
        private void inputBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Makes the text box treat Return as an input key instead of leaving it to the form's
            // dialog-key handling.
            e.IsInputKey = e.KeyCode == Keys.Return || e.KeyCode == Keys.Return;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // myDialog
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "myDialog";
            this.Load += new System.EventHandler(this.myDialog_Load);
            this.ResumeLayout(false);
        }

        private void myDialog_Load(object sender, EventArgs e)
        {

        }
    }
}
