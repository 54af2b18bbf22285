using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Classes
{
    /// <summary>
    /// The home screen's tiles: a style's page is a 7x4 grid (x 1-7 from the right, y 1-4); a tile
    /// has a colour of the palette, a size (1 one cell, 2 two cells wide, 4 two by two), an icon
    /// (SystemFiles/Win8/White/icon.png), the screen it opens (FORM, a TabLoad name) and its caption
    /// (styleString, a word key). Page -1 is the start page. The styles that a user can take are
    /// files SystemFiles/Styles/name.txt, a tile a line: x|y|Color|Size|styleIcon|FORM|styleString|Page|Fun|StyleApp.
    /// </summary>
    public partial class Styling
    {
        const int Cell = 125;

        static string CurrentStyle()
        {
            return UserParameter.CurrentUser == null ? "" : UserParameter.CurrentUser.UserTen ?? "";
        }

        /// <summary>Gives the user's style (the current user's) the tiles of the style file name.</summary>
        public static void ImportStyling(string name)
        {
            string file = Path.Combine("SystemFiles", "Styles", name + ".txt");
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split('|');
                if (f.Length < 10) continue;
                Replace(new object[] { CurrentStyle() }.Concat(f.Take(10).Select(v => v.Trim())).ToArray());
            }
        }

        /// <summary>Puts a tile in its cell of a style: the values of StyleId, x, y, Color, Size, styleIcon, FORM, styleString, Page, Fun, StyleApp.</summary>
        public static void Replace(params object[] values)
        {
            MySQLClass.cmd1.CommandText = "REPLACE INTO styling (StyleId, x, y, Color, Size, styleIcon, FORM, styleString, Page, Fun, StyleApp) VALUES (?StyleId, ?x, ?y, ?Color, ?Size, ?styleIcon, ?FORM, ?styleString, ?Page, ?Fun, ?StyleApp)";
            MySQLClass.cmd1.Parameters.Clear();
            string[] names = { "?StyleId", "?x", "?y", "?Color", "?Size", "?styleIcon", "?FORM", "?styleString", "?Page", "?Fun", "?StyleApp" };
            for (int i = 0; i < names.Length; i++) MySQLClass.cmd1.Parameters.AddWithValue(names[i], values[i]);
            MySQLClass.cmd1.ExecuteNonQuery();
        }

        /// <summary>
        /// Gives the user's style the style file name, chosen on the start page: its pages replace
        /// the user's pages; withChoosePage keeps the start page, else the start page goes and the
        /// choice is made (option Choose-Version N).
        /// </summary>
        public static void ImportStylingWithChoose(string name, bool withChoosePage)
        {
            MySQLClass.cmd1.CommandText = "DELETE FROM styling WHERE StyleId = ?style" + (withChoosePage ? " AND Page >= 0" : "");
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?style", CurrentStyle());
            MySQLClass.cmd1.ExecuteNonQuery();
            ImportStyling(name);
            if (!withChoosePage)
                SystemOptions.StoreOneOption("Choose-Version", "N");
        }

        public static bool isEmptyPanel(Panel PP)
        {
            return !PP.Controls.Cast<Control>().Any(c => c.Tag is Styling && ((Styling)c.Tag).FORM != "");
        }

        public static void removeTilesFrom(Panel PP)
        {
            foreach (Control c in PP.Controls.Cast<Control>().Where(c => c.Tag is Styling).ToList())
            {
                PP.Controls.Remove(c);
                c.Dispose();
            }
        }

        /// <summary>
        /// Puts the tiles of the grid's page on PP, centred; withEmpty also shows the empty cells
        /// (while the tiles are being arranged).
        /// </summary>
        public static void putIconsOnPanel(Panel PP, Styling[,] grid, bool withEmpty, int page, string app)
        {
            removeTilesFrom(PP);
            int left = Math.Max(0, (PP.Width - 7 * Cell) / 2), top = Math.Max(40, (PP.Height - 4 * Cell) / 2);
            for (int i = 1; i < grid.GetLength(0); i++)
                for (int j = 1; j < grid.GetLength(1); j++)
                {
                    Styling s = grid[i, j];
                    // The tile editor (P05) shows the free cells, those that no wide tile covers, to put a tile in.
                    bool editing = Welcome.Globals.GlobalVars.formEdit && Style.IconSelectForm.Editor != null;
                    if ((s == null || s.FORM == "") && Covered(grid, i, j)) continue;
                    if (s == null && editing) s = new Styling { StyleId = CurrentStyle(), x = i, y = j, Page = page };
                    if (s == null || (s.FORM == "" && !withEmpty && !editing) || s.Page != page || (s.StyleApp.ToString() != app && s.FORM != "")) continue;
                    int w = s.Size == "2" || s.Size == "4" ? 2 * Cell : Cell, h = s.Size == "4" ? 2 * Cell : Cell;
                    Panel tile = new Panel { Tag = s, Bounds = new Rectangle(left + (7 - s.x) * Cell - (w - Cell), top + (s.y - 1) * Cell, w - 5, h - 5) };
                    tile.BackColor = s.FORM == "" ? System.Drawing.Color.FromArgb(60, 255, 255, 255) : ControlsStyle.getColor(s.Color);
                    if (s.FORM != "")
                    {
                        PictureBox pic = new PictureBox { Image = s.getTileImg(), SizeMode = PictureBoxSizeMode.CenterImage, Dock = DockStyle.Fill, Cursor = Cursors.Hand };
                        Label caption = new Label { Text = Functions.getLangStr(s.styleString), Dock = DockStyle.Bottom, Height = 30, ForeColor = System.Drawing.Color.White,
                            Font = ControlsStyle.coconFont[5], TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand };
                        pic.Click += (o, e) => Click(s, PP);
                        caption.Click += (o, e) => Click(s, PP);
                        tile.Controls.Add(pic);
                        tile.Controls.Add(caption);
                    }
                    tile.Click += (o, e) => Click(s, PP);
                    PP.Controls.Add(tile);
                    tile.BringToFront();
                }
            PP.Controls["PImages"]?.BringToFront();
        }

        static void Click(Styling s, Panel PP)
        {
            if (Welcome.Globals.GlobalVars.formEdit && Style.IconSelectForm.Editor != null) Style.IconSelectForm.Editor.CellClick(s, PP);
            else s.openTile();
        }

        /// <summary>True when a tile of two cells' width or of four cells lies over the cell (i, j).</summary>
        static bool Covered(Styling[,] grid, int i, int j)
        {
            Func<int, int, string> size = (a, b) => a > 0 && b > 0 && grid[a, b] != null && grid[a, b].FORM != "" ? grid[a, b].Size : "";
            return size(i - 1, j) == "2" || size(i - 1, j) == "4" || size(i, j - 1) == "4" || size(i - 1, j - 1) == "4";
        }

        /// <summary>The tile's icon, or none when the icon file is missing.</summary>
        public Image getTileImg()
        {
            string file = Path.Combine("SystemFiles", "Win8", "White", styleIcon + ".png");
            if (!File.Exists(file)) return null;
            using (FileStream fs = File.OpenRead(file)) return new Bitmap(Image.FromStream(fs));
        }

        /// <summary>Opens the tile's screen in a new tab.</summary>
        public void openTile()
        {
            if (FORM != "") Welcome.StartForm.myHome.TabMethod("new", FORM, Functions.getLangStr(styleString));
        }
    }
}
