// Stand-in for IMultiTenant of Volo.Abp.MultiTenancy, which NuGet does not serve here.
using System;

namespace Volo.Abp.MultiTenancy
{
    public interface IMultiTenant
    {
        Guid? TenantId { get; }
    }
}
