/*
 * Runs a tabbed wizard that deploys the server to Azure: Basics picks subscription, resource group
 * and region; Database picks an existing SQL database or describes a new one; WebApp does the same
 * for the web application and asks for the App Catalog URL; Deploy shows a review and runs the
 * deployment. Each validated control has a Rule (error label, when it applies, check) in rules,
 * and pageRules groups them by page, so moving forward or deploying validates whole pages. Loads
 * from Azure run in async void handlers that capture the subscription and group first and drop
 * answers that arrive after the user changed them. DeployAsync builds in dependency order: group,
 * web app with an identity, SQL server administered by that identity, database, then the web app's
 * connection string and App Catalog URL setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace DeliverPointAzureDeploy;

/// <summary>
///  Wizard that deploys the server's database and web application to Azure.
/// </summary>
public partial class DeployDPServer : Form
{
    /// <summary>
    ///  Estimated monthly prices in USD, without and with zone redundancy.
    /// </summary>
    private static readonly (string Sku, string Display, decimal Price, decimal ZoneRedundantPrice)[] DatabaseTiers =
    {
        ("GP_S_Gen5_1", "General Purpose - Serverless: Gen5, 1 vCore", 376.00m, 564.00m),
        ("GP_S_Gen5_2", "General Purpose - Serverless: Gen5, 2 vCores", 752.00m, 1128.00m),
        ("GP_Gen5_2", "General Purpose - Provisioned: Gen5, 2 vCores", 370.00m, 555.00m),
        ("Basic", "Basic: 5 DTUs", 4.90m, 4.90m),
        ("S0", "Standard S0: 10 DTUs", 14.72m, 14.72m),
        ("S1", "Standard S1: 20 DTUs", 29.43m, 29.43m),
    };

    /// <summary>
    /// Same shape as DatabaseTiers without a zone redundant price; Sku goes to Azure and Display to
    /// the picker.
    /// </summary>
    private static readonly (string Sku, string Display, decimal Price)[] AppServiceTiers =
    {
        ("F1", "Free F1: 60 CPU minutes a day", 0m),
        ("B1", "Basic B1: 1 core, 1.75 GB", 13.14m),
        ("S1", "Standard S1: 1 core, 1.75 GB", 69.35m),
        ("P1v3", "Premium v3 P1v3: 2 cores, 8 GB", 124.10m),
    };

    /// <summary>
    /// Shown instead of the plain price when the free monthly amount is used.
    /// </summary>
    private const string FreeLimit = "100,000 vCore seconds, 32 GB data and 32 GB backup storage a month are free; use above that is billed";

    private readonly AzureClient azure;
    /// <summary>
    /// Every control handed to Check or ShowError needs an entry here, or the lookup throws.
    /// </summary>
    private readonly Dictionary<Control, Rule> rules = new();
    /// <summary>
    /// Names the controls each page validates; the Deploy page has none, so it always passes.
    /// </summary>
    private readonly Dictionary<TabPage, Control[]> pageRules = new();
    /// <summary>
    /// Group names of the selected subscription, replaced on each subscription change.
    /// </summary>
    private List<string> resourceGroups = new();
    /// <summary>
    /// Index of the page on screen, the start of the range Selecting validates.
    /// </summary>
    private int shownPage;
    /// <summary>
    /// True while DeployAsync runs; it blocks page changes and closing the form.
    /// </summary>
    private bool deploying;

    public DeployDPServer()
    {
        InitializeComponent();
        azure = new AzureClient();
        // The web app picker binds (resource id, name) tuples, so SelectedValue is the id
        // DeployAsync uses.
        comboBoxWebApp.DisplayMember = "Item2";
        comboBoxWebApp.ValueMember = "Item1";

        // A null applies predicate makes the rule apply always.
        AddRule(comboBoxSubscription, labelErrorSubscription, null,
            () => SubscriptionId == null ? "Choose a subscription." : null);
        // "rg-prod(1)" passes; "rg-prod." matches the pattern but fails the ending check.
        AddRule(comboBoxResourceGroup, labelErrorResourceGroup, null,
            () => Regex.IsMatch(comboBoxResourceGroup.Text, @"^[\p{L}\p{Nd}_\-\.\(\)]{1,90}$") && !comboBoxResourceGroup.Text.EndsWith(".") ? null
                : "A resource group name is 1-90 letters, digits, '_', '-', '.', '(' or ')' and does not end in '.'.");
        AddRule(comboBoxRegion, labelErrorRegion, null,
            () => comboBoxRegion.SelectedValue == null ? "Choose a region." : null);
        // Applies only when an existing database is used; the new-database fields have their own
        // rules.
        AddRule(comboBoxDatabase, labelErrorDatabases, () => !checkBoxDeployNewDatabase.Checked,
            () => comboBoxDatabase.SelectedValue == null ? "Choose an existing database from the chosen resource group." : null);
        // Azure is asked only after the format passes, and the call blocks the UI thread until it
        // answers; Available turns a failed call into its message. "dp-sql01" reaches Azure;
        // "DP-SQL" and "-sql" are rejected locally.
        AddRule(textBoxDatabaseServerName, labelErrorDatabaseServerName, () => checkBoxDeployNewDatabase.Checked,
            () => Regex.IsMatch(textBoxDatabaseServerName.Text, "^[a-z0-9]([a-z0-9-]{0,61}[a-z0-9])?$")
                ? Available(() => azure.CheckSqlServerNameAsync(SubscriptionId, textBoxDatabaseServerName.Text).GetAwaiter().GetResult())
                : "A server name is 1-63 lowercase letters, digits and '-', and does not start or end with '-'.");
        // Up to 127 allowed characters plus one last character that also excludes '.' and space,
        // so 1-128 in all; "appdb" passes, "appdb." fails.
        AddRule(textBoxDatabaseName, labelErrorDatabaseName, () => checkBoxDeployNewDatabase.Checked,
            () => Regex.IsMatch(textBoxDatabaseName.Text, @"^[^<>*%&:\\/?]{0,127}[^<>*%&:\\/?. ]$") ? null
                : "A database name is 1-128 characters without <>*%&:\\/? and does not end in '.' or a space.");
        AddRule(comboBoxWebApp, labelErrorWebApps, () => !checkBoxDeployNewAppService.Checked,
            () => comboBoxWebApp.SelectedValue == null ? "Choose an existing web application from the chosen resource group." : null);
        // First and last characters are letters or digits and 0-58 more lie between, so 2-60; "a"
        // alone fails.
        AddRule(textBoxWebApplicationName, labelErrorWebApplicationName, () => checkBoxDeployNewAppService.Checked,
            () => Regex.IsMatch(textBoxWebApplicationName.Text, "^[A-Za-z0-9][A-Za-z0-9-]{0,58}[A-Za-z0-9]$")
                ? Available(() => azure.CheckWebAppNameAsync(SubscriptionId, textBoxWebApplicationName.Text).GetAwaiter().GetResult())
                : "A web application name is 2-60 letters, digits and '-', and does not start or end with '-'.");
        // Only absolute https URLs pass; an http URL or a relative path is rejected.
        AddRule(textBoxAppCatalogUrl, labelErrorAppCatalogUrl, null,
            () => Uri.TryCreate(textBoxAppCatalogUrl.Text, UriKind.Absolute, out var url) && url.Scheme == Uri.UriSchemeHttps ? null
                : "Enter the absolute https URL of the App Catalog.");
        pageRules[tabPageBasics] = new Control[] { comboBoxSubscription, comboBoxResourceGroup, comboBoxRegion };
        pageRules[tabPageDatabase] = new Control[] { comboBoxDatabase, textBoxDatabaseServerName, textBoxDatabaseName };
        pageRules[tabPageWebApp] = new Control[] { comboBoxWebApp, textBoxWebApplicationName, textBoxAppCatalogUrl };
        pageRules[tabPageDeploy] = new Control[0];
    }

    /// <summary>
    /// Null until a subscription whose value is a string is selected.
    /// </summary>
    private string SubscriptionId => comboBoxSubscription.SelectedValue as string;

    /// <summary>
    /// Trimmed, so "  rg-app " and "rg-app" name the same group in paths and comparisons.
    /// </summary>
    private string ResourceGroup => comboBoxResourceGroup.Text.Trim();

    /// <summary>
    /// Ignores case, so typing "RG-App" reuses an existing "rg-app" instead of creating a group.
    /// </summary>
    private bool ResourceGroupExists => resourceGroups.Contains(ResourceGroup, StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Tier and backup pickers are filled before signing in, so they are ready even when sign-in
    /// fails.
    /// </summary>
    private async void DeployDPServer_Shown(object sender, EventArgs e)
    {
        comboBoxDatabaseServiceTier.DataSource = DatabaseTiers.Select(t => Tuple.Create(t.Sku, t.Display)).ToList();
        comboBoxAppServiceTier.DataSource = AppServiceTiers.Select(t => Tuple.Create(t.Sku, t.Display)).ToList();
        // The Item1 values are what DeployAsync sends as requestedBackupStorageRedundancy.
        comboBoxDatabaseBackupStorageType.DataSource = new List<Tuple<string, string>>
        {
            Tuple.Create("Geo", "Geo-redundant backup storage"),
            Tuple.Create("Local", "Locally-redundant backup storage"),
            Tuple.Create("Zone", "Zone-redundant backup storage"),
        };
        List<Tuple<string, string>> subscriptions;
        try
        {
            await azure.SignInAsync();
            subscriptions = await azure.GetSubscriptionsAsync();
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, $"Could not sign in to Azure. Sign in with 'az login' and start the wizard again.\n\n{ex.Message}", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The subscription picker stays disabled, so nothing further can load until the wizard
            // is restarted.
            return;
        }
        comboBoxSubscription.DataSource = subscriptions;
        // Enabled only after a successful load, so every later load has a signed-in client.
        comboBoxSubscription.Enabled = true;
    }

    private async void comboBoxSubscription_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Captured before awaiting so the answers can be matched against the selection when they
        // arrive.
        var subscriptionId = SubscriptionId;
        if (subscriptionId == null)
            return;
        ShowError(comboBoxSubscription, null);
        try
        {
            var groups = await azure.GetResourceGroupsAsync(subscriptionId);
            var locations = await azure.GetLocationsAsync(subscriptionId);
            // A newer selection is loading its own answers; these belong to an old subscription
            // and are dropped.
            if (subscriptionId != SubscriptionId)
                return;
            // Set before LoadExistingResources so ResourceGroupExists sees the new subscription's
            // groups.
            resourceGroups = groups;
            comboBoxResourceGroup.Items.Clear();
            comboBoxResourceGroup.Items.AddRange(groups.ToArray());
            comboBoxRegion.DataSource = locations;
            LoadExistingResources();
        }
        catch (Exception ex)
        {
            // Failures of either list show on the subscription, where the choice that caused them
            // was made.
            ShowError(comboBoxSubscription, ex.Message);
        }
    }

    private void comboBoxSubscription_Validating(object sender, CancelEventArgs e) => Check((Control)sender);

    private void comboBoxResourceGroup_TextChanged(object sender, EventArgs e)
    {
        ShowError(comboBoxResourceGroup, null);
        // Each keystroke starts a load; answers for text that has since changed are dropped in
        // LoadExistingResources.
        LoadExistingResources();
    }

    /// <summary>
    /// Shows the control's tooltip text just below the combo box for as long as it has focus.
    /// </summary>
    private void comboBoxResourceGroup_Enter(object sender, EventArgs e)
        => toolTipResourceGroup.Show(toolTipResourceGroup.GetToolTip(comboBoxResourceGroup), comboBoxResourceGroup, 0, comboBoxResourceGroup.Height);

    private void comboBoxResourceGroup_Leave(object sender, EventArgs e) => toolTipResourceGroup.Hide(comboBoxResourceGroup);

    private void comboBoxResourceGroup_Validating(object sender, CancelEventArgs e) => Check((Control)sender);

    private void comboBoxRegions_SelectedIndexChanged(object sender, EventArgs e) => ShowError(comboBoxRegion, null);

    private void comboBoxRegions_Validating(object sender, CancelEventArgs e) => Check((Control)sender);

    /// <summary>
    ///  Fills the existing database and web app pickers from the chosen resource group, when it exists.
    /// </summary>
    private async void LoadExistingResources()
    {
        var subscriptionId = SubscriptionId;
        var group = ResourceGroup;
        // Starting from empty lists means a missing or new group clears both pickers.
        var databases = new List<Tuple<string, string>>();
        var webApps = new List<Tuple<string, string>>();
        if (subscriptionId != null && ResourceGroupExists)
        {
            try
            {
                databases = await azure.GetSqlDatabasesAsync(subscriptionId, group);
                webApps = await azure.GetWebAppsAsync(subscriptionId, group);
            }
            catch (Exception ex)
            {
                // If databases loaded but web apps failed, the databases found are still shown
                // below.
                ShowError(comboBoxResourceGroup, ex.Message);
            }
        }
        // The user changed the subscription or group while this ran; a newer call will fill the
        // pickers.
        if (subscriptionId != SubscriptionId || group != ResourceGroup)
            return;
        comboBoxDatabase.DataSource = databases;
        comboBoxWebApp.DataSource = webApps;
    }

    private void checkBoxDeployNewDatabase_CheckedChanged(object sender, EventArgs e)
    {
        var deployNew = checkBoxDeployNewDatabase.Checked;
        // Only the fields of the chosen mode are shown.
        foreach (var control in new Control[] { labelDatabaseServerName, textBoxDatabaseServerName, labelDatabaseName, textBoxDatabaseName,
            labelDatabaseServiceTier, comboBoxDatabaseServiceTier, labelDatabaseServicePrice, labelUseDatabaseFreeLimit, checkBoxUseDatabaseFreeLimit,
            labelDatabaseZoneRedundant, checkBoxDatabaseZoneRedundant, labelDatabaseBackupStorageType, comboBoxDatabaseBackupStorageType })
            control.Visible = deployNew;
        labelChooseDatabase.Visible = comboBoxDatabase.Visible = !deployNew;
        // Which rules apply has changed, so errors left from the other mode are cleared.
        foreach (var control in pageRules[tabPageDatabase])
            ShowError(control, null);
    }

    private void comboBoxDatabase_Validating(object sender, CancelEventArgs e) => Check((Control)sender);

    private void textBoxDatabaseServerName_TextChanged(object sender, EventArgs e) => ShowError(textBoxDatabaseServerName, null);

    private void textBoxDatabaseServerName_Validating(object sender, CancelEventArgs e) => Check((Control)sender);

    private void textBoxDatabaseName_TextChanged(object sender, EventArgs e) => ShowError(textBoxDatabaseName, null);

    private void textBoxDatabaseName_Validating(object sender, CancelEventArgs e) => Check((Control)sender);

    private void comboBoxDatabaseServiceTier_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The free monthly amount is offered for the General Purpose serverless tiers only.
        var serverless = (comboBoxDatabaseServiceTier.SelectedValue as string)?.StartsWith("GP_S_") == true;
        // Unchecking keeps the free limit from being sent with a tier that is not serverless.
        checkBoxUseDatabaseFreeLimit.Enabled = serverless;
        if (!serverless)
            checkBoxUseDatabaseFreeLimit.Checked = false;
        ShowDatabasePrice();
    }

    private void checkBoxUseDatabaseFreeLimit_CheckedChanged(object sender, EventArgs e) => ShowDatabasePrice();

    private void checkBoxDatabaseZoneRedundant_CheckedChanged(object sender, EventArgs e) => ShowDatabasePrice();

    private void ShowDatabasePrice()
    {
        labelDatabaseServicePrice.Text = DatabasePrice();
    }

    private string DatabasePrice()
    {
        // With no match, FirstOrDefault gives the default tuple whose Sku is null, hence the next
        // check.
        var tier = DatabaseTiers.FirstOrDefault(t => t.Sku == comboBoxDatabaseServiceTier.SelectedValue as string);
        if (tier.Sku == null)
            return "";
        var zoneRedundant = checkBoxDatabaseZoneRedundant.Checked;
        var price = Price(zoneRedundant ? tier.ZoneRedundantPrice : tier.Price) + (zoneRedundant ? ", zone redundant" : "");
        // E.g. GP_S_Gen5_1, zone redundant, free limit on: the FreeLimit text followed by "(beyond
        // it: Estimated 564.00 USD a month, zone redundant)".
        return checkBoxUseDatabaseFreeLimit.Checked ? $"{FreeLimit} (beyond it: {price})" : price;
    }

    /// <summary>
    /// Invariant N2 gives the same text on any culture, e.g. 1128.00m becomes "1,128.00".
    /// </summary>
    private static string Price(decimal monthly) => $"Estimated {monthly.ToString("N2", CultureInfo.InvariantCulture)} USD a month";

    private void checkBoxDeployNewAppService_CheckedChanged(object sender, EventArgs e)
    {
        var deployNew = checkBoxDeployNewAppService.Checked;
        foreach (var control in new Control[] { labelWebApplicationName, textBoxWebApplicationName, labelAppServiceTier, comboBoxAppServiceTier, labelAppServicePrice })
            control.Visible = deployNew;
        labelChooseWebApp.Visible = comboBoxWebApp.Visible = !deployNew;
        // Clears both web app controls, since the mode change swaps which one applies.
        ShowError(comboBoxWebApp, null);
        ShowError(textBoxWebApplicationName, null);
    }

    private void comboBoxWebApps_Validating(object sender, CancelEventArgs e) => Check((Control)sender);

    private void textBoxWebApplicationName_TextChanged(object sender, EventArgs e) => ShowError(textBoxWebApplicationName, null);

    private void textBoxWebApplicationName_Validating(object sender, CancelEventArgs e) => Check((Control)sender);

    private void comboBoxAppServiceTier_SelectedIndexChanged(object sender, EventArgs e)
    {
        labelAppServicePrice.Text = AppServicePrice();
    }

    private string AppServicePrice()
    {
        var tier = AppServiceTiers.FirstOrDefault(t => t.Sku == comboBoxAppServiceTier.SelectedValue as string);
        // Same default tuple rule as DatabasePrice: no selection gives an empty text.
        return tier.Sku == null ? "" : Price(tier.Price);
    }

    private void textBoxAppCatalogUrl_Validating(object sender, CancelEventArgs e) => Check((Control)sender);

    /// <summary>
    /// Changing SelectedIndex raises Selecting, which may cancel the move.
    /// </summary>
    private void buttonNext_Click(object sender, EventArgs e) => tabControlMain.SelectedIndex++;

    private void buttonPrev_Click(object sender, EventArgs e) => tabControlMain.SelectedIndex--;

    /// <summary>
    ///  A move forward needs every page before the target to validate.
    /// </summary>
    private void tabControlMain_Selecting(object sender, TabControlCancelEventArgs e)
    {
        if (deploying)
        {
            e.Cancel = true;
            return;
        }
        // Going back checks nothing; from page 0 to page 2 checks pages 0 and 1, and the first
        // invalid page stops the move.
        for (var page = shownPage; page < e.TabPageIndex; page++)
        {
            if (!CheckPage(tabControlMain.TabPages[page]))
            {
                e.Cancel = true;
                return;
            }
        }
        shownPage = e.TabPageIndex;
        buttonPrev.Enabled = e.TabPageIndex > 0;
        // Next is disabled on the last page and Deploy enabled only there.
        buttonNext.Enabled = e.TabPage != tabPageDeploy;
        buttonDeploy.Enabled = e.TabPage == tabPageDeploy;
        if (e.TabPage == tabPageDeploy)
            FillReview();
    }

    private void FillReview()
    {
        // The review shows display names, not ids, for every picker.
        labelReviewSubscriptionValue.Text = Display(comboBoxSubscription);
        labelReviewResourceGroupValue.Text = ResourceGroup;
        labelReviewRegionValue.Text = Display(comboBoxRegion);

        var newDatabase = checkBoxDeployNewDatabase.Checked;
        foreach (var label in new[] { labelReviewDatabaseServer, labelReviewDatabaseServerValue, labelReviewDatabaseName, labelReviewDatabaseNameValue,
            labelReviewDatabaseServiceTier, labelReviewDatabaseServiceTierValue, labelReviewDatabaseServiceTierPrice, labelReviewDatabaseUseFreeLimit,
            labelReviewDatabaseUseFreeLimitValue, labelReviewDatabaseZoneRedundant, labelReviewDatabaseZoneRedundantValue,
            labelReviewDatabaseBackupStorageType, labelReviewDatabaseBackupStorageTypeValue })
            label.Visible = newDatabase;
        // Both new and existing values are filled below; only the chosen mode's labels are
        // visible.
        labelReviewExistingDatabase.Visible = labelReviewExistingDatabaseValue.Visible = !newDatabase;
        labelReviewExistingDatabaseValue.Text = Display(comboBoxDatabase);
        labelReviewDatabaseServerValue.Text = textBoxDatabaseServerName.Text;
        labelReviewDatabaseNameValue.Text = textBoxDatabaseName.Text;
        labelReviewDatabaseServiceTierValue.Text = Display(comboBoxDatabaseServiceTier);
        labelReviewDatabaseServiceTierPrice.Text = DatabasePrice();
        labelReviewDatabaseUseFreeLimitValue.Text = checkBoxUseDatabaseFreeLimit.Checked ? "Yes" : "No";
        labelReviewDatabaseZoneRedundantValue.Text = checkBoxDatabaseZoneRedundant.Checked ? "Yes" : "No";
        labelReviewDatabaseBackupStorageTypeValue.Text = Display(comboBoxDatabaseBackupStorageType);

        var newWebApp = checkBoxDeployNewAppService.Checked;
        foreach (var label in new[] { labelReviewNewWebApp, labelReviewNewWebAppValue, labelReviewNewWebAppServiceTier, labelReviewNewWebAppServiceTierValue, labelReviewNewWebAppServicePrice })
            label.Visible = newWebApp;
        labelReviewExistingWebApp.Visible = labelReviewExistingWebAppValue.Visible = !newWebApp;
        labelReviewExistingWebAppValue.Text = Display(comboBoxWebApp);
        labelReviewNewWebAppValue.Text = textBoxWebApplicationName.Text;
        labelReviewNewWebAppServiceTierValue.Text = Display(comboBoxAppServiceTier);
        labelReviewNewWebAppServicePrice.Text = AppServicePrice();
        labelReviewAppCatalogUrlValue.Text = textBoxAppCatalogUrl.Text;
        // Mono does not grow the auto-sized review boxes to their tables by itself.
        foreach (var box in new[] { groupBoxReviewBasics, groupBoxReviewDatabase, groupBoxReviewWebApp })
        {
            // Each review box is taken to hold its table as the first control.
            var table = box.Controls[0];
            var size = table.GetPreferredSize(Size.Empty);
            // Width adds the box's horizontal padding; height adds the table's top offset and
            // bottom padding.
            box.Size = new Size(size.Width + box.Padding.Horizontal, size.Height + table.Top + box.Padding.Bottom);
        }
    }

    /// <summary>
    /// The tuple's Item2 is the display text; no selection gives "".
    /// </summary>
    private static string Display(ComboBox comboBox) => (comboBox.SelectedItem as Tuple<string, string>)?.Item2 ?? "";

    /// <summary>
    ///  Checks every page again, then deploys what the review page shows, one log line an action.
    /// </summary>
    private async void buttonDeploy_Click(object sender, EventArgs e)
    {
        // Every page is checked, not only the current one, so errors on all pages show at once.
        var invalid = tabControlMain.TabPages.Cast<TabPage>().Where(page => !CheckPage(page)).ToList();
        if (invalid.Count > 0)
        {
            // Opens the first invalid page; as it lies at or before the current one, Selecting
            // validates nothing on the way.
            tabControlMain.SelectedTab = invalid[0];
            return;
        }
        // Set before the first await so no page change or close can happen while Azure calls run.
        deploying = true;
        buttonDeploy.Enabled = buttonPrev.Enabled = false;
        progressBarDeployProgress.Value = 0;
        progressBarDeployProgress.Visible = labelDeploymentActions.Visible = textBoxDeployActions.Visible = true;
        textBoxDeployActions.Clear();
        try
        {
            await DeployAsync();
            // After success Deploy stays disabled, so the same resources are not created twice;
            // only Back is re-enabled.
            progressBarDeployProgress.Value = progressBarDeployProgress.Maximum;
            Log("Deployment finished.");
            deploying = false;
            buttonPrev.Enabled = true;
            MessageBox.Show(this, "The server's resources are deployed.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch (Exception ex)
        {
            Log($"Deployment failed: {ex.Message}");
            deploying = false;
            // After a failure Deploy is enabled again, so the user can fix the input and rerun.
            buttonDeploy.Enabled = buttonPrev.Enabled = true;
        }
    }

    private async Task DeployAsync()
    {
        var subscriptionId = SubscriptionId;
        // Relative path reused as the prefix of every resource created below.
        var group = $"subscriptions/{subscriptionId}/resourceGroups/{ResourceGroup}";
        var location = (string)comboBoxRegion.SelectedValue;
        if (ResourceGroupExists)
            Log($"Using resource group {ResourceGroup}.");
        else
        {
            Log($"Creating resource group {ResourceGroup} in {location}...");
            // A PUT with only a location creates the group in the chosen region.
            await azure.SendAsync(HttpMethod.Put, $"{group}?api-version=2021-04-01", new JObject { ["location"] = location });
        }

        string site;
        JObject webApp;
        if (checkBoxDeployNewAppService.Checked)
        {
            var name = textBoxWebApplicationName.Text;
            var tier = (string)comboBoxAppServiceTier.SelectedValue;
            Log($"Creating App Service plan {name}-plan ({tier})...");
            // The plan is named after the web app, so "dpweb" gets "dpweb-plan" with the chosen
            // tier.
            var plan = await azure.SendAsync(HttpMethod.Put, $"{group}/providers/Microsoft.Web/serverfarms/{name}-plan?api-version=2022-03-01",
                new JObject { ["location"] = location, ["sku"] = new JObject { ["name"] = tier } });
            Log($"Creating web application {name} with a system-assigned identity...");
            site = $"{group}/providers/Microsoft.Web/sites/{name}";
            // The PUT's answer carries identity.principalId and tenantId, which the SQL server
            // step needs.
            webApp = await azure.SendAsync(HttpMethod.Put, $"{site}?api-version=2022-03-01", new JObject
            {
                ["location"] = location,
                ["identity"] = new JObject { ["type"] = "SystemAssigned" },
                ["properties"] = new JObject { ["serverFarmId"] = plan["id"], ["httpsOnly"] = true },
            });
        }
        else
        {
            // Picker values are resource ids with a leading '/', trimmed to stay relative to the
            // base address.
            site = ((string)comboBoxWebApp.SelectedValue).TrimStart('/');
            Log($"Reading web application {Display(comboBoxWebApp)}...");
            webApp = await azure.SendAsync(HttpMethod.Get, $"{site}?api-version=2022-03-01");
            // Without a principal the app cannot be the SQL administrator, so one is added and its
            // answer replaces webApp.
            if (webApp["identity"]?["principalId"] == null)
            {
                Log($"Giving web application {Display(comboBoxWebApp)} a system-assigned identity...");
                webApp = await azure.SendAsync(new HttpMethod("PATCH"), $"{site}?api-version=2022-03-01",
                    new JObject { ["identity"] = new JObject { ["type"] = "SystemAssigned" } });
            }
        }

        string server, database;
        if (checkBoxDeployNewDatabase.Checked)
        {
            server = textBoxDatabaseServerName.Text;
            database = textBoxDatabaseName.Text;
            var serverId = $"{group}/providers/Microsoft.Sql/servers/{server}";
            // The server allows Entra ID logins only, with the web app's identity as its
            // administrator, so the app connects without a password.
            Log($"Creating SQL server {server} with web application {webApp["name"]} as its only administrator...");
            await azure.SendAsync(HttpMethod.Put, $"{serverId}?api-version=2021-11-01", new JObject
            {
                ["location"] = location,
                ["properties"] = new JObject
                {
                    ["administrators"] = new JObject
                    {
                        ["administratorType"] = "ActiveDirectory",
                        ["principalType"] = "Application",
                        ["login"] = webApp["name"],
                        ["sid"] = webApp["identity"]["principalId"],
                        ["tenantId"] = webApp["identity"]["tenantId"],
                        ["azureADOnlyAuthentication"] = true,
                    },
                },
            });
            Log("Letting Azure services through the SQL server's firewall...");
            await azure.SendAsync(HttpMethod.Put, $"{serverId}/firewallRules/AllowAllWindowsAzureIps?api-version=2021-11-01",
                new JObject { ["properties"] = new JObject { ["startIpAddress"] = "0.0.0.0", ["endIpAddress"] = "0.0.0.0" } });
            Log($"Creating database {database} ({comboBoxDatabaseServiceTier.SelectedValue})...");
            var properties = new JObject
            {
                ["zoneRedundant"] = checkBoxDatabaseZoneRedundant.Checked,
                ["requestedBackupStorageRedundancy"] = (string)comboBoxDatabaseBackupStorageType.SelectedValue,
            };
            // The free limit and auto pause on exhaustion are sent only when checked, which is
            // possible only on serverless tiers.
            if (checkBoxUseDatabaseFreeLimit.Checked)
            {
                properties["useFreeLimit"] = true;
                properties["freeLimitExhaustionBehavior"] = "AutoPause";
            }
            await azure.SendAsync(HttpMethod.Put, $"{serverId}/databases/{database}?api-version=2021-11-01", new JObject
            {
                ["location"] = location,
                ["sku"] = new JObject { ["name"] = (string)comboBoxDatabaseServiceTier.SelectedValue },
                ["properties"] = properties,
            });
        }
        else
        {
            // A database id ".../servers/srv1/databases/appdb" gives server "srv1" (the part after
            // "servers") and database "appdb".
            var id = ((string)comboBoxDatabase.SelectedValue).Split('/');
            server = id[Array.IndexOf(id, "servers") + 1];
            database = id.Last();
            Log($"Using database {server}/{database}.");
        }

        Log("Setting the web application's DPContext connection string...");
        // The current set is read and DPContext added or replaced, because the PUT below sends the
        // whole set and would drop the others.
        var connectionStrings = await azure.SendAsync(HttpMethod.Post, $"{site}/config/connectionstrings/list?api-version=2022-03-01");
        connectionStrings["properties"]["DPContext"] = new JObject
        {
            ["value"] = $"Server=tcp:{server}.database.windows.net,1433;Initial Catalog={database};Authentication=Active Directory Managed Identity;Encrypt=True;",
            ["type"] = "SQLAzure",
        };
        await azure.SendAsync(HttpMethod.Put, $"{site}/config/connectionstrings?api-version=2022-03-01", new JObject { ["properties"] = connectionStrings["properties"] });
        Log("Setting the web application's App Catalog URL...");
        // Same read-then-write as the connection strings, so other app settings are kept.
        var appSettings = await azure.SendAsync(HttpMethod.Post, $"{site}/config/appsettings/list?api-version=2022-03-01");
        appSettings["properties"]["AppCatalogUrl"] = textBoxAppCatalogUrl.Text;
        await azure.SendAsync(HttpMethod.Put, $"{site}/config/appsettings?api-version=2022-03-01", new JObject { ["properties"] = appSettings["properties"] });
    }

    private void Log(string action)
    {
        textBoxDeployActions.AppendText(action + Environment.NewLine);
        // Each logged line moves the bar 10 further, capped at its Maximum.
        progressBarDeployProgress.Value = Math.Min(progressBarDeployProgress.Value + 10, progressBarDeployProgress.Maximum);
    }

    private void DeployDPServer_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Closing mid-deployment is refused, since DeployAsync would keep writing to the form.
        if (deploying)
        {
            e.Cancel = true;
            MessageBox.Show(this, "Wait until the deployment ends.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    private void AddRule(Control control, Label errorLabel, Func<bool> applies, Func<string> check)
        => rules[control] = new Rule { ErrorLabel = errorLabel, Applies = applies ?? (() => true), Check = check };

    /// <summary>
    ///  Validates one control: its message, or none, shows in its error label and on the error provider.
    /// </summary>
    private bool Check(Control control)
    {
        var rule = rules[control];
        // A rule that does not apply counts as valid and clears any old error.
        var error = rule.Applies() ? rule.Check() : null;
        ShowError(control, error);
        return error == null;
    }

    /// <summary>
    /// ToList runs Check on every control before All, so every error on the page shows, not only
    /// the first.
    /// </summary>
    private bool CheckPage(TabPage page) => pageRules[page].Select(Check).ToList().All(valid => valid);

    private void ShowError(Control control, string error)
    {
        var label = rules[control].ErrorLabel;
        label.Text = error ?? "";
        label.Visible = error != null;
        // An empty string clears the error provider's icon for the control.
        errorProviderValidation.SetError(control, error ?? "");
    }

    /// <summary>
    ///  Null when Azure answers that the name is free, else its answer or the failure.
    /// </summary>
    private static string Available(Func<string> check)
    {
        try
        {
            return check();
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    /// <summary>
    /// Links a control to its error label, when its check applies, and the check giving a message
    /// or null.
    /// </summary>
    private class Rule
    {
        public Label ErrorLabel;
        public Func<bool> Applies;
        public Func<string> Check;
    }
}
