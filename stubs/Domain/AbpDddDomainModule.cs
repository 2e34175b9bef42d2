// Stand-in for the module of Volo.Abp.Ddd.Domain, which NuGet does not serve here. Being a module,
// it also has this assembly's services registered by the framework's conventions.
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain
{
    public class AbpDddDomainModule : AbpModule
    {
    }
}
