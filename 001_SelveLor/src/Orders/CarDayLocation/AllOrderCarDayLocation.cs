using System.Data;
using System.Windows.Forms;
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
            DataTable cars = Table("SELECT CAST(l.Id AS CHAR), IFNULL(r.ResourceString, '') FROM ordercarlocation AS l LEFT JOIN resources AS r ON r.ResourceId = l.ResId WHERE DATE(l.DayDate) = DATE(@Day);",
                "@Day", txt_Date.Value.Date);
            DataColumn car = rows.Columns.Add(Functions.getLangStr("Car"));
            foreach (DataRow row in rows.Rows)
                foreach (DataRow c in cars.Rows)
                    if (c[0].ToString() == row[6].ToString()) row[car] = c[1];
            dgv_Car.DataSource = rows;
        }
    }
}
