/*
 * Records one card issued to one user, holding the card, its site and channel, the expiry and a
 * status in a tenant-scoped, full-audited aggregate. UserCardsManager builds and changes it
 * through internal setters. UserId changes only through SetUserId, which rejects an empty Guid and
 * returns the same instance for chaining.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.CreditCard.Enum;

namespace QuaviNia.XTime.CreditCard.Card
{
    public class UserCards : FullAuditedAggregateRoot<Guid>, IMultiTenant
    {

        public Guid? TenantId { get; set; }

        public Guid SiteId { get;  internal set; }

        public Guid ChannelId { get;  internal set; }

        public Guid UserId { get; private set; }

        public Guid CardId { get;  internal set; }

        public DateTime PeriodValidity { get;  internal set; }

        public UserCardStatus Status { get;  internal set; }

       

        /// <summary>
        /// The initializer covers the protected constructor; the internal one overwrites it with a
        /// fresh DateTime.Now.
        /// </summary>
        public DateTime CreateDate { get; set; } = DateTime.Now;


        protected UserCards()
        {
        }

        internal UserCards(
            Guid id,
            Guid siteId,
            Guid channelId,
            Guid userId,
            Guid cardId,
            DateTime periodValidity,
            UserCardStatus status
            ) : base(id)
        {
            SiteId = siteId;
            ChannelId = channelId;
            UserId = userId;
            CardId = cardId;
            PeriodValidity = periodValidity;
            Status = status;
            CreateDate = DateTime.Now;
        }

        public UserCards SetUserId(Guid userId)
        {
            if (userId == Guid.Empty)
            {
                throw new BusinessException("{0}不存在。", nameof(userId));
            }
            UserId = userId;

            return this;
        }
    }
}
