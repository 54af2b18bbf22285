namespace SelveLor.Welcome.Globals
{
    /// <summary>What one screen hands to another.</summary>
    public static class GlobalTransfer
    {
        /// <summary>The phone numbers chosen in the phone book for an SMS, one a line.</summary>
        public static string NumbersList = "";
    }
}
