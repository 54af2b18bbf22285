namespace SelveLor.Style
{
    /// <summary>The kind of a BeautifulDialog message; it sets the dialog's colour.</summary>
    public enum DialogType
    {
        Info,
        Success,
        Warning,
        Error
    }
}
