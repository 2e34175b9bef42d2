// Stand-in for the repository contract of Volo.Abp.Ddd.Domain, which NuGet does not serve here:
// the calls this project makes. GetAsync and FindAsync give null when nothing matches.
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey>
        where TEntity : class
    {
        Task<TEntity> InsertAsync(TEntity entity);

        Task<TEntity> UpdateAsync(TEntity entity);

        Task DeleteAsync(TKey id);

        Task<TEntity> GetAsync(TKey id);

        Task<TEntity> FindAsync(Expression<Func<TEntity, bool>> predicate);
    }
}
