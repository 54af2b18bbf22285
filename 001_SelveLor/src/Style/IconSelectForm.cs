using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Style
{
    /// <summary>
    /// The tile editor of the home page (side button P05 shows it at the bottom of the home tab): the
    /// screen of the new tile (the screens of table myforms, or a TabLoad name typed), its caption,
    /// icon, colour and size. While it shows, a click on an empty cell of the home page puts the tile
    /// there (table styling, the user's style); a click on a tile selects it for "حذف".
    /// </summary>
    public class IconSelectForm : Form
    {
        public Panel PP = new Panel { Height = 130, RightToLeft = RightToLeft.Yes };
        /// <summary>The editor that the home page's cells answer to (the last one made).</summary>
        public static IconSelectForm Editor;
        readonly string styleId;
        readonly ComboBox cmb_Form = new ComboBox { Name = "cmb_Form", DisplayMember = "Formtext" };
        readonly TextBox txt_Caption = new TextBox { Name = "txt_Caption" };
        readonly ComboBox cmb_Icon = new ComboBox { Name = "cmb_Icon" };
        readonly ComboBox cmb_Size = new ComboBox { Name = "cmb_Size", DropDownStyle = ComboBoxStyle.DropDownList };
        readonly Panel P_Colors = new Panel { Name = "P_Colors" };
        readonly Label lbl_Message = new Label { Name = "lbl_Message", ForeColor = System.Drawing.Color.White };
        // A new tile's colour is the first of the tiles' own (0 and 8 are the home page's background).
        int color = 2;
        Styling selected;

        public IconSelectForm(string styleId)
        {
            this.styleId = styleId;
            Editor = this;
            ControlsStyle.PanelBackground(PP, 8);
            Label[] titles = new[] { "الشاشة", "العنوان", "الأيقونة", "الحجم", "اللون" }.Select(k => new Label { Text = k,
                ForeColor = System.Drawing.Color.White, Font = ControlsStyle.coconFont[3], TextAlign = ContentAlignment.MiddleCenter }).ToArray();
            Control[] boxes = { cmb_Form, txt_Caption, cmb_Icon, cmb_Size, P_Colors };
            int[] widths = { 220, 160, 120, 60, 260 };
            for (int i = 0, right = 10; i < boxes.Length; right += widths[i] + 10, i++)
            {
                // Placed from the right edge (right is the distance to it), where their anchor keeps them.
                titles[i].Bounds = new Rectangle(PP.Width - right - widths[i], 8, widths[i], 22);
                boxes[i].Bounds = new Rectangle(PP.Width - right - widths[i], 32, widths[i], 26);
                boxes[i].Font = ControlsStyle.coconFont[4];
                titles[i].Anchor = boxes[i].Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
            for (int i = 0; i < 10; i++)
            {
                Label swatch = new Label { Name = "clr" + i, Tag = i, BackColor = ControlsStyle.getColor(i), Bounds = new Rectangle(i * 26, 0, 24, 26),
                    Cursor = Cursors.Hand, BorderStyle = i == color ? BorderStyle.Fixed3D : BorderStyle.None };
                swatch.Click += (s, e) => PickColor((int)((Label)s).Tag);
                P_Colors.Controls.Add(swatch);
            }
            cmb_Size.Items.AddRange(new object[] { "1", "2", "4" });
            cmb_Size.SelectedIndex = 0;
            cmb_Form.SelectedIndexChanged += (s, e) => { if (cmb_Form.SelectedItem is MyForms f) txt_Caption.Text = f.Formtext; };
            string icons = Path.Combine("SystemFiles", "Win8", "White");
            if (Directory.Exists(icons))
                cmb_Icon.Items.AddRange(Directory.GetFiles(icons, "*.png").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToArray());
            lbl_Message.Text = "اضغط على خانة فارغة في الصفحة لوضع المربع فيها، أو على مربع لحذفه";
            lbl_Message.Bounds = new Rectangle(10, 70, 700, 26);
            lbl_Message.Font = ControlsStyle.coconFont[3];
            CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", labelText = "حذف", Icon = Properties.Resources.DeleteIco, Location = new Point(10, 64) };
            CustomButton btn_Close = new CustomButton { Name = "btn_Close", labelText = "إغلاق", Icon = Properties.Resources.FunBack, Location = new Point(80, 64) };
            btn_Delete.Click += (s, e) => DeleteSelected();
            btn_Close.Click += (s, e) => { PP.Visible = false; GlobalVars.formEdit = false; Welcome.StartForm.myHome?.home?.LoadIcon(); };
            btn_Delete.Anchor = btn_Close.Anchor = lbl_Message.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lbl_Message.Left = 160;
            PP.Controls.AddRange(titles);
            PP.Controls.AddRange(boxes);
            PP.Controls.AddRange(new Control[] { lbl_Message, btn_Delete, btn_Close });
            PP.VisibleChanged += (s, e) => { if (PP.Visible) FillForms(); };
        }

        /// <summary>The screens that a tile may open: those of myforms, with the home tiles' screens added to it.</summary>
        void FillForms()
        {
            if (MySQLClass.cmd1 == null) return;
            DefValues.AddForms();
            cmb_Form.Items.Clear();
            cmb_Form.Items.AddRange(MyForms.AllMyForm().Where(f => !string.IsNullOrEmpty(f.FormString)).OrderBy(f => f.Formtext).ToArray());
        }

        void PickColor(int idx)
        {
            color = idx;
            foreach (Label swatch in P_Colors.Controls)
                swatch.BorderStyle = (int)swatch.Tag == idx ? BorderStyle.Fixed3D : BorderStyle.None;
        }

        string Style => styleId != "" ? styleId : UserParameter.CurrentUser?.UserTen ?? "";

        /// <summary>
        /// A cell of the home page clicked while the editor shows: an empty cell takes the new tile, a tile is
        /// selected. home is the home page's panel, shown again with the change.
        /// </summary>
        public void CellClick(Styling cell, Panel home)
        {
            if (cell.FORM != "")
            {
                selected = cell;
                lbl_Message.Text = Functions.getLangStr(cell.styleString);
                return;
            }
            string form = cmb_Form.SelectedItem is MyForms f && f.Formtext == cmb_Form.Text ? f.FormString : cmb_Form.Text.Trim();
            if (form == "")
            {
                lbl_Message.Text = "اختر الشاشة أولاً";
                ControlsStyle.ItemBackColor(cmb_Form);
                return;
            }
            string caption = txt_Caption.Text.Trim() == "" ? form : txt_Caption.Text.Trim();
            Styling tile = new Styling { StyleId = Style, x = cell.x, y = cell.y, Page = cell.Page, Color = color, Size = cmb_Size.Text,
                styleIcon = cmb_Icon.Text.Trim(), FORM = form, styleString = caption };
            Styling.Replace(tile.StyleId, tile.x, tile.y, tile.Color, tile.Size, tile.styleIcon, tile.FORM, tile.styleString, tile.Page, "", 0);
            if (!MyForms.AllMyForm().Any(m => m.FormString == form))
                new MyForms(form, caption).insert();
            lbl_Message.Text = "";
            Show(home, tile, cell.x, cell.y, cell.Page);
        }

        /// <summary>Takes the selected tile off the home page.</summary>
        void DeleteSelected()
        {
            if (selected == null) return;
            MySQLClass.cmd1.CommandText = "DELETE FROM styling WHERE StyleId = @StyleId AND x = @x AND y = @y AND Page = @Page;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@StyleId", selected.StyleId);
            MySQLClass.cmd1.Parameters.AddWithValue("@x", selected.x);
            MySQLClass.cmd1.Parameters.AddWithValue("@y", selected.y);
            MySQLClass.cmd1.Parameters.AddWithValue("@Page", selected.Page);
            MySQLClass.cmd1.ExecuteNonQuery();
            Home.HomeForm home = Welcome.StartForm.myHome?.home;
            if (home != null) Show(home.PP, null, selected.x, selected.y, selected.Page);
            selected = null;
            lbl_Message.Text = "";
        }

        /// <summary>The page shown again with the cell's new tile (none: emptied).</summary>
        static void Show(Panel home, Styling tile, int x, int y, int page)
        {
            GlobalVars.currStyle = Styling.getAllPages(UserParameter.CurrentUser?.UserTen ?? "");
            if (ControlsStyle.currStyle == null) return;
            ControlsStyle.currStyle[x, y] = tile;
            Styling.putIconsOnPanel(home, ControlsStyle.currStyle, true, page, "0");
        }
    }
}
