namespace SelveLor.Global
{
    public static partial class Enums
    {
        /// <summary>The title (AccountTitle) that an account made for imported cheques takes.</summary>
        public enum AccountTitle
        {
            Checks
        }
    }
}
