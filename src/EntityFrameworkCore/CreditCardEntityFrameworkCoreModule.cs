using Volo.Abp.Modularity;

namespace QuaviNia.XTime.CreditCard.EntityFrameworkCore;

/// <summary>
/// The persistence module. Its repositories are registered by the framework's conventions.
/// </summary>
[DependsOn(
    typeof(CreditCardDomainModule)
)]
public class CreditCardEntityFrameworkCoreModule : AbpModule
{

}
