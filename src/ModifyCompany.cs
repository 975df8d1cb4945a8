/*
 * Edits the current company record held in a local SQLite database through a fixed-size modal
 * dialog. On load it passes configuration to CDataAccess, opens a connection if none is held,
 * resolves the current company id, and fills the text boxes, the country list and the company's
 * site list from that row. Save checks required fields, rebuilds the record while keeping the
 * stored SiteIds, and writes it with CDataAccess.UpdateSqlLite. The site and user links open child
 * dialogs, and Refresh and Add New Site rerun the load handler to repopulate from the database.
 * Every handler shares the one connection field, which is closed when the form closes.
 */
using CommonLib;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using SQLite;
using Microsoft.Azure.Cosmos;
using Azure;
using System.Text.Json;

namespace TaldaFen
{
    public class ModifyCompany : Form
    {
        /// <summary>
        /// Passed on to each CDataAccess call and to every child dialog this form opens.
        /// </summary>
        private readonly ILogger<MainForm> _logger;

        /// <summary>
        /// Handed to the settings reader on each load and to the child dialogs.
        /// </summary>
        private readonly IConfiguration _configuration;

        /// <summary>
        /// Null until the first load, then reused by every reload and by Save, and closed in
        /// ModifyCompany_FormClosed.
        /// </summary>
        private SQLiteConnection? sQLiteConnection;

        private System.ComponentModel.IContainer components;
        private Button btnSave;
        private Button btnCancel;
        private Label lblCompanyName;
        private TextBox txbCompanyName;
        private CheckBox ckbIsCompanyEnabled;
        private Label lblPhone;
        private Label lblAddressLine1;
        private Label lblFax;
        private Label lblNotes;
        private Label lblManageCompany;
        private TextBox txbPhone;
        private TextBox txbFax;
        private TextBox txbAddressLine1;
        private TextBox txbAddressLine2;
        private Label lblAddressLine2;
        private TextBox txbAddressLine3;
        private Label lblAddressLine3;
        private TextBox txbCity;
        private Label lblCity;
        private TextBox txbStateOrProvince;
        private Label lblStateOrProvince;
        private TextBox txbNotes;
        private Label lblCountry;
        private ComboBox cmbCountry;
        private TextBox txbPostalCode;
        private Label lblPostalCode;
        private ToolTip ttpAll;
        private ComboBox cmbSites;
        private Label lblSelectSite;
        private LinkLabel lklManageUsers;
        private LinkLabel lklAddSite;
        private LinkLabel lklRefresh;
        private Button btnGo;

        /// <summary>
        /// Only stores dependencies and builds the controls; no data is read until the Load event
        /// runs ModifyCompany_Load.
        /// </summary>
        public ModifyCompany(ILogger<MainForm>  logger, IConfiguration configuration)
        {
            _logger = logger;
            _configuration = configuration;
            InitializeComponent();
        }

