using Microsoft.Extensions.Configuration;   // for IConfiguration
using Microsoft.Extensions.Logging; // for ILogger
using SQLite;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TaldaFen
{
    public partial class Feedback : Form
    {
        /// <summary>
        /// ILogger&lt;MainForm&gt; puts this form's log entries under MainForm's category.
        /// </summary>
        private readonly ILogger<MainForm> _logger;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Opened on demand in Load or Send and reused by both. Closed when the form closes.
        /// </summary>
        private SQLiteConnection? sQLiteConnection;

        public Feedback(ILogger<MainForm> logger, IConfiguration configuration)
        {
            _logger = logger;
            _configuration = configuration;

            InitializeComponent();
        }

        /// <summary>
        /// The connection is null if the form closes before any handler opened one, so close only
        /// when it exists.
        /// </summary>
        private void Feedback_FormClosed(object sender, EventArgs e)
        {
            if (sQLiteConnection is not null)
            {
                sQLiteConnection.Close();
            }
        }

        private void Feedback_Load(object sender, EventArgs e)
        {
            // set background and foreground colors
            btnSend.ForeColor = System.Drawing.Color.White;
            btnSend.BackColor = ColorTranslator.FromHtml("#0089cf");

            btnCancel.ForeColor = System.Drawing.Color.White;
            btnCancel.BackColor = ColorTranslator.FromHtml("#002f6d");

            // read all app settings at the beginning
            CDataAccess.ReadAllAppSettings(_configuration);

            // check sqlite connection
            if (sQLiteConnection is null)
            {
                // Open one only if none exists yet, so Send reuses this connection.
                (sQLiteConnection, _) = CDataAccess.GetSQLiteConnection(_logger);
            }

            // get current company id, site id, and user id
            // need this because we will save Local SQLite email queue, would not have current user/company data yet
            _ = CDataAccess.GetCurrentCompanyIdAndSiteId(sQLiteConnection, _logger);

            (_, string currentManagerId, _) = CDataAccess.GetCurrentUserIdAndFullName(sQLiteConnection, _logger);
            // The sender's name and email come from the local user row that matches the current
            // user id; with no such row they stay empty.
            LocalDallevikUser? currentManager = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.Id == currentManagerId).FirstOrDefault();

            lblFrom.Text = $"From {currentManager?.FullName} ({currentManager?.Email})";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private async void btnSend_Click(object sender, EventArgs e)
        {
            // get subject and body from text boxes
            string subject = CommonLibrary.CleanText(txbSubject.Text);
            if (string.IsNullOrEmpty(subject))
            {
                CommonLibrary.ShowMessageBox("Subject is empty!", true);
                txbSubject.Focus();
                return;
            }

            string content = CommonLibrary.CleanText(txbContent.Text);
            if (string.IsNullOrEmpty(content))
            {
                CommonLibrary.ShowMessageBox("Content is empty!", true);
                txbContent.Focus();
                return;
            }
            // <pre> keeps the typed line breaks and spacing in the HTML body. The stamp is local
            // time in the culture's general date/time format.
            content = $"<pre>{content}</pre><br />{DateTime.Now:G}<br /><br />";

            // disable button to prevent multiple clicks
            btnSend.Enabled = false;
            // Nothing is re-enabled because every path past validation ends by closing the form.
            btnCancel.Enabled = false;
            txbSubject.Enabled = false;
            txbContent.Enabled = false;

            // check sqlite connection
            if (sQLiteConnection is null)
            {
                (sQLiteConnection, _) = CDataAccess.GetSQLiteConnection(_logger);
            }

            // get current company id, site id, and user id
            // need this because we will save Local SQLite email queue, would not have current user/company data yet
            _ = CDataAccess.GetCurrentCompanyIdAndSiteId(sQLiteConnection, _logger);

            (_, string currentManagerId, _) = CDataAccess.GetCurrentUserIdAndFullName(sQLiteConnection, _logger);
            // The sender is looked up again at send time with the same query as Load. Its Email
            // becomes the Bcc address.
            LocalDallevikUser? currentManager = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.Id == currentManagerId).FirstOrDefault();

            // send email to the feedback address, CC the developer using DeveloperEmailAddress, and BCC the current manager using currentManager.Email
            if (await CommonLibrary.CheckForInternetConnection(10))
            {
                //send email
                bool emailResult = await CMailKit.SendEmailAsync("feedback@vendor.example",
                                                                 CommonLibrary.DeveloperEmailAddress,
                                                                 currentManager?.Email,
                                                                 subject,
                                                                 content);
                // The send result is only reported, and the form closes either way. Nothing is
                // queued after a failed send.
                CommonLibrary.ShowMessageBox($"Feedback sent with result {emailResult}.", false);
            }
            else
            {
                // add email to the queue, as no internet connection
                // define new email to queue
                LocalDallevikEmailQueue localDallevikEmailQueue = new()
                {
                    ToEmail = "feedback@vendor.example",
                    CcEmail = CommonLibrary.DeveloperEmailAddress,
                    BccEmail = currentManager?.Email,
                    EmailSubject = subject,
                    EmailHtmlBody = content,
                    UpdatedAt = DateTimeOffset.UtcNow
                };

                // insert email to queue
                _ = sQLiteConnection.Insert(localDallevikEmailQueue);   // when adding or updating to local SQLite, need to use "Local" version of the table

                // The queued row has the same To, Cc, Bcc, subject and body as the direct send, so
                // a later send matches it.
                CommonLibrary.ShowMessageBox("Feedback queued and will be sent when Internet connection is available.", false);
            }

            // close form
            DialogResult = DialogResult.OK;
            // OK is returned whether the message was sent or queued.
            Close();
        }
    }
}
