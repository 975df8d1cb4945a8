/*
 * A modal editor for one site record stored in a local SQLite database. It adds a new site or
 * edits an existing one, depending on whether the constructor received a site id. On load it reads
 * app settings and opens a connection that is kept in a field for the life of the form. It then
 * fills the inputs and the country list from the stored site and, in edit mode only, lists the
 * users linked to the site. Save validates and cleans the inputs and writes the site. For a new
 * site it also appends the new id to the current company's site list, then closes with OK.
 */
namespace TaldaFen {
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.Logging;
    using SQLite;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public partial class ModifySite : Form {
        private readonly ILogger<MainForm> _logger;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Stays null for a new site. Load, save and the manage-users link each test it for null or
        /// empty to choose between add and edit behaviour.
        /// </summary>
        private string currentSiteId = null;
        /// <summary>
        /// Opened lazily by whichever of load or save runs first, reused after that, and closed
        /// when the form closes.
        /// </summary>
        private SQLiteConnection? sQLiteConnection = null;

        public ModifySite(ILogger<MainForm> logger, IConfiguration configuration, string? siteId) {
            _logger = logger;
            _configuration = configuration;
            InitializeComponent();
            // An empty string is treated like null, so passing "" as siteId opens the form in add
            // mode.
            if (string.IsNullOrEmpty(siteId) == false) {
                currentSiteId = siteId;
            }
        }

        /// <summary>
        /// Upon form being closed, close Database connection also
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModifySite_FormClosed(object sender, EventArgs e) {
            // The null-conditional call covers the case where no connection was ever opened.
            sQLiteConnection?.Close();
        }

        /// <summary>
        /// When form is loaded, set some defaults, tooltips and default values if site exists
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModifySite_Load(object sender, EventArgs e) {
            // Default styles
            lklAddUser.LinkBehavior = LinkBehavior.AlwaysUnderline;
            // The refresh and add-user links run this whole handler again, so every step here must
            // be safe to repeat. SetToolTip replaces a control's existing tooltip rather than
            // adding a second one.
            lklManageUsers.LinkBehavior = LinkBehavior.AlwaysUnderline;
            lklRefresh.LinkBehavior = LinkBehavior.AlwaysUnderline;
            btnSave.ForeColor = Color.White;
            // Colours are given as HTML hex strings and parsed by ColorTranslator.FromHtml.
            btnSave.BackColor = ColorTranslator.FromHtml("#0089cf");
            btnCancel.ForeColor = Color.White;
            btnCancel.BackColor = ColorTranslator.FromHtml("#002f6d");
            btnGo.ForeColor = Color.White;
            btnGo.BackColor = ColorTranslator.FromHtml("#faa634");
            // ToolTips
            ttpAll.SetToolTip(btnSave, "Click or press enter on keyboard to save this site.");
            ttpAll.SetToolTip(btnCancel, "Click or press ESC on keyboard to cancel this edit and return to previous screen.");
            ttpAll.SetToolTip(lblSiteName, "Please enter site name.");
            ttpAll.SetToolTip(txbSiteName, "Please enter site name.");
            ttpAll.SetToolTip(lblPhone, "Please enter phone number.");
            ttpAll.SetToolTip(txbPhone, "Please enter phone number.");
            ttpAll.SetToolTip(lblFax, "Please enter Fax number.");
            ttpAll.SetToolTip(txbFax, "Please enter Fax number.");
            ttpAll.SetToolTip(lblAddressLine1, "Please enter address line 1.");
            ttpAll.SetToolTip(txbAddressLine1, "Please enter address line 1.");
            ttpAll.SetToolTip(lblAddressLine2, "Please enter address line 2.");
            ttpAll.SetToolTip(txbAddressLine2, "Please enter address line 2.");
            ttpAll.SetToolTip(lblAddressLine3, "Please enter address line 3.");
            ttpAll.SetToolTip(txbAddressLine3, "Please enter address line 3.");
            ttpAll.SetToolTip(lblCity, "Please enter city.");
            ttpAll.SetToolTip(txbCity, "Please enter city.");
            ttpAll.SetToolTip(lblStateOrProvince, "Please enter state or province.");
            ttpAll.SetToolTip(txbStateOrProvince, "Please enter state or province.");
            ttpAll.SetToolTip(lblPostalCode, "Please enter zip or postal code.");
            ttpAll.SetToolTip(txbPostalCode, "Please enter zip or postal code.");
            ttpAll.SetToolTip(ckbIsSiteEnabled, "Please check if site is enabled.");
            ttpAll.SetToolTip(lblNotes, "Please enter notes.");
            ttpAll.SetToolTip(txbNotes, "Please enter notes.");
            // set read All AppSettings
            CDataAccess.ReadAllAppSettings(_configuration);
            // Get connection to SQLite
            if (sQLiteConnection == null) {
                (sQLiteConnection, _) = CDataAccess.GetSQLiteConnection(_logger);
            }
            // Get current user information
            CDataAccess.GetCurrentCompanyIdAndSiteId(sQLiteConnection, _logger);
            // Starts as an empty object so that in add mode the country selection at the end still
            // has a site to read. Its Country is then null and falls back to an empty string.
            LocalDallevikSite site = new LocalDallevikSite();
            if (string.IsNullOrEmpty(currentSiteId) == false) {
                // The lookup expects a row with this id to exist. The values are read back from
                // the database on every reload, which overwrites any unsaved edits in the text
                // boxes.
                site = sQLiteConnection!.Table<LocalDallevikSite>().Where(x => x.Id == currentSiteId).FirstOrDefault()!;
                txbSiteName.Text = site.SiteName;
                txbPhone.Text = site.Phone;
                txbFax.Text = site.Fax;
                txbAddressLine1.Text = site.AddressLine1;
                txbAddressLine2.Text = site.AddressLine2;
                txbAddressLine3.Text = site.AddressLine3;
                txbCity.Text = site.City;
                txbStateOrProvince.Text = site.StateOrProvince;
                txbPostalCode.Text = site.PostalCode;
                ckbIsSiteEnabled.Checked = site.IsSiteEnabled;
                txbNotes.Text = site.Notes;
                // Show dropdown to select user and go to user screen
                List<LocalDallevikUser> users = sQLiteConnection.Table<LocalDallevikUser>().Where(x=>x.UserRoles!=null && x.UserRoles.Contains(currentSiteId)).ToList();
                // DataSource is cleared before Items.Clear because a bound ComboBox does not allow
                // its Items to be changed. DisplayMember and ValueMember are set before rebinding,
                // so each entry shows FullName and SelectedValue returns Id. Users are matched
                // when their UserRoles text contains the site id anywhere as a substring.
                this.cmbUsers.DataSource = null;
                this.cmbUsers.Items.Clear();
                this.cmbUsers.DisplayMember = "FullName";
                this.cmbUsers.ValueMember = "Id";
                this.cmbUsers.DataSource = new BindingSource(users, null);
                // lklRefresh is not set in this branch, so in edit mode it keeps its designer
                // visibility.
                cmbUsers.Visible = true;
                lblSelectUser.Visible = true;
                lklManageUsers.Visible = true;
                lklAddUser.Visible = true;
                btnGo.Visible = true;
            }else {
                // In add mode the heading becomes "Add Site" and every user-related control is
                // hidden, because each of those actions needs a saved site id.
                lblManageSite.Text = "Add Site";
                cmbUsers.Visible = false;
                lblSelectUser.Visible = false;
                lklManageUsers.Visible = false;
                lklAddUser.Visible = false;
                btnGo.Visible = false;
                lklRefresh.Visible = false;
            }
            // Set countries
            List<LocalDallevikCountry> countries = sQLiteConnection.Table<LocalDallevikCountry>().ToList();
            // Country is used as both the display and the value member, so on save SelectedValue
            // yields the country name itself.
            this.cmbCountry.DataSource = null;
            this.cmbCountry.Items.Clear();
            this.cmbCountry.DisplayMember = "Country";
            this.cmbCountry.ValueMember = "Country";
            this.cmbCountry.DataSource = new BindingSource(countries, null);
            // If the stored country (or the empty fallback) is passed as the value to select, the
            // list shows that country when it matches an entry.
            cmbCountry.SelectedValue = site!.Country ?? string.Empty;
        }

        /// <summary>
        /// Upon click save button, save or update the site and return dialog result as OK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e) {
            LocalDallevikSite site = new LocalDallevikSite();
            string siteName = CommonLibrary.CleanText(txbSiteName.Text);
            // The check runs after CleanText, so input that cleans down to an empty string is also
            // rejected.
            if (String.IsNullOrEmpty(siteName)) {
                CommonLibrary.ShowMessageBox("Site Name is empty!", true);
                return;
            }
            string phone = CommonLibrary.CleanText(txbPhone.Text);
            string fax = CommonLibrary.CleanText(txbFax.Text);
            string addressLine1 = CommonLibrary.CleanText(txbAddressLine1.Text);
            if (String.IsNullOrEmpty(addressLine1)) {
                CommonLibrary.ShowMessageBox("Address Line 1 is empty!", true);
                return;
            }
            string addressLine2 = CommonLibrary.CleanText(txbAddressLine2.Text);
            string addressLine3 = CommonLibrary.CleanText(txbAddressLine3.Text);
            string city = CommonLibrary.CleanText(txbCity.Text);
            if (String.IsNullOrEmpty(city)) {
                CommonLibrary.ShowMessageBox("City is empty!", true);
                return;
            }
            string stateOrProvince = CommonLibrary.CleanText(txbStateOrProvince.Text);
            string postalCode = CommonLibrary.CleanText(txbPostalCode.Text);
            // SelectedValue is null when nothing is selected, so country may be saved as null.
            string? country = cmbCountry.SelectedValue?.ToString();
            bool isSiteEnabled = ckbIsSiteEnabled.Checked;
            string notes = CommonLibrary.CleanText(txbNotes.Text);

            // id
            if (string.IsNullOrEmpty(currentSiteId)) {
                // A new site gets a fresh id from GenerateGuid. An edited site keeps its id so the
                // write replaces the existing row.
                site.Id = CDataAccess.GenerateGuid();
            }else {
                site.Id = currentSiteId;
            }
            // Site details
            site.SiteName = siteName;
            site.Phone = phone;
            site.Fax = fax;
            site.AddressLine1 = addressLine1;
            site.AddressLine2 = addressLine2;
            site.AddressLine3 = addressLine3;
            site.City = city;
            site.StateOrProvince = stateOrProvince;
            site.PostalCode = postalCode;
            site.Country = country;
            site.IsSiteEnabled = isSiteEnabled;
            site.Notes = notes;
            // DallevikType
            site.DallevikType = DallevikType.Site;
            // Updated At
            site.UpdatedAt = DateTimeOffset.UtcNow;
            // Save to SQL lite
            if (sQLiteConnection == null) {
                (sQLiteConnection, _) = CDataAccess.GetSQLiteConnection(_logger);
            }
            // The write is keyed by site.Id. The connection opened just above covers the case
            // where save runs before load opened one.
            CDataAccess.UpdateSqlLite<LocalDallevikSite>(site.Id, site, sQLiteConnection, _logger);

            // For new site add the siteId to current company
            if (string.IsNullOrEmpty(currentSiteId)) {
                // CDataAccess.CurrentCompanyId is set by GetCurrentCompanyIdAndSiteId during load,
                // so this step depends on load having run first. The company row is expected to
                // exist.
                LocalDallevikCompany company = sQLiteConnection!.Table<LocalDallevikCompany>().Where(x => x.Id == CDataAccess.CurrentCompanyId).FirstOrDefault()!;
                // AddToSiteIds takes the company's existing SiteIds value and returns it with the
                // new site id added. The result is stored back before the company row is updated.
                company.SiteIds = CDataAccess.AddToSiteIds(company.SiteIds, site.Id);
                company.UpdatedAt = DateTimeOffset.UtcNow;
                sQLiteConnection.Update(company);
            }
            // Show message
            CommonLibrary.ShowMessageBox("Site with Id " + site.Id + " saved.", false);
            // DialogResult is set before Close so that a caller using ShowDialog receives OK only
            // after a successful save.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Sets DialogResult as Cancel and closes form
        /// No DB updates or SQLite updates performed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e) {
            // Nothing is written to the database, so only the caller's handling of Cancel follows.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Clicking on this loads screen to add a new user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lklAddUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The using block disposes the child form after its modal ShowDialog returns.
            using (ModifyUser frm = new ModifyUser(_logger, _configuration, null)) {
                frm.ShowDialog();
            }
            // Rerunning the load handler rebuilds the user list, so a newly added user appears if
            // their roles mention this site. Unsaved edits on this form are reset to the stored
            // values.
            ModifySite_Load(sender, e);
        }

        private void cmbUsers_SelectedIndexChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Clicking on this shows screen to assign users to the site
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lklManageUsers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Returns early in add mode, because the assignment screen needs an existing site id.
            if (string.IsNullOrEmpty(currentSiteId)) {
                return;
            }
            using (ModifyUsersSite frm = new ModifyUsersSite(_logger, _configuration,currentSiteId)) {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Refreshes the combo box for latest users
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lklRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // A full reload re-reads app settings, the site, its users and the country list.
            // Unsaved text in the inputs is replaced by the stored values.
            ModifySite_Load(sender, e);
        }
        /// <summary>
        /// Shows selected user for this site for editing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGo_Click(object sender, EventArgs e) {
            // Because ValueMember is "Id", SelectedValue is the user's id. When nothing is
            // selected it cleans to empty and the handler returns without opening anything.
            string userId = CommonLibrary.CleanText(cmbUsers.SelectedValue);
            if (string.IsNullOrEmpty(userId)) {
                return;
            }
            // The list is not reloaded after this dialog closes, so changed user names show only
            // after Refresh.
            using (ModifyUser frm = new ModifyUser(_logger, _configuration, userId)) {
                frm.ShowDialog();
            }

        }
    }
}
