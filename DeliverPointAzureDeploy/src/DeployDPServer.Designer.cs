namespace DeliverPointAzureDeploy;

partial class DeployDPServer
{
    /// <summary>
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;


    /// <summary>
    ///  Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new(typeof(DeployDPServer));
        comboBoxSubscription = new ComboBox();
        tableLayoutPanelMain = new TableLayoutPanel();
        tableLayoutPanelButtons = new TableLayoutPanel();
        buttonDeploy = new Button();
        buttonNext = new Button();
        buttonPrev = new Button();
        tabControlMain = new TabControl();
        tabPageBasics = new TabPage();
        tableLayoutPanelBasics = new TableLayoutPanel();
        labelSubscription = new Label();
        labelErrorSubscription = new Label();
        labelResourceGroup = new Label();
        comboBoxResourceGroup = new ComboBox();
        labelErrorResourceGroup = new Label();
        labelRegion = new Label();
        comboBoxRegion = new ComboBox();
        labelErrorRegion = new Label();
        tabPageDatabase = new TabPage();
        tableLayoutPanelDatabase = new TableLayoutPanel();
        checkBoxDeployNewDatabase = new CheckBox();
        labelChooseDatabase = new Label();
        comboBoxDatabase = new ComboBox();
        labelErrorDatabases = new Label();
        labelDatabaseServerName = new Label();
        labelDatabaseName = new Label();
        labelErrorDatabaseServerName = new Label();
        labelErrorDatabaseName = new Label();
        textBoxDatabaseServerName = new TextBox();
        textBoxDatabaseName = new TextBox();
        labelDatabaseServiceTier = new Label();
        labelDatabaseServicePrice = new Label();
        comboBoxDatabaseServiceTier = new ComboBox();
        labelUseDatabaseFreeLimit = new Label();
        checkBoxUseDatabaseFreeLimit = new CheckBox();
        labelDatabaseZoneRedundant = new Label();
        checkBoxDatabaseZoneRedundant = new CheckBox();
        labelDatabaseBackupStorageType = new Label();
        comboBoxDatabaseBackupStorageType = new ComboBox();
        tabPageWebApp = new TabPage();
        tableLayoutPanelAppService = new TableLayoutPanel();
        checkBoxDeployNewAppService = new CheckBox();
        labelChooseWebApp = new Label();
        comboBoxWebApp = new ComboBox();
        labelErrorWebApps = new Label();
        labelWebApplicationName = new Label();
        labelErrorWebApplicationName = new Label();
        textBoxWebApplicationName = new TextBox();
        labelAppServiceTier = new Label();
        comboBoxAppServiceTier = new ComboBox();
        labelAppServicePrice = new Label();
        labelAppCatalogUrl = new Label();
        textBoxAppCatalogUrl = new TextBox();
        labelErrorAppCatalogUrl = new Label();
        tabPageDeploy = new TabPage();
        tableLayoutPanelReviewDeploy = new TableLayoutPanel();
        flowLayoutPanelReview = new FlowLayoutPanel();
        groupBoxReviewBasics = new GroupBox();
        tableLayoutPanelReviewBasics = new TableLayoutPanel();
        labelReviewRegionValue = new Label();
        labelReviewRegion = new Label();
        labelReviewSubscriptionValue = new Label();
        labelReviewSubscription = new Label();
        labelReviewResourceGroup = new Label();
        labelReviewResourceGroupValue = new Label();
        groupBoxReviewDatabase = new GroupBox();
        tableLayoutPanelReviewDatabase = new TableLayoutPanel();
        labelReviewDatabaseBackupStorageTypeValue = new Label();
        labelReviewDatabaseZoneRedundantValue = new Label();
        labelReviewDatabaseUseFreeLimitValue = new Label();
        labelReviewDatabaseServiceTierValue = new Label();
        labelReviewDatabaseServiceTier = new Label();
        labelReviewDatabaseNameValue = new Label();
        labelReviewDatabaseName = new Label();
        labelReviewExistingDatabaseValue = new Label();
        labelReviewExistingDatabase = new Label();
        labelReviewDatabaseServer = new Label();
        labelReviewDatabaseServerValue = new Label();
        labelReviewDatabaseUseFreeLimit = new Label();
        labelReviewDatabaseZoneRedundant = new Label();
        labelReviewDatabaseBackupStorageType = new Label();
        labelReviewDatabaseServiceTierPrice = new Label();
        groupBoxReviewWebApp = new GroupBox();
        tableLayoutPanelReviewWebApp = new TableLayoutPanel();
        labelReviewNewWebAppServiceTierValue = new Label();
        labelReviewNewWebAppServiceTier = new Label();
        labelReviewNewWebAppValue = new Label();
        labelReviewNewWebApp = new Label();
        labelReviewExistingWebAppValue = new Label();
        labelReviewExistingWebApp = new Label();
        labelReviewNewWebAppServicePrice = new Label();
        labelReviewAppCatalogUrl = new Label();
        labelReviewAppCatalogUrlValue = new Label();
        progressBarDeployProgress = new ProgressBar();
        textBoxDeployActions = new TextBox();
        labelDeploymentActions = new Label();
        toolTipSubscription = new ToolTip(components);
        errorProviderValidation = new ErrorProvider(components);
        toolTipResourceGroup = new ToolTip(components);
        toolTipRegion = new ToolTip(components);
        toolTipDatabase = new ToolTip(components);
        tableLayoutPanelMain.SuspendLayout();
        tableLayoutPanelButtons.SuspendLayout();
        tabControlMain.SuspendLayout();
        tabPageBasics.SuspendLayout();
        tableLayoutPanelBasics.SuspendLayout();
        tabPageDatabase.SuspendLayout();
        tableLayoutPanelDatabase.SuspendLayout();
        tabPageWebApp.SuspendLayout();
        tableLayoutPanelAppService.SuspendLayout();
        tabPageDeploy.SuspendLayout();
        tableLayoutPanelReviewDeploy.SuspendLayout();
        flowLayoutPanelReview.SuspendLayout();
        groupBoxReviewBasics.SuspendLayout();
        tableLayoutPanelReviewBasics.SuspendLayout();
        groupBoxReviewDatabase.SuspendLayout();
        tableLayoutPanelReviewDatabase.SuspendLayout();
        groupBoxReviewWebApp.SuspendLayout();
        tableLayoutPanelReviewWebApp.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)errorProviderValidation).BeginInit();
        SuspendLayout();
        // 
        // comboBoxSubscription
        // 
        comboBoxSubscription.AutoCompleteMode = AutoCompleteMode.Suggest;
        comboBoxSubscription.AutoCompleteSource = AutoCompleteSource.ListItems;
        comboBoxSubscription.DisplayMember = "Item2";
        comboBoxSubscription.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxSubscription.Enabled = false;
        errorProviderValidation.SetIconPadding(comboBoxSubscription, 10);
        comboBoxSubscription.Location = new Point(111, 10);
        comboBoxSubscription.Margin = new Padding(10, 10, 50, 0);
        comboBoxSubscription.Name = "comboBoxSubscription";
        comboBoxSubscription.Size = new Size(476, 23);
        comboBoxSubscription.TabIndex = 0;
        toolTipSubscription.SetToolTip(comboBoxSubscription, "Select target subscription for deployed resources. All resources in an Azure subscription are billed together");
        comboBoxSubscription.ValueMember = "Item1";
        comboBoxSubscription.SelectedIndexChanged += comboBoxSubscription_SelectedIndexChanged;
        comboBoxSubscription.Validating += comboBoxSubscription_Validating;
        // 
        // tableLayoutPanelMain
        // 
        tableLayoutPanelMain.AutoSize = true;
        tableLayoutPanelMain.ColumnCount = 1;
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelButtons, 0, 1);
        tableLayoutPanelMain.Controls.Add(tabControlMain, 0, 0);
        tableLayoutPanelMain.Dock = DockStyle.Fill;
        tableLayoutPanelMain.Location = new Point(0, 0);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.RowCount = 2;
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle());
        tableLayoutPanelMain.Size = new Size(1005, 561);
        tableLayoutPanelMain.TabIndex = 0;
        // 
        // tableLayoutPanelButtons
        // 
        tableLayoutPanelButtons.AutoSize = true;
        tableLayoutPanelButtons.ColumnCount = 4;
        tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelButtons.Controls.Add(buttonDeploy, 2, 0);
        tableLayoutPanelButtons.Controls.Add(buttonNext, 1, 0);
        tableLayoutPanelButtons.Controls.Add(buttonPrev, 0, 0);
        tableLayoutPanelButtons.Dock = DockStyle.Fill;
        tableLayoutPanelButtons.Location = new Point(3, 513);
        tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
        tableLayoutPanelButtons.RowCount = 1;
        tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
        tableLayoutPanelButtons.Size = new Size(999, 45);
        tableLayoutPanelButtons.TabIndex = 0;
        // 
        // buttonDeploy
        // 
        buttonDeploy.AutoSize = true;
        buttonDeploy.Enabled = false;
        buttonDeploy.Location = new Point(207, 10);
        buttonDeploy.Margin = new Padding(0, 10, 15, 10);
        buttonDeploy.Name = "buttonDeploy";
        buttonDeploy.Size = new Size(81, 25);
        buttonDeploy.TabIndex = 3;
        buttonDeploy.Text = "Deploy";
        buttonDeploy.UseVisualStyleBackColor = true;
        buttonDeploy.Click += buttonDeploy_Click;
        // 
        // buttonNext
        // 
        buttonNext.AutoSize = true;
        buttonNext.Location = new Point(111, 10);
        buttonNext.Margin = new Padding(0, 10, 15, 10);
        buttonNext.Name = "buttonNext";
        buttonNext.Size = new Size(81, 25);
        buttonNext.TabIndex = 2;
        buttonNext.Text = "Next >";
        buttonNext.UseVisualStyleBackColor = true;
        buttonNext.Click += buttonNext_Click;
        // 
        // buttonPrev
        // 
        buttonPrev.AutoSize = true;
        buttonPrev.Enabled = false;
        buttonPrev.Location = new Point(15, 10);
        buttonPrev.Margin = new Padding(15, 10, 15, 10);
        buttonPrev.Name = "buttonPrev";
        buttonPrev.Size = new Size(81, 25);
        buttonPrev.TabIndex = 1;
        buttonPrev.Text = "< Previous";
        buttonPrev.UseVisualStyleBackColor = true;
        buttonPrev.Click += buttonPrev_Click;
        // 
        // tabControlMain
        // 
        tabControlMain.Controls.Add(tabPageBasics);
        tabControlMain.Controls.Add(tabPageDatabase);
        tabControlMain.Controls.Add(tabPageWebApp);
        tabControlMain.Controls.Add(tabPageDeploy);
        tabControlMain.Dock = DockStyle.Fill;
        tabControlMain.Location = new Point(15, 10);
        tabControlMain.Margin = new Padding(15, 10, 15, 3);
        tabControlMain.Name = "tabControlMain";
        tabControlMain.SelectedIndex = 0;
        tabControlMain.Size = new Size(975, 497);
        tabControlMain.TabIndex = 1;
        tabControlMain.Selecting += tabControlMain_Selecting;
        // 
        // tabPageBasics
        // 
        tabPageBasics.AutoScroll = true;
        tabPageBasics.Controls.Add(tableLayoutPanelBasics);
        tabPageBasics.Location = new Point(4, 24);
        tabPageBasics.Name = "tabPageBasics";
        tabPageBasics.Padding = new Padding(3);
        tabPageBasics.Size = new Size(967, 444);
        tabPageBasics.TabIndex = 0;
        tabPageBasics.Text = "Basics";
        tabPageBasics.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelBasics
        // 
        tableLayoutPanelBasics.AutoSize = true;
        tableLayoutPanelBasics.ColumnCount = 2;
        tableLayoutPanelBasics.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanelBasics.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelBasics.Controls.Add(labelSubscription, 0, 0);
        tableLayoutPanelBasics.Controls.Add(labelErrorSubscription, 1, 1);
        tableLayoutPanelBasics.Controls.Add(comboBoxSubscription, 1, 0);
        tableLayoutPanelBasics.Controls.Add(labelResourceGroup, 0, 2);
        tableLayoutPanelBasics.Controls.Add(comboBoxResourceGroup, 1, 2);
        tableLayoutPanelBasics.Controls.Add(labelErrorResourceGroup, 1, 3);
        tableLayoutPanelBasics.Controls.Add(labelRegion, 0, 4);
        tableLayoutPanelBasics.Controls.Add(comboBoxRegion, 1, 4);
        tableLayoutPanelBasics.Controls.Add(labelErrorRegion, 1, 5);
        tableLayoutPanelBasics.Dock = DockStyle.Top;
        tableLayoutPanelBasics.Location = new Point(3, 3);
        tableLayoutPanelBasics.Name = "tableLayoutPanelBasics";
        tableLayoutPanelBasics.RowCount = 6;
        tableLayoutPanelBasics.RowStyles.Add(new RowStyle());
        tableLayoutPanelBasics.RowStyles.Add(new RowStyle());
        tableLayoutPanelBasics.RowStyles.Add(new RowStyle());
        tableLayoutPanelBasics.RowStyles.Add(new RowStyle());
        tableLayoutPanelBasics.RowStyles.Add(new RowStyle());
        tableLayoutPanelBasics.RowStyles.Add(new RowStyle());
        tableLayoutPanelBasics.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanelBasics.Size = new Size(961, 144);
        tableLayoutPanelBasics.TabIndex = 3;
        // 
        // labelSubscription
        // 
        labelSubscription.Anchor = AnchorStyles.Right;
        labelSubscription.AutoSize = true;
        labelSubscription.Location = new Point(28, 14);
        labelSubscription.Margin = new Padding(10, 10, 0, 0);
        labelSubscription.Name = "labelSubscription";
        labelSubscription.Size = new Size(73, 15);
        labelSubscription.TabIndex = 1;
        labelSubscription.Text = "Subscription";
        // 
        // labelErrorSubscription
        // 
        labelErrorSubscription.AutoSize = true;
        labelErrorSubscription.ForeColor = Color.Red;
        labelErrorSubscription.Location = new Point(111, 33);
        labelErrorSubscription.Margin = new Padding(10, 0, 3, 0);
        labelErrorSubscription.Name = "labelErrorSubscription";
        labelErrorSubscription.Size = new Size(65, 15);
        labelErrorSubscription.TabIndex = 2;
        labelErrorSubscription.Text = "Some Error";
        labelErrorSubscription.Visible = false;
        // 
        // labelResourceGroup
        // 
        labelResourceGroup.Anchor = AnchorStyles.Right;
        labelResourceGroup.AutoSize = true;
        labelResourceGroup.Location = new Point(10, 62);
        labelResourceGroup.Margin = new Padding(10, 10, 0, 0);
        labelResourceGroup.Name = "labelResourceGroup";
        labelResourceGroup.Size = new Size(91, 15);
        labelResourceGroup.TabIndex = 3;
        labelResourceGroup.Text = "Resource Group";
        // 
        // comboBoxResourceGroup
        // 
        comboBoxResourceGroup.AutoCompleteMode = AutoCompleteMode.Suggest;
        comboBoxResourceGroup.AutoCompleteSource = AutoCompleteSource.ListItems;
        errorProviderValidation.SetIconPadding(comboBoxResourceGroup, 10);
        comboBoxResourceGroup.Location = new Point(111, 58);
        comboBoxResourceGroup.Margin = new Padding(10, 10, 50, 0);
        comboBoxResourceGroup.Name = "comboBoxResourceGroup";
        comboBoxResourceGroup.Size = new Size(476, 23);
        comboBoxResourceGroup.TabIndex = 4;
        toolTipResourceGroup.SetToolTip(comboBoxResourceGroup, "Specify name of new or existing Resource Group for deployed resources.  A Resource Group is a collection of resources that share the same lifecycle, permissions and policies");
        comboBoxResourceGroup.TextChanged += comboBoxResourceGroup_TextChanged;
        comboBoxResourceGroup.Enter += comboBoxResourceGroup_Enter;
        comboBoxResourceGroup.Leave += comboBoxResourceGroup_Leave;
        comboBoxResourceGroup.Validating += comboBoxResourceGroup_Validating;
        // 
        // labelErrorResourceGroup
        // 
        labelErrorResourceGroup.AutoSize = true;
        labelErrorResourceGroup.ForeColor = Color.Red;
        labelErrorResourceGroup.Location = new Point(111, 81);
        labelErrorResourceGroup.Margin = new Padding(10, 0, 3, 0);
        labelErrorResourceGroup.Name = "labelErrorResourceGroup";
        labelErrorResourceGroup.Size = new Size(65, 15);
        labelErrorResourceGroup.TabIndex = 5;
        labelErrorResourceGroup.Text = "Some Error";
        labelErrorResourceGroup.Visible = false;
        // 
        // labelRegion
        // 
        labelRegion.Anchor = AnchorStyles.Right;
        labelRegion.AutoSize = true;
        labelRegion.Location = new Point(57, 110);
        labelRegion.Margin = new Padding(10, 10, 0, 0);
        labelRegion.Name = "labelRegion";
        labelRegion.Size = new Size(44, 15);
        labelRegion.TabIndex = 6;
        labelRegion.Text = "Region";
        // 
        // comboBoxRegion
        // 
        comboBoxRegion.AutoCompleteMode = AutoCompleteMode.Suggest;
        comboBoxRegion.AutoCompleteSource = AutoCompleteSource.ListItems;
        comboBoxRegion.DisplayMember = "Item2";
        comboBoxRegion.DropDownStyle = ComboBoxStyle.DropDownList;
        errorProviderValidation.SetIconPadding(comboBoxRegion, 10);
        comboBoxRegion.Location = new Point(111, 106);
        comboBoxRegion.Margin = new Padding(10, 10, 50, 0);
        comboBoxRegion.Name = "comboBoxRegion";
        comboBoxRegion.Size = new Size(476, 23);
        comboBoxRegion.TabIndex = 7;
        toolTipRegion.SetToolTip(comboBoxRegion, "Choose Azure Region, where created resources will be deployed");
        comboBoxRegion.ValueMember = "Item1";
        comboBoxRegion.SelectedIndexChanged += comboBoxRegions_SelectedIndexChanged;
        comboBoxRegion.Validating += comboBoxRegions_Validating;
        // 
        // labelErrorRegion
        // 
        labelErrorRegion.AutoSize = true;
        labelErrorRegion.ForeColor = Color.Red;
        labelErrorRegion.Location = new Point(111, 129);
        labelErrorRegion.Margin = new Padding(10, 0, 3, 0);
        labelErrorRegion.Name = "labelErrorRegion";
        labelErrorRegion.Size = new Size(65, 15);
        labelErrorRegion.TabIndex = 8;
        labelErrorRegion.Text = "Some Error";
        labelErrorRegion.Visible = false;
        // 
        // tabPageDatabase
        // 
        tabPageDatabase.AutoScroll = true;
        tabPageDatabase.Controls.Add(tableLayoutPanelDatabase);
        tabPageDatabase.Location = new Point(4, 24);
        tabPageDatabase.Name = "tabPageDatabase";
        tabPageDatabase.Padding = new Padding(3);
        tabPageDatabase.Size = new Size(967, 444);
        tabPageDatabase.TabIndex = 1;
        tabPageDatabase.Text = "DeliverPoint Database";
        tabPageDatabase.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelDatabase
        // 
        tableLayoutPanelDatabase.AutoSize = true;
        tableLayoutPanelDatabase.ColumnCount = 2;
        tableLayoutPanelDatabase.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanelDatabase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelDatabase.Controls.Add(checkBoxDeployNewDatabase, 0, 0);
        tableLayoutPanelDatabase.Controls.Add(labelChooseDatabase, 0, 1);
        tableLayoutPanelDatabase.Controls.Add(comboBoxDatabase, 1, 1);
        tableLayoutPanelDatabase.Controls.Add(labelErrorDatabases, 1, 2);
        tableLayoutPanelDatabase.Controls.Add(labelDatabaseServerName, 0, 3);
        tableLayoutPanelDatabase.Controls.Add(labelDatabaseName, 0, 5);
        tableLayoutPanelDatabase.Controls.Add(labelErrorDatabaseServerName, 1, 4);
        tableLayoutPanelDatabase.Controls.Add(labelErrorDatabaseName, 1, 6);
        tableLayoutPanelDatabase.Controls.Add(textBoxDatabaseServerName, 1, 3);
        tableLayoutPanelDatabase.Controls.Add(textBoxDatabaseName, 1, 5);
        tableLayoutPanelDatabase.Controls.Add(labelDatabaseServiceTier, 0, 7);
        tableLayoutPanelDatabase.Controls.Add(labelDatabaseServicePrice, 1, 8);
        tableLayoutPanelDatabase.Controls.Add(comboBoxDatabaseServiceTier, 1, 7);
        tableLayoutPanelDatabase.Controls.Add(labelUseDatabaseFreeLimit, 0, 9);
        tableLayoutPanelDatabase.Controls.Add(checkBoxUseDatabaseFreeLimit, 1, 9);
        tableLayoutPanelDatabase.Controls.Add(labelDatabaseZoneRedundant, 0, 10);
        tableLayoutPanelDatabase.Controls.Add(checkBoxDatabaseZoneRedundant, 1, 10);
        tableLayoutPanelDatabase.Controls.Add(labelDatabaseBackupStorageType, 0, 11);
        tableLayoutPanelDatabase.Controls.Add(comboBoxDatabaseBackupStorageType, 1, 11);
        tableLayoutPanelDatabase.Dock = DockStyle.Top;
        tableLayoutPanelDatabase.Location = new Point(3, 3);
        tableLayoutPanelDatabase.Name = "tableLayoutPanelDatabase";
        tableLayoutPanelDatabase.RowCount = 12;
        tableLayoutPanelDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelDatabase.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanelDatabase.Size = new Size(961, 302);
        tableLayoutPanelDatabase.TabIndex = 0;
        // 
        // checkBoxDeployNewDatabase
        // 
        checkBoxDeployNewDatabase.AutoSize = true;
        checkBoxDeployNewDatabase.Checked = true;
        checkBoxDeployNewDatabase.CheckState = CheckState.Checked;
        tableLayoutPanelDatabase.SetColumnSpan(checkBoxDeployNewDatabase, 2);
        checkBoxDeployNewDatabase.Location = new Point(10, 10);
        checkBoxDeployNewDatabase.Margin = new Padding(10, 10, 10, 0);
        checkBoxDeployNewDatabase.Name = "checkBoxDeployNewDatabase";
        checkBoxDeployNewDatabase.Size = new Size(141, 19);
        checkBoxDeployNewDatabase.TabIndex = 3;
        checkBoxDeployNewDatabase.Text = "Deploy New Database";
        toolTipDatabase.SetToolTip(checkBoxDeployNewDatabase, "Choose whether to deploy new database resource or choose existing one from chosen resource group.");
        checkBoxDeployNewDatabase.UseVisualStyleBackColor = true;
        checkBoxDeployNewDatabase.CheckedChanged += checkBoxDeployNewDatabase_CheckedChanged;
        // 
        // labelChooseDatabase
        // 
        labelChooseDatabase.Anchor = AnchorStyles.Right;
        labelChooseDatabase.AutoSize = true;
        labelChooseDatabase.Location = new Point(133, 43);
        labelChooseDatabase.Margin = new Padding(10, 10, 0, 0);
        labelChooseDatabase.Name = "labelChooseDatabase";
        labelChooseDatabase.Size = new Size(55, 15);
        labelChooseDatabase.TabIndex = 4;
        labelChooseDatabase.Text = "Database";
        labelChooseDatabase.Visible = false;
        // 
        // comboBoxDatabase
        // 
        comboBoxDatabase.AutoCompleteMode = AutoCompleteMode.Suggest;
        comboBoxDatabase.AutoCompleteSource = AutoCompleteSource.ListItems;
        comboBoxDatabase.DisplayMember = "Item2";
        comboBoxDatabase.DropDownStyle = ComboBoxStyle.DropDownList;
        errorProviderValidation.SetIconPadding(comboBoxDatabase, 10);
        comboBoxDatabase.Location = new Point(198, 39);
        comboBoxDatabase.Margin = new Padding(10, 10, 50, 0);
        comboBoxDatabase.Name = "comboBoxDatabase";
        comboBoxDatabase.Size = new Size(476, 23);
        comboBoxDatabase.TabIndex = 5;
        toolTipDatabase.SetToolTip(comboBoxDatabase, "Choose one of existing sql databases.");
        comboBoxDatabase.ValueMember = "Item1";
        comboBoxDatabase.Visible = false;
        comboBoxDatabase.Validating += comboBoxDatabase_Validating;
        // 
        // labelErrorDatabases
        // 
        labelErrorDatabases.AutoSize = true;
        labelErrorDatabases.ForeColor = Color.Red;
        labelErrorDatabases.Location = new Point(198, 62);
        labelErrorDatabases.Margin = new Padding(10, 0, 3, 0);
        labelErrorDatabases.Name = "labelErrorDatabases";
        labelErrorDatabases.Size = new Size(65, 15);
        labelErrorDatabases.TabIndex = 6;
        labelErrorDatabases.Text = "Some Error";
        labelErrorDatabases.Visible = false;
        // 
        // labelDatabaseServerName
        // 
        labelDatabaseServerName.Anchor = AnchorStyles.Right;
        labelDatabaseServerName.AutoSize = true;
        labelDatabaseServerName.Location = new Point(63, 91);
        labelDatabaseServerName.Margin = new Padding(10, 10, 0, 0);
        labelDatabaseServerName.Name = "labelDatabaseServerName";
        labelDatabaseServerName.Size = new Size(125, 15);
        labelDatabaseServerName.TabIndex = 7;
        labelDatabaseServerName.Text = "Database Server Name";
        // 
        // labelDatabaseName
        // 
        labelDatabaseName.Anchor = AnchorStyles.Right;
        labelDatabaseName.AutoSize = true;
        labelDatabaseName.Location = new Point(98, 139);
        labelDatabaseName.Margin = new Padding(10, 10, 0, 0);
        labelDatabaseName.Name = "labelDatabaseName";
        labelDatabaseName.Size = new Size(90, 15);
        labelDatabaseName.TabIndex = 8;
        labelDatabaseName.Text = "Database Name";
        // 
        // labelErrorDatabaseServerName
        // 
        labelErrorDatabaseServerName.AutoSize = true;
        labelErrorDatabaseServerName.ForeColor = Color.Red;
        labelErrorDatabaseServerName.Location = new Point(198, 110);
        labelErrorDatabaseServerName.Margin = new Padding(10, 0, 3, 0);
        labelErrorDatabaseServerName.Name = "labelErrorDatabaseServerName";
        labelErrorDatabaseServerName.Size = new Size(65, 15);
        labelErrorDatabaseServerName.TabIndex = 9;
        labelErrorDatabaseServerName.Text = "Some Error";
        labelErrorDatabaseServerName.Visible = false;
        // 
        // labelErrorDatabaseName
        // 
        labelErrorDatabaseName.AutoSize = true;
        labelErrorDatabaseName.ForeColor = Color.Red;
        labelErrorDatabaseName.Location = new Point(198, 158);
        labelErrorDatabaseName.Margin = new Padding(10, 0, 3, 0);
        labelErrorDatabaseName.Name = "labelErrorDatabaseName";
        labelErrorDatabaseName.Size = new Size(65, 15);
        labelErrorDatabaseName.TabIndex = 10;
        labelErrorDatabaseName.Text = "Some Error";
        labelErrorDatabaseName.Visible = false;
        // 
        // textBoxDatabaseServerName
        // 
        errorProviderValidation.SetIconPadding(textBoxDatabaseServerName, 10);
        textBoxDatabaseServerName.Location = new Point(198, 87);
        textBoxDatabaseServerName.Margin = new Padding(10, 10, 50, 0);
        textBoxDatabaseServerName.Name = "textBoxDatabaseServerName";
        textBoxDatabaseServerName.Size = new Size(476, 23);
        textBoxDatabaseServerName.TabIndex = 11;
        toolTipDatabase.SetToolTip(textBoxDatabaseServerName, "Specify name of new server, where SQL database is going to be created");
        textBoxDatabaseServerName.TextChanged += textBoxDatabaseServerName_TextChanged;
        textBoxDatabaseServerName.Validating += textBoxDatabaseServerName_Validating;
        // 
        // textBoxDatabaseName
        // 
        errorProviderValidation.SetIconPadding(textBoxDatabaseName, 10);
        textBoxDatabaseName.Location = new Point(198, 135);
        textBoxDatabaseName.Margin = new Padding(10, 10, 50, 0);
        textBoxDatabaseName.Name = "textBoxDatabaseName";
        textBoxDatabaseName.Size = new Size(476, 23);
        textBoxDatabaseName.TabIndex = 12;
        toolTipDatabase.SetToolTip(textBoxDatabaseName, "Specify name of created SQL database");
        textBoxDatabaseName.TextChanged += textBoxDatabaseName_TextChanged;
        textBoxDatabaseName.Validating += textBoxDatabaseName_Validating;
        // 
        // labelDatabaseServiceTier
        // 
        labelDatabaseServiceTier.Anchor = AnchorStyles.Right;
        labelDatabaseServiceTier.AutoSize = true;
        labelDatabaseServiceTier.Location = new Point(71, 187);
        labelDatabaseServiceTier.Margin = new Padding(10, 10, 0, 0);
        labelDatabaseServiceTier.Name = "labelDatabaseServiceTier";
        labelDatabaseServiceTier.Size = new Size(117, 15);
        labelDatabaseServiceTier.TabIndex = 13;
        labelDatabaseServiceTier.Text = "Database Service Tier";
        // 
        // labelDatabaseServicePrice
        // 
        labelDatabaseServicePrice.AutoSize = true;
        labelDatabaseServicePrice.ForeColor = Color.Green;
        labelDatabaseServicePrice.Location = new Point(198, 206);
        labelDatabaseServicePrice.Margin = new Padding(10, 0, 3, 0);
        labelDatabaseServicePrice.Name = "labelDatabaseServicePrice";
        labelDatabaseServicePrice.Size = new Size(0, 15);
        labelDatabaseServicePrice.TabIndex = 14;
        // 
        // comboBoxDatabaseServiceTier
        // 
        comboBoxDatabaseServiceTier.AutoCompleteMode = AutoCompleteMode.Suggest;
        comboBoxDatabaseServiceTier.AutoCompleteSource = AutoCompleteSource.ListItems;
        comboBoxDatabaseServiceTier.DisplayMember = "Item2";
        comboBoxDatabaseServiceTier.DropDownStyle = ComboBoxStyle.DropDownList;
        errorProviderValidation.SetIconPadding(comboBoxDatabaseServiceTier, 10);
        comboBoxDatabaseServiceTier.Location = new Point(198, 183);
        comboBoxDatabaseServiceTier.Margin = new Padding(10, 10, 50, 0);
        comboBoxDatabaseServiceTier.Name = "comboBoxDatabaseServiceTier";
        comboBoxDatabaseServiceTier.Size = new Size(476, 23);
        comboBoxDatabaseServiceTier.TabIndex = 15;
        toolTipDatabase.SetToolTip(comboBoxDatabaseServiceTier, "Specify SQL database service tier. If needed, service tier and related settings can be changed after deploying database service");
        comboBoxDatabaseServiceTier.ValueMember = "Item1";
        comboBoxDatabaseServiceTier.SelectedIndexChanged += comboBoxDatabaseServiceTier_SelectedIndexChanged;
        // 
        // labelUseDatabaseFreeLimit
        // 
        labelUseDatabaseFreeLimit.Anchor = AnchorStyles.Right;
        labelUseDatabaseFreeLimit.AutoSize = true;
        labelUseDatabaseFreeLimit.Location = new Point(56, 228);
        labelUseDatabaseFreeLimit.Margin = new Padding(10, 6, 0, 0);
        labelUseDatabaseFreeLimit.Name = "labelUseDatabaseFreeLimit";
        labelUseDatabaseFreeLimit.Size = new Size(132, 15);
        labelUseDatabaseFreeLimit.TabIndex = 16;
        labelUseDatabaseFreeLimit.Text = "Use Database Free Limit";
        // 
        // checkBoxUseDatabaseFreeLimit
        // 
        checkBoxUseDatabaseFreeLimit.AutoSize = true;
        checkBoxUseDatabaseFreeLimit.Location = new Point(198, 231);
        checkBoxUseDatabaseFreeLimit.Margin = new Padding(10, 10, 10, 0);
        checkBoxUseDatabaseFreeLimit.Name = "checkBoxUseDatabaseFreeLimit";
        checkBoxUseDatabaseFreeLimit.Size = new Size(15, 14);
        checkBoxUseDatabaseFreeLimit.TabIndex = 17;
        toolTipDatabase.SetToolTip(checkBoxUseDatabaseFreeLimit, "Choose whether to use 100,000 vcore seconds, 32 GB data storted and 32 GB backup orage for free every month.\n\nIf yes, than all use above that is billed for extra.\n\nFree offer is only for:\n• Serveriless\n• Generl Purpose pricing plan\n• One database per month");
        checkBoxUseDatabaseFreeLimit.UseVisualStyleBackColor = true;
        checkBoxUseDatabaseFreeLimit.CheckedChanged += checkBoxUseDatabaseFreeLimit_CheckedChanged;
        // 
        // labelDatabaseZoneRedundant
        // 
        labelDatabaseZoneRedundant.Anchor = AnchorStyles.Right;
        labelDatabaseZoneRedundant.AutoSize = true;
        labelDatabaseZoneRedundant.Location = new Point(10, 252);
        labelDatabaseZoneRedundant.Margin = new Padding(10, 6, 0, 0);
        labelDatabaseZoneRedundant.Name = "labelDatabaseZoneRedundant";
        labelDatabaseZoneRedundant.Size = new Size(178, 15);
        labelDatabaseZoneRedundant.TabIndex = 18;
        labelDatabaseZoneRedundant.Text = "Make Database Zone Redundant";
        // 
        // checkBoxDatabaseZoneRedundant
        // 
        checkBoxDatabaseZoneRedundant.AutoSize = true;
        checkBoxDatabaseZoneRedundant.Location = new Point(198, 255);
        checkBoxDatabaseZoneRedundant.Margin = new Padding(10, 10, 10, 0);
        checkBoxDatabaseZoneRedundant.Name = "checkBoxDatabaseZoneRedundant";
        checkBoxDatabaseZoneRedundant.Size = new Size(15, 14);
        checkBoxDatabaseZoneRedundant.TabIndex = 19;
        toolTipDatabase.SetToolTip(checkBoxDatabaseZoneRedundant, "Choose whether you want to make created database zone redundant (can bring to additional costs) or not");
        checkBoxDatabaseZoneRedundant.UseVisualStyleBackColor = true;
        checkBoxDatabaseZoneRedundant.CheckedChanged += checkBoxDatabaseZoneRedundant_CheckedChanged;
        // 
        // labelDatabaseBackupStorageType
        // 
        labelDatabaseBackupStorageType.Anchor = AnchorStyles.Right;
        labelDatabaseBackupStorageType.AutoSize = true;
        labelDatabaseBackupStorageType.Location = new Point(21, 283);
        labelDatabaseBackupStorageType.Margin = new Padding(10, 10, 0, 0);
        labelDatabaseBackupStorageType.Name = "labelDatabaseBackupStorageType";
        labelDatabaseBackupStorageType.Size = new Size(167, 15);
        labelDatabaseBackupStorageType.TabIndex = 20;
        labelDatabaseBackupStorageType.Text = "Database Backup Storage Type";
        // 
        // comboBoxDatabaseBackupStorageType
        // 
        comboBoxDatabaseBackupStorageType.AutoCompleteMode = AutoCompleteMode.Suggest;
        comboBoxDatabaseBackupStorageType.AutoCompleteSource = AutoCompleteSource.ListItems;
        comboBoxDatabaseBackupStorageType.DisplayMember = "Item2";
        comboBoxDatabaseBackupStorageType.DropDownStyle = ComboBoxStyle.DropDownList;
        errorProviderValidation.SetIconPadding(comboBoxDatabaseBackupStorageType, 10);
        comboBoxDatabaseBackupStorageType.Location = new Point(198, 279);
        comboBoxDatabaseBackupStorageType.Margin = new Padding(10, 10, 50, 0);
        comboBoxDatabaseBackupStorageType.Name = "comboBoxDatabaseBackupStorageType";
        comboBoxDatabaseBackupStorageType.Size = new Size(476, 23);
        comboBoxDatabaseBackupStorageType.TabIndex = 21;
        toolTipDatabase.SetToolTip(comboBoxDatabaseBackupStorageType, "Choose which type of storage you want to use for database backups");
        comboBoxDatabaseBackupStorageType.ValueMember = "Item1";
        // 
        // tabPageWebApp
        // 
        tabPageWebApp.AutoScroll = true;
        tabPageWebApp.Controls.Add(tableLayoutPanelAppService);
        tabPageWebApp.Location = new Point(4, 24);
        tabPageWebApp.Name = "tabPageWebApp";
        tabPageWebApp.Padding = new Padding(3);
        tabPageWebApp.Size = new Size(967, 444);
        tabPageWebApp.TabIndex = 2;
        tabPageWebApp.Text = "DeliverPoint Web Application";
        tabPageWebApp.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelAppService
        // 
        tableLayoutPanelAppService.AutoSize = true;
        tableLayoutPanelAppService.ColumnCount = 2;
        tableLayoutPanelAppService.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanelAppService.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelAppService.Controls.Add(checkBoxDeployNewAppService, 0, 0);
        tableLayoutPanelAppService.Controls.Add(labelChooseWebApp, 0, 1);
        tableLayoutPanelAppService.Controls.Add(comboBoxWebApp, 1, 1);
        tableLayoutPanelAppService.Controls.Add(labelErrorWebApps, 1, 2);
        tableLayoutPanelAppService.Controls.Add(labelWebApplicationName, 0, 3);
        tableLayoutPanelAppService.Controls.Add(labelErrorWebApplicationName, 1, 4);
        tableLayoutPanelAppService.Controls.Add(textBoxWebApplicationName, 1, 3);
        tableLayoutPanelAppService.Controls.Add(labelAppServiceTier, 0, 5);
        tableLayoutPanelAppService.Controls.Add(comboBoxAppServiceTier, 1, 5);
        tableLayoutPanelAppService.Controls.Add(labelAppServicePrice, 1, 6);
        tableLayoutPanelAppService.Controls.Add(labelAppCatalogUrl, 0, 7);
        tableLayoutPanelAppService.Controls.Add(textBoxAppCatalogUrl, 1, 7);
        tableLayoutPanelAppService.Controls.Add(labelErrorAppCatalogUrl, 1, 8);
        tableLayoutPanelAppService.Dock = DockStyle.Top;
        tableLayoutPanelAppService.Location = new Point(3, 3);
        tableLayoutPanelAppService.Name = "tableLayoutPanelAppService";
        tableLayoutPanelAppService.RowCount = 9;
        tableLayoutPanelAppService.RowStyles.Add(new RowStyle());
        tableLayoutPanelAppService.RowStyles.Add(new RowStyle());
        tableLayoutPanelAppService.RowStyles.Add(new RowStyle());
        tableLayoutPanelAppService.RowStyles.Add(new RowStyle());
        tableLayoutPanelAppService.RowStyles.Add(new RowStyle());
        tableLayoutPanelAppService.RowStyles.Add(new RowStyle());
        tableLayoutPanelAppService.RowStyles.Add(new RowStyle());
        tableLayoutPanelAppService.RowStyles.Add(new RowStyle());
        tableLayoutPanelAppService.RowStyles.Add(new RowStyle());
        tableLayoutPanelAppService.Size = new Size(961, 221);
        tableLayoutPanelAppService.TabIndex = 1;
        // 
        // checkBoxDeployNewAppService
        // 
        checkBoxDeployNewAppService.AutoSize = true;
        checkBoxDeployNewAppService.Checked = true;
        checkBoxDeployNewAppService.CheckState = CheckState.Checked;
        tableLayoutPanelAppService.SetColumnSpan(checkBoxDeployNewAppService, 2);
        checkBoxDeployNewAppService.Location = new Point(10, 10);
        checkBoxDeployNewAppService.Margin = new Padding(10, 10, 10, 0);
        checkBoxDeployNewAppService.Name = "checkBoxDeployNewAppService";
        checkBoxDeployNewAppService.Size = new Size(155, 19);
        checkBoxDeployNewAppService.TabIndex = 3;
        checkBoxDeployNewAppService.Text = "Deploy New App Service";
        toolTipDatabase.SetToolTip(checkBoxDeployNewAppService, "Choose whether to deploy new database resource or choose existing one from chosen resource group.");
        checkBoxDeployNewAppService.UseVisualStyleBackColor = true;
        checkBoxDeployNewAppService.CheckedChanged += checkBoxDeployNewAppService_CheckedChanged;
        // 
        // labelChooseWebApp
        // 
        labelChooseWebApp.Anchor = AnchorStyles.Right;
        labelChooseWebApp.AutoSize = true;
        labelChooseWebApp.Location = new Point(66, 43);
        labelChooseWebApp.Margin = new Padding(10, 10, 0, 0);
        labelChooseWebApp.Name = "labelChooseWebApp";
        labelChooseWebApp.Size = new Size(95, 15);
        labelChooseWebApp.TabIndex = 4;
        labelChooseWebApp.Text = "Web Application";
        labelChooseWebApp.Visible = false;
        // 
        // comboBoxWebApp
        // 
        comboBoxWebApp.AutoCompleteMode = AutoCompleteMode.Suggest;
        comboBoxWebApp.AutoCompleteSource = AutoCompleteSource.ListItems;
        comboBoxWebApp.DropDownStyle = ComboBoxStyle.DropDownList;
        errorProviderValidation.SetIconPadding(comboBoxWebApp, 10);
        comboBoxWebApp.Location = new Point(171, 39);
        comboBoxWebApp.Margin = new Padding(10, 10, 50, 0);
        comboBoxWebApp.Name = "comboBoxWebApp";
        comboBoxWebApp.Size = new Size(476, 23);
        comboBoxWebApp.TabIndex = 5;
        toolTipDatabase.SetToolTip(comboBoxWebApp, "Choose one of existing web applications.");
        comboBoxWebApp.Visible = false;
        comboBoxWebApp.Validating += comboBoxWebApps_Validating;
        // 
        // labelErrorWebApps
        // 
        labelErrorWebApps.AutoSize = true;
        labelErrorWebApps.ForeColor = Color.Red;
        labelErrorWebApps.Location = new Point(171, 62);
        labelErrorWebApps.Margin = new Padding(10, 0, 3, 0);
        labelErrorWebApps.Name = "labelErrorWebApps";
        labelErrorWebApps.Size = new Size(65, 15);
        labelErrorWebApps.TabIndex = 6;
        labelErrorWebApps.Text = "Some Error";
        labelErrorWebApps.Visible = false;
        // 
        // labelWebApplicationName
        // 
        labelWebApplicationName.Anchor = AnchorStyles.Right;
        labelWebApplicationName.AutoSize = true;
        labelWebApplicationName.Location = new Point(31, 91);
        labelWebApplicationName.Margin = new Padding(10, 10, 0, 0);
        labelWebApplicationName.Name = "labelWebApplicationName";
        labelWebApplicationName.Size = new Size(130, 15);
        labelWebApplicationName.TabIndex = 7;
        labelWebApplicationName.Text = "Web Application Name";
        // 
        // labelErrorWebApplicationName
        // 
        labelErrorWebApplicationName.AutoSize = true;
        labelErrorWebApplicationName.ForeColor = Color.Red;
        labelErrorWebApplicationName.Location = new Point(171, 110);
        labelErrorWebApplicationName.Margin = new Padding(10, 0, 3, 0);
        labelErrorWebApplicationName.Name = "labelErrorWebApplicationName";
        labelErrorWebApplicationName.Size = new Size(65, 15);
        labelErrorWebApplicationName.TabIndex = 9;
        labelErrorWebApplicationName.Text = "Some Error";
        labelErrorWebApplicationName.Visible = false;
        // 
        // textBoxWebApplicationName
        // 
        errorProviderValidation.SetIconPadding(textBoxWebApplicationName, 10);
        textBoxWebApplicationName.Location = new Point(171, 87);
        textBoxWebApplicationName.Margin = new Padding(10, 10, 50, 0);
        textBoxWebApplicationName.Name = "textBoxWebApplicationName";
        textBoxWebApplicationName.Size = new Size(476, 23);
        textBoxWebApplicationName.TabIndex = 11;
        toolTipDatabase.SetToolTip(textBoxWebApplicationName, "Specify name of created web application, that will host DeliverPoint service");
        textBoxWebApplicationName.TextChanged += textBoxWebApplicationName_TextChanged;
        textBoxWebApplicationName.Validating += textBoxWebApplicationName_Validating;
        // 
        // labelAppServiceTier
        // 
        labelAppServiceTier.Anchor = AnchorStyles.Right;
        labelAppServiceTier.AutoSize = true;
        labelAppServiceTier.Location = new Point(70, 139);
        labelAppServiceTier.Margin = new Padding(10, 10, 0, 0);
        labelAppServiceTier.Name = "labelAppServiceTier";
        labelAppServiceTier.Size = new Size(91, 15);
        labelAppServiceTier.TabIndex = 13;
        labelAppServiceTier.Text = "App Service Tier";
        // 
        // comboBoxAppServiceTier
        // 
        comboBoxAppServiceTier.AutoCompleteMode = AutoCompleteMode.Suggest;
        comboBoxAppServiceTier.AutoCompleteSource = AutoCompleteSource.ListItems;
        comboBoxAppServiceTier.DisplayMember = "Item2";
        comboBoxAppServiceTier.DropDownStyle = ComboBoxStyle.DropDownList;
        errorProviderValidation.SetIconPadding(comboBoxAppServiceTier, 10);
        comboBoxAppServiceTier.Location = new Point(171, 135);
        comboBoxAppServiceTier.Margin = new Padding(10, 10, 50, 0);
        comboBoxAppServiceTier.Name = "comboBoxAppServiceTier";
        comboBoxAppServiceTier.Size = new Size(476, 23);
        comboBoxAppServiceTier.TabIndex = 15;
        toolTipDatabase.SetToolTip(comboBoxAppServiceTier, "Specify pricing plan for created web application service. If needed, it can be changed after deploying the service");
        comboBoxAppServiceTier.ValueMember = "Item1";
        comboBoxAppServiceTier.SelectedIndexChanged += comboBoxAppServiceTier_SelectedIndexChanged;
        // 
        // labelAppServicePrice
        // 
        labelAppServicePrice.AutoSize = true;
        labelAppServicePrice.ForeColor = Color.Green;
        labelAppServicePrice.Location = new Point(171, 158);
        labelAppServicePrice.Margin = new Padding(10, 0, 3, 0);
        labelAppServicePrice.Name = "labelAppServicePrice";
        labelAppServicePrice.Size = new Size(0, 15);
        labelAppServicePrice.TabIndex = 16;
        // 
        // labelAppCatalogUrl
        // 
        labelAppCatalogUrl.Anchor = AnchorStyles.Right;
        labelAppCatalogUrl.AutoSize = true;
        labelAppCatalogUrl.Location = new Point(10, 187);
        labelAppCatalogUrl.Margin = new Padding(10, 10, 0, 0);
        labelAppCatalogUrl.Name = "labelAppCatalogUrl";
        labelAppCatalogUrl.Size = new Size(151, 15);
        labelAppCatalogUrl.TabIndex = 17;
        labelAppCatalogUrl.Text = "SharePoint App Catalog Url";
        // 
        // textBoxAppCatalogUrl
        // 
        errorProviderValidation.SetIconPadding(textBoxAppCatalogUrl, 10);
        textBoxAppCatalogUrl.Location = new Point(171, 183);
        textBoxAppCatalogUrl.Margin = new Padding(10, 10, 50, 0);
        textBoxAppCatalogUrl.Name = "textBoxAppCatalogUrl";
        textBoxAppCatalogUrl.Size = new Size(476, 23);
        textBoxAppCatalogUrl.TabIndex = 18;
        toolTipDatabase.SetToolTip(textBoxAppCatalogUrl, "Specify Url of SharePoint App Catalog in tenant where DeliverPoint will be used.");
        textBoxAppCatalogUrl.Validating += textBoxAppCatalogUrl_Validating;
        // 
        // labelErrorAppCatalogUrl
        // 
        labelErrorAppCatalogUrl.AutoSize = true;
        labelErrorAppCatalogUrl.ForeColor = Color.Red;
        labelErrorAppCatalogUrl.Location = new Point(171, 206);
        labelErrorAppCatalogUrl.Margin = new Padding(10, 0, 3, 0);
        labelErrorAppCatalogUrl.Name = "labelErrorAppCatalogUrl";
        labelErrorAppCatalogUrl.Size = new Size(65, 15);
        labelErrorAppCatalogUrl.TabIndex = 19;
        labelErrorAppCatalogUrl.Text = "Some Error";
        labelErrorAppCatalogUrl.Visible = false;
        // 
        // tabPageDeploy
        // 
        tabPageDeploy.Controls.Add(tableLayoutPanelReviewDeploy);
        tabPageDeploy.Location = new Point(4, 24);
        tabPageDeploy.Name = "tabPageDeploy";
        tabPageDeploy.Padding = new Padding(3);
        tabPageDeploy.Size = new Size(967, 469);
        tabPageDeploy.TabIndex = 3;
        tabPageDeploy.Text = "Review + Deploy";
        tabPageDeploy.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelReviewDeploy
        // 
        tableLayoutPanelReviewDeploy.ColumnCount = 1;
        tableLayoutPanelReviewDeploy.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelReviewDeploy.Controls.Add(flowLayoutPanelReview, 0, 0);
        tableLayoutPanelReviewDeploy.Controls.Add(progressBarDeployProgress, 0, 1);
        tableLayoutPanelReviewDeploy.Controls.Add(textBoxDeployActions, 0, 3);
        tableLayoutPanelReviewDeploy.Controls.Add(labelDeploymentActions, 0, 2);
        tableLayoutPanelReviewDeploy.Dock = DockStyle.Fill;
        tableLayoutPanelReviewDeploy.Location = new Point(3, 3);
        tableLayoutPanelReviewDeploy.Name = "tableLayoutPanelReviewDeploy";
        tableLayoutPanelReviewDeploy.RowCount = 4;
        tableLayoutPanelReviewDeploy.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelReviewDeploy.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewDeploy.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewDeploy.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewDeploy.Size = new Size(961, 463);
        tableLayoutPanelReviewDeploy.TabIndex = 2;
        // 
        // flowLayoutPanelReview
        // 
        flowLayoutPanelReview.AutoScroll = true;
        flowLayoutPanelReview.Controls.Add(groupBoxReviewBasics);
        flowLayoutPanelReview.Controls.Add(groupBoxReviewDatabase);
        flowLayoutPanelReview.Controls.Add(groupBoxReviewWebApp);
        flowLayoutPanelReview.Dock = DockStyle.Fill;
        flowLayoutPanelReview.Location = new Point(8, 3);
        flowLayoutPanelReview.Margin = new Padding(8, 3, 8, 3);
        flowLayoutPanelReview.Name = "flowLayoutPanelReview";
        flowLayoutPanelReview.Size = new Size(945, 215);
        flowLayoutPanelReview.TabIndex = 1;
        // 
        // groupBoxReviewBasics
        // 
        groupBoxReviewBasics.AutoSize = true;
        groupBoxReviewBasics.Controls.Add(tableLayoutPanelReviewBasics);
        groupBoxReviewBasics.Font = new Font("Segoe UI", 9F, FontStyle.Bold | FontStyle.Underline);
        groupBoxReviewBasics.Location = new Point(5, 5);
        groupBoxReviewBasics.Margin = new Padding(5);
        groupBoxReviewBasics.Name = "groupBoxReviewBasics";
        groupBoxReviewBasics.Padding = new Padding(5);
        groupBoxReviewBasics.Size = new Size(130, 101);
        groupBoxReviewBasics.TabIndex = 1;
        groupBoxReviewBasics.TabStop = false;
        groupBoxReviewBasics.Text = "Basics";
        // 
        // tableLayoutPanelReviewBasics
        // 
        tableLayoutPanelReviewBasics.AutoSize = true;
        tableLayoutPanelReviewBasics.ColumnCount = 2;
        tableLayoutPanelReviewBasics.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanelReviewBasics.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelReviewBasics.Controls.Add(labelReviewRegionValue, 1, 2);
        tableLayoutPanelReviewBasics.Controls.Add(labelReviewRegion, 0, 2);
        tableLayoutPanelReviewBasics.Controls.Add(labelReviewSubscriptionValue, 1, 0);
        tableLayoutPanelReviewBasics.Controls.Add(labelReviewSubscription, 0, 0);
        tableLayoutPanelReviewBasics.Controls.Add(labelReviewResourceGroup, 0, 1);
        tableLayoutPanelReviewBasics.Controls.Add(labelReviewResourceGroupValue, 1, 1);
        tableLayoutPanelReviewBasics.Dock = DockStyle.Fill;
        tableLayoutPanelReviewBasics.Location = new Point(5, 21);
        tableLayoutPanelReviewBasics.Name = "tableLayoutPanelReviewBasics";
        tableLayoutPanelReviewBasics.RowCount = 3;
        tableLayoutPanelReviewBasics.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewBasics.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewBasics.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewBasics.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanelReviewBasics.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanelReviewBasics.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanelReviewBasics.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanelReviewBasics.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanelReviewBasics.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanelReviewBasics.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanelReviewBasics.Size = new Size(120, 75);
        tableLayoutPanelReviewBasics.TabIndex = 0;
        // 
        // labelReviewRegionValue
        // 
        labelReviewRegionValue.Anchor = AnchorStyles.Left;
        labelReviewRegionValue.AutoSize = true;
        labelReviewRegionValue.Font = new Font("Segoe UI", 9F);
        labelReviewRegionValue.Location = new Point(120, 60);
        labelReviewRegionValue.Margin = new Padding(10, 10, 0, 0);
        labelReviewRegionValue.Name = "labelReviewRegionValue";
        labelReviewRegionValue.Size = new Size(0, 15);
        labelReviewRegionValue.TabIndex = 14;
        // 
        // labelReviewRegion
        // 
        labelReviewRegion.Anchor = AnchorStyles.Right;
        labelReviewRegion.AutoSize = true;
        labelReviewRegion.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        labelReviewRegion.Location = new Point(61, 60);
        labelReviewRegion.Margin = new Padding(10, 10, 0, 0);
        labelReviewRegion.Name = "labelReviewRegion";
        labelReviewRegion.Size = new Size(49, 15);
        labelReviewRegion.TabIndex = 6;
        labelReviewRegion.Text = "Region:";
        // 
        // labelReviewSubscriptionValue
        // 
        labelReviewSubscriptionValue.Anchor = AnchorStyles.Left;
        labelReviewSubscriptionValue.AutoSize = true;
        labelReviewSubscriptionValue.Font = new Font("Segoe UI", 9F);
        labelReviewSubscriptionValue.Location = new Point(120, 10);
        labelReviewSubscriptionValue.Margin = new Padding(10, 10, 0, 0);
        labelReviewSubscriptionValue.Name = "labelReviewSubscriptionValue";
        labelReviewSubscriptionValue.Size = new Size(0, 15);
        labelReviewSubscriptionValue.TabIndex = 3;
        // 
        // labelReviewSubscription
        // 
        labelReviewSubscription.Anchor = AnchorStyles.Right;
        labelReviewSubscription.AutoSize = true;
        labelReviewSubscription.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        labelReviewSubscription.Location = new Point(31, 10);
        labelReviewSubscription.Margin = new Padding(10, 10, 0, 0);
        labelReviewSubscription.Name = "labelReviewSubscription";
        labelReviewSubscription.Size = new Size(79, 15);
        labelReviewSubscription.TabIndex = 2;
        labelReviewSubscription.Text = "Subscription:";
        // 
        // labelReviewResourceGroup
        // 
        labelReviewResourceGroup.Anchor = AnchorStyles.Right;
        labelReviewResourceGroup.AutoSize = true;
        labelReviewResourceGroup.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        labelReviewResourceGroup.Location = new Point(10, 35);
        labelReviewResourceGroup.Margin = new Padding(10, 10, 0, 0);
        labelReviewResourceGroup.Name = "labelReviewResourceGroup";
        labelReviewResourceGroup.Size = new Size(100, 15);
        labelReviewResourceGroup.TabIndex = 4;
        labelReviewResourceGroup.Text = "Resource Group:";
        // 
        // labelReviewResourceGroupValue
        // 
        labelReviewResourceGroupValue.Anchor = AnchorStyles.Left;
        labelReviewResourceGroupValue.AutoSize = true;
        labelReviewResourceGroupValue.Font = new Font("Segoe UI", 9F);
        labelReviewResourceGroupValue.Location = new Point(120, 35);
        labelReviewResourceGroupValue.Margin = new Padding(10, 10, 0, 0);
        labelReviewResourceGroupValue.Name = "labelReviewResourceGroupValue";
        labelReviewResourceGroupValue.Size = new Size(0, 15);
        labelReviewResourceGroupValue.TabIndex = 5;
        // 
        // groupBoxReviewDatabase
        // 
        groupBoxReviewDatabase.AutoSize = true;
        groupBoxReviewDatabase.Controls.Add(tableLayoutPanelReviewDatabase);
        groupBoxReviewDatabase.Font = new Font("Segoe UI", 9F, FontStyle.Bold | FontStyle.Underline);
        groupBoxReviewDatabase.Location = new Point(145, 5);
        groupBoxReviewDatabase.Margin = new Padding(5);
        groupBoxReviewDatabase.Name = "groupBoxReviewDatabase";
        groupBoxReviewDatabase.Padding = new Padding(5);
        groupBoxReviewDatabase.Size = new Size(164, 216);
        groupBoxReviewDatabase.TabIndex = 2;
        groupBoxReviewDatabase.TabStop = false;
        groupBoxReviewDatabase.Text = "Database";
        // 
        // tableLayoutPanelReviewDatabase
        // 
        tableLayoutPanelReviewDatabase.AutoSize = true;
        tableLayoutPanelReviewDatabase.ColumnCount = 2;
        tableLayoutPanelReviewDatabase.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanelReviewDatabase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewDatabaseBackupStorageTypeValue, 1, 7);
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewDatabaseZoneRedundantValue, 1, 6);
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewDatabaseUseFreeLimitValue, 1, 5);
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewDatabaseServiceTierValue, 1, 3);
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewDatabaseServiceTier, 0, 3);
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewDatabaseNameValue, 1, 2);
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewDatabaseName, 0, 2);
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewExistingDatabaseValue, 1, 0);
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewExistingDatabase, 0, 0);
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewDatabaseServer, 0, 1);
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewDatabaseServerValue, 1, 1);
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewDatabaseUseFreeLimit, 0, 5);
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewDatabaseZoneRedundant, 0, 6);
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewDatabaseBackupStorageType, 0, 7);
        tableLayoutPanelReviewDatabase.Controls.Add(labelReviewDatabaseServiceTierPrice, 1, 4);
        tableLayoutPanelReviewDatabase.Dock = DockStyle.Fill;
        tableLayoutPanelReviewDatabase.Location = new Point(5, 21);
        tableLayoutPanelReviewDatabase.Name = "tableLayoutPanelReviewDatabase";
        tableLayoutPanelReviewDatabase.RowCount = 8;
        tableLayoutPanelReviewDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewDatabase.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewDatabase.Size = new Size(154, 190);
        tableLayoutPanelReviewDatabase.TabIndex = 0;
        // 
        // labelReviewDatabaseBackupStorageTypeValue
        // 
        labelReviewDatabaseBackupStorageTypeValue.Anchor = AnchorStyles.Left;
        labelReviewDatabaseBackupStorageTypeValue.AutoSize = true;
        labelReviewDatabaseBackupStorageTypeValue.Font = new Font("Segoe UI", 9F);
        labelReviewDatabaseBackupStorageTypeValue.Location = new Point(151, 175);
        labelReviewDatabaseBackupStorageTypeValue.Margin = new Padding(10, 10, 0, 0);
        labelReviewDatabaseBackupStorageTypeValue.Name = "labelReviewDatabaseBackupStorageTypeValue";
        labelReviewDatabaseBackupStorageTypeValue.Size = new Size(0, 15);
        labelReviewDatabaseBackupStorageTypeValue.TabIndex = 22;
        // 
        // labelReviewDatabaseZoneRedundantValue
        // 
        labelReviewDatabaseZoneRedundantValue.Anchor = AnchorStyles.Left;
        labelReviewDatabaseZoneRedundantValue.AutoSize = true;
        labelReviewDatabaseZoneRedundantValue.Font = new Font("Segoe UI", 9F);
        labelReviewDatabaseZoneRedundantValue.Location = new Point(151, 150);
        labelReviewDatabaseZoneRedundantValue.Margin = new Padding(10, 10, 0, 0);
        labelReviewDatabaseZoneRedundantValue.Name = "labelReviewDatabaseZoneRedundantValue";
        labelReviewDatabaseZoneRedundantValue.Size = new Size(0, 15);
        labelReviewDatabaseZoneRedundantValue.TabIndex = 21;
        // 
        // labelReviewDatabaseUseFreeLimitValue
        // 
        labelReviewDatabaseUseFreeLimitValue.Anchor = AnchorStyles.Left;
        labelReviewDatabaseUseFreeLimitValue.AutoSize = true;
        labelReviewDatabaseUseFreeLimitValue.Font = new Font("Segoe UI", 9F);
        labelReviewDatabaseUseFreeLimitValue.Location = new Point(151, 125);
        labelReviewDatabaseUseFreeLimitValue.Margin = new Padding(10, 10, 0, 0);
        labelReviewDatabaseUseFreeLimitValue.Name = "labelReviewDatabaseUseFreeLimitValue";
        labelReviewDatabaseUseFreeLimitValue.Size = new Size(0, 15);
        labelReviewDatabaseUseFreeLimitValue.TabIndex = 20;
        // 
        // labelReviewDatabaseServiceTierValue
        // 
        labelReviewDatabaseServiceTierValue.Anchor = AnchorStyles.Left;
        labelReviewDatabaseServiceTierValue.AutoSize = true;
        labelReviewDatabaseServiceTierValue.Font = new Font("Segoe UI", 9F);
        labelReviewDatabaseServiceTierValue.Location = new Point(151, 85);
        labelReviewDatabaseServiceTierValue.Margin = new Padding(10, 10, 0, 0);
        labelReviewDatabaseServiceTierValue.Name = "labelReviewDatabaseServiceTierValue";
        labelReviewDatabaseServiceTierValue.Size = new Size(0, 15);
        labelReviewDatabaseServiceTierValue.TabIndex = 19;
        // 
        // labelReviewDatabaseServiceTier
        // 
        labelReviewDatabaseServiceTier.Anchor = AnchorStyles.Right;
        labelReviewDatabaseServiceTier.AutoSize = true;
        labelReviewDatabaseServiceTier.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        labelReviewDatabaseServiceTier.Location = new Point(64, 85);
        labelReviewDatabaseServiceTier.Margin = new Padding(10, 10, 0, 0);
        labelReviewDatabaseServiceTier.Name = "labelReviewDatabaseServiceTier";
        labelReviewDatabaseServiceTier.Size = new Size(77, 15);
        labelReviewDatabaseServiceTier.TabIndex = 15;
        labelReviewDatabaseServiceTier.Text = "Service Tier:";
        // 
        // labelReviewDatabaseNameValue
        // 
        labelReviewDatabaseNameValue.Anchor = AnchorStyles.Left;
        labelReviewDatabaseNameValue.AutoSize = true;
        labelReviewDatabaseNameValue.Font = new Font("Segoe UI", 9F);
        labelReviewDatabaseNameValue.Location = new Point(151, 60);
        labelReviewDatabaseNameValue.Margin = new Padding(10, 10, 0, 0);
        labelReviewDatabaseNameValue.Name = "labelReviewDatabaseNameValue";
        labelReviewDatabaseNameValue.Size = new Size(0, 15);
        labelReviewDatabaseNameValue.TabIndex = 14;
        // 
        // labelReviewDatabaseName
        // 
        labelReviewDatabaseName.Anchor = AnchorStyles.Right;
        labelReviewDatabaseName.AutoSize = true;
        labelReviewDatabaseName.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        labelReviewDatabaseName.Location = new Point(15, 60);
        labelReviewDatabaseName.Margin = new Padding(10, 10, 0, 0);
        labelReviewDatabaseName.Name = "labelReviewDatabaseName";
        labelReviewDatabaseName.Size = new Size(126, 15);
        labelReviewDatabaseName.TabIndex = 6;
        labelReviewDatabaseName.Text = "New Database Name:";
        // 
        // labelReviewExistingDatabaseValue
        // 
        labelReviewExistingDatabaseValue.Anchor = AnchorStyles.Left;
        labelReviewExistingDatabaseValue.AutoSize = true;
        labelReviewExistingDatabaseValue.Font = new Font("Segoe UI", 9F);
        labelReviewExistingDatabaseValue.ForeColor = Color.Green;
        labelReviewExistingDatabaseValue.Location = new Point(151, 10);
        labelReviewExistingDatabaseValue.Margin = new Padding(10, 10, 0, 0);
        labelReviewExistingDatabaseValue.Name = "labelReviewExistingDatabaseValue";
        labelReviewExistingDatabaseValue.Size = new Size(0, 15);
        labelReviewExistingDatabaseValue.TabIndex = 3;
        // 
        // labelReviewExistingDatabase
        // 
        labelReviewExistingDatabase.Anchor = AnchorStyles.Right;
        labelReviewExistingDatabase.AutoSize = true;
        labelReviewExistingDatabase.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        labelReviewExistingDatabase.Location = new Point(34, 10);
        labelReviewExistingDatabase.Margin = new Padding(10, 10, 0, 0);
        labelReviewExistingDatabase.Name = "labelReviewExistingDatabase";
        labelReviewExistingDatabase.Size = new Size(107, 15);
        labelReviewExistingDatabase.TabIndex = 2;
        labelReviewExistingDatabase.Text = "Existing Database:";
        // 
        // labelReviewDatabaseServer
        // 
        labelReviewDatabaseServer.Anchor = AnchorStyles.Right;
        labelReviewDatabaseServer.AutoSize = true;
        labelReviewDatabaseServer.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        labelReviewDatabaseServer.Location = new Point(10, 35);
        labelReviewDatabaseServer.Margin = new Padding(10, 10, 0, 0);
        labelReviewDatabaseServer.Name = "labelReviewDatabaseServer";
        labelReviewDatabaseServer.Size = new Size(131, 15);
        labelReviewDatabaseServer.TabIndex = 4;
        labelReviewDatabaseServer.Text = "New Database Server:";
        // 
        // labelReviewDatabaseServerValue
        // 
        labelReviewDatabaseServerValue.Anchor = AnchorStyles.Left;
        labelReviewDatabaseServerValue.AutoSize = true;
        labelReviewDatabaseServerValue.Font = new Font("Segoe UI", 9F);
        labelReviewDatabaseServerValue.Location = new Point(151, 35);
        labelReviewDatabaseServerValue.Margin = new Padding(10, 10, 0, 0);
        labelReviewDatabaseServerValue.Name = "labelReviewDatabaseServerValue";
        labelReviewDatabaseServerValue.Size = new Size(0, 15);
        labelReviewDatabaseServerValue.TabIndex = 5;
        // 
        // labelReviewDatabaseUseFreeLimit
        // 
        labelReviewDatabaseUseFreeLimit.Anchor = AnchorStyles.Right;
        labelReviewDatabaseUseFreeLimit.AutoSize = true;
        labelReviewDatabaseUseFreeLimit.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        labelReviewDatabaseUseFreeLimit.Location = new Point(51, 125);
        labelReviewDatabaseUseFreeLimit.Margin = new Padding(10, 10, 0, 0);
        labelReviewDatabaseUseFreeLimit.Name = "labelReviewDatabaseUseFreeLimit";
        labelReviewDatabaseUseFreeLimit.Size = new Size(90, 15);
        labelReviewDatabaseUseFreeLimit.TabIndex = 16;
        labelReviewDatabaseUseFreeLimit.Text = "Use Free Limit:";
        // 
        // labelReviewDatabaseZoneRedundant
        // 
        labelReviewDatabaseZoneRedundant.Anchor = AnchorStyles.Right;
        labelReviewDatabaseZoneRedundant.AutoSize = true;
        labelReviewDatabaseZoneRedundant.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        labelReviewDatabaseZoneRedundant.Location = new Point(39, 150);
        labelReviewDatabaseZoneRedundant.Margin = new Padding(10, 10, 0, 0);
        labelReviewDatabaseZoneRedundant.Name = "labelReviewDatabaseZoneRedundant";
        labelReviewDatabaseZoneRedundant.Size = new Size(102, 15);
        labelReviewDatabaseZoneRedundant.TabIndex = 17;
        labelReviewDatabaseZoneRedundant.Text = "Zone Redundant:";
        // 
        // labelReviewDatabaseBackupStorageType
        // 
        labelReviewDatabaseBackupStorageType.Anchor = AnchorStyles.Right;
        labelReviewDatabaseBackupStorageType.AutoSize = true;
        labelReviewDatabaseBackupStorageType.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        labelReviewDatabaseBackupStorageType.Location = new Point(14, 175);
        labelReviewDatabaseBackupStorageType.Margin = new Padding(10, 10, 0, 0);
        labelReviewDatabaseBackupStorageType.Name = "labelReviewDatabaseBackupStorageType";
        labelReviewDatabaseBackupStorageType.Size = new Size(127, 15);
        labelReviewDatabaseBackupStorageType.TabIndex = 18;
        labelReviewDatabaseBackupStorageType.Text = "Backup Storage Type:";
        // 
        // labelReviewDatabaseServiceTierPrice
        // 
        labelReviewDatabaseServiceTierPrice.AutoSize = true;
        labelReviewDatabaseServiceTierPrice.ForeColor = Color.Green;
        labelReviewDatabaseServiceTierPrice.Location = new Point(151, 100);
        labelReviewDatabaseServiceTierPrice.Margin = new Padding(10, 0, 3, 0);
        labelReviewDatabaseServiceTierPrice.Name = "labelReviewDatabaseServiceTierPrice";
        labelReviewDatabaseServiceTierPrice.Size = new Size(0, 15);
        labelReviewDatabaseServiceTierPrice.TabIndex = 23;
        // 
        // groupBoxReviewWebApp
        // 
        groupBoxReviewWebApp.AutoSize = true;
        groupBoxReviewWebApp.Controls.Add(tableLayoutPanelReviewWebApp);
        groupBoxReviewWebApp.Font = new Font("Segoe UI", 9F, FontStyle.Bold | FontStyle.Underline);
        groupBoxReviewWebApp.ForeColor = SystemColors.ControlText;
        groupBoxReviewWebApp.Location = new Point(319, 5);
        groupBoxReviewWebApp.Margin = new Padding(5);
        groupBoxReviewWebApp.Name = "groupBoxReviewWebApp";
        groupBoxReviewWebApp.Padding = new Padding(5);
        groupBoxReviewWebApp.Size = new Size(193, 141);
        groupBoxReviewWebApp.TabIndex = 3;
        groupBoxReviewWebApp.TabStop = false;
        groupBoxReviewWebApp.Text = "Web Application";
        // 
        // tableLayoutPanelReviewWebApp
        // 
        tableLayoutPanelReviewWebApp.AutoSize = true;
        tableLayoutPanelReviewWebApp.ColumnCount = 2;
        tableLayoutPanelReviewWebApp.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanelReviewWebApp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelReviewWebApp.Controls.Add(labelReviewNewWebAppServiceTierValue, 1, 2);
        tableLayoutPanelReviewWebApp.Controls.Add(labelReviewNewWebAppServiceTier, 0, 2);
        tableLayoutPanelReviewWebApp.Controls.Add(labelReviewNewWebAppValue, 1, 1);
        tableLayoutPanelReviewWebApp.Controls.Add(labelReviewNewWebApp, 0, 1);
        tableLayoutPanelReviewWebApp.Controls.Add(labelReviewExistingWebAppValue, 1, 0);
        tableLayoutPanelReviewWebApp.Controls.Add(labelReviewExistingWebApp, 0, 0);
        tableLayoutPanelReviewWebApp.Controls.Add(labelReviewNewWebAppServicePrice, 1, 3);
        tableLayoutPanelReviewWebApp.Controls.Add(labelReviewAppCatalogUrl, 0, 4);
        tableLayoutPanelReviewWebApp.Controls.Add(labelReviewAppCatalogUrlValue, 1, 4);
        tableLayoutPanelReviewWebApp.Dock = DockStyle.Fill;
        tableLayoutPanelReviewWebApp.Location = new Point(5, 21);
        tableLayoutPanelReviewWebApp.Name = "tableLayoutPanelReviewWebApp";
        tableLayoutPanelReviewWebApp.RowCount = 5;
        tableLayoutPanelReviewWebApp.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewWebApp.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewWebApp.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewWebApp.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewWebApp.RowStyles.Add(new RowStyle());
        tableLayoutPanelReviewWebApp.Size = new Size(183, 115);
        tableLayoutPanelReviewWebApp.TabIndex = 0;
        // 
        // labelReviewNewWebAppServiceTierValue
        // 
        labelReviewNewWebAppServiceTierValue.Anchor = AnchorStyles.Left;
        labelReviewNewWebAppServiceTierValue.AutoSize = true;
        labelReviewNewWebAppServiceTierValue.Font = new Font("Segoe UI", 9F);
        labelReviewNewWebAppServiceTierValue.Location = new Point(180, 60);
        labelReviewNewWebAppServiceTierValue.Margin = new Padding(10, 10, 0, 0);
        labelReviewNewWebAppServiceTierValue.Name = "labelReviewNewWebAppServiceTierValue";
        labelReviewNewWebAppServiceTierValue.Size = new Size(0, 15);
        labelReviewNewWebAppServiceTierValue.TabIndex = 19;
        // 
        // labelReviewNewWebAppServiceTier
        // 
        labelReviewNewWebAppServiceTier.Anchor = AnchorStyles.Right;
        labelReviewNewWebAppServiceTier.AutoSize = true;
        labelReviewNewWebAppServiceTier.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        labelReviewNewWebAppServiceTier.Location = new Point(93, 60);
        labelReviewNewWebAppServiceTier.Margin = new Padding(10, 10, 0, 0);
        labelReviewNewWebAppServiceTier.Name = "labelReviewNewWebAppServiceTier";
        labelReviewNewWebAppServiceTier.Size = new Size(77, 15);
        labelReviewNewWebAppServiceTier.TabIndex = 15;
        labelReviewNewWebAppServiceTier.Text = "Service Tier:";
        // 
        // labelReviewNewWebAppValue
        // 
        labelReviewNewWebAppValue.Anchor = AnchorStyles.Left;
        labelReviewNewWebAppValue.AutoSize = true;
        labelReviewNewWebAppValue.Font = new Font("Segoe UI", 9F);
        labelReviewNewWebAppValue.Location = new Point(180, 35);
        labelReviewNewWebAppValue.Margin = new Padding(10, 10, 0, 0);
        labelReviewNewWebAppValue.Name = "labelReviewNewWebAppValue";
        labelReviewNewWebAppValue.Size = new Size(0, 15);
        labelReviewNewWebAppValue.TabIndex = 14;
        // 
        // labelReviewNewWebApp
        // 
        labelReviewNewWebApp.Anchor = AnchorStyles.Right;
        labelReviewNewWebApp.AutoSize = true;
        labelReviewNewWebApp.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        labelReviewNewWebApp.Location = new Point(40, 35);
        labelReviewNewWebApp.Margin = new Padding(10, 10, 0, 0);
        labelReviewNewWebApp.Name = "labelReviewNewWebApp";
        labelReviewNewWebApp.Size = new Size(130, 15);
        labelReviewNewWebApp.TabIndex = 6;
        labelReviewNewWebApp.Text = "New Web Application:";
        // 
        // labelReviewExistingWebAppValue
        // 
        labelReviewExistingWebAppValue.Anchor = AnchorStyles.Left;
        labelReviewExistingWebAppValue.AutoSize = true;
        labelReviewExistingWebAppValue.Font = new Font("Segoe UI", 9F);
        labelReviewExistingWebAppValue.ForeColor = Color.Green;
        labelReviewExistingWebAppValue.Location = new Point(180, 10);
        labelReviewExistingWebAppValue.Margin = new Padding(10, 10, 0, 0);
        labelReviewExistingWebAppValue.Name = "labelReviewExistingWebAppValue";
        labelReviewExistingWebAppValue.Size = new Size(0, 15);
        labelReviewExistingWebAppValue.TabIndex = 3;
        // 
        // labelReviewExistingWebApp
        // 
        labelReviewExistingWebApp.Anchor = AnchorStyles.Right;
        labelReviewExistingWebApp.AutoSize = true;
        labelReviewExistingWebApp.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        labelReviewExistingWebApp.Location = new Point(23, 10);
        labelReviewExistingWebApp.Margin = new Padding(10, 10, 0, 0);
        labelReviewExistingWebApp.Name = "labelReviewExistingWebApp";
        labelReviewExistingWebApp.Size = new Size(147, 15);
        labelReviewExistingWebApp.TabIndex = 2;
        labelReviewExistingWebApp.Text = "Existing Web Application:";
        // 
        // labelReviewNewWebAppServicePrice
        // 
        labelReviewNewWebAppServicePrice.AutoSize = true;
        labelReviewNewWebAppServicePrice.ForeColor = Color.Green;
        labelReviewNewWebAppServicePrice.Location = new Point(180, 75);
        labelReviewNewWebAppServicePrice.Margin = new Padding(10, 0, 3, 0);
        labelReviewNewWebAppServicePrice.Name = "labelReviewNewWebAppServicePrice";
        labelReviewNewWebAppServicePrice.Size = new Size(0, 15);
        labelReviewNewWebAppServicePrice.TabIndex = 23;
        // 
        // labelReviewAppCatalogUrl
        // 
        labelReviewAppCatalogUrl.Anchor = AnchorStyles.Right;
        labelReviewAppCatalogUrl.AutoSize = true;
        labelReviewAppCatalogUrl.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        labelReviewAppCatalogUrl.Location = new Point(10, 100);
        labelReviewAppCatalogUrl.Margin = new Padding(10, 10, 0, 0);
        labelReviewAppCatalogUrl.Name = "labelReviewAppCatalogUrl";
        labelReviewAppCatalogUrl.Size = new Size(160, 15);
        labelReviewAppCatalogUrl.TabIndex = 24;
        labelReviewAppCatalogUrl.Text = "SharePoint App Catalog Url:";
        // 
        // labelReviewAppCatalogUrlValue
        // 
        labelReviewAppCatalogUrlValue.Anchor = AnchorStyles.Left;
        labelReviewAppCatalogUrlValue.AutoSize = true;
        labelReviewAppCatalogUrlValue.Font = new Font("Segoe UI", 9F);
        labelReviewAppCatalogUrlValue.Location = new Point(180, 100);
        labelReviewAppCatalogUrlValue.Margin = new Padding(10, 10, 0, 0);
        labelReviewAppCatalogUrlValue.Name = "labelReviewAppCatalogUrlValue";
        labelReviewAppCatalogUrlValue.Size = new Size(0, 15);
        labelReviewAppCatalogUrlValue.TabIndex = 25;
        // 
        // progressBarDeployProgress
        // 
        progressBarDeployProgress.Dock = DockStyle.Fill;
        progressBarDeployProgress.Location = new Point(8, 229);
        progressBarDeployProgress.Margin = new Padding(8);
        progressBarDeployProgress.Name = "progressBarDeployProgress";
        progressBarDeployProgress.Size = new Size(945, 20);
        progressBarDeployProgress.TabIndex = 2;
        progressBarDeployProgress.Value = 1;
        progressBarDeployProgress.Visible = false;
        // 
        // textBoxDeployActions
        // 
        textBoxDeployActions.Dock = DockStyle.Fill;
        textBoxDeployActions.Location = new Point(8, 285);
        textBoxDeployActions.Margin = new Padding(8);
        textBoxDeployActions.Multiline = true;
        textBoxDeployActions.Name = "textBoxDeployActions";
        textBoxDeployActions.ReadOnly = true;
        textBoxDeployActions.ScrollBars = ScrollBars.Both;
        textBoxDeployActions.Size = new Size(945, 170);
        textBoxDeployActions.TabIndex = 3;
        textBoxDeployActions.Visible = false;
        textBoxDeployActions.WordWrap = false;
        // 
        // labelDeploymentActions
        // 
        labelDeploymentActions.AutoSize = true;
        labelDeploymentActions.Location = new Point(8, 262);
        labelDeploymentActions.Margin = new Padding(8, 5, 8, 0);
        labelDeploymentActions.Name = "labelDeploymentActions";
        labelDeploymentActions.Size = new Size(115, 15);
        labelDeploymentActions.TabIndex = 4;
        labelDeploymentActions.Text = "Deployment Actions";
        labelDeploymentActions.Visible = false;
        // 
        // toolTipSubscription
        // 
        toolTipSubscription.IsBalloon = true;
        toolTipSubscription.ToolTipIcon = ToolTipIcon.Info;
        toolTipSubscription.ToolTipTitle = "Choose Subscription";
        // 
        // errorProviderValidation
        // 
        errorProviderValidation.ContainerControl = this;
        // 
        // toolTipResourceGroup
        // 
        toolTipResourceGroup.IsBalloon = true;
        toolTipResourceGroup.ToolTipIcon = ToolTipIcon.Info;
        toolTipResourceGroup.ToolTipTitle = "Choose Resource Group";
        // 
        // toolTipRegion
        // 
        toolTipRegion.IsBalloon = true;
        toolTipRegion.ToolTipIcon = ToolTipIcon.Info;
        toolTipRegion.ToolTipTitle = "Choose Region";
        // 
        // toolTipDatabase
        // 
        toolTipDatabase.IsBalloon = true;
        // 
        // DeployDPServer
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoValidate = AutoValidate.EnableAllowFocusChange;
        ClientSize = new Size(1005, 561);
        Controls.Add(tableLayoutPanelMain);
        Margin = new Padding(3, 2, 3, 2);
        Name = "DeployDPServer";
        Text = "Deploy DeliverPoint Server to Azure";
        FormClosing += DeployDPServer_FormClosing;
        Shown += DeployDPServer_Shown;
        tableLayoutPanelMain.ResumeLayout(false);
        tableLayoutPanelMain.PerformLayout();
        tableLayoutPanelButtons.ResumeLayout(false);
        tableLayoutPanelButtons.PerformLayout();
        tabControlMain.ResumeLayout(false);
        tabPageBasics.ResumeLayout(false);
        tabPageBasics.PerformLayout();
        tableLayoutPanelBasics.ResumeLayout(false);
        tableLayoutPanelBasics.PerformLayout();
        tabPageDatabase.ResumeLayout(false);
        tabPageDatabase.PerformLayout();
        tableLayoutPanelDatabase.ResumeLayout(false);
        tableLayoutPanelDatabase.PerformLayout();
        tabPageWebApp.ResumeLayout(false);
        tabPageWebApp.PerformLayout();
        tableLayoutPanelAppService.ResumeLayout(false);
        tableLayoutPanelAppService.PerformLayout();
        tabPageDeploy.ResumeLayout(false);
        tableLayoutPanelReviewDeploy.ResumeLayout(false);
        tableLayoutPanelReviewDeploy.PerformLayout();
        flowLayoutPanelReview.ResumeLayout(false);
        flowLayoutPanelReview.PerformLayout();
        groupBoxReviewBasics.ResumeLayout(false);
        groupBoxReviewBasics.PerformLayout();
        tableLayoutPanelReviewBasics.ResumeLayout(false);
        tableLayoutPanelReviewBasics.PerformLayout();
        groupBoxReviewDatabase.ResumeLayout(false);
        groupBoxReviewDatabase.PerformLayout();
        tableLayoutPanelReviewDatabase.ResumeLayout(false);
        tableLayoutPanelReviewDatabase.PerformLayout();
        groupBoxReviewWebApp.ResumeLayout(false);
        groupBoxReviewWebApp.PerformLayout();
        tableLayoutPanelReviewWebApp.ResumeLayout(false);
        tableLayoutPanelReviewWebApp.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)errorProviderValidation).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private ComboBox comboBoxSubscription;
    private TableLayoutPanel tableLayoutPanelMain;
    private TableLayoutPanel tableLayoutPanelButtons;
    private Button buttonDeploy;
    private Button buttonNext;
    private Button buttonPrev;
    private TabControl tabControlMain;
    private TabPage tabPageBasics;
    private TableLayoutPanel tableLayoutPanelBasics;
    private Label labelSubscription;
    private Label labelErrorSubscription;
    private Label labelResourceGroup;
    private ComboBox comboBoxResourceGroup;
    private Label labelErrorResourceGroup;
    private Label labelRegion;
    private ComboBox comboBoxRegion;
    private Label labelErrorRegion;
    private TabPage tabPageDatabase;
    private TableLayoutPanel tableLayoutPanelDatabase;
    private CheckBox checkBoxDeployNewDatabase;
    private Label labelChooseDatabase;
    private ComboBox comboBoxDatabase;
    private Label labelErrorDatabases;
    private Label labelDatabaseServerName;
    private Label labelDatabaseName;
    private Label labelErrorDatabaseServerName;
    private Label labelErrorDatabaseName;
    private TextBox textBoxDatabaseServerName;
    private TextBox textBoxDatabaseName;
    private Label labelDatabaseServiceTier;
    private Label labelDatabaseServicePrice;
    private ComboBox comboBoxDatabaseServiceTier;
    private Label labelUseDatabaseFreeLimit;
    private CheckBox checkBoxUseDatabaseFreeLimit;
    private Label labelDatabaseZoneRedundant;
    private CheckBox checkBoxDatabaseZoneRedundant;
    private Label labelDatabaseBackupStorageType;
    private ComboBox comboBoxDatabaseBackupStorageType;
    private TabPage tabPageWebApp;
    private TableLayoutPanel tableLayoutPanelAppService;
    private CheckBox checkBoxDeployNewAppService;
    private Label labelChooseWebApp;
    private ComboBox comboBoxWebApp;
    private Label labelErrorWebApps;
    private Label labelWebApplicationName;
    private Label labelErrorWebApplicationName;
    private TextBox textBoxWebApplicationName;
    private Label labelAppServiceTier;
    private ComboBox comboBoxAppServiceTier;
    private Label labelAppServicePrice;
    private Label labelAppCatalogUrl;
    private TextBox textBoxAppCatalogUrl;
    private Label labelErrorAppCatalogUrl;
    private TabPage tabPageDeploy;
    private TableLayoutPanel tableLayoutPanelReviewDeploy;
    private FlowLayoutPanel flowLayoutPanelReview;
    private GroupBox groupBoxReviewBasics;
    private TableLayoutPanel tableLayoutPanelReviewBasics;
    private Label labelReviewRegionValue;
    private Label labelReviewRegion;
    private Label labelReviewSubscriptionValue;
    private Label labelReviewSubscription;
    private Label labelReviewResourceGroup;
    private Label labelReviewResourceGroupValue;
    private GroupBox groupBoxReviewDatabase;
    private TableLayoutPanel tableLayoutPanelReviewDatabase;
    private Label labelReviewDatabaseBackupStorageTypeValue;
    private Label labelReviewDatabaseZoneRedundantValue;
    private Label labelReviewDatabaseUseFreeLimitValue;
    private Label labelReviewDatabaseServiceTierValue;
    private Label labelReviewDatabaseServiceTier;
    private Label labelReviewDatabaseNameValue;
    private Label labelReviewDatabaseName;
    private Label labelReviewExistingDatabaseValue;
    private Label labelReviewExistingDatabase;
    private Label labelReviewDatabaseServer;
    private Label labelReviewDatabaseServerValue;
    private Label labelReviewDatabaseUseFreeLimit;
    private Label labelReviewDatabaseZoneRedundant;
    private Label labelReviewDatabaseBackupStorageType;
    private Label labelReviewDatabaseServiceTierPrice;
    private GroupBox groupBoxReviewWebApp;
    private TableLayoutPanel tableLayoutPanelReviewWebApp;
    private Label labelReviewNewWebAppServiceTierValue;
    private Label labelReviewNewWebAppServiceTier;
    private Label labelReviewNewWebAppValue;
    private Label labelReviewNewWebApp;
    private Label labelReviewExistingWebAppValue;
    private Label labelReviewExistingWebApp;
    private Label labelReviewNewWebAppServicePrice;
    private Label labelReviewAppCatalogUrl;
    private Label labelReviewAppCatalogUrlValue;
    private ProgressBar progressBarDeployProgress;
    private TextBox textBoxDeployActions;
    private Label labelDeploymentActions;
    private ToolTip toolTipSubscription;
    private ErrorProvider errorProviderValidation;
    private ToolTip toolTipResourceGroup;
    private ToolTip toolTipRegion;
    private ToolTip toolTipDatabase;
}
