// Stand-in for the EF Core repository base of Volo.Abp.EntityFrameworkCore, which NuGet does not
// serve here. It saves as it goes, and deletes softly: the row stays with IsDeleted set and no
// longer comes back from GetAsync or FindAsync.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities.Auditing;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    public abstract class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>, ITransientDependency
        where TDbContext : DbContext
        where TEntity : FullAuditedAggregateRoot<TKey>
    {
        private readonly TDbContext _dbContext;

        protected EfCoreRepository(TDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        public async Task<TEntity> InsertAsync(TEntity entity)
        {
            _dbContext.Add(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async Task<TEntity> UpdateAsync(TEntity entity)
        {
            _dbContext.Update(entity);
            await _dbContext.SaveChangesAsync();
            return entity;
        }

        public async Task DeleteAsync(TKey id)
        {
            var entity = await GetAsync(id);
            if (entity == null)
            {
                return;
            }

            entity.IsDeleted = true;
            await _dbContext.SaveChangesAsync();
        }

        public async Task<TEntity> GetAsync(TKey id)
        {
            var entity = await _dbContext.FindAsync<TEntity>(id);
            return entity == null || entity.IsDeleted ? null : entity;
        }

        public Task<TEntity> FindAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return _dbContext.Set<TEntity>().Where(e => !e.IsDeleted).FirstOrDefaultAsync(predicate);
        }
    }
}
