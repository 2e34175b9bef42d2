/*
 * Checks that the test application resolves both managers from the container and that the
 * DbContext model maps Cards and UserCards to CreditCardDbProperties.DbTablePrefix plus the entity
 * name, inside CreditCardDbProperties.DbSchema.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.CreditCard.Card;
using QuaviNia.XTime.CreditCard.Card.Manager;
using QuaviNia.XTime.CreditCard.EntityFrameworkCore;
using Xunit;

namespace QuaviNia.XTime.CreditCard.Tests;

public class ModuleTests : CreditCardTestBase
{
    [Fact]
    public void Application_GivesBothManagersAndMapsTheModuleTables()
    {
        Assert.NotNull(GetService<CardsManager>());
        Assert.NotNull(GetService<UserCardsManager>());

        var model = GetService<CreditCardDbContext>().Model;
        var cards = model.FindEntityType(typeof(Cards));
        var userCards = model.FindEntityType(typeof(UserCards));
        // Table name and schema are checked as one pair, so a wrong schema fails even when the
        // name is right.
        Assert.Equal((CreditCardDbProperties.DbTablePrefix + "Cards", CreditCardDbProperties.DbSchema), (cards.GetTableName(), cards.GetSchema()));
        Assert.Equal((CreditCardDbProperties.DbTablePrefix + "UserCards", CreditCardDbProperties.DbSchema), (userCards.GetTableName(), userCards.GetSchema()));
    }
}
