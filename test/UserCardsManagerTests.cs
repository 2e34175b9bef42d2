/*
 * Tests UserCardsManager on a fresh in-memory database for each test: issuing copies site and
 * channel from the card type, a Normal card gets its expiry from the type's period unit and
 * length, the first switch to Normal fixes the expiry and a later one keeps it, bad input throws
 * and stores nothing, and updating an unknown id throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuaviNia.XTime.CreditCard.Card.Manager;
using QuaviNia.XTime.CreditCard.Enum;
using QuaviNia.XTime.CreditCard.EntityFrameworkCore;
using Volo.Abp;
using Xunit;

namespace QuaviNia.XTime.CreditCard.Tests;

public class UserCardsManagerTests : CreditCardTestBase
{
    [Fact]
    public async Task CreateAsync_StoresTheCardWithSiteAndChannelOfItsType()
    {
        var card = await CreateCardAsync();
        var userId = Guid.NewGuid();

        var created = await GetService<UserCardsManager>().CreateAsync(userId, card.Id, UserCardStatus.Shelve);
        var stored = GetService<CreditCardDbContext>().UserCards.Single(x => x.Id == created.Id);

        Assert.Equal((card.SiteId, card.ChannelId, userId, card.Id, UserCardStatus.Shelve), (stored.SiteId, stored.ChannelId, stored.UserId, stored.CardId, stored.Status));
        // A card issued as Shelve has no period yet, so its expiry equals its creation time.
        Assert.Equal(stored.CreateDate, stored.PeriodValidity);
    }

    [Fact]
    public async Task CreateAsync_Normal_FixesPeriodValidityFromEveryPeriodType()
    {
        // Each unit is expected to add the length 2, except WholeWeek, which the test expects to
        // give 100 years whatever the length.
        var periods = new Dictionary<PeriodValidityType, Func<DateTime, DateTime>>
        {
            [PeriodValidityType.Day] = time => time.AddDays(2),
            [PeriodValidityType.Month] = time => time.AddMonths(2),
            [PeriodValidityType.Year] = time => time.AddYears(2),
            [PeriodValidityType.Hour] = time => time.AddHours(2),
            [PeriodValidityType.Minute] = time => time.AddMinutes(2),
            [PeriodValidityType.Second] = time => time.AddSeconds(2),
            [PeriodValidityType.WholeWeek] = time => time.AddYears(100),
        };

        foreach (var (type, add) in periods)
        {
            var card = await CreateCardAsync(type, 2);
            // The manager reads the clock itself, so before and after bracket the call; for Hour,
            // a call made between 10:00:00 and 10:00:01 must give an expiry between 12:00:00 and
            // 12:00:01.
            var before = DateTime.Now;
            var created = await GetService<UserCardsManager>().CreateAsync(Guid.NewGuid(), card.Id, UserCardStatus.Normal);
            var after = DateTime.Now;

            var stored = GetService<CreditCardDbContext>().UserCards.Single(x => x.Id == created.Id);
            Assert.Equal(UserCardStatus.Normal, stored.Status);
            Assert.InRange(stored.PeriodValidity, add(before), add(after));
        }
    }

    [Fact]
    public async Task UpdateStatusAsync_FirstSwitchToNormalFixesExpiryAndALaterOneKeepsIt()
    {
        // Day with length 3: switching to Normal at time t should give an expiry of t plus 3 days.
        var card = await CreateCardAsync(PeriodValidityType.Day, 3);
        var created = await GetService<UserCardsManager>().CreateAsync(Guid.NewGuid(), card.Id, UserCardStatus.Shelve);

        var before = DateTime.Now;
        var normal = await GetService<UserCardsManager>().UpdateStatusAsync(created.Id, UserCardStatus.Normal);
        var after = DateTime.Now;
        var expired = await GetService<UserCardsManager>().UpdateStatusAsync(created.Id, UserCardStatus.Expired);
        var again = await GetService<UserCardsManager>().UpdateStatusAsync(created.Id, UserCardStatus.Normal);

        Assert.Equal(UserCardStatus.Normal, normal.Status);
        Assert.InRange(normal.PeriodValidity, before.AddDays(3), after.AddDays(3));
        Assert.Equal(UserCardStatus.Expired, expired.Status);
        Assert.Equal(UserCardStatus.Normal, again.Status);
        // Going back to Normal after Expired keeps the expiry set by the first switch instead of
        // counting from the new switch.
        Assert.Equal(normal.PeriodValidity, again.PeriodValidity);
    }

    [Fact]
    public async Task CreateAsync_BadInput_ThrowsAndStoresNothing()
    {
        var card = await CreateCardAsync();
        var deleted = await CreateCardAsync();
        // A soft-deleted card type must be refused like an unknown one.
        await GetService<CardsManager>().DeleteAsync(deleted.Id);
        var manager = GetService<UserCardsManager>();

        // The cases in turn: empty card id, unknown card id, deleted card id, empty user id, and a
        // status value outside the enum.
        await Assert.ThrowsAsync<BusinessException>(() => manager.CreateAsync(Guid.NewGuid(), Guid.Empty, UserCardStatus.Normal));
        await Assert.ThrowsAsync<BusinessException>(() => manager.CreateAsync(Guid.NewGuid(), Guid.NewGuid(), UserCardStatus.Normal));
        await Assert.ThrowsAsync<BusinessException>(() => manager.CreateAsync(Guid.NewGuid(), deleted.Id, UserCardStatus.Normal));
        await Assert.ThrowsAsync<BusinessException>(() => manager.CreateAsync(Guid.Empty, card.Id, UserCardStatus.Normal));
        await Assert.ThrowsAsync<BusinessException>(() => manager.CreateAsync(Guid.NewGuid(), card.Id, (UserCardStatus)99));

        // After all five failures the table must still be empty, so a failure leaves no row
        // behind.
        Assert.Empty(GetService<CreditCardDbContext>().UserCards);
    }

    [Fact]
    public async Task UpdateStatusAsync_UnknownId_Throws()
    {
        // Exactly Exception is expected here, unlike the BusinessException that issuing throws.
        var exception = await Assert.ThrowsAsync<Exception>(() => GetService<UserCardsManager>().UpdateStatusAsync(Guid.NewGuid(), UserCardStatus.Normal));

        Assert.Equal("用户信用卡不存在", exception.Message);
    }
}
