namespace SelveLor.Accountings
{
    /// <summary>
    /// What a cheque's reference (money id times 10 plus this) points to: 2 is a third-party
    /// cheque passed on by a payment (Money.Insert gives such cheques MoneyId * 10 + 2).
    /// </summary>
    public enum AccNoderefTypes
    {
        Peric = 2
    }
}
