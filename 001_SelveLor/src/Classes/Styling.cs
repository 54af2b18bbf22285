using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Global;

namespace SelveLor.Classes
{
    /// <summary>
    /// One tile of a home-screen style (table styling): the style StyleId (a user's UserTen) shows
    /// on page Page, at column x and row y, the screen FORM with its text, icon and colour.
    /// </summary>
    public partial class Styling
    {
        public string StyleId { get; set; }
        public int x { get; set; }
        public int y { get; set; }
        public int Color { get; set; }
        public string Size { get; set; }
        public string styleIcon { get; set; }
        public string FORM { get; set; }
        public string styleString { get; set; }
        public int Page { get; set; }
        public string Fun { get; set; }
        public int StyleApp { get; set; }

        public Styling()
        {
            StyleId = styleIcon = FORM = styleString = Fun = "";
            Size = "1";
        }

        /// <summary>
        /// True when any style has a tile that opens the screen form.
        /// </summary>
        public static bool containsForm(string form, MySqlCommand cmd = null)
        {
            return Functions.GetVal("COUNT(*)", "styling", "FORM", form, cmd) != "0";
        }

        /// <summary>
        /// True when the style of the current user has a tile of the screen form in the
        /// application styleApp.
        /// </summary>
        public static bool ISFormInUserStyle(string form, int styleApp = 0, MySqlCommand cmd = null)
        {
            if (UserParameter.CurrentUser == null) return false;
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@StyleId", UserParameter.CurrentUser.UserTen ?? "");
            cmd.Parameters.AddWithValue("@FORM", form ?? "");
            cmd.Parameters.AddWithValue("@StyleApp", styleApp);
            cmd.CommandText = "SELECT COUNT(*) FROM styling WHERE StyleId = @StyleId AND FORM = @FORM AND IFNULL(StyleApp, 0) = @StyleApp;";
            return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
        }

        public static int getPagesCount(string styleId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@StyleId", styleId ?? "");
            MySQLClass.cmd1.CommandText = "SELECT COUNT(DISTINCT Page) FROM styling WHERE StyleId = @StyleId;";
            return Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar());
        }

        /// <summary>
        /// The tiles of the style, one 8 x 5 grid (columns x rows) a page.
        /// </summary>
        public static List<Styling[,]> getAllPages(string styleId)
        {
            Dictionary<int, Styling[,]> pages = new Dictionary<int, Styling[,]>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@StyleId", styleId ?? "");
            MySQLClass.cmd1.CommandText = "SELECT StyleId,x,y,Color,Size,styleIcon,FORM,styleString,Page,Fun,StyleApp FROM styling WHERE StyleId = @StyleId ORDER BY Page;";
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
            {
                while (reader.Read())
                {
                    Styling tile = new Styling
                    {
                        StyleId = reader.GetValue<string>(0),
                        x = reader.GetValue<int>(1),
                        y = reader.GetValue<int>(2),
                        Color = reader.GetValue<int>(3),
                        Size = reader.GetValue<string>(4),
                        styleIcon = reader.GetValue<string>(5),
                        FORM = reader.GetValue<string>(6),
                        styleString = reader.GetValue<string>(7),
                        Page = reader.GetValue<int>(8),
                        Fun = reader.GetValue<string>(9),
                        StyleApp = reader.GetValue<int>(10)
                    };
                    if (tile.x < 0 || tile.x >= 8 || tile.y < 0 || tile.y >= 5) continue;
                    if (!pages.ContainsKey(tile.Page)) pages[tile.Page] = new Styling[8, 5];
                    pages[tile.Page][tile.x, tile.y] = tile;
                }
            }
            return new List<Styling[,]>(pages.Values);
        }
    }
}
