using Microsoft.Azure.Cosmos;
using Microsoft.Extensions.Configuration;   // for IConfiguration
using Microsoft.Extensions.Logging; // for ILogger
using SQLite;
using System;
using System.Windows.Forms;

namespace TaldaFen
{
    public partial class FirstSetup : Form
    {
        private readonly ILogger<MainForm> _logger;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Cached across Load and company changes so the container is fetched only once. btnSave
        /// gets its own.
        /// </summary>
        private Container? container;   // for Cosmos Dallevik container

        public FirstSetup(ILogger<MainForm> logger, IConfiguration configuration)
        {
            _logger = logger;
            _configuration = configuration;
            InitializeComponent();
        }

        private void socketLogo_Click(object sender, EventArgs e)
        {
            CommonLibrary.OpenLinkInBrowser("https://www.vendor.example");
        }

        private void FirstSetup_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private async void FirstSetup_Load(object sender, EventArgs e)
        {
            // Turned off for all of first setup. Nothing in this form turns it back on.
            CDataAccess.IsDallevikSyncServiceEnabled = false;

            // read all app settings at the beginning
            CDataAccess.ReadAllAppSettings(_configuration);

            // The selectors stay hidden until the company list loads, so no choice can be made
            // against empty lists.
            cmbCompanies.Visible = false;
            cmbSites.Visible = false;
            btnCancel.Visible = false;
            btnSave.Visible = false;
            lblSelectSite.Visible = false;

            lblSelectCompany.Text = $"Please wait while we read server settings!!!{Environment.NewLine}This screen will update automatically when done.";

            // get cosmos dallevik container
            container = await CDataAccess.GetDallevikContainer(_logger);

            // get all companies from Cosmos Dallevik container
            if (container is null)
            {
                CommonLibrary.ShowMessageBox("Cannot connect to Cosmos Dallevik container, abort.", true);
                DialogResult = DialogResult.Cancel;
                // Both abort paths leave with FirstSetupDidNotFinish.
                CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.FirstSetupDidNotFinish);
            }

            List<DallevikCompany> dallevikCompanies = new();

            if (container is not null)
            {
                // The list is read on a worker thread and this thread waits for the result.
                dallevikCompanies = Task.Run(() => CDataAccess.GetAllDallevikDataAsync<DallevikCompany>(container, _logger)).Result;
            }

            if (dallevikCompanies is null || dallevikCompanies.Count == 0)
            {
                CommonLibrary.ShowMessageBox("No companies found in Cosmos Dallevik container, abort.", true);
                DialogResult = DialogResult.Cancel;
                CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.FirstSetupDidNotFinish);
            }

            // fill in combo box
            cmbCompanies.DataSource = null;
            // DataSource must be cleared before Items.Clear, because Items cannot be changed while
            // a data source is bound.
            cmbCompanies.Items.Clear();
            cmbCompanies.DisplayMember = "CompanyName";
            cmbCompanies.ValueMember = "Id";
            // Binding selects the first company and raises SelectedIndexChanged. That fills the
            // site list before the user picks anything.
            cmbCompanies.DataSource = new BindingSource(dallevikCompanies, null);

            // set background and foreground colors
            btnSave.ForeColor = System.Drawing.Color.White;
            btnSave.BackColor = ColorTranslator.FromHtml("#0089cf");

            btnCancel.ForeColor = System.Drawing.Color.White;
            btnCancel.BackColor = ColorTranslator.FromHtml("#002f6d");

            // show the selection controls again
            cmbCompanies.Visible = true;
            cmbSites.Visible = true;
            // dispaly btnCancel
            btnCancel.Visible = true;
            btnSave.Visible = true;
            lblSelectSite.Visible = true;
            lblSelectCompany.Text = "Please select company";

