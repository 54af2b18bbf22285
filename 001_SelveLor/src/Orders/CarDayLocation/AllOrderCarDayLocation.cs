using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Orders.CarDayLocation
{
    /// <summary>
    /// The orders given to the cars on a day (table ordercarlocation): every car's orders (or the chosen
    /// car's), filtered by customer, status and place, each with its car; "إزالة" takes the chosen
    /// order off its car.
    /// </summary>
    public class AllOrderCarDayLocation : OrderCarDayLocation
    {
        public AllOrderCarDayLocation() : base(Functions.getLangStr("AllOrderCarDayLocation"))
        {
            dgv.Visible = false;
            dgv_Car.Width = 850;
        }

        protected override void Buttons()
        {
            Button("btn_Remove", Functions.getLangStr("Remove"), Resources.DeleteIco, Remove);
            Button("btn_Back", Functions.getLangStr("Back"), Resources.FunBack, () => Welcome.StartForm.myHome.TabClose(false));
        }

        protected override void LoadOrders()
        {
            DataTable rows = Classes.Orders.OrderByAddress(lbl_AccId.Text, StatusId, lbl_PlaceId.Text, lbl_CarId.Text, Day);
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@Day", txt_Date.Value.Date);
            cmd.CommandText = "SELECT CAST(l.Id AS CHAR), IFNULL(r.ResourceString, '') FROM ordercarlocation AS l LEFT JOIN resources AS r ON r.ResourceId = l.ResId WHERE DATE(l.DayDate) = DATE(@Day);";
            DataTable cars = new DataTable();
            new MySqlDataAdapter(cmd).Fill(cars);
            DataColumn car = rows.Columns.Add(Functions.getLangStr("Car"));
            foreach (DataRow row in rows.Rows)
                foreach (DataRow c in cars.Rows)
                    if (c[0].ToString() == row[6].ToString()) row[car] = c[1];
            dgv_Car.DataSource = rows;
        }
    }
}
