namespace QuaviNia.XTime.CreditCard.Enum
{
    /// <summary>
    /// Status of a member's card.
    /// </summary>
    public enum UserCardStatus
    {
        Shelve,
        Normal,
        Expired
    }
}
