namespace SelveLor.Global
{
    /// <summary>The kinds of tab that MainForm.TabPage_Add opens (the tab's name).</summary>
    public enum TabsName
    {
        Help
    }
}
