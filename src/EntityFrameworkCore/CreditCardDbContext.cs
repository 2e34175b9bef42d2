using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.CreditCard.Card;

namespace QuaviNia.XTime.CreditCard.EntityFrameworkCore;

/// <summary>
/// Maps this module's entities to the tables that CreditCardDbProperties names. The application
/// that loads the module registers it with its provider and the connection string named
/// CreditCardDbProperties.ConnectionStringName.
/// </summary>
public class CreditCardDbContext : DbContext
{
    public DbSet<Cards> Cards { get; set; }

    public DbSet<UserCards> UserCards { get; set; }

    public CreditCardDbContext(DbContextOptions<CreditCardDbContext> options)
        : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        base.OnModelCreating(builder);

        builder.Entity<Cards>().ToTable(CreditCardDbProperties.DbTablePrefix + "Cards", CreditCardDbProperties.DbSchema);
        builder.Entity<UserCards>().ToTable(CreditCardDbProperties.DbTablePrefix + "UserCards", CreditCardDbProperties.DbSchema);
    }
}
