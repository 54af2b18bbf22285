using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Global
{
    /// <summary>
    /// Shared helpers of the whole program. Other folders add the members that only they call in
    /// their own pieces (Functions.Startup.cs, Functions.OrderScreens.cs, ...).
    /// </summary>
    public static partial class Functions
    {
        #region LANGUAGE
        /// <summary>
        /// The word of the key in the loaded language (Words.fillLangTable), or in the language
        /// langid ("ar", "en", "he") once its table is loaded; the key itself when it has none.
        /// </summary>
        public static string getLangStr(string key, string langid = "")
        {
            if (key == null) return "";
            Dictionary<string, string> table = null;
            switch (langid ?? "")
            {
                case "ar": table = GlobalVars.langTableAr; break;
                case "en": table = GlobalVars.langTableEng; break;
                case "he": table = GlobalVars.langTableHe; break;
            }
            if (table != null && table.TryGetValue(key, out string word) && !string.IsNullOrEmpty(word))
                return word;
            return GlobalVars.langTable[key] as string ?? key;
        }

        public static bool IsHebrew(string text)
        {
            return !string.IsNullOrEmpty(text) && text.Any(c => c >= '\u0590' && c <= '\u05FF');
        }

        private static readonly string[] ArabicDays = { "الأحد", "الاثنين", "الثلاثاء", "الأربعاء", "الخميس", "الجمعة", "السبت" };

        /// <summary>
        /// The Arabic name of a day: by its index (0 = Sunday, as DayOfWeek) when dayIndex is 0 to
        /// 6, else by its English name; any other name comes back as it is.
        /// </summary>
        public static string GetArabicName(string dayName, int dayIndex = 10)
        {
            if (dayIndex >= 0 && dayIndex < ArabicDays.Length) return ArabicDays[dayIndex];
            if (Enum.TryParse(dayName, true, out DayOfWeek day)) return ArabicDays[(int)day];
            return dayName;
        }
        #endregion

        #region DATABASE VALUES
        /// <summary>
        /// The first value of col in table where keyCol equals keyVal (no condition when keyCol is
        /// empty); "" when there is no row or the value is null.
        /// </summary>
        public static string GetVal(string col, string table, string keyCol = "", string keyVal = "", MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = "SELECT " + col + " FROM " + table;
            if (!string.IsNullOrWhiteSpace(keyCol))
            {
                cmd.CommandText += " WHERE " + keyCol + " = @keyVal";
                cmd.Parameters.AddWithValue("@keyVal", keyVal ?? "");
            }
            cmd.CommandText += " LIMIT 1;";
            return Scalar(cmd);
        }

        /// <summary>
        /// The first value of col in table under the condition where (given as SQL, a closing ';'
        /// allowed); limitOne takes only the first row of the select. Several columns come as one
        /// text, their values joined by '|'.
        /// </summary>
        public static string GetVal1(MySqlCommand cmd, string col, string table, string where = "", bool limitOne = false)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = "SELECT " + col + " FROM " + table + (string.IsNullOrWhiteSpace(where) ? "" : " WHERE " + where.TrimEnd(' ', ';')) + (limitOne ? " LIMIT 1;" : ";");
            using (MySqlDataReader reader = cmd.ExecuteReader())
                return !reader.Read() ? "" : string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? "" : Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture)));
        }

        public static string GetVal2(string col, string table, string where, MySqlCommand cmd = null)
        {
            return GetVal1(cmd ?? MySQLClass.cmd1, col, table, where, true);
        }

        /// <summary>
        /// As GetVal2, on the third connection, for callers that read while cmd1 is busy.
        /// </summary>
        public static string GetVal3(string col, string table, string where)
        {
            return GetVal1(MySQLClass.cmd3, col, table, where, true);
        }

        private static string Scalar(MySqlCommand cmd)
        {
            object val = cmd.ExecuteScalar();
            return val == null || val == DBNull.Value ? "" : Convert.ToString(val, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets col to the SQL expression val (a quoted text or a number) in the rows of table
        /// under the condition where.
        /// </summary>
        public static void setval(string col, string val, string table, string where, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = "UPDATE " + table + " SET " + col + " = " + val + " WHERE " + where + ";";
            cmd.ExecuteNonQuery();
            if (Vars.SaveQueries) SaveLogQueries(cmd.CommandText);
        }

        /// <summary>
        /// Sets col to the value val in the rows of table under the condition where.
        /// </summary>
        public static void setval(MySqlCommand cmd, string col, string val, string table, string where)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = "UPDATE " + table + " SET " + col + " = @val WHERE " + where + ";";
            cmd.Parameters.AddWithValue("@val", val ?? "");
            cmd.ExecuteNonQuery();
            if (Vars.SaveQueries) SaveLogQueries(cmd.CommandText, cmd.Parameters);
        }

        /// <summary>
        /// Sets col to val in the row of table whose keyCol is keyVal; saveLog writes the query to
        /// the query log when that option is on.
        /// </summary>
        public static void setval(MySqlCommand cmd, string col, string val, string table, string keyCol, string keyVal, bool saveLog)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = "UPDATE " + table + " SET " + col + " = @val WHERE " + keyCol + " = @keyVal;";
            cmd.Parameters.AddWithValue("@val", val ?? "");
            cmd.Parameters.AddWithValue("@keyVal", keyVal ?? "");
            cmd.ExecuteNonQuery();
            if (saveLog && Vars.SaveQueries) SaveLogQueries(cmd.CommandText, cmd.Parameters);
        }

        /// <summary>
        /// Runs "UPDATE table SET sets WHERE where", sets and where given as SQL.
        /// </summary>
        public static void setvalmultiple(MySqlCommand cmd, string sets, string table, string where)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = "UPDATE " + table + " SET " + sets + " WHERE " + where + ";";
            cmd.ExecuteNonQuery();
            if (Vars.SaveQueries) SaveLogQueries(cmd.CommandText);
        }

        #endregion

        #region LOGS
        /// <summary>
        /// Appends the query and its parameters to the day's query log (UserFiles\Logs).
        /// </summary>
        public static void SaveLogQueries(string query, MySqlParameterCollection parameters = null)
        {
            string pars = parameters == null ? "" : string.Join(", ", parameters.Cast<MySqlParameter>().Select(p => p.ParameterName + "=" + p.Value));
            AppendLog("Queries", query + (pars == "" ? "" : " [" + pars + "]"));
        }

        /// <summary>
        /// Appends one stage of the login and start sequence to the day's login log.
        /// </summary>
        public static void LogLogin(string stage, string text)
        {
            AppendLog("Login", stage + text);
        }

        public static void AppendLog(string name, string text)
        {
            try
            {
                Directory.CreateDirectory(Path.Combine("UserFiles", "Logs"));
                File.AppendAllText(Path.Combine("UserFiles", "Logs", name + " " + DateTime.Now.ToString(GlobalVars.DateOnlyFormat) + ".txt"),
                    DateTime.Now.ToString(GlobalVars.DateTimeFormat) + " " + text + Environment.NewLine);
            }
            catch { }
        }
        #endregion

        #region OBJECTS
        /// <summary>
        /// The name of the property or field that the expression reads, e.g. () => a.AccountId gives
        /// "AccountId".
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T>> expression)
        {
            Expression body = expression.Body;
            if (body is UnaryExpression unary) body = unary.Operand;
            return ((MemberExpression)body).Member.Name;
        }

        /// <summary>
        /// A deep copy of a [Serializable] object (null stays null).
        /// </summary>
        public static T CopyObject<T>(T obj)
        {
            if (obj == null) return default(T);
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, obj);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        public static class UtilTryParse
        {
            public static bool DoubleTryParse(string text)
            {
                return double.TryParse(text, out _);
            }
        }
        #endregion

        #region USERS
        /// <summary>
        /// User 1 is the administrator, with full access.
        /// </summary>
        public static bool IsAdmin()
        {
            return UserParameter.CurrentUser != null && UserParameter.CurrentUser.UserId == 1;
        }

        /// <summary>
        /// "" when the current user may work on the account, else the message to show: the user's
        /// privilege on the account (category_account) is one of the refused levels, given as
        /// ",0,1,".
        /// </summary>
        public static string UserPrivilege(string accountId, string refusedLevels, string langid)
        {
            if (UserParameter.CurrentUser == null || IsAdmin()) return "";
            if (Category_Account.AccUserPriv == null) Category_Account.PrepareCat_User_Acc_Privilege();
            if (Category_Account.AccUserPriv.TryGetValue(UserParameter.CurrentUser.UserId + "_" + accountId, out string level)
                && refusedLevels.Contains("," + level + ","))
                return "ليس لديك صلاحية على هذا الحساب";
            return "";
        }
        #endregion

        #region SCREENS
        /// <summary>
        /// Opens the 2024 screen of a document in a tab (op as MainForm.TabMethod takes it): its
        /// name tells MainForm the kind (Invoices, Orders, ArchiveOrders) and the side (Buy or
        /// Sell, Return), then come the id to load (empty: a new document) and extra.
        /// </summary>
        public static void OpenInvoice(string id, Itqan2024.Global24.FormType formType, Itqan2024.Global24.OpType opType, string extra = "", string op = "new")
        {
            string name = (formType == Itqan2024.Global24.FormType.ArchiveOrder ? "ArchiveOrders" : formType == Itqan2024.Global24.FormType.Order ? "Orders" : "Invoices")
                + (opType == Itqan2024.Global24.OpType.Buy || opType == Itqan2024.Global24.OpType.ReturnBuy ? "Buy" : "Sell")
                + (opType == Itqan2024.Global24.OpType.ReturnBuy || opType == Itqan2024.Global24.OpType.ReturnSell ? "Return" : "") + "2024";
            Welcome.StartForm.myHome.TabMethod(op, name + "|" + id + "|" + extra, getLangStr(name));
        }
        #endregion

        #region FILES AND WEB
        /// <summary>
        /// The folder that the program shares with its helper programs on this machine.
        /// </summary>
        public static string getSharedFolder()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SelveLor");
            try { Directory.CreateDirectory(dir); } catch { }
            return dir;
        }

        public static string SendAndReceiveGET(string url)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                return client.DownloadString(url);
        }

        /// <summary>
        /// Posts data to url with the content type "application/" + type ("json",
        /// "x-www-form-urlencoded") and returns the answer.
        /// </summary>
        public static string SendAndReceivePOST(string data, string url, string type)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/" + type;
                return client.UploadString(url, data ?? "");
            }
        }

        public static Image ResizeImage(Image image, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.DrawImage(image, 0, 0, width, height);
            return bitmap;
        }
        #endregion
    }
}
