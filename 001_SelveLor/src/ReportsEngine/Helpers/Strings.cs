/*
 * Arabic texts for the validators: required and not-selected notices, a format template, and
 * display names for the input types.
 */
#region Using

using System;

#endregion
namespace SelveLor.ReportsEngine.Helpers
{
    public static class Strings
    {
        #region Fields

        public static string RequiredField = "حقل مطلوب";
        /// <summary>
        /// {0} takes a field name and {1} one of the type names below.
        /// </summary>
        public static string ErrorMassage = "البيانات في الحقل {0} يجب ان تكون {1} ";


        #region Text of Data Types

        public static string String = "نص";
        public static string Email = "إميل";
        public static string Integer = "عدد صحيح";
        public static string Double = "عدد عشري";

        #endregion Text of Data Types

        public static string ItemNotSelected = "الرجاء إختيار العنصر من القائمة";

        #endregion Fields

    } // End of Strings Static Class
}
