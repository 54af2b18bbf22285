/*
 * Reads every running offer line from the offers table into Offers objects, asynchronously, on a
 * command that the caller passes in and owns; an offer spans several rows, which DetId tells
 * apart.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// The member that the service 003_ClientHttpServer calls.
    /// </summary>
    public partial class Offers
    {
        /// <summary>
        /// The lines of every offer still running, for the service's answer to an Android app (AND_IMPORT).
        /// </summary>
        public static async Task<List<Offers>> AllOffersAsyncHttpRes(MySqlCommand cmd)
        {
            cmd.Parameters.Clear();
            // The text from Active(true) is appended right after WHERE TRUE, so it must be empty
            // or start with a conjunction. Sorting by Id and then DetId keeps each offer's lines
            // together and in order.
            cmd.CommandText = "SELECT Id,DetId,Name,OfferDate,Price,ItemId,Quantity,UnitId FROM offers WHERE TRUE" + Active(true) + " ORDER BY Id,DetId;";
            List<Offers> list = new List<Offers>();
            using (DbDataReader reader = await cmd.ExecuteReaderAsync())
            {
                // A NULL OfferDate is kept as null rather than read as a date.
                while (await reader.ReadAsync())
                    list.Add(new Offers
                    {
                        Id = reader.GetValue<long>(0),
                        DetId = reader.GetValue<int>(1),
                        Name = reader.GetValue<string>(2),
                        OfferDate = reader.IsDBNull(3) ? (System.DateTime?)null : reader.GetDateTime(3),
                        Price = reader.GetValue<double>(4),
                        ItemId = reader.GetValue<string>(5),
                        Quantity = reader.GetValue<double>(6),
                        UnitId = reader.GetValue<long>(7)
                    });
            }
            // When no row matches, the result is an empty list, never null.
            return list;
        }
    }
}
