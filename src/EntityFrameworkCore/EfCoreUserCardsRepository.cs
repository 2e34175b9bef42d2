/*
 * Binds the member-card repository to CreditCardDbContext through the EF Core base, whose delete
 * sets IsDeleted instead of removing the row.
 */
using System;
using QuaviNia.XTime.CreditCard.Card;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.CreditCard.EntityFrameworkCore;

public class EfCoreUserCardsRepository : EfCoreRepository<CreditCardDbContext, UserCards, Guid>, IUserCardsRepository
{
    public EfCoreUserCardsRepository(CreditCardDbContext dbContext)
        : base(dbContext)
    {
    }
}
