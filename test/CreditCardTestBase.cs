using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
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

namespace QuaviNia.XTime.CreditCard.Tests;

/// <summary>
/// The host's part, as an application does it: SQLite in memory, on one open connection made from
/// the connection string named CreditCardDbProperties.ConnectionStringName.
/// </summary>
[DependsOn(typeof(CreditCardEntityFrameworkCoreModule))]
public class CreditCardTestModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var connection = new SqliteConnection(context.Services.GetConfiguration().GetConnectionString(CreditCardDbProperties.ConnectionStringName));
        connection.Open();
        context.Services.AddDbContext<CreditCardDbContext>(options => options.UseSqlite(connection));
    }
}

/// <summary>
/// A new application and database for each test.
/// </summary>
public abstract class CreditCardTestBase : IDisposable
{
    private readonly IAbpApplicationWithInternalServiceProvider _application;

    protected CreditCardTestBase()
    {
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["ConnectionStrings:" + CreditCardDbProperties.ConnectionStringName] = "Data Source=:memory:",
            ["Abp:Telemetry:IsEnabled"] = "false"
        }).Build();
        _application = AbpApplicationFactory.Create<CreditCardTestModule>(options => options.Services.ReplaceConfiguration(configuration));
        _application.Initialize();
        GetService<CreditCardDbContext>().Database.EnsureCreated();
    }

    /// <summary>
    /// Each call opens a scope of its own, so what it gets reads the database through a new
    /// DbContext, not the instances an earlier call has tracked.
    /// </summary>
    protected T GetService<T>()
    {
        return _application.ServiceProvider.CreateScope().ServiceProvider.GetRequiredService<T>();
    }

    protected Task<Cards> CreateCardAsync(PeriodValidityType periodValidityType = PeriodValidityType.Month, int periodValidityValue = 1)
    {
        return GetService<CardsManager>().CreateAsync(Guid.NewGuid(), Guid.NewGuid(), "GOLD", "Gold", null, null, null, null, null,
            Status.Normal, periodValidityType, periodValidityValue, "{}", 1);
    }

    public void Dispose()
    {
        _application.Dispose();
    }
}
