/*
 * Static state shared by every TouchOrder instance, which outlives any single form: string-keyed
 * quantity and item-group maps, a single weight-reader reference, and one label and one text box.
 */
using System.Collections.Generic;
using System.Data.Odbc;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;

namespace SelveLor.Orders
{
    public partial class TouchOrder : Form
    {
        public static Dictionary<string, double> DicItemQnt = new Dictionary<string, double>();
        public static Dictionary<string, List<Classes.Items>> DicItemGroup = new Dictionary<string, List<Classes.Items>>();
        private static TouchOrderWeightReader formreader = null;
        public static Label PNewS = null;
        public static TextBox Ptxtbox = null;
    }
}
