/*
 * Creates, reads, updates and deletes Cards aggregates through the injected ICardsRepository,
 * assigning new ids with the domain service's GuidGenerator. Both update paths first load the card
 * with GetAsync, throw a plain Exception when it is null, change the loaded object and then pass
 * it to the repository's UpdateAsync, so a missing card never reaches the repository. No argument
 * is checked here, and values reach the entity exactly as passed.
 */
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.CreditCard.Enum;

namespace QuaviNia.XTime.CreditCard.Card.Manager
{
    public class CardsManager : DomainService
    {
        private readonly ICardsRepository _cardsRepository;
        public CardsManager(
            ICardsRepository cardsRepository
            )
        {
            _cardsRepository = cardsRepository;
        }

        /// <summary>
        /// Not marked async: the repository's insert task is returned directly, so the caller
        /// awaits the insert itself.
        /// </summary>
        public Task<Cards> CreateAsync(
            Guid siteId,
            Guid channelId,
            [CanBeNull] string code,
            [NotNull] string name,
            [CanBeNull] string logo,
            [CanBeNull] string thumb,
            [CanBeNull] string latitude,
            [CanBeNull] string synopsis,
            [CanBeNull] string description,
            [NotNull] Status status,
            [NotNull] PeriodValidityType periodValidityType,
            [NotNull] int periodValidityValue,
            [NotNull] string config,
            [NotNull] int sort
            )
        {
            var card = new Cards(
            GuidGenerator.Create(),
            siteId,
            channelId,
            code,
            name,
            logo,
            thumb,
            latitude,
            synopsis,
            description,
            status,
            periodValidityType,
            periodValidityValue,
            config,
            sort
            );

            return _cardsRepository.InsertAsync(card);
        }

        /// <summary>
        /// Overwrites every listed field, nulls included; Code, SiteId and ChannelId have no
        /// parameter and keep the values set at creation.
        /// </summary>
        public async Task<Cards> UpdateAsync(
            Guid id,
            [CanBeNull] string name,
            [CanBeNull] string logo,
            [CanBeNull] string thumb,
            [CanBeNull] string latitude,
            [CanBeNull] string synopsis,
            [CanBeNull] string description,
            [NotNull] Status status,
            [NotNull] PeriodValidityType periodValidityType,
            [NotNull] int periodValidityValue,
            [NotNull] string config,
            [NotNull] int sort
            )
        {
            var card = await GetAsync(id).ConfigureAwait(false);

            if (card == null)
            {
                throw new Exception("信用卡不存在");
            }

            card.Name = name;
            card.Logo = logo;
            card.Thumb = thumb;
            card.Latitude = latitude;
            card.Synopsis = synopsis;
            card.Description = description;
            card.Status = status;
            card.PeriodValidityType = periodValidityType;
            card.PeriodValidityValue = periodValidityValue;
            card.Config = config;
            card.Sort = sort;


            return await _cardsRepository.UpdateAsync(card).ConfigureAwait(false);
        }

        /// <summary>
        /// FindAsync yields null rather than throwing when no card matches, which is what lets the
        /// update methods test for null.
        /// </summary>
        public async Task<Cards> GetAsync(
            Guid id
            )
        {
            return await _cardsRepository.FindAsync(x => x.Id == id).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes by id without loading the card first; because the entity is full-audited, ABP's
        /// repository marks it deleted instead of removing the row.
        /// </summary>
        public async Task DeleteAsync(Guid id)
        {
            await _cardsRepository.DeleteAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        /// Changes only Status and leaves every other field as stored.
        /// </summary>
        public async Task<Cards> UpdateStatusAsync
            (
                Guid id,
                Status status
            )
        {
            var card = await GetAsync(id).ConfigureAwait(false);

            if (card == null)
            {
                throw new Exception("信用卡不存在");
            }

            card.Status = status;

            return await _cardsRepository.UpdateAsync(card).ConfigureAwait(false);
        }


    }
}
