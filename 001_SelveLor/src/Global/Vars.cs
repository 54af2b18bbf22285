/*
 * Holds process-wide settings as mutable static members shared by all callers, with no locking.
 * The four file-path properties join the folder returned by Functions.getSharedFolder with a fixed
 * file name each time they are read, while the remaining fields keep defaults until something
 * assigns them.
 */
using System.Collections.Generic;
using System.IO;


namespace SelveLor.Global
{
    public static partial class Vars
    {
        /// <summary>
        /// Each path is rebuilt on every read, so it follows any change in the shared folder.
        /// </summary>
        public static string DBSFile
        {
            get
            {
                return Path.Combine(Functions.getSharedFolder(), "DBS");
            }
        }
        public static string AppPathFile
        {
            get
            {
                return Path.Combine(Functions.getSharedFolder(), "AppPath");
            }
        }
        public static string JalmetroMysqlFile
        {
            get
            {
                return Path.Combine(Functions.getSharedFolder(), "JalmetroMysql");
            }
        }
        public static string BackUpPathesFile
        {
            get
            {
                return Path.Combine(Functions.getSharedFolder(), "BackUpPathes");
            }
        }
        /// <summary>
        /// Starts empty, so any code that reads it before it is assigned gets an empty string
        /// rather than null.
        /// </summary>
        public static string MacAddress = "";
        public static long TotalRecords = 0;
        public static bool PORTSSTATUS = true;
        /// <summary>
        /// Uses forward slashes and no drive letter, unlike DBPath2 below, which is an absolute
        /// path on drive D.
        /// </summary>
        public static string DBPath = @"UserFiles/MYSQL/";
        public static string DBPath2 = @"D:\MYSQL\";
        public static string WebServerIP = "https://webserver.example";

        /// <summary>
        /// Starts empty, so indexing it with a key before it is filled throws KeyNotFoundException;
        /// TryGetValue avoids that.
        /// </summary>
        public static Dictionary<string, string> DicDefLang = new Dictionary<string, string>();
        public static bool ForceDisplayApp = false;
        public static string adminuser = "sysadmin";
        public static string adminpass = "<ADMIN_PASSWORD>";
        /// <summary>
        /// Stays zero until set; every file-server connection in FunctionsClass uses this port.
        /// </summary>
        public static int UPLOADPORT = 0;
        /// <summary>
        /// Kept as text, unlike UPLOADPORT, and empty until set.
        /// </summary>
        public static string HTTPPORT = "";
        public static bool allowChangeStyle = true;
        public static bool addPriceToPriceList = true;

        #region MULTI-BARCODE
        public static bool BarcodeVisible = false;
        public static string DateTimeLang = "Ar";
        #endregion

        #region OPTIONS
        public static string OrderShoesType = "";
        public static bool AccountMoneySerial = true;
        public static bool SaveQueries = false;
        /// <summary>
        /// Held as a string, so callers must parse it before using it as a number of decimal
        /// places.
        /// </summary>
        public static string CurrencyAccuracy = "3";
        public static bool Invoice_Zero = false;
        public static bool Advance_Search = false;
        /// <summary>
        /// Held as the text "0" rather than a number, so callers compare or parse it as a string.
        /// </summary>
        public static string Item_Invoice_Options = "0";
        public static bool Change_Lang = false;
        public static bool Shoes_Muti_Barcode = false;
        public static bool DisplayApp = false;
        public static bool ITQAN2024 = false;
        #endregion

        public static string DirPrefix = "";
    }
}
