/*
 * Checks the deploy wizard page by page through the Wizard helper. Each test gets its own
 * ArmServer seeded from seed.json and a freshly shown form. One test covers the lists filled at
 * sign-in and the reload after a subscription change. One walks invalid values and checks that
 * Next stays put while the errors show. One fills valid values through to the review page, where
 * Page, the selected tab index, reaches 3.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DPLite.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// Fills the first page's two fields. The group is typed rather than picked because the
        /// combo also takes new names, as new-rg shows later.
        /// </summary>
        private static void Basics(Wizard wizard, string group)
        {
            wizard.Type("comboBoxResourceGroup", group);
            wizard.Pick("comboBoxRegion", "North Europe");
        }

        [Fact]
        public void ShownSignsInAndListsTheSubscriptionsGroupsAndRegions()
        {
            using (var wizard = new Wizard())
            {
                var subscriptions = wizard.Get<ComboBox>("comboBoxSubscription");
                Assert.True(subscriptions.Enabled);
                // Each subscription entry is a tuple whose second item is the name shown.
                Assert.Equal(new[] { "Contoso Production", "Contoso Test" }, subscriptions.Items.Cast<Tuple<string, string>>().Select(s => s.Item2));
                Assert.Equal("11111111-0000-0000-0000-000000000001", subscriptions.SelectedValue);
                Assert.Equal(new object[] { "contoso-rg" }, wizard.Get<ComboBox>("comboBoxResourceGroup").Items.Cast<object>());
                Assert.Equal(3, wizard.Get<ComboBox>("comboBoxRegion").Items.Count);
                Assert.Equal(6, wizard.Get<ComboBox>("comboBoxDatabaseServiceTier").Items.Count);

                wizard.Pick("comboBoxSubscription", "Contoso Test");
                // Changing the subscription reloads the groups asynchronously, so the test waits
                // for the other subscription's group to appear.
                Wizard.WaitFor(() => wizard.Get<ComboBox>("comboBoxResourceGroup").Items.Contains("test-rg"));
            }
        }

        [Fact]
        public void BadValuesKeepNextFromMovingAndShowTheirErrors()
        {
            using (var wizard = new Wizard())
            {
                // The slash makes the name invalid. The error shows both in the label and on the
                // ErrorProvider, and Page stays 0.
                Basics(wizard, "bad/name");
                wizard.Next();
                Assert.Equal(0, wizard.Page);
                Assert.True(wizard.Get<Label>("labelErrorResourceGroup").Visible);
                Assert.StartsWith("A resource group name is 1-90", wizard.Text("labelErrorResourceGroup"));
                Assert.NotEqual("", wizard.Get<ErrorProvider>("errorProviderValidation").GetError(wizard.Get<Control>("comboBoxResourceGroup")));

                // Type pumps the queue, so the label is hidden again at once, before Next is
                // pressed.
                wizard.Type("comboBoxResourceGroup", "new-rg");
                Assert.False(wizard.Get<Label>("labelErrorResourceGroup").Visible);
                wizard.Next();
                Assert.Equal(1, wizard.Page);

                // The server name is reported as already in use. The trailing period is what fails
                // the database name, since plain jobs passes later.
                wizard.Type("textBoxDatabaseServerName", "contoso-sql");
                wizard.Type("textBoxDatabaseName", "jobs.");
                wizard.Next();
                Assert.Equal(1, wizard.Page);
                Assert.Equal("The name 'contoso-sql' is already in use.", wizard.Text("labelErrorDatabaseServerName"));
                Assert.StartsWith("A database name is 1-128", wizard.Text("labelErrorDatabaseName"));

                // Switching to an existing database hides the server-name error, but Next stays
                // blocked until a database is chosen.
                wizard.Get<CheckBox>("checkBoxDeployNewDatabase").Checked = false;
                Assert.False(wizard.Get<Label>("labelErrorDatabaseServerName").Visible);
                wizard.Next();
                Assert.Equal(1, wizard.Page);
                Assert.StartsWith("Choose an existing database", wizard.Text("labelErrorDatabases"));

                wizard.Get<CheckBox>("checkBoxDeployNewDatabase").Checked = true;
                wizard.Type("textBoxDatabaseServerName", "new-sql");
                wizard.Type("textBoxDatabaseName", "jobs");
                wizard.Next();
                wizard.Type("textBoxWebApplicationName", "contoso-web");
                // An http catalog URL is refused, while the https one in the next test passes.
                wizard.Type("textBoxAppCatalogUrl", "http://contoso.sharepoint.com/sites/apps");
                wizard.Next();
                Assert.Equal(2, wizard.Page);
                Assert.Equal("The name 'contoso-web' is already in use.", wizard.Text("labelErrorWebApplicationName"));
                Assert.StartsWith("Enter the absolute https URL", wizard.Text("labelErrorAppCatalogUrl"));
            }
        }

        [Fact]
        public void GoodInputReachesTheReviewPageWithItsValues()
        {
            using (var wizard = new Wizard())
            {
                Basics(wizard, "contoso-rg");
                // The web app list loads after the group and region are set. It must be filled
                // before the existing-app option is used on the last input page.
                Wizard.WaitFor(() => wizard.Get<ComboBox>("comboBoxWebApp").Items.Count > 0);
                wizard.Next();
                Assert.True(wizard.Get<Button>("buttonPrev").Enabled);
                wizard.Type("textBoxDatabaseServerName", "new-sql");
                wizard.Type("textBoxDatabaseName", "jobs");
                // The S0 tier disables the free-limit option and the serverless tier enables it
                // again. With free limit and zone redundancy checked, the price label gives the
                // free allowance and the estimate beyond it.
                wizard.Pick("comboBoxDatabaseServiceTier", "Standard S0: 10 DTUs");
                Assert.False(wizard.Get<CheckBox>("checkBoxUseDatabaseFreeLimit").Enabled);
                wizard.Pick("comboBoxDatabaseServiceTier", "General Purpose - Serverless: Gen5, 1 vCore");
                wizard.Get<CheckBox>("checkBoxUseDatabaseFreeLimit").Checked = true;
                wizard.Get<CheckBox>("checkBoxDatabaseZoneRedundant").Checked = true;
                Assert.Equal("100,000 vCore seconds, 32 GB data and 32 GB backup storage a month are free; use above that is billed (beyond it: Estimated 564.00 USD a month, zone redundant)",
                    wizard.Text("labelDatabaseServicePrice"));
                wizard.Next();
                // Turning off a new App Service selects the existing app from the list loaded
                // earlier.
                wizard.Get<CheckBox>("checkBoxDeployNewAppService").Checked = false;
                Assert.Equal("contoso-web", wizard.Text("comboBoxWebApp"));
                wizard.Type("textBoxAppCatalogUrl", "https://contoso.sharepoint.com/sites/apps");
                wizard.Next();

                // On the review page only Deploy moves on. The backup storage type was never
                // changed, and the labels for the unused existing database and the new web app are
                // hidden.
                Assert.Equal(3, wizard.Page);
                Assert.False(wizard.Get<Button>("buttonNext").Enabled);
                Assert.True(wizard.Get<Button>("buttonDeploy").Enabled);
                Assert.Equal("Contoso Production", wizard.Text("labelReviewSubscriptionValue"));
                Assert.Equal("contoso-rg", wizard.Text("labelReviewResourceGroupValue"));
                Assert.Equal("North Europe", wizard.Text("labelReviewRegionValue"));
                Assert.Equal("new-sql", wizard.Text("labelReviewDatabaseServerValue"));
                Assert.Equal("jobs", wizard.Text("labelReviewDatabaseNameValue"));
                Assert.Equal("Yes", wizard.Text("labelReviewDatabaseUseFreeLimitValue"));
                Assert.Equal("Geo-redundant backup storage", wizard.Text("labelReviewDatabaseBackupStorageTypeValue"));
                Assert.Equal("contoso-web", wizard.Text("labelReviewExistingWebAppValue"));
                Assert.Equal("https://contoso.sharepoint.com/sites/apps", wizard.Text("labelReviewAppCatalogUrlValue"));
                Assert.False(wizard.Get<Label>("labelReviewExistingDatabaseValue").Visible);
                Assert.False(wizard.Get<Label>("labelReviewNewWebAppValue").Visible);
                Assert.True(wizard.Get<Label>("labelReviewExistingWebAppValue").Visible);
            }
        }
    }
}
