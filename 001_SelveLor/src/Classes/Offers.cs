using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// One line of an offer (table offers): the offer Id sells Quantity of ItemId in unit UnitId as
    /// part of a bundle priced Price, until OfferDate (no date: no end).
    /// </summary>
    public partial class Offers
    {
        public long Id { get; set; }
        public int DetId { get; set; }
        public string Name { get; set; }
        public DateTime? OfferDate { get; set; }
        public double Price { get; set; }
        public string ItemId { get; set; }
        public double Quantity { get; set; }
        public long UnitId { get; set; }

        private static string Active(bool activeOnly)
        {
            return activeOnly ? " AND (OfferDate IS NULL OR OfferDate >= NOW())" : "";
        }

        /// <summary>
        /// The id of an offer all of whose lines match the condition lines (SQL on itemid,
        /// Quantity and UnitId), 0 when there is none.
        /// </summary>
        public static long IsOffer(string lines, bool activeOnly = true, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = "SELECT Id FROM offers WHERE TRUE" + Active(activeOnly) + " GROUP BY Id HAVING SUM(" + lines + ") = COUNT(*) ORDER BY Id LIMIT 1;";
            object id = cmd.ExecuteScalar();
            return id == null || id == DBNull.Value ? 0 : Convert.ToInt64(id);
        }

        public static List<Offers> AllOffers(string id, bool activeOnly = true, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@Id", id ?? "");
            cmd.CommandText = "SELECT Id,DetId,Name,OfferDate,Price,ItemId,Quantity,UnitId FROM offers WHERE Id = @Id" + Active(activeOnly) + " ORDER BY DetId;";
            List<Offers> list = new List<Offers>();
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                    list.Add(new Offers
                    {
                        Id = reader.GetValue<long>(0),
                        DetId = reader.GetValue<int>(1),
                        Name = reader.GetValue<string>(2),
                        OfferDate = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                        Price = reader.GetValue<double>(4),
                        ItemId = reader.GetValue<string>(5),
                        Quantity = reader.GetValue<double>(6),
                        UnitId = reader.GetValue<long>(7)
                    });
            }
            return list;
        }
    }
}
