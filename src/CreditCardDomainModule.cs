/*
 * Declares the domain-layer module, which depends on ABP's DDD domain module and the module's
 * shared layer and adds no configuration.
 */
using QuaviNia.XTime.CreditCard;
using QuaviNia.XTime.Site;
using Volo.Abp.Domain;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.CreditCard;

[DependsOn(
    typeof(AbpDddDomainModule),
    typeof(CreditCardDomainSharedModule)
)]
public class CreditCardDomainModule : AbpModule
{

}
