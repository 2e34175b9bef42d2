/*
 * Runs the credit-card module as a console host: it starts the ABP application with SQLite on the
 * connection string from appsettings.json, creates the schema, then creates one card type through
 * CardsManager and issues member cards against it through UserCardsManager. It shows a card issued
 * as Normal, one issued as Shelve and then switched to Normal, and an issue with an empty card id
 * that is refused with a BusinessException.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.CreditCard.Card;
using QuaviNia.XTime.CreditCard.Card.Manager;
using QuaviNia.XTime.CreditCard.Enum;
using QuaviNia.XTime.CreditCard.EntityFrameworkCore;
using QuaviNia.XTime.Enum;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.CreditCard.Example;

/// <summary>
/// The host's part: SQLite, with the connection string named "CreditCard" from appsettings.json.
/// </summary>
[DependsOn(typeof(CreditCardEntityFrameworkCoreModule))]
public class CreditCardExampleModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var connectionString = context.Services.GetConfiguration().GetConnectionString(CreditCardDbProperties.ConnectionStringName);
        context.Services.AddDbContext<CreditCardDbContext>(options => options.UseSqlite(connectionString));
    }
}

public static class Program
{
    public static async Task Main()
    {
        // appsettings.json and the database file lie beside the program.
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        using var application = await AbpApplicationFactory.CreateAsync<CreditCardExampleModule>();
        await application.InitializeAsync();
        var services = application.ServiceProvider;
        // EnsureCreatedAsync builds the tables from the model only when the database does not
        // exist yet; it does not alter an existing file's schema.
        await services.GetRequiredService<CreditCardDbContext>().Database.EnsureCreatedAsync();

        var cardsManager = services.GetRequiredService<CardsManager>();
        var userCardsManager = services.GetRequiredService<UserCardsManager>();

        // The arguments run site, channel, code, name, then five optional texts, status, period
        // unit, period length, config and sort. Month with length 1 makes a Normal member card
        // valid one month from the moment it becomes Normal.
        var card = await cardsManager.CreateAsync(Guid.NewGuid(), Guid.NewGuid(), "GOLD", "Gold card", null, null, null, null, null,
            Status.Normal, PeriodValidityType.Month, 1, "{}", 1);
        Console.WriteLine($"Card type {card.Code}: valid for {card.PeriodValidityValue} {card.PeriodValidityType}");

        Print("First member, issued as Normal", await userCardsManager.CreateAsync(Guid.NewGuid(), card.Id, UserCardStatus.Normal));
        // A card issued as Shelve gets no period yet: its PeriodValidity equals its CreateDate.
        var second = await userCardsManager.CreateAsync(Guid.NewGuid(), card.Id, UserCardStatus.Shelve);
        Print("Second member, issued as Shelve", second);
        // The first switch to Normal fixes the expiry from the time of the switch, not from
        // CreateDate.
        Print("Second member, switched to Normal", await userCardsManager.UpdateStatusAsync(second.Id, UserCardStatus.Normal));

        try
        {
            // An empty card id is rejected before anything is stored.
            await userCardsManager.CreateAsync(Guid.NewGuid(), Guid.Empty, UserCardStatus.Normal);
        }
        catch (BusinessException exception)
        {
            Console.WriteLine($"Issuing with an empty card id was refused: {exception.Code} ({exception.Message})");
        }
    }

    private static void Print(string title, UserCards userCard)
    {
        Console.WriteLine($"{title}: {userCard.Status}, created {userCard.CreateDate:yyyy-MM-dd HH:mm:ss}, valid until {userCard.PeriodValidity:yyyy-MM-dd HH:mm:ss}");
    }
}
