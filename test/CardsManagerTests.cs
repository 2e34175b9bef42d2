/*
 * Tests CardsManager on a fresh in-memory database for each test: creation stores every argument
 * under a new id, an unknown id reads as null, updates overwrite the editable fields and keep
 * site, channel and code, a status update changes nothing else, deletion is soft and leaves member
 * cards linked, and updates of an unknown id throw. Each GetService call opens its own scope, so
 * every re-read goes through a new DbContext and shows what was saved, not an entity still tracked
 * from the call that changed it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using QuaviNia.XTime.CreditCard.Card.Manager;
using QuaviNia.XTime.CreditCard.Enum;
using QuaviNia.XTime.CreditCard.EntityFrameworkCore;
using QuaviNia.XTime.Enum;
using Xunit;

namespace QuaviNia.XTime.CreditCard.Tests;

public class CardsManagerTests : CreditCardTestBase
{
    [Fact]
    public async Task CreateAsync_StoresEveryFieldUnderANewId()
    {
        var siteId = Guid.NewGuid();
        var channelId = Guid.NewGuid();
        // Every argument gets a distinct value, so two swapped parameters would show up as a
        // mismatch in the tuple below.
        var created = await GetService<CardsManager>().CreateAsync(siteId, channelId, "C1", "Name", "logo.png", "thumb.png",
            "30.5", "synopsis", "description", Status.Shelve, PeriodValidityType.Year, 2, "{\"a\":1}", 7);

        var card = await GetService<CardsManager>().GetAsync(created.Id);

        Assert.NotEqual(Guid.Empty, card.Id);
        // Comparing whole tuples reports every differing field in a single failure.
        Assert.Equal(
            (siteId, channelId, "C1", "Name", "logo.png", "thumb.png", "30.5", "synopsis", "description", Status.Shelve, PeriodValidityType.Year, 2, "{\"a\":1}", 7),
            (card.SiteId, card.ChannelId, card.Code, card.Name, card.Logo, card.Thumb, card.Latitude, card.Synopsis, card.Description, card.Status, card.PeriodValidityType, card.PeriodValidityValue, card.Config, card.Sort));
    }

    [Fact]
    public async Task GetAsync_UnknownId_ReturnsNull()
    {
        // One card exists first, so the null comes from an id that matches nothing rather than
        // from an empty table.
        await CreateCardAsync();

        Assert.Null(await GetService<CardsManager>().GetAsync(Guid.NewGuid()));
    }

    [Fact]
    public async Task UpdateAsync_OverwritesEditableFieldsOnly()
    {
        var created = await CreateCardAsync();

        // UpdateAsync takes no site, channel or code; nulls passed here overwrite Logo, Latitude
        // and Synopsis, which stay null after the update.
        await GetService<CardsManager>().UpdateAsync(created.Id, "New", null, "t.png", null, null, "d",
            Status.Shelve, PeriodValidityType.Day, 9, "{}", 3);
        var card = await GetService<CardsManager>().GetAsync(created.Id);

        // Site, channel and code are expected unchanged from creation, "GOLD" among them.
        Assert.Equal(
            (created.SiteId, created.ChannelId, "GOLD", "New", null, "t.png", null, null, "d", Status.Shelve, PeriodValidityType.Day, 9, "{}", 3),
            (card.SiteId, card.ChannelId, card.Code, card.Name, card.Logo, card.Thumb, card.Latitude, card.Synopsis, card.Description, card.Status, card.PeriodValidityType, card.PeriodValidityValue, card.Config, card.Sort));
    }

    [Fact]
    public async Task UpdateStatusAsync_ChangesOnlyTheStatus()
    {
        var created = await CreateCardAsync();

        await GetService<CardsManager>().UpdateStatusAsync(created.Id, Status.Shelve);
        var card = await GetService<CardsManager>().GetAsync(created.Id);

        Assert.Equal(Status.Shelve, card.Status);
        Assert.Equal((created.Name, created.PeriodValidityType, created.PeriodValidityValue), (card.Name, card.PeriodValidityType, card.PeriodValidityValue));
    }

    [Fact]
    public async Task DeleteAsync_DeletesSoftlyAndKeepsMemberCards()
    {
        var card = await CreateCardAsync();
        var userCard = await GetService<UserCardsManager>().CreateAsync(Guid.NewGuid(), card.Id, UserCardStatus.Shelve);

        await GetService<CardsManager>().DeleteAsync(card.Id);

        Assert.Null(await GetService<CardsManager>().GetAsync(card.Id));
        var dbContext = GetService<CreditCardDbContext>();
        // Reading through the DbContext skips the repository's IsDeleted filter, so the row is
        // still found, with the flag set.
        Assert.True(dbContext.Cards.Single(x => x.Id == card.Id).IsDeleted);
        // The member card still holds the deleted card type's id.
        Assert.Equal(card.Id, dbContext.UserCards.Single(x => x.Id == userCard.Id).CardId);
    }

    [Fact]
    public async Task UnknownId_ThrowsOnUpdateAndUpdateStatus()
    {
        var manager = GetService<CardsManager>();

        // ThrowsAsync<Exception> passes only for exactly Exception, not a subclass, so this pins
        // the manager to a plain Exception here.
        var update = await Assert.ThrowsAsync<Exception>(() => manager.UpdateAsync(Guid.NewGuid(), "n", null, null, null, null, null,
            Status.Normal, PeriodValidityType.Day, 1, "{}", 1));
        var updateStatus = await Assert.ThrowsAsync<Exception>(() => manager.UpdateStatusAsync(Guid.NewGuid(), Status.Normal));

        // Both calls are expected to give the same not-found message.
        Assert.Equal("信用卡不存在", update.Message);
        Assert.Equal("信用卡不存在", updateStatus.Message);
    }
}
