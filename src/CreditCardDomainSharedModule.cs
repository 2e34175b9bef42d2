using Volo.Abp.Modularity;

namespace QuaviNia.XTime.CreditCard;

/// <summary>
/// The module of what this module shares with others; CreditCardDomainModule depends on it.
/// </summary>
public class CreditCardDomainSharedModule : AbpModule
{

}
