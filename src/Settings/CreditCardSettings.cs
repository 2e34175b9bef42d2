/*
 * Holds the module's setting group name as a constant.
 */
namespace QuaviNia.XTime.CreditCard.Settings;

public static class CreditCardSettings
{
    public const string GroupName = "CreditCard";
}
