/*
 * Issues cards to users and changes the status of issued cards, persisting UserCards through its
 * repository. CreateAsync builds a placeholder entity. SetCardId then copies the card's id, site
 * and channel, SetUserId checks the user, and SetStatus applies the status. The order matters
 * because SetStatus reads CardId to look up the card when activating. SetStatus is shared with
 * UpdateStatusAsync and computes the expiry only the first time a card becomes Normal.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.CreditCard.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.CreditCard.Card.Manager
{
    public class UserCardsManager : DomainService
    {
        private readonly IUserCardsRepository _userCardsRepository;
        private readonly ICardsRepository _cardsRepository;
        private readonly IChannelsRepository _channelsRepository;

        public UserCardsManager(
            IUserCardsRepository userCardsRepository,
            ICardsRepository cardsRepository,
            IChannelsRepository channelsRepository
            )
        {
            _userCardsRepository = userCardsRepository;
            _cardsRepository = cardsRepository;
            _channelsRepository = channelsRepository;
        }

        public async Task<UserCards> CreateAsync
            (
                Guid userId,
                Guid cardId,
                UserCardStatus status

            )
        {
            // The empty Guids and Shelve status are placeholders. The steps below overwrite them,
            // and the status argument replaces Shelve. PeriodValidity starts equal to CreateDate,
            // which SetStatus reads as "no expiry set yet".
            var model = new UserCards(GuidGenerator.Create(), Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, DateTime.Now, UserCardStatus.Shelve);
            // The constructor stamps CreateDate with its own DateTime.Now call, which can differ
            // from the value passed in; copying CreateDate makes the two exactly equal so the test
            // in SetStatus matches.
            model.PeriodValidity = model.CreateDate;

           
            await SetCardId(model, cardId).ConfigureAwait(false);

            model.SetUserId(userId);

            await SetStatus(model, status).ConfigureAwait(false);


            return await _userCardsRepository.InsertAsync(model).ConfigureAwait(false);
        }

        public async Task<UserCards> UpdateStatusAsync
           (
               Guid id,
              
               UserCardStatus status
           )
        {
            var model = await _userCardsRepository.FindAsync(x => x.Id== id).ConfigureAwait(false);
            if (model == null)
            {
                throw new System.Exception("用户信用卡不存在");
            }

            await SetStatus(model, status).ConfigureAwait(false);


            return await _userCardsRepository.UpdateAsync(model).ConfigureAwait(false);
        }


        private async Task SetCardId
            (
                [Required(ErrorMessage = "{0}不能为空。")] UserCards userCards,
                [Required(ErrorMessage = "{0}不能为空。")] Guid cardId
            )
        {
            if (cardId == Guid.Empty)
            {
                throw new BusinessException("{0}不存在。", nameof(cardId));
            }

            var card = await _cardsRepository.GetAsync(cardId).ConfigureAwait(false);

            if (card == null)
            {
                throw new BusinessException("{0}不存在。", nameof(cardId));
            }

            // Site and channel come from the card, not from the caller, so a user card always
            // carries its card's site and channel.
            userCards.ChannelId = card.ChannelId;
            userCards.SiteId = card.SiteId;
            userCards.CardId = card.Id;

        }


        private async Task SetStatus
            (
                [Required(ErrorMessage = "{0}不能为空。")] UserCards userCards,
                UserCardStatus status
            )
        {
           
            // Rejects an integer cast to the enum that matches no declared member.
            if (!System.Enum.IsDefined(typeof(UserCardStatus), status))
            {
                throw new BusinessException("{0}参数错误", nameof(status));
            }

            // A defined status other than the three cases below matches no branch and leaves
            // Status unchanged without an error.
            switch (status)
            {
                case UserCardStatus.Expired:
                case UserCardStatus.Shelve:
                    userCards.Status = status;
                    break;
                case UserCardStatus.Normal:

                    // True only until an expiry is first computed; after that, returning to Normal
                    // from Shelve or Expired keeps the earlier expiry instead of extending it.
                    if (userCards.PeriodValidity == userCards.CreateDate)
                    {
                        var card = await _cardsRepository.GetAsync(userCards.CardId).ConfigureAwait(false);

                        if (card == null)
                        {
                            throw new BusinessException("{0}不存在。", nameof(userCards.CardId));
                        }

                        // Expiry counts from the moment of activation in local time, not from
                        // CreateDate. For example, Day with value 7 gives now plus 7 days, and
                        // Month adds calendar months, clamping a day past the target month's end
                        // to its last day. A type not listed here leaves PeriodValidity equal to
                        // CreateDate, so the next Normal request computes it again.
                        switch (card.PeriodValidityType)
                        {
                            case PeriodValidityType.Day:
                                userCards.PeriodValidity = DateTime.Now.AddDays(card.PeriodValidityValue);
                                break;
                            case PeriodValidityType.Month:
                                userCards.PeriodValidity = DateTime.Now.AddMonths(card.PeriodValidityValue);
                                break;
                            case PeriodValidityType.Year:
                                userCards.PeriodValidity = DateTime.Now.AddYears(card.PeriodValidityValue);
                                break;
                            case PeriodValidityType.Hour:
                                userCards.PeriodValidity = DateTime.Now.AddHours(card.PeriodValidityValue);
                                break;
                            case PeriodValidityType.Minute:
                                userCards.PeriodValidity = DateTime.Now.AddMinutes(card.PeriodValidityValue);
                                break;
                            case PeriodValidityType.Second:
                                userCards.PeriodValidity = DateTime.Now.AddSeconds(card.PeriodValidityValue);
                                break;
                            // WholeWeek ignores PeriodValidityValue and sets an expiry 100 years
                            // ahead.
                            case PeriodValidityType.WholeWeek:
                                userCards.PeriodValidity = DateTime.Now.AddYears(100);
                                break;
                        }

                    }
                    userCards.Status = status;
                    break;
            }

            
        }


    }
}
