using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Entity.SqlServer;

using DPLiteDataLayer.Migrations;

namespace DPLiteDataLayer.Models
{
    /// <summary>
    /// Database context for Data Partner
    /// </summary>
    [DbConfigurationType(typeof(MicrosoftSqlDbConfiguration))]
    public class DPContext : DbContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DPContext"/> class.
        /// </summary>
        public DPContext()
            : base("DPContext")
        {
        }

        #region DbSets

        /// <summary>
        /// Accounts
        /// </summary>
        /// <value>
        /// The accounts.
        /// </value>
        public DbSet<Account> Accounts { get; set; }

        /// <summary>
        /// Jobs
        /// </summary>
        /// <value>
        /// The jobs.
        /// </value>
        public DbSet<Job> Jobs { get; set; }

        /// <summary>
        /// Job Actions
        /// </summary>
        /// <value>
        /// The job actions.
        /// </value>
        public DbSet<JobAction> JobActions { get; set; }

        /// <summary>
        /// Logs
        /// </summary>
        /// <value>
        /// The logs.
        /// </value>
        public DbSet<Log> Logs { get; set; }

        #endregion

        /// <summary>
        /// Define database context
        /// </summary>
        /// <param name="modelBuilder">The model builder.</param>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The initializer is registered while the model is first built, so migrations run to
            // the latest version before the context is first used; passing true makes the migrator
            // use this context's own connection string rather than the one in the migrations
            // configuration.
            Database.SetInitializer(new MigrateDatabaseToLatestVersion<DPContext, Configuration>(true));

            // Remove the EF convention that names tables with a plural
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();

            // Define cascade delete relationship that deletes JobActions if their Job is deleted
            modelBuilder.Entity<Job>()
                .HasMany<JobAction>(j => j.ChangeActions)
                    .WithRequired(ja => ja.Job)
                    .HasForeignKey(ja => ja.JobID)
                    .WillCascadeOnDelete(true);
        }
    }
}
