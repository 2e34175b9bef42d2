// Stand-in for DomainService of Volo.Abp.Ddd.Domain, which NuGet does not serve here: registered
// by the framework's conventions as a transient service, with a GuidGenerator for new ids.
using System;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Domain.Services
{
    public abstract class DomainService : ITransientDependency
    {
        protected SimpleGuidGenerator GuidGenerator { get; } = new SimpleGuidGenerator();
    }

    public class SimpleGuidGenerator
    {
        public Guid Create()
        {
            return Guid.NewGuid();
        }
    }
}
