/*
 * Entity Framework Core context that exposes package snapshots, history entries and deploy jobs as
 * sets. Options such as the provider come in through the constructor.
 */
using TallaVia.Models;
using TallaVia.Persistence;
using Microsoft.EntityFrameworkCore;

namespace TallaVia.Context
{
    public class SqlLiteContext : DbContext
    {
        public DbSet<SoftwarePackageSnapshot> Packages { get; set; }
        public DbSet<HistoryEntry> History { get; set; }
        public DbSet<DeployJob> DeployJobs { get; set; }

        public SqlLiteContext(DbContextOptions<SqlLiteContext> inDBContextOptions) : base(inDBContextOptions)
        {

        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // A row inserted without UninstallAvailable gets true from the database default.
            modelBuilder.Entity<SoftwarePackageSnapshot>()
                .Property(s => s.UninstallAvailable)
                .HasDefaultValue(true);
        }
    }
}
