namespace SelveLor.Style
{
    /// <summary>The look of an A_Searcher's result list; Stander (0) is the plain list.</summary>
    public static class A_SearcherStyle
    {
        public const int Stander = 0;
    }
}
