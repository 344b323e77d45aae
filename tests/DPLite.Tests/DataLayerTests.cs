/*
 * Checks the EF6 data layer on the test database. It covers that first use creates the schema and
 * one migration-history row, that deleting a job removes its job actions, and how
 * Account.GetAdminSiteUrl trims a tenant URL.
 */
using System.Linq;
using DPLiteDataLayer.Models;
using Xunit;

namespace DPLite.Tests
{
    public class DataLayerTests
    {
        [Fact]
        public void FirstUseCreatesTablesAndHistoryAndSecondStartAddsNothing()
        {
            TestDatabase.Use();
            using (var db = new DPContext())
            {
                // Tables whose names start with sqlite are left out because SQLite makes them
                // itself, for example sqlite_sequence for AUTOINCREMENT keys.
                var tables = db.Database.SqlQuery<string>("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' ORDER BY name").ToArray();
                Assert.Equal(new[] { "Account", "Job", "JobAction", "Log", "__MigrationHistory" }, tables);
                Assert.Equal(1, db.Database.SqlQuery<int>("SELECT COUNT(*) FROM __MigrationHistory").Single());
                // Forcing the initializer to run again must not add a second history row.
                db.Database.Initialize(true);
                Assert.Equal(1, db.Database.SqlQuery<int>("SELECT COUNT(*) FROM __MigrationHistory").Single());
            }
        }

        [Fact]
        public void DeletingAJobDeletesItsJobActions()
        {
            TestDatabase.Use();
            int jobId;
            using (var db = new DPContext())
            {
                var job = new Job { Originator = "ann;", Action = "ExportToPDF", Date = System.DateTime.UtcNow };
                job.ChangeActions = new[] { new JobAction { ChangeType = "create" }, new JobAction { ChangeType = "update" } };
                db.Jobs.Add(job);
                db.Jobs.Add(new Job { Originator = "bob;", Date = System.DateTime.UtcNow, ChangeActions = new[] { new JobAction { ChangeType = "delete" } } });
                db.SaveChanges();
                jobId = job.ID;
            }
            using (var db = new DPContext())
            {
                // The job is loaded in a fresh context without its actions, so their removal rests
                // on the database's ON DELETE CASCADE. The other job's delete action must remain.
                db.Jobs.Remove(db.Jobs.Single(j => j.ID == jobId));
                db.SaveChanges();
            }
            using (var db = new DPContext())
                Assert.Equal(new[] { "delete" }, db.JobActions.Select(a => a.ChangeType).ToArray());
        }

        [Theory]
        [InlineData("https://contoso.sharepoint.com/sites/jobs/_layouts/15/start.aspx", "https://contoso.sharepoint.com/sites/jobs")]
        [InlineData("https://contoso.sharepoint.com/sites/jobs", "https://contoso.sharepoint.com/sites/jobs")]
        [InlineData(null, "")]
        public void GetAdminSiteUrlCutsAtLayouts(string tenant, string expected)
        {
            // The tenant URL is cut before /_layouts and kept whole when it has none; a null
            // tenant gives an empty string.
            Assert.Equal(expected, new Account { SPTenant = tenant }.GetAdminSiteUrl());
        }
    }
}
