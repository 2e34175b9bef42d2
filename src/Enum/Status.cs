namespace QuaviNia.XTime.Enum
{
    /// <summary>
    /// Status of a card type.
    /// </summary>
    public enum Status
    {
        Shelve,
        Normal
    }
}