        /// <summary>
        /// The null check covers a form that closes without a connection ever having been opened.
        /// </summary>
        private void ModifyCompany_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.sQLiteConnection != null)
            {
                this.sQLiteConnection.Close();
            }
        }

        /// <summary>
        /// Also called directly by the Refresh and Add New Site links, so it must be safe to rerun:
        /// the connection is reused and both combo boxes are unbound before being rebound.
        /// </summary>
        private void ModifyCompany_Load(object sender, EventArgs e)
        {
            this.btnSave.ForeColor = Color.White;
            this.btnSave.BackColor = ColorTranslator.FromHtml("#0089cf");

            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.BackColor = ColorTranslator.FromHtml("#002f6d");

            this.btnGo.ForeColor = Color.White;
            this.btnGo.BackColor = ColorTranslator.FromHtml("#faa634");

            this.lklAddSite.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.lklManageUsers.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.lklRefresh.LinkBehavior = LinkBehavior.AlwaysUnderline;

            ttpAll.SetToolTip(this.btnSave, "Click or press enter on keyboard to save this company.");
            ttpAll.SetToolTip(this.btnCancel, "Click or press ESC on keyboard to cancel this edit and return to previous screen.");

            ttpAll.SetToolTip(this.lblCompanyName, "Please enter company name.");
            ttpAll.SetToolTip(this.txbCompanyName, "Please enter company name.");

            ttpAll.SetToolTip(this.lblPhone, "Please enter phone number.");
            ttpAll.SetToolTip(this.txbPhone, "Please enter phone number.");

            ttpAll.SetToolTip(this.lblFax, "Please enter Fax number.");
            ttpAll.SetToolTip(this.txbFax, "Please enter Fax number.");

            ttpAll.SetToolTip(this.lblAddressLine1, "Please enter address line 1.");
            ttpAll.SetToolTip(this.txbAddressLine1, "Please enter address line 1.");

            ttpAll.SetToolTip(this.lblAddressLine2, "Please enter address line 2.");
            ttpAll.SetToolTip(this.txbAddressLine2, "Please enter address line 2.");

            ttpAll.SetToolTip(this.lblAddressLine3, "Please enter address line 3.");
            ttpAll.SetToolTip(this.txbAddressLine3, "Please enter address line 3.");


            ttpAll.SetToolTip(this.lblCity, "Please enter city.");
            ttpAll.SetToolTip(this.txbCity, "Please enter city.");

            ttpAll.SetToolTip(this.lblStateOrProvince, "Please enter state or province.");
            ttpAll.SetToolTip(this.txbStateOrProvince, "Please enter state or province.");

            ttpAll.SetToolTip(this.lblPostalCode, "Please enter zip or postal code.");
            ttpAll.SetToolTip(this.txbPostalCode, "Please enter zip or postal code.");

            ttpAll.SetToolTip(this.ckbIsCompanyEnabled, "Please check if company is enabled.");

            ttpAll.SetToolTip(this.lblNotes, "Please enter notes.");
            ttpAll.SetToolTip(this.txbNotes, "Please enter notes.");

            // Runs on every load and reload, not only the first.
            CDataAccess.ReadAllAppSettings(_configuration);

            // Only the first run opens a connection; the second element of the returned tuple is
            // discarded.
            if (this.sQLiteConnection == null)
            {
                (sQLiteConnection, _) = CDataAccess.GetSQLiteConnection(_logger);
            }
            // Sets CDataAccess.CurrentCompanyId, which both the query below and btnSave_Click rely
            // on.
            CDataAccess.GetCurrentCompanyIdAndSiteId(sQLiteConnection, _logger);
            LocalDallevikCompany existingData = sQLiteConnection.Table<LocalDallevikCompany>().Where(x => x.Id == CDataAccess.CurrentCompanyId).FirstOrDefault();
            this.txbCompanyName.Text = existingData.CompanyName;
            this.txbPhone.Text = existingData.Phone;
            this.txbFax.Text = existingData.Fax;
            this.txbAddressLine1.Text = existingData.AddressLine1;
            this.txbAddressLine2.Text = existingData.AddressLine2;
            this.txbAddressLine3.Text = existingData.AddressLine3;
            this.txbCity.Text = existingData.City;
            this.txbStateOrProvince.Text = existingData.StateOrProvince;
            this.txbPostalCode.Text = existingData.PostalCode;
            List<LocalDallevikCountry> allCountries = sQLiteConnection.Table<LocalDallevikCountry>().ToList();

            // The data source is cleared first because a bound ComboBox does not allow
            // Items.Clear; with display and value both set to Country, SelectedValue is the
            // country string itself.
            this.cmbCountry.DataSource = null;
            this.cmbCountry.Items.Clear();
            this.cmbCountry.DisplayMember = "Country";
            this.cmbCountry.ValueMember = "Country";
            this.cmbCountry.DataSource = new BindingSource(allCountries, null);
            // A stored null country is turned into an empty string before being matched against
            // the list.
            this.cmbCountry.SelectedValue = existingData.Country ?? string.Empty;

            this.ckbIsCompanyEnabled.Checked = existingData.IsCompanyEnabled;

            this.txbNotes.Text = existingData.Notes;

            // A null or empty id list leaves allSites empty, so the site combo ends up bound to an
            // empty list.
            List<string> allSiteIds = CDataAccess.ConvertStringToSiteIds(existingData.SiteIds);
            List<LocalDallevikSite> allSites = new();
            if (allSiteIds != null && allSiteIds.Count > 0)
            {
                // Diagnostic output of the raw stored string, the parsed count and the first id,
                // logged before the site query.
                CommonLibrary.ShowInfoAndError("ModifyCompany_Load", $"existingData.SiteIds {existingData.SiteIds}", _logger, false);
                CommonLibrary.ShowInfoAndError("ModifyCompany_Load", $"allSiteIds.Count {allSiteIds.Count} {allSiteIds[0]}", _logger, false);
                // Keeps only sites whose Id appears in the company's parsed id list.
                allSites = sQLiteConnection.Table<LocalDallevikSite>().Where(x => allSiteIds.Contains(x.Id)).ToList();
            }
            // ValueMember is Id, so SelectedValue yields the site id that btnGo_Click opens.
            this.cmbSites.DataSource = null;
            this.cmbSites.Items.Clear();
            this.cmbSites.DisplayMember = "SiteName";
            this.cmbSites.ValueMember = "Id";
            this.cmbSites.DataSource = new BindingSource(allSites, null);

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            LocalDallevikCompany data = new();
            string companyName = CommonLibrary.CleanText(this.txbCompanyName.Text);
            if (string.IsNullOrEmpty(companyName))
            {
                CommonLibrary.ShowMessageBox("Company Name is empty!", true);
                return;
            }
            string phone = CommonLibrary.CleanText(this.txbPhone.Text);
            string faxNumber = CommonLibrary.CleanText(this.txbFax.Text);

            string addressLine1 = CommonLibrary.CleanText(this.txbAddressLine1.Text);
            if (string.IsNullOrEmpty(addressLine1))
            {
                CommonLibrary.ShowMessageBox("Address Line 1 is empty!", true);
                return;
            }
            string addressLine2 = CommonLibrary.CleanText(this.txbAddressLine2.Text);
            string addressLine3 = CommonLibrary.CleanText(this.txbAddressLine3.Text);

            string city = CommonLibrary.CleanText(this.txbCity.Text);
            if (string.IsNullOrEmpty(city))
            {
                CommonLibrary.ShowMessageBox("City is empty!", true);
                return;
            }

            string stateOrProvince = CommonLibrary.CleanText(this.txbStateOrProvince.Text);
            string postalCode = CommonLibrary.CleanText(this.txbPostalCode.Text);

            object? country = this.cmbCountry.SelectedValue;

            bool isCompanyEnabled = this.ckbIsCompanyEnabled.Checked;

            string notes = CommonLibrary.CleanText(this.txbNotes.Text);

            // Uses the same id that the load handler read, so the update targets the row shown in
            // the form.
            data.Id = CDataAccess.CurrentCompanyId;
            data.DallevikType = DallevikType.Company;
            data.CompanyName = companyName;
            data.Phone = phone;
            data.Fax = faxNumber;
            data.AddressLine1 = addressLine1;
            data.AddressLine2 = addressLine2;
            data.AddressLine3 = addressLine3;
            data.City = city;
            data.StateOrProvince = stateOrProvince;
            data.PostalCode = postalCode;
            data.Country = country?.ToString();
            data.IsCompanyEnabled = isCompanyEnabled;
            data.Notes = notes;
            // SiteIds cannot be edited here, so the current stored value is read back at save
            // time; without this the update would overwrite it with null or with a value loaded
            // before sites were added.
            data.SiteIds = sQLiteConnection.Table<LocalDallevikCompany>().Where(x => x.Id == data.Id).FirstOrDefault()?.SiteIds;
            data.UpdatedAt = DateTimeOffset.UtcNow;

            // After the write and confirmation, DialogResult OK ends the modal dialog, and closing
            // it also closes the connection.
            CDataAccess.UpdateSqlLite(data.Id, data, sQLiteConnection, _logger);
            CommonLibrary.ShowMessageBox($"Company with Id {data.Id} saved.", false);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Also triggered by Esc, since the form's CancelButton is this button; nothing is written.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Opens the users dialog modally; the using block disposes it after it closes, and this
        /// form is not reloaded afterwards.
        /// </summary>
        private void lklManageUsers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (ModifyUsersCompany modifyUsersCompany = new ModifyUsersCompany(_logger, _configuration))
            {
                _ = modifyUsersCompany.ShowDialog();
            }
        }

        private void cmbSites_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens ModifySite with a null site id, then reruns the load handler so the site list
        /// shows whatever was stored while the dialog was open.
        /// </summary>
        private void lklAddSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (ModifySite modifySite = new ModifySite(_logger, _configuration, null))
            {
                _ = modifySite.ShowDialog();
            }
            ModifyCompany_Load(sender, e);
        }

        /// <summary>
        /// Reloads every field from the database, so any unsaved edits in the text boxes are
        /// replaced.
        /// </summary>
        private void lklRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ModifyCompany_Load(sender, e);
        }

        /// <summary>
        /// SelectedValue is the site Id; when nothing is selected, CleanText gives an empty result
        /// and the click does nothing.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            string selectedSiteId = CommonLibrary.CleanText(this.cmbSites.SelectedValue);
            if (string.IsNullOrEmpty(selectedSiteId))
            {
                return;
            }
            using (ModifySite modifySite = new ModifySite(_logger, _configuration, selectedSiteId))
            {
                _ = modifySite.ShowDialog();
            }
        }

        /// <summary>
        /// components owns the tooltip created in InitializeComponent, so disposing it releases the
        /// tooltip too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: AcceptButton makes Enter trigger Save and CancelButton makes Esc
        /// trigger Cancel, and the Load and FormClosed handlers are wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyCompany));
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.lblCompanyName = new Label();
            this.txbCompanyName = new TextBox();
            this.ckbIsCompanyEnabled = new CheckBox();
            this.lblPhone = new Label();
            this.lblAddressLine1 = new Label();
            this.lblFax = new Label();
            this.lblNotes = new Label();
            this.lblManageCompany = new Label();
            this.txbPhone = new TextBox();
            this.txbFax = new TextBox();
            this.txbAddressLine1 = new TextBox();
            this.txbAddressLine2 = new TextBox();
            this.lblAddressLine2 = new Label();
            this.txbAddressLine3 = new TextBox();
            this.lblAddressLine3 = new Label();
            this.txbCity = new TextBox();
            this.lblCity = new Label();
            this.txbStateOrProvince = new TextBox();
            this.lblStateOrProvince = new Label();
            this.txbNotes = new TextBox();
            this.lblCountry = new Label();
            this.cmbCountry = new ComboBox();
            this.txbPostalCode = new TextBox();
            this.lblPostalCode = new Label();
            this.ttpAll = new ToolTip(this.components);
            this.cmbSites = new ComboBox();
            this.lblSelectSite = new Label();
            this.lklManageUsers = new LinkLabel();
            this.lklAddSite = new LinkLabel();
            this.btnGo = new Button();
            this.lklRefresh = new LinkLabel();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(254, 382);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(411, 382);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Location = new Point(51, 49);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new Size(94, 15);
            this.lblCompanyName.TabIndex = 2;
            this.lblCompanyName.Text = "Company Name";
            // 
            // txbCompanyName
            // 
            this.txbCompanyName.Location = new Point(151, 46);
            this.txbCompanyName.Name = "txbCompanyName";
            this.txbCompanyName.PlaceholderText = "Please enter company name";
            this.txbCompanyName.Size = new Size(215, 23);
            this.txbCompanyName.TabIndex = 3;
            // 
            // ckbIsCompanyEnabled
            // 
            this.ckbIsCompanyEnabled.AutoSize = true;
            this.ckbIsCompanyEnabled.Location = new Point(151, 339);
            this.ckbIsCompanyEnabled.Name = "ckbIsCompanyEnabled";
            this.ckbIsCompanyEnabled.Size = new Size(134, 19);
            this.ckbIsCompanyEnabled.TabIndex = 4;
            this.ckbIsCompanyEnabled.Text = "Is Company Enabled";
            this.ckbIsCompanyEnabled.UseVisualStyleBackColor = true;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new Point(102, 78);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new Size(41, 15);
            this.lblPhone.TabIndex = 5;
            this.lblPhone.Text = "Phone";
            // 
            // lblAddressLine1
            // 
            this.lblAddressLine1.AutoSize = true;
            this.lblAddressLine1.Location = new Point(60, 139);
            this.lblAddressLine1.Name = "lblAddressLine1";
            this.lblAddressLine1.Size = new Size(83, 15);
            this.lblAddressLine1.TabIndex = 12;
            this.lblAddressLine1.Text = "Address Line 1";
            // 
            // lblFax
            // 
            this.lblFax.AutoSize = true;
            this.lblFax.Location = new Point(118, 107);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new Size(25, 15);
            this.lblFax.TabIndex = 13;
            this.lblFax.Text = "Fax";
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new Point(401, 49);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new Size(38, 15);
            this.lblNotes.TabIndex = 15;
            this.lblNotes.Text = "Notes";
            // 
            // lblManageCompany
            // 
            this.lblManageCompany.AutoSize = true;
            this.lblManageCompany.Font = new Font("Segoe UI", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblManageCompany.Location = new Point(21, 6);
            this.lblManageCompany.Name = "lblManageCompany";
            this.lblManageCompany.Size = new Size(183, 30);
            this.lblManageCompany.TabIndex = 16;
            this.lblManageCompany.Text = "Manage Company";
            // 
            // txbPhone
            // 
            this.txbPhone.Location = new Point(151, 75);
            this.txbPhone.Name = "txbPhone";
            this.txbPhone.PlaceholderText = "Please enter phone number";
            this.txbPhone.Size = new Size(215, 23);
            this.txbPhone.TabIndex = 17;
            // 
            // txbFax
            // 
            this.txbFax.Location = new Point(151, 104);
            this.txbFax.Name = "txbFax";
            this.txbFax.PlaceholderText = "Please enter Fax number";
            this.txbFax.Size = new Size(215, 23);
            this.txbFax.TabIndex = 18;
            // 
            // txbAddressLine1
            // 
            this.txbAddressLine1.Location = new Point(151, 136);
            this.txbAddressLine1.Name = "txbAddressLine1";
            this.txbAddressLine1.PlaceholderText = "Please enter address line 1";
            this.txbAddressLine1.Size = new Size(215, 23);
            this.txbAddressLine1.TabIndex = 19;
            // 
            // txbAddressLine2
            // 
            this.txbAddressLine2.Location = new Point(151, 165);
            this.txbAddressLine2.Name = "txbAddressLine2";
            this.txbAddressLine2.PlaceholderText = "Please enter address line 2";
            this.txbAddressLine2.Size = new Size(215, 23);
            this.txbAddressLine2.TabIndex = 21;
            // 
            // lblAddressLine2
            // 
            this.lblAddressLine2.AutoSize = true;
            this.lblAddressLine2.Location = new Point(60, 168);
            this.lblAddressLine2.Name = "lblAddressLine2";
            this.lblAddressLine2.Size = new Size(83, 15);
            this.lblAddressLine2.TabIndex = 20;
            this.lblAddressLine2.Text = "Address Line 2";
            // 
            // txbAddressLine3
            // 
            this.txbAddressLine3.Location = new Point(151, 194);
            this.txbAddressLine3.Name = "txbAddressLine3";
            this.txbAddressLine3.PlaceholderText = "Please enter address line 3";
            this.txbAddressLine3.Size = new Size(215, 23);
            this.txbAddressLine3.TabIndex = 23;
            // 
            // lblAddressLine3
            // 
            this.lblAddressLine3.AutoSize = true;
            this.lblAddressLine3.Location = new Point(60, 197);
            this.lblAddressLine3.Name = "lblAddressLine3";
            this.lblAddressLine3.Size = new Size(83, 15);
            this.lblAddressLine3.TabIndex = 22;
            this.lblAddressLine3.Text = "Address Line 3";
            // 
            // txbCity
            // 
            this.txbCity.Location = new Point(151, 223);
            this.txbCity.Name = "txbCity";
            this.txbCity.PlaceholderText = "Please enter city";
            this.txbCity.Size = new Size(215, 23);
            this.txbCity.TabIndex = 25;
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new Point(115, 226);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new Size(28, 15);
            this.lblCity.TabIndex = 24;
            this.lblCity.Text = "City";
            // 
            // txbStateOrProvince
            // 
            this.txbStateOrProvince.Location = new Point(151, 252);
            this.txbStateOrProvince.Name = "txbStateOrProvince";
            this.txbStateOrProvince.PlaceholderText = "Please enter state or province";
            this.txbStateOrProvince.Size = new Size(215, 23);
            this.txbStateOrProvince.TabIndex = 27;
            // 
            // lblStateOrProvince
            // 
            this.lblStateOrProvince.AutoSize = true;
            this.lblStateOrProvince.Location = new Point(47, 255);
            this.lblStateOrProvince.Name = "lblStateOrProvince";
            this.lblStateOrProvince.Size = new Size(96, 15);
            this.lblStateOrProvince.TabIndex = 26;
            this.lblStateOrProvince.Text = "State or Province";
            // 
            // txbNotes
            // 
            this.txbNotes.Location = new Point(448, 46);
            this.txbNotes.Multiline = true;
            this.txbNotes.Name = "txbNotes";
            this.txbNotes.PlaceholderText = "Please enter notes";
            this.txbNotes.ScrollBars = ScrollBars.Both;
            this.txbNotes.Size = new Size(254, 229);
            this.txbNotes.TabIndex = 29;
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.Location = new Point(95, 313);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new Size(50, 15);
            this.lblCountry.TabIndex = 28;
            this.lblCountry.Text = "Country";
            // 
            // cmbCountry
            // 
            this.cmbCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCountry.FormattingEnabled = true;
            this.cmbCountry.Location = new Point(151, 310);
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.Size = new Size(215, 23);
            this.cmbCountry.TabIndex = 30;
            // 
            // txbPostalCode
            // 
            this.txbPostalCode.Location = new Point(151, 281);
            this.txbPostalCode.Name = "txbPostalCode";
            this.txbPostalCode.PlaceholderText = "Please enter zip or postal code";
            this.txbPostalCode.Size = new Size(215, 23);
            this.txbPostalCode.TabIndex = 32;
            // 
            // lblPostalCode
            // 
            this.lblPostalCode.AutoSize = true;
            this.lblPostalCode.Location = new Point(38, 284);
            this.lblPostalCode.Name = "lblPostalCode";
            this.lblPostalCode.Size = new Size(104, 15);
            this.lblPostalCode.TabIndex = 31;
            this.lblPostalCode.Text = "Zip or Postal Code";
            // 
            // cmbSites
            // 
            this.cmbSites.FormattingEnabled = true;
            this.cmbSites.Location = new Point(518, 283);
            this.cmbSites.Name = "cmbSites";
            this.cmbSites.Size = new Size(151, 23);
            this.cmbSites.TabIndex = 33;
            this.ttpAll.SetToolTip(this.cmbSites, "Please select site to manage");
            this.cmbSites.SelectedIndexChanged += new EventHandler(this.cmbSites_SelectedIndexChanged);
            // 
            // lblSelectSite
            // 
            this.lblSelectSite.AutoSize = true;
            this.lblSelectSite.Location = new Point(396, 286);
            this.lblSelectSite.Name = "lblSelectSite";
            this.lblSelectSite.Size = new Size(120, 15);
            this.lblSelectSite.TabIndex = 34;
            this.lblSelectSite.Text = "Select Site to Manage";
            this.ttpAll.SetToolTip(this.lblSelectSite, "Please select site to manage");
            // 
            // lklManageUsers
            // 
            this.lklManageUsers.ActiveLinkColor = Color.Black;
            this.lklManageUsers.AutoSize = true;
            this.lklManageUsers.DisabledLinkColor = Color.Black;
            this.lklManageUsers.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.lklManageUsers.LinkColor = Color.Black;
            this.lklManageUsers.Location = new Point(448, 343);
            this.lklManageUsers.Name = "lklManageUsers";
            this.lklManageUsers.Size = new Size(200, 15);
            this.lklManageUsers.TabIndex = 35;
            this.lklManageUsers.TabStop = true;
            this.lklManageUsers.Text = "Quick Manage All Users in Company";
            this.ttpAll.SetToolTip(this.lklManageUsers, "Click to quickly assign users to sites in company");
            this.lklManageUsers.VisitedLinkColor = Color.Black;
            this.lklManageUsers.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lklManageUsers_LinkClicked);
            // 
            // lklAddSite
            // 
            this.lklAddSite.ActiveLinkColor = Color.Black;
            this.lklAddSite.AutoSize = true;
            this.lklAddSite.DisabledLinkColor = Color.Black;
            this.lklAddSite.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.lklAddSite.LinkColor = Color.Black;
            this.lklAddSite.Location = new Point(515, 318);
            this.lklAddSite.Name = "lklAddSite";
            this.lklAddSite.Size = new Size(78, 15);
            this.lklAddSite.TabIndex = 36;
            this.lklAddSite.TabStop = true;
            this.lklAddSite.Text = "Add New Site";
            this.ttpAll.SetToolTip(this.lklAddSite, "Click to add a new site in company");
            this.lklAddSite.VisitedLinkColor = Color.Black;
            this.lklAddSite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lklAddSite_LinkClicked);
            // 
            // btnGo
            // 
            this.btnGo.Location = new Point(670, 283);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new Size(32, 23);
            this.btnGo.TabIndex = 42;
            this.btnGo.Text = "Go";
            this.ttpAll.SetToolTip(this.btnGo, "Click to manage site");
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new EventHandler(this.btnGo_Click);
            // 
            // lklRefresh
            // 
            this.lklRefresh.ActiveLinkColor = Color.Black;
            this.lklRefresh.AutoSize = true;
            this.lklRefresh.DisabledLinkColor = Color.Black;
            this.lklRefresh.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.lklRefresh.LinkColor = Color.Black;
            this.lklRefresh.Location = new Point(656, 21);
            this.lklRefresh.Name = "lklRefresh";
            this.lklRefresh.Size = new Size(46, 15);
            this.lklRefresh.TabIndex = 41;
            this.lklRefresh.TabStop = true;
            this.lklRefresh.Text = "Refresh";
            this.lklRefresh.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lklRefresh_LinkClicked);
            // 
            // ModifyCompany
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(732, 428);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.lklRefresh);
            this.Controls.Add(this.lklAddSite);
            this.Controls.Add(this.lklManageUsers);
            this.Controls.Add(this.lblSelectSite);
            this.Controls.Add(this.cmbSites);
            this.Controls.Add(this.txbPostalCode);
            this.Controls.Add(this.lblPostalCode);
            this.Controls.Add(this.cmbCountry);
            this.Controls.Add(this.txbNotes);
            this.Controls.Add(this.lblCountry);
            this.Controls.Add(this.txbStateOrProvince);
            this.Controls.Add(this.lblStateOrProvince);
            this.Controls.Add(this.txbCity);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.txbAddressLine3);
            this.Controls.Add(this.lblAddressLine3);
            this.Controls.Add(this.txbAddressLine2);
            this.Controls.Add(this.lblAddressLine2);
            this.Controls.Add(this.txbAddressLine1);
            this.Controls.Add(this.txbFax);
            this.Controls.Add(this.txbPhone);
            this.Controls.Add(this.lblManageCompany);
            this.Controls.Add(this.lblNotes);
            this.Controls.Add(this.lblFax);
            this.Controls.Add(this.lblAddressLine1);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.ckbIsCompanyEnabled);
            this.Controls.Add(this.txbCompanyName);
            this.Controls.Add(this.lblCompanyName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyCompany";
            this.Text = "Manage Company";
            this.FormClosed += new FormClosedEventHandler(this.ModifyCompany_FormClosed);
            this.Load += new EventHandler(this.ModifyCompany_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
