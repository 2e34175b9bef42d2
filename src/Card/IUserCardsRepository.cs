/*
 * Repository contract for member cards keyed by Guid.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.CreditCard.Card
{
    public interface IUserCardsRepository : IRepository<UserCards, Guid>
    {
    }
}
