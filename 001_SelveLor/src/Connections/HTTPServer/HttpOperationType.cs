namespace ClientHttpServer.Classes
{
    /// <summary>
    /// What an HttpHolder message asks or answers: the service registers (REG), is refused (UNREG), runs a query
    /// (SELECT, INSERT, UPDATE, DELETE), takes an Android app's data (AND_EXPORT) or gives it its data
    /// (AND_IMPORT), and answers with RESPONSE or ERROR.
    /// </summary>
    public enum HttpOperationType
    {
        REG,
        UNREG,
        RESPONSE,
        ERROR,
        SELECT,
        INSERT,
        UPDATE,
        DELETE,
        AND_EXPORT,
        AND_IMPORT
    }
}