            // set tooltip text
            ttpAll.SetToolTip(btnSave, "Click or press enter on keyboard to save.");
            ttpAll.SetToolTip(btnCancel, "Click or press ESC on keyborad to quit this application.");
            ttpAll.SetToolTip(cmbCompanies, "Please select your company from list.");
            ttpAll.SetToolTip(cmbSites, "Please select your site from list.");
            ttpAll.SetToolTip(lblSelectCompany, "Please select your company from list.");
            ttpAll.SetToolTip(lblSelectSite, "Please select your site from list.");
            ttpAll.SetToolTip(socketLogo, "Click to go to Northwind Devices, Inc. web site.");
        }

        /// <summary>
        /// Runs on every company change, including the one raised by binding. SelectedValue is the
        /// company Id because ValueMember is "Id".
        /// </summary>
        private async void cmbCompanies_SelectedIndexChanged(object sender, EventArgs e)
        {
            // get company id
            string selectedCompanyId = CommonLibrary.CleanText(cmbCompanies.SelectedValue);
            // Save waits for this company's site list, so it cannot pair the company with another one's site.
            btnSave.Enabled = false;

            // get cosmos dallevik container if it is there
            container ??= await CDataAccess.GetDallevikContainer(_logger);

            // get specific company based on company id from Cosmos Dallevik container
            DallevikCompany? dallevikCompany = new();
            // dallevikCompany starts as an empty object, so the null check below only catches a
            // failed read, not a missing container.
            if (container is not null)
            {
                dallevikCompany = await CDataAccess.ReadDallevikByIdAsync<DallevikCompany>(selectedCompanyId, container, _logger);
            }

            // get site list from company
            if (dallevikCompany is null)
            {
                CommonLibrary.ShowMessageBox($"Somehow company with Id {selectedCompanyId} is null, this should not happen! Aborted.", true);
                return;
            }

            // get unique site ids
            List<string>? uniqueSiteIds = CDataAccess.ConvertStringToSiteIds(dallevikCompany.SiteIds);

            List<DallevikSite> dallevikSites = new();
            // With no site ids or no container the list stays empty and the abort below runs.
            if (uniqueSiteIds is not null && uniqueSiteIds.Count > 0 && container is not null)
            {
                dallevikSites = await CDataAccess.GetDallevikSitesByIdsAsync(uniqueSiteIds, container, _logger);
            }

            // A later company change reads its own sites; this older read must not fill the list or abort.
            if (selectedCompanyId != CommonLibrary.CleanText(cmbCompanies.SelectedValue))
                return;

            // throw error if no sites found
            if (dallevikSites is null || dallevikSites.Count == 0)
            {
                CommonLibrary.ShowMessageBox($"No sites found for this company {selectedCompanyId} in Cosmos Dallevik container, abort.", true);
                DialogResult = DialogResult.Cancel;
                CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.FirstSetupDidNotFinish);
            }

            // fill in combo box
            cmbSites.DataSource = null;
            // Same order as the company list: unbind, clear, set members, bind.
            cmbSites.Items.Clear();
            cmbSites.DisplayMember = "SiteName";
            cmbSites.ValueMember = "Id";
            cmbSites.DataSource = new BindingSource(dallevikSites, null);
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Saves the chosen pair as the only local company/site row, then syncs if online.
        /// </summary>
        private async void btnSave_Click(object sender, EventArgs e)
        {
            // get company id and site id
            string dallevikCompanyId = CommonLibrary.CleanText(cmbCompanies.SelectedValue);
            string dallevikSiteId = CommonLibrary.CleanText(cmbSites.SelectedValue);

            // not visible
            cmbCompanies.Visible = false;
            cmbSites.Visible = false;
            btnCancel.Visible = false;
            btnSave.Visible = false;
            lblSelectSite.Visible = false;

            lblSelectCompany.Text = $"Please wait while we set up everything!!!{Environment.NewLine}This screen will close automatically when done.";

            // store selected text to sqlite
            (SQLiteConnection sQLiteConnection, _) = CDataAccess.GetSQLiteConnection(_logger);

            // insert/update into sqlite
            _ = sQLiteConnection.DeleteAll<LocalDallevikIds>();

            LocalDallevikIds localDallevikIds = new()
            {
                CompanyId = dallevikCompanyId,
                SiteId = dallevikSiteId,
                UpdatedAt = DateTimeOffset.UtcNow
            };

            _ = sQLiteConnection.Insert(localDallevikIds);

            // update currect company/site id
            CDataAccess.CurrentCompanyId = dallevikCompanyId;
            // Set before syncing so SyncAll and later readers use the new company and site.
            CDataAccess.CurrentSiteId = dallevikSiteId;

            // sync all data if we have Internet
            if (await CommonLibrary.CheckForInternetConnection(10))
            {
                // need this because /tempdallevik/test2 showed there is data in dallevikconfigurations
                Container? container = await CDataAccess.GetDallevikContainer(_logger);
                if (container is not null)
                {
                    // Sync happens only when online and the container is reachable. Otherwise
                    // setup still finishes with the ids saved locally.
                    await Task.Run(() => CDataAccess.SyncAll(CDataAccess.CurrentCompanyId, sQLiteConnection, container, _logger));
                }
                await Task.Run(() => CDataAccess.SyncCountries(sQLiteConnection, _logger));
            }

            // close sqlite connection
            sQLiteConnection.Close();

            DialogResult = DialogResult.OK;
            // close form
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            // Cancel ends the application, not just this form, because setup has not completed.
            CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.FirstSetupDidNotFinish);
        }
    }
}
