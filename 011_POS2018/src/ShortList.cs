/*
 * Shows up to numOfHeight × numOfWidth item labels in a grid, one per item unit whose barcode
 * starts with '*', and hands the picked one to the parent SellByBarcode form. Loading reuses the
 * shared MySqlCommand, overwriting its CommandText, and stores eight query columns in each label's
 * Tag as newline-separated text. A click, or typing a label's short code and pressing Enter,
 * splits that Tag back into fields, calls addtodatagridview and closes the form. Typing also
 * highlights the labels whose code matches.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace POS2018
{
    public class ShortList : Form
    {
        MySqlCommand cmd;
        SellByBarcode prnt;
        private TextBox textBox1;
        /// <summary>
        /// Rows and columns of the grid; their product (4 × 6 = 24) is also the query's row limit.
        /// </summary>
        int numOfHeight = 4;
        int numOfWidth = 6;
        private IContainer components = null;

        public ShortList(MySqlCommand c, SellByBarcode p)
        {
            InitializeComponent();
            cmd = c;
            prnt = p;
        }

        private void ShortList_Load(object sender, EventArgs e)
        {
            // substring(barcode, 2) * 1 drops the leading '*' and compares numerically, so "*10"
            // sorts after "*9"; ifnull turns a missing itemsgathering row into zeros.
            cmd.CommandText = "select it.itemstring, eq.barcode, eq.theitemid, eq.itemunit  , eq.quantity,  pr.sellprice, ifnull(gt.quantity,0) , ifnull(gt.price,0) from itemunitequivalent eq join items it on theitemid = itemid join itemsprices pr on pr.itemid = eq.theitemid left outer join itemsgathering gt on gt.theitemid = it.itemid where (eq.barcode like '*%')  and pr.itemunit = eq.itemunit order by (substring(eq.barcode, 2) * 1)  limit " + numOfHeight * numOfWidth + " ; ";
            Console.WriteLine(cmd.CommandText);
            MySqlDataReader dr = cmd.ExecuteReader();
            List<String> tagList = new List<string>();
            List<String> itemString = new List<string>();
            int i = 0;
            // The 100 pixels taken off the height leave room for the search box along the bottom.
            int height = Height - 100;
            int width = Width - 5;
            while (dr.Read())
            {
                Label L = new Label();
                // Tag field order, relied on by every handler: item string, barcode, item id,
                // unit, quantity, sell price, then the two gathering values.
                L.Tag = dr.GetString(0) + "\n" + dr.GetString(1) + "\n" + dr.GetString(2) + "\n" + dr.GetString(3) + "\n" + dr.GetString(4) + "\n" + dr.GetString(5) + "\n" + dr.GetString(6) + "\n" + dr.GetString(7) + "\n";
                // The shown code is the barcode part before Item.SEP without its '*'; for example,
                // "*12" displays as "12".
                L.Text = dr.GetString(1).Split(Item.SEP)[0].Substring(1) + "\n" + dr.GetString(0);
                L.Size = new Size(width / numOfWidth, height / numOfHeight);
                // Fills row by row: with 6 columns, i = 7 lands in column 1 of row 1.
                L.Left = (i % numOfWidth) * (width / numOfWidth);
                L.Top = (i / numOfWidth) * (height / numOfHeight);
                L.BorderStyle = BorderStyle.FixedSingle;
                L.Font = new Font(SellByBarcode.defFont, 16);
                L.TextAlign = ContentAlignment.MiddleCenter;
                L.MouseDown += L_MouseDown;
                Controls.Add(L);
                i++;
            }
            dr.Close();
            textBox1.Left = (width - textBox1.Width) / 2;
            textBox1.Font = new Font(SellByBarcode.defFont, 16);
            textBox1.Focus();
        }

        private void L_MouseDown(object sender, MouseEventArgs e)
        {
            String[] i = ((Label)sender).Tag.ToString().Split('\n');
            // Only the first six Tag fields are passed on.
            this.prnt.addtodatagridview(i[0], i[1], i[2], i[3], Convert.ToDouble(i[4]), Convert.ToDouble(i[5]));
            this.Close();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {

                // Only the labels carry a Tag; the search box has none and is skipped.
                if (this.Controls[i].Tag != null)
                {
                    // The code is derived the same way as the label text, so this compares against
                    // what the user sees.
                    if (this.Controls[i].Tag.ToString().Split('\n')[1].Split(Item.SEP)[0].Substring(1) == textBox1.Text)
                    {
                        this.Controls[i].BackColor = Color.LightGreen;
                    }
                    else
                    {
                        this.Controls[i].BackColor = Color.Transparent;
                    }
                }
            }
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key keeps Enter from reaching the text box.
                e.Handled = e.SuppressKeyPress = true;
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    if (this.Controls[i].Tag != null)
                    {
                        // The first matching label in Controls order wins.
                        if (this.Controls[i].Tag.ToString().Split('\n')[1].Split(Item.SEP)[0].Substring(1) == textBox1.Text)
                        {
                            String[] j = this.Controls[i].Tag.ToString().Split('\n');
                            this.prnt.addtodatagridview(j[0], j[1], j[2], j[3], Convert.ToDouble(j[4]), Convert.ToDouble(j[5]));
                            this.Close();
                            // Returning right after Close stops the loop from running over the
                            // closing form's controls.
                            return;
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.textBox1.Location = new Point(384, 286);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(226, 20);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextAlign = HorizontalAlignment.Center;
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyDown += new KeyEventHandler(this.textBox1_KeyDown);
            // 
            // ShortList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1033, 333);
            this.Controls.Add(this.textBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShortList";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.ShortList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
