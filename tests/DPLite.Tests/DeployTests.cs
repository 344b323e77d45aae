/*
 * Drives the deployment wizard through its pages and checks what it writes into the resource store
 * wizard.Arm.Resources, which is keyed by resource id. Deploy fills every page, clicks Deploy,
 * waits for the log to report an outcome and returns only the resources that were not there
 * before. The tests cover a fresh deployment, a deployment onto existing resources, and one where
 * Azure reports an error.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DPLite.Tests
{
    public class DeployTests
    {
        private const string Subscription = "/subscriptions/11111111-0000-0000-0000-000000000001";

        /// <summary>
        /// Walks the wizard to its review page and deploys; gives the resources it wrote.
        /// </summary>
        private static JObject[] Deploy(Wizard wizard, string group, bool newDatabase, bool newWebApp, Action beforeDeploy = null)
        {
            // The keys are taken before deploying so the result holds only new resources. An
            // existing resource that gets changed, such as appsettings in the second test, is not
            // in the result.
            var before = wizard.Arm.Resources.Keys.ToList();
            wizard.Type("comboBoxResourceGroup", group);
            // For contoso-rg, a group that already holds a web app, the web app list must fill
            // before moving on; for any other group name the wait ends at once.
            Wizard.WaitFor(() => wizard.Get<ComboBox>("comboBoxWebApp").Items.Count > 0 || group != "contoso-rg");
            wizard.Next();
            wizard.Get<CheckBox>("checkBoxDeployNewDatabase").Checked = newDatabase;
            wizard.Type("textBoxDatabaseServerName", "dplite-sql");
            wizard.Type("textBoxDatabaseName", "dplite");
            wizard.Pick("comboBoxDatabaseServiceTier", "General Purpose - Serverless: Gen5, 1 vCore");
            wizard.Get<CheckBox>("checkBoxUseDatabaseFreeLimit").Checked = true;
            wizard.Pick("comboBoxDatabaseBackupStorageType", "Locally-redundant backup storage");
            wizard.Next();
            wizard.Get<CheckBox>("checkBoxDeployNewAppService").Checked = newWebApp;
            wizard.Type("textBoxWebApplicationName", "dplite-web");
            wizard.Pick("comboBoxAppServiceTier", "Basic B1: 1 core, 1.75 GB");
            wizard.Type("textBoxAppCatalogUrl", "https://contoso.sharepoint.com/sites/apps");
            wizard.Next();
            Assert.Equal(3, wizard.Page);
            // beforeDeploy runs on the review page just before the click, which lets a test change
            // the store so that the deployment fails.
            beforeDeploy?.Invoke();
            var log = wizard.Get<TextBox>("textBoxDeployActions");
            wizard.Get<Button>("buttonDeploy").PerformClick();
            Assert.False(wizard.Get<Button>("buttonPrev").Enabled);
            // Both outcomes write a line starting with "Deployment " (finished or failed), so this
            // waits for either.
            Wizard.WaitFor(() => log.Text.Contains("Deployment "));
            // The indexes the tests use into this result depend on the order in which
            // Arm.Resources yields its entries.
            return wizard.Arm.Resources.Where(r => !before.Contains(r.Key)).Select(r => r.Value).ToArray();
        }

        [Fact]
        public void NewDatabaseAndWebAppMakeExactlyTheChosenResources()
        {
            using (var wizard = new Wizard())
            {
                var made = Deploy(wizard, "dplite-rg", true, true);
                var group = Subscription + "/resourceGroups/dplite-rg";
                var site = group + "/providers/Microsoft.Web/sites/dplite-web";
                var server = group + "/providers/Microsoft.Sql/servers/dplite-sql";
                // Eight resources are expected, in this order: group, plan, site, SQL server, its
                // firewall rule, database, then the site's connection strings and app settings.
                Assert.Equal(new[] { group, group + "/providers/Microsoft.Web/serverfarms/dplite-web-plan", site, server,
                    server + "/firewallRules/AllowAllWindowsAzureIps", server + "/databases/dplite", site + "/config/connectionstrings", site + "/config/appsettings" },
                    made.Select(r => (string)r["id"]));
                Assert.Equal("B1", (string)made[1]["sku"]["name"]);
                var admin = made[3]["properties"]["administrators"];
                // The SQL server's administrator is the web app's managed identity, with Azure
                // AD-only sign-in and no admin password. This matches the Active Directory Managed
                // Identity connection string checked below.
                Assert.Equal((string)made[2]["identity"]["principalId"], (string)admin["sid"]);
                Assert.True((bool)admin["azureADOnlyAuthentication"]);
                Assert.Null(made[3]["properties"]["administratorLoginPassword"]);
                // The picked tier text maps to sku GP_S_Gen5_1, and the backup choice maps to
                // Local redundancy.
                Assert.Equal("GP_S_Gen5_1", (string)made[5]["sku"]["name"]);
                Assert.True((bool)made[5]["properties"]["useFreeLimit"]);
                Assert.Equal("Local", (string)made[5]["properties"]["requestedBackupStorageRedundancy"]);
                var connection = made[6]["properties"]["DPContext"];
                Assert.Equal("SQLAzure", (string)connection["type"]);
                Assert.Contains("Server=tcp:dplite-sql.database.windows.net,1433;Initial Catalog=dplite;Authentication=Active Directory Managed Identity", (string)connection["value"]);
                Assert.Equal("https://contoso.sharepoint.com/sites/apps", (string)made[7]["properties"]["AppCatalogUrl"]);
                Wizard.WaitFor(() => wizard.MessageBoxes.Count > 0);
                Assert.Equal(wizard.Form.Text, wizard.MessageBoxes.Single());
                Assert.EndsWith("Deployment finished." + Environment.NewLine, wizard.Text("textBoxDeployActions"));
            }
        }

        [Fact]
        public void ExistingDatabaseAndWebAppGetOnlyTheIdentityAndSettings()
        {
            using (var wizard = new Wizard())
            {
                var site = Subscription + "/resourceGroups/contoso-rg/providers/Microsoft.Web/sites/contoso-web";
                // Existing app settings are seeded so the test can check that deploying merges
                // AppCatalogUrl into them and keeps WEBSITE_TIME_ZONE.
                wizard.Arm.Resources[site + "/config/appsettings"] = new JObject { ["id"] = site + "/config/appsettings", ["properties"] = new JObject { ["WEBSITE_TIME_ZONE"] = "UTC" } };
                var made = Deploy(wizard, "contoso-rg", false, false);
                Assert.Equal(new[] { site + "/config/connectionstrings" }, made.Select(r => (string)r["id"]));
                // With a new database unchecked, the typed dplite-sql and dplite names go unused.
                // The connection string points at the existing contoso-sql server and jobs
                // database.
                Assert.Contains("Server=tcp:contoso-sql.database.windows.net,1433;Initial Catalog=jobs;", (string)made[0]["properties"]["DPContext"]["value"]);
                Assert.NotNull(wizard.Arm.Resources[site]["identity"]["principalId"]);
                var settings = wizard.Arm.Resources[site + "/config/appsettings"]["properties"];
                Assert.Equal("UTC", (string)settings["WEBSITE_TIME_ZONE"]);
                Assert.Equal("https://contoso.sharepoint.com/sites/apps", (string)settings["AppCatalogUrl"]);
            }
        }

        [Fact]
        public void AnErrorFromAzureShowsInTheLogAndGivesTheButtonsBack()
        {
            using (var wizard = new Wizard())
            {
                var group = Subscription + "/resourceGroups/contoso-rg";
                // Removing the resource group just before deploying makes Azure refuse the child
                // resources. Nothing new is left in the store, and the error shows in the log.
                var made = Deploy(wizard, "contoso-rg", true, true, () => wizard.Arm.Resources.Remove(group));
                Assert.Empty(made);
                Assert.Contains($"Deployment failed: The parent resource '{group}' was not found.", wizard.Text("textBoxDeployActions"));
                // After a failure, Deploy and Prev are enabled again, and Prev leads back to page
                // 2.
                Assert.True(wizard.Get<Button>("buttonDeploy").Enabled);
                Assert.True(wizard.Get<Button>("buttonPrev").Enabled);
                wizard.Get<Button>("buttonPrev").PerformClick();
                Assert.Equal(2, wizard.Page);
            }
        }
    }
}
