/*
 * Defines the card template entity, a tenant-scoped, full-audited aggregate keyed by Guid. It
 * records the owning site and channel, display text and images, a status, a validity period given
 * as a unit plus an amount, a config string and a sort order. Setters are internal, so code
 * outside this assembly can set only TenantId. CardsManager creates and edits it, and
 * UserCardsManager later reads its site, channel and validity period when issuing a user card.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.CreditCard.Enum;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.CreditCard.Card
{
    public class Cards : FullAuditedAggregateRoot<Guid>, IMultiTenant
    {

        public Guid? TenantId { get; set; }

        public Guid SiteId { get; internal set; }

        public Guid ChannelId { get; internal set; }

        /// <summary>
        /// DataAnnotations validation fills {0} with the member name and {1} with the limit, here
        /// 50.
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get;  internal set; }

        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get;  internal set; }


        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Logo { get;  internal set; }

        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Thumb { get; internal set; }

        public string Latitude { get; internal set; }

        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; internal set; }

        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Description { get;  internal set; }

        public Status Status { get;  internal set; }

        public PeriodValidityType PeriodValidityType { get;  internal set; }

        public int PeriodValidityValue { get;  internal set; }

        public string Config { get;  internal set; }

        public int Sort { get;  internal set; }


        /// <summary>
        /// Leaves every property at its default; being protected, it cannot be used to create a
        /// card from outside the type hierarchy.
        /// </summary>
        protected Cards()
        {
        }

        /// <summary>
        /// Copies each argument unchecked, so length limits and null rules apply only if something
        /// validates the object afterwards.
        /// </summary>
        internal Cards(
            Guid id,
            Guid siteId,
            Guid channelId,
            string code,
            string name,
            string logo,
            string thumb,
            string latitude,
            string synopsis,
            string description,
            Status status,
            PeriodValidityType periodValidityType,
            int periodValidityValue,
            string config,
            int sort

            ) : base(id)
        {
            SiteId = siteId;
            ChannelId = channelId;
            Code = code;
            Name = name;
            Logo = logo;
            Thumb = thumb;
            Latitude = latitude;
            Synopsis = synopsis;
            Description = description;
            Status = status;
            PeriodValidityType = periodValidityType;
            PeriodValidityValue = periodValidityValue;
            Config = config;
            Sort = sort;

        }
    }
}
