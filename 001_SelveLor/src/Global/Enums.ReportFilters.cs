namespace SelveLor.Global
{
    public static partial class Enums
    {
        /// <summary>The title (AccountTitle) that an account made for imported cheques takes.</summary>
        public enum AccountTitle
        {
            Checks
        }

        /// <summary>The kinds of text that a box of the reports' filters takes (CustomTextBox checks them).</summary>
        public enum TextBoxType
        {
            None,
            String,
            Integer,
            Email,
            Double
        }

        /// <summary>What a list of the reports' filters chooses.</summary>
        public enum ComboBoxType
        {
            Comparison
        }

        /// <summary>The data types of a report's parameters.</summary>
        public enum ReportParameterDataType
        {
            String
        }

        /// <summary>The border styles of a report's cells.</summary>
        public enum BorderStyles
        {
            None
        }
    }
}
