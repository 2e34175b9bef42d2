// Stand-in for FullAuditedAggregateRoot of Volo.Abp.Ddd.Domain, which NuGet does not serve here:
// the key, and the soft-delete flag that "full-audited" brings.
using Volo.Abp;

namespace Volo.Abp.Domain.Entities.Auditing
{
    public abstract class FullAuditedAggregateRoot<TKey> : ISoftDelete
    {
        protected FullAuditedAggregateRoot()
        {
        }

        protected FullAuditedAggregateRoot(TKey id)
        {
            Id = id;
        }

        public virtual TKey Id { get; protected set; }

        public virtual bool IsDeleted { get; set; }
    }
}
