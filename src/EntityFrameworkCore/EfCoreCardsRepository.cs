/*
 * Binds the card-type repository to CreditCardDbContext through the EF Core base, which saves on
 * every insert or update.
 */
using System;
using QuaviNia.XTime.CreditCard.Card;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.CreditCard.EntityFrameworkCore;

public class EfCoreCardsRepository : EfCoreRepository<CreditCardDbContext, Cards, Guid>, ICardsRepository
{
    public EfCoreCardsRepository(CreditCardDbContext dbContext)
        : base(dbContext)
    {
    }
}
