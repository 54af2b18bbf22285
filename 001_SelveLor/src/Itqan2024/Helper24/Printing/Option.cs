/*
 * Holds one print option: its label, a selection flag, default and current values, optional
 * multi-select choices, its kind, a page priority and a visibility flag.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;



namespace SelveLor.Itqan2024.Helper24.Printing
{
    public class Option
    {
       public string DisplayName {  get; set; }
        /// <summary>
        /// New options start selected and shown.
        /// </summary>
        public bool Selected { get; set; } = true ;

        public object DefValue { get; set; } = null;
        public object Value { get; set; } = null;

        public List<object> MultiSelectOptions { get; set; } = null;

        public List<object> MultiValueSelected { get; set; } = null;

        public OptionType OptType {  get; set; } = OptionType.Bool;
        public int PagePrority { get; set; } = 0;
        public bool  ShowOption { get; set; } = true;



    }

    /// <summary>
    /// Bool is the only kind and is the default.
    /// </summary>
    public enum OptionType { Bool }
}
