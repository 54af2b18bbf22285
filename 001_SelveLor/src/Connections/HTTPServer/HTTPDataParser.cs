/*
 * Serves both directions of an HTTP exchange carried in an HttpHolder. ParseCommingData takes
 * incoming JSON and, when the main window exists, passes it to DisplayCommingData.Keep, recording
 * the outcome in the static isopened flag. PrepareOutcomeData opens its own temporary connection
 * and gathers lookup lists through PrepareOtherProperty on one command. It then writes the JSON
 * reply, or the error text, back into the same holder.
 */
using ClientHttpServer.Classes;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Connections.ItqanServer;
using SelveLor.Global;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace ClientHttpServer.Classes
{
    class HTTPDataParser
    {
        /// <summary>
        /// Shared by all calls: reset to false at the start of each parse and then set from the
        /// result of DisplayCommingData.Keep.
        /// </summary>
        static bool isopened;

        public HTTPDataParser()
        {
        }

        public static async Task<bool> ParseCommingData(HttpHolder holder)
        {
            try
            {
                isopened = false;
                string UserId = holder.UserId.ToString();


                System.Collections.Generic.List<Action> hold_actions = new System.Collections.Generic.List<Action>();
                // A body that is not valid JSON for ClassesHolder throws here, so the method
                // returns false before anything is kept.
                ClassesHolder classesholder = JsonConvert.DeserializeObject<ClassesHolder>(holder.Data);
                // In the program (its main window open) the data is kept and shown to the user.
                if (SelveLor.Welcome.StartForm.myHome != null)
                    hold_actions.Add(() => isopened = DisplayCommingData.Keep(UserId, holder.Data));
                for (int i = 0; i < hold_actions.Count; i++)
                {
                    hold_actions[i]();
                }
                // Covers both the closed main window and a false result from Keep.
                // GlobalVars.Message is set to "N", yet the method still returns true.
                if (!isopened)
                {
                    GlobalVars.Message = "N";
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// On success holder.Data receives the serialized ClassesHolder, the type becomes RESPONSE
        /// and the result is true. On any failure holder.Data carries the exception message, the
        /// type becomes ERROR and the result is false.
        /// </summary>
        internal static async Task<bool> PrepareOutcomeData(HttpHolder holder, string UserId, string ProfileId)
        {
            MySqlConnection outCon = null;
            try
            {
                outCon = await MySQLClass.GetTempConnectionAsync();
                if (outCon == null)
                    throw new Exception("Cannot Open Connection DB");

                MySqlCommand cmd1 = outCon.CreateCommand();

                var allowedBranch = Privileges.retreivePrivilege("Transfer-To-Other-Store",
                 Functions.GetVal("thecategoryid", "users", "userid", UserId, cmd1), cmd1).PrivilegeVal;
                if (!allowedBranch.Equals("T"))
                {
                    var userBranch = Functions.GetVal("defstore", "users", "userid", UserId, cmd1);
                }
                // A user id of "0" or blank falls back to the currently logged-in user.
                if (UserId.Equals("0") || string.IsNullOrWhiteSpace(UserId))
                    UserId = UserParameter.CurrentUser.UserId.ToString();
                ClassesHolder clsshold = new ClassesHolder();
                await PrepareOtherProperty(clsshold, holder, ProfileId, UserId, cmd1);

                // Dates are written as year-month-day hours:minutes:seconds on a 24-hour clock,
                // whatever the machine's culture.
                IsoDateTimeConverter dateFormat = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss", Culture = CultureInfo.InvariantCulture };

                holder.Data = JsonConvert.SerializeObject(clsshold, new JsonConverter[] { dateFormat });
                holder.HttpOperationType = HttpOperationType.RESPONSE;

            }
            catch (Exception ex)
            {
                holder.Data = ex.Message;
                holder.HttpOperationType = HttpOperationType.ERROR;
                return false;
            }
            finally
            {
                // Runs after both success and failure, so the temporary connection is always
                // closed.
                if (outCon != null)
                {
                    await outCon.CloseAsync();
                }
            }
            return true;
        }

        /// <summary>
        /// Fills the holder in sequence on one command, so each export must finish with its reader
        /// before the next call uses the command. Users, resources, stores and account types are
        /// always included. System options are added only when a profile id is given and the
        /// operation type name does not start with "CSHARP". The discount, privilege, category,
        /// offer and item-type lists are added only when that name starts with "AND".
        /// </summary>
        private static async Task PrepareOtherProperty(ClassesHolder clsshold, HttpHolder holder, string profid, string UserId, MySqlCommand cmd1)
        {
            clsshold.listUsers = await Users.ExportUsers(false, cmd1);
            if (!string.IsNullOrWhiteSpace(profid))
            {
                if (!holder.HttpOperationType.ToString().StartsWith("CSHARP"))
                    clsshold.listAndroidSystemOption = await AndroidSystemOptions.ExportAndroidSysOptions(profid, cmd1);
            }

            clsshold.listResources = await Resources.AllResourcesAsync("", false, cmd1);

            clsshold.listStores = await Stores.AllStoresAsync(cmd1);

            clsshold.listAccountTypes = await AccountTypes.AllAccountTypeAsync("", cmd1);
            if (holder.HttpOperationType.ToString().StartsWith("AND"))
            {


                string catid = Functions.GetVal("thecategoryId", "users", "userid", UserId.ToString(), cmd1);

                clsshold.listDiscounts = await Discounts.AllDiscountsAsync(false, cmd1);
                clsshold.listPrivilegesCategories = await PrivilegesCategories.AllPrivCatListAsync(cmd1);
                clsshold.listPrivileges = await Privileges.AllPrivilegesAsync(catid, cmd1);
                clsshold.listCategoryAccount = await Category_Account.AllCategoryAsync(cmd1);
                clsshold.listOffers = await Offers.AllOffersAsyncHttpRes(cmd1);
                clsshold.listItemsType24 = await ItemsTypes24.AllItemsTypeAsync(false, cmd1);

            }
            if (!string.IsNullOrWhiteSpace(profid))
            {
                clsshold.ProfileId = profid;
            }
        }
    }

}
