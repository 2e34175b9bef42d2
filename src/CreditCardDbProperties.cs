/*
 * Names the connection string, table prefix and schema for the module's data mapping; DbSchema
 * starts null.
 */
namespace QuaviNia.XTime.CreditCard;

public static class CreditCardDbProperties
{
    public const string ConnectionStringName = "CreditCard";

    public static string DbTablePrefix { get; set; } = "CreditCard";

    public static string DbSchema { get; set; } = null;
}
