/*
 * Holds one row of the moneyrent table, the rent amounts, damage, discount, total before VAT, VAT
 * and the linked car rent, and moves it to and from the database through the shared command
 * Classes.Database.MySQLClass.cmd1. The write methods overwrite that command's text and turn a
 * MySqlException into false. RetrieveMoneyRent loads by CarRentId, while update and delete address
 * the row by ID, so one of insert or RetrieveMoneyRent has to fill ID first. With ID still 0,
 * update and delete target the row whose ID is 0.
 */
using MySql.Data.MySqlClient;
using System;
using System.Globalization;

namespace SelveLor.Classes
{
    class MoneyRent
    {
        public long ID { get; set; }
        public double InsteadOfRenting { get; set; }
        public double InsteadKM { get; set; }
        public double Damage { get; set; }
        public double Discount { get; set; }
        public double TotBeforeVat { get; set; }
        public double Vat { get; set; }
        /// <summary>
        /// Links the row to a car rent; RetrieveMoneyRent selects on this column, not on ID.
        /// </summary>
        public long CarRentId { get; set; }

        public MoneyRent()
        {
            this.InsteadOfRenting = this.InsteadKM = Damage = this.Discount = this.TotBeforeVat = Vat = 0;
        }
        public bool insert()
        {
            try
            {
                // Doubles go through ToString() with the invariant culture, so the literal put
                // into the SQL uses a dot decimal separator whatever the current culture is.
                Classes.Database.MySQLClass.cmd1.CommandText = " INSERT INTO moneyrent (InsteadOfRenting,InsteadKM,Damage,Discount,TotBeforeVat,Vat,CarRentId) VALUES ('" + this.InsteadOfRenting.ToString(CultureInfo.InvariantCulture) + "', '" + this.InsteadKM.ToString(CultureInfo.InvariantCulture) + "', '" + this.Damage.ToString(CultureInfo.InvariantCulture) + "', '" + this.Discount.ToString(CultureInfo.InvariantCulture) + "', '" + this.TotBeforeVat.ToString(CultureInfo.InvariantCulture) + "', '" + this.Vat.ToString(CultureInfo.InvariantCulture) + "', '" + this.CarRentId.ToString() + "');";
                // SELECT LAST_INSERT_ID() in the same batch is the only statement that returns a
                // result, so ExecuteScalar yields the id that this INSERT generated on the same
                // connection.
                Classes.Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                this.ID = Convert.ToInt64(Classes.Database.MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
        public bool update()
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = " UPDATE moneyrent SET " +
                    " InsteadOfRenting = '" + this.InsteadOfRenting.ToString(CultureInfo.InvariantCulture) + "', " +
                    " InsteadKM = '" + this.InsteadKM.ToString(CultureInfo.InvariantCulture) + "', " +
                    " Damage = '" + this.Damage.ToString(CultureInfo.InvariantCulture) + "', " +
                    " Discount = '" + this.Discount.ToString(CultureInfo.InvariantCulture) + "', " +
                    " TotBeforeVat = '" + this.TotBeforeVat.ToString(CultureInfo.InvariantCulture) + "', " +
                    " Vat = '" + this.Vat.ToString(CultureInfo.InvariantCulture) + "', " +
                    " CarRentId = '" + this.CarRentId.ToString() + "' " +
                    " WHERE ID = '" + ID.ToString() + "';";

                // True only means MySQL raised no error; an ID that matches no row still returns
                // true.
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
        public bool delete()
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "DELETE FROM moneyrent WHERE ID = '" + ID.ToString() + "';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
        public void RetrieveMoneyRent(string IDString)
        {
            Classes.Database.MySQLClass.cmd1.CommandText = "SELECT * FROM moneyrent WHERE CarRentId = ?carRentId;";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("carRentId", IDString);
            // ExecuteReader sits outside the try, so a failure to run the query reaches the
            // caller, while a failure during reading is swallowed and may leave only the earlier
            // properties updated.
            MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            try
            {
                // Only the first matching row is read; with none, every property keeps its
                // previous value.
                if (Reader.Read())
                {
                    // Columns are taken by position, so this depends on the table order: ID, the
                    // six amounts, then CarRentId.
                    this.ID = Reader.GetInt64(0);
                    this.InsteadOfRenting = Reader.GetDouble(1);
                    this.InsteadKM = Reader.GetDouble(2);
                    this.Damage = Reader.GetDouble(3);
                    this.Discount = Reader.GetDouble(4);
                    this.TotBeforeVat = Reader.GetDouble(5);
                    this.Vat = Reader.GetDouble(6);
                    this.CarRentId = Reader.GetInt64(7);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // Closing in finally frees cmd1's connection, which holds one open reader at a
                // time, for the next command.
                Reader.Close();
            }
        }
    }
}
