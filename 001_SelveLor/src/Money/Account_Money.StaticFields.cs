/*
 * Static fields shared by every Account_Money form: two type labels, the selected account's id and
 * name, and a current type.
 */
using System;
using System.Windows.Forms;
using static System.Windows.Forms.ListViewItem;

#pragma warning disable S1450,S1066,S2737,S3776,S6961,S6966,S6970,S6960,S3358 // Controls/legacy: field needed across methods, merged ifs, async void events, one statement per line

namespace SelveLor.Money {
    public partial class Account_Money : Form {
        public static string _Type0 = "حساب فرعي";
        public static string _Type1 = "شيكات فرعي";
        public static string accountId = "";
        public static string accountName = "";
        /// <summary>
        /// Copies _Type0's value once at type load, so later changes to _Type0 leave Type
        /// unchanged.
        /// </summary>
        public static string Type = _Type0;
        public static string AccIds = "";
        static string Dakheldate = "";
        static string[] spliter = null;
    }
}
