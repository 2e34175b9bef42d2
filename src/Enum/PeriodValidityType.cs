namespace QuaviNia.XTime.CreditCard.Enum
{
    /// <summary>
    /// Unit of a card type's validity period.
    /// </summary>
    public enum PeriodValidityType
    {
        Day,
        Month,
        Year,
        Hour,
        Minute,
        Second,
        WholeWeek
    }
}
