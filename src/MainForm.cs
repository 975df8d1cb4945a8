/*
 * Runs the main window of a desktop tool that launches a chosen test fixture program, times it and
 * records each run as a row in a local SQLite database. On load it walks through setup and login
 * dialogs while the form is transparent, then reveals it, shows role-dependent links and a
 * settings tooltip, and starts a one-second clock and a one-minute timer that checks for updates,
 * refreshes recent logins and hides the form behind a re-login dialog after idle time. A run
 * starts in btnRunNow_Click and ends through a normal exit, the Finish button or form closing.
 * Each of those paths goes through Process_Exited or Process_Aborted, which build a task record
 * and hand it to WriteTestTask. WriteTestTask stores the record, clears the shared process field,
 * rebuilds the task list and restores the controls and timers.
 */
using SQLite;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Timers;

namespace TaldaFen
{
    #region MainForm Code
    public partial class MainForm : Form
    {
        #region Variables
        private const string NotepadExeName = "notepad.exe";
        /// <summary>
        /// Relative to the application startup folder; ShowHelp combines the two and opens the file
        /// only when it exists.
        /// </summary>
        private const string HelpFileName = "helpfile\\FixtureLine.chm";
        private readonly Microsoft.Extensions.Logging.ILogger<MainForm> _logger;
        private readonly Microsoft.Extensions.Configuration.IConfiguration _configuration;
        /// <summary>
        /// Opened lazily: MainForm_Load, WriteTestTask, RefreshLibTaskList, GetLatestLogins and
        /// lklManagerFunctions_LinkClicked all create it on first need if it is still null, and
        /// MainForm_FormClosing closes it.
        /// </summary>
        private SQLiteConnection? sQLiteConnection;
        /// <summary>
        /// Set while the re-login dialog is shown so that timer ticks arriving during that modal
        /// dialog do not open a second one.
        /// </summary>
        private bool reLoginAlreadyOpen = false;
        private string currentUserId = string.Empty;
        private string currentUserFullName = string.Empty;
        private string currentBatchNumber = string.Empty;
        /// <summary>
        /// Non-null only while a fixture run is being tracked: btnRunNow_Click assigns it and
        /// WriteTestTask sets it back to null, so the null checks elsewhere mean "no run in
        /// progress or already recorded".
        /// </summary>
        private Process process;
        /// <summary>
        /// Start of the whole run, taken before the process starts; Process_Aborted uses it because
        /// a process that failed to start has no StartTime of its own.
        /// </summary>
        private DateTime currentTaskStartTime = DateTime.MinValue;
        /// <summary>
        /// Reference point for the elapsed-time label that testRunningTimer_Tick refreshes.
        /// </summary>
        private DateTime testRunningTimerStartTime = DateTime.MinValue;
        /// <summary>
        /// Milliseconds; the Friday picture stays up for twice this value (5000 ms) and the help
        /// picture for half of it (1250 ms).
        /// </summary>
        private int garfieldAnimationDelayTime = 2500;
        /// <summary>
        /// Guards MainForm_Load so that its setup and login sequence runs once per process.
        /// </summary>
        private bool isLoadStarted = false;
        #endregion

        #region basic functions
        /// <summary>
        /// Logger and configuration are kept so that every dialog this form opens can be built with
        /// the same instances.
        /// </summary>
        public MainForm(Microsoft.Extensions.Logging.ILogger<MainForm> logger, Microsoft.Extensions.Configuration.IConfiguration configuration)
        {
            this._logger = logger;
            this._configuration = configuration;
            InitializeComponent();
        }

        /// <summary>
        /// Shows the Friday picture centered over the form, but only on Fridays or when
        /// CommonLibrary.IsDevMachine reports a development machine.
        /// </summary>
        private async void lblMainTitle_Click(object sender, EventArgs e)
        {
            if ((DateTime.Today.DayOfWeek == DayOfWeek.Friday) || CommonLibrary.IsDevMachine())
            {
                int garfieldWidth = 220;
                int garfieldHeight = 314;
                // The size doubles only when the form is more than twice as large in both
                // directions; with a 1000x700 form, 1000 > 440 and 700 > 628, so the picture
                // becomes 440x628.
                if ((this.Width > garfieldWidth * 2) && (this.Height > garfieldHeight * 2))
                {
                    garfieldWidth = garfieldWidth * 2;
                    garfieldHeight = garfieldHeight * 2;

                }
                pbxGarfieldFriday.Size = new System.Drawing.Size(garfieldWidth, garfieldHeight);
                // Centers the picture; for the 1000x700 example the location is (500 - 220, 350 -
                // 314) = (280, 36).
                pbxGarfieldFriday.Location = new System.Drawing.Point(this.Width / 2 - garfieldWidth / 2, this.Height / 2 - garfieldHeight / 2);
                pbxGarfieldFriday.BringToFront();
                pbxGarfieldFriday.Visible = true;
                // Awaiting keeps the UI responsive while the picture is visible for 2 x 2500 =
                // 5000 ms.
                await Task.Delay(garfieldAnimationDelayTime * 2);
                pbxGarfieldFriday.Visible = false;
                // Shrinks the picture to 10x10 and parks it in the bottom-right corner so it stays
                // out of the way until the next click.
                pbxGarfieldFriday.Size = new System.Drawing.Size(10, 10);
                pbxGarfieldFriday.Location = new System.Drawing.Point(this.Width - 10, this.Height - 10);
            }
        }

        private async void MainForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling the event keeps the form from switching to the default question-mark help
            // cursor, so the title-bar help button opens the help file directly.
            e.Cancel = true;
            await ShowHelp();
        }

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            // Wired to both Activated and SizeChanged. Item heights of an OwnerDrawVariable list
            // are measured when items are added, so rebuilding the list after a resize rewraps
            // each line to the new width.
            RefreshLibTaskList();
        }

        /// <summary>
        /// If a fixture is still running when the window closes, the run is killed and recorded
        /// before the database connection is closed.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            CommonLibrary.ShowInfoAndError("MainForm_FormClosing", $"begin", _logger, false);
            if (process != null)
            {
                try
                {
                    // Kill is skipped for a process that has already exited; calling HasExited on
                    // a Process that never started throws, and that exception lands in the catch
                    // below.
                    if (!process.HasExited)
                        process.Kill();
                    // Kill only starts the termination; the exit values exist once it is done.
                    process.WaitForExit();
                    // Process_Exited reads ExitTime and ExitCode, which exist only after the
                    // WaitForExit above has returned.
                    Process_Exited(sender, e, "forced stop by application close by user");
                }
                catch (Exception ex)
                {
                    Process_Aborted(sender, e, "error with error message: " + ex.Message);
                }
            }
            // Stops the once-per-second clock before the connection is closed and the form is torn
            // down.
            clockTimer.Stop();
            if (sQLiteConnection != null)
                sQLiteConnection.Close();
        }
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CommonLibrary.ShowInfoAndError("MainForm_FormClosed", $"begin", _logger, false);
            // Ends the application with the normal exit code after the main window has closed.
            CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.Normal);
        }

        /// <summary>
        /// Runs the startup sequence: settings, first-time setup, company and site lookup, login,
        /// then the reveal of the form with user-specific information.
        /// </summary>
        private async void MainForm_Load(object sender, EventArgs e)
        {
            // Mono raises Load again each time ShowInTaskbar recreates the window handle.
            if (isLoadStarted)
                return;
            isLoadStarted = true;
            CommonLibrary.ShowInfoAndError("MainForm_Load", $"begin", _logger, false);
            // The form stays transparent and off the taskbar while the setup and login dialogs are
            // shown; both are restored only after a successful login.
            this.Opacity = 0;
            lklSuperManagerHelp.Visible = false;
            this.ShowInTaskbar = false;
            pbxGarfieldIdea.Visible = false;
            pbxGarfieldFriday.Visible = false;
            // Settings are read once with the sync service disabled so the setup dialogs can run
            // first; they are read again and sync is enabled after the company and site are known.
            CDataAccess.ReadAllAppSettings(_configuration);
            CDataAccess.IsDallevikSyncServiceEnabled = false;
            this.Text = CDataAccess.SelnoTrolicationName;
            lblMainTitle.Text = CDataAccess.SelnoTrolicationName;
            lklSocketCopyright.Text = "Copyright © 2025 Contoso Devices, Inc. All rights reserved";
            btnRunNow.ForeColor = Color.White;
            btnRunNow.BackColor = ColorTranslator.FromHtml("#0089cf");
            btnFinish.ForeColor = Color.White;
            btnFinish.BackColor = ColorTranslator.FromHtml("#faa634");
            lklModifyMyProfile.LinkBehavior = LinkBehavior.AlwaysUnderline;
            lklSocketCopyright.LinkBehavior = LinkBehavior.AlwaysUnderline;
            lklForgotPassword.LinkBehavior = LinkBehavior.AlwaysUnderline;
            lklManagerFunctions.LinkBehavior = LinkBehavior.AlwaysUnderline;
            lklDownload.LinkBehavior = LinkBehavior.AlwaysUnderline;
            // Decides whether the Update link is shown before anything else appears on screen.
            await CheckForInternet();
            lblSystemInfo.Text = $"System: {CommonLibrary.GetCurrentUserIpV4Name()} {CommonLibrary.GetCurrentUserIpV4Address()}.";
            lblAppInfo.Text = $"Version: {CDataAccess.AppBuildDateTime}, ({CDataAccess.AppLastCommitHash}), {CDataAccess.AppBuildConfiguration}";
            if (sQLiteConnection == null)
            {
                // Item2 of the result marks a connection that needs first-time setup, in which
                // case the setup dialog is shown once right away.
                var sQLiteConnectionResult = CDataAccess.GetSQLiteConnection(_logger);
                sQLiteConnection = sQLiteConnectionResult.Item1;
                if (sQLiteConnectionResult.Item2)
                {
                    using var firstSetupDialog = new FirstSetup(_logger, _configuration);
                    firstSetupDialog.ShowDialog();
                }
            }
            DialogResult firstSetupDialogResult;
            // Repeats the setup dialog until a company and site id can be read from the database;
            // Cancel in that dialog exits the application with the FirstSetupDidNotFinish code.
            while (!CDataAccess.GetCurrentCompanyIdAndSiteId(sQLiteConnection, _logger))
            {
                firstSetupDialogResult = DialogResult.None;
                using (var firstSetupDialog = new FirstSetup(_logger, _configuration))
                {
                    firstSetupDialogResult = firstSetupDialog.ShowDialog();
                }
                if (firstSetupDialogResult == DialogResult.Cancel)
                {
                    this.DialogResult = DialogResult.Cancel;
                    CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.FirstSetupDidNotFinish);
                }
            }
            // Reads settings again so that values written during setup take effect before login.
            CDataAccess.ReadAllAppSettings(_configuration);
            CDataAccess.IsDallevikSyncServiceEnabled = true;
            var loginDialogResult = DialogResult.None;
            using (var loginDialog = new LoginDialog(_logger, _configuration))
            {
                loginDialogResult = loginDialog.ShowDialog();
            }
            // Cancel ends the application; only OK continues, and any other result leaves the form
            // transparent.
            if (loginDialogResult == DialogResult.Cancel)
            {
                // cancel login, so exit app
                this.DialogResult = DialogResult.Cancel;
                CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.LoginDidNotComplete);
            }
            else if (loginDialogResult == DialogResult.OK)
            {
                // after login successful, continue w/MainForm.
                this.ShowInTaskbar = true;
                this.WindowState = FormWindowState.Maximized;
                // The clock starts only after login, so the date label keeps its designer text
                // until the first tick one second later.
                clockTimer.Start();
                this.Opacity = 1;
                // Get currentUserID
                (bool, string, string) currentUserIdAndFullName = CDataAccess.GetCurrentUserIdAndFullName(sQLiteConnection, _logger);
                currentUserId = currentUserIdAndFullName.Item2;
                currentUserFullName = currentUserIdAndFullName.Item3;
                lblSystemInfo.Text += " User: " + currentUserFullName + ".";
                // show settings
                string toolTip = string.Empty;
                // The logged-in user's row is read from the local user table to get the roles and
                // manager flags below.
                var localUser = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.Id == currentUserId).FirstOrDefault();
                bool isLoginUserSiteManager = false;
                List<DallevikUserRole> userRoleList = CDataAccess.ConvertStringToUserRoles(localUser.UserRoles);
                // The user counts as site manager if any role has the current site id and
                // IsManager set; other sites' roles are ignored.
                if ((userRoleList != null) && (userRoleList.Count > 0))
                {
                    foreach (var userRole in userRoleList)
                    {
                        if ((userRole.SiteId == CDataAccess.CurrentSiteId) && (userRole.IsManager))
                            isLoginUserSiteManager = true;
                    }
                }
                // Builds the Settings tooltip line by line; lblSettings_Click later copies this
                // exact text to the clipboard.
                toolTip += CommonLibrary.AddLine("DallevikWebBaseURL: " + CDataAccess.DallevikWebBaseURL);
                toolTip += CommonLibrary.AddLine("SelnoTrolicationName: " + CDataAccess.SelnoTrolicationName);
                toolTip += CommonLibrary.AddLine($"MinimumPasswordLength: {CDataAccess.MinimumPasswordLength}");
                toolTip += CommonLibrary.AddLine("PasswordSpecialChars: " + string.Join("", CDataAccess.PasswordSpecialChars));
                toolTip += CommonLibrary.AddLine($"NumberOfDaysLatestLoginToShow: {CDataAccess.NumberOfDaysLatestLoginToShow}");
                // Site, company and super managers each get extra lines; the checks are
                // independent, so a user with several roles gets every matching group.
                if (isLoginUserSiteManager)
                {
                    toolTip += CommonLibrary.AddLine("CurrentSiteId: " + CDataAccess.CurrentSiteId);
                }
                if (localUser.IsCompanyManager)
                {
                    toolTip += CommonLibrary.AddLine("CurrentCompanyId: " + CDataAccess.CurrentCompanyId);
                }
                if (localUser.IsSuperManager)
                {
                    toolTip += CommonLibrary.AddLine("CosmosEndpointUri: " + CDataAccess.CosmosEndpointUri);
                    toolTip += CommonLibrary.AddLine("DallevikDatabaseName: " + CDataAccess.DallevikDatabaseName);
                    toolTip += CommonLibrary.AddLine("DallevikContainerName: " + CDataAccess.DallevikContainerName);
                    toolTip += CommonLibrary.AddLine($"DallevikContainerThroughput: {CDataAccess.DallevikContainerThroughput}");
                    toolTip += CommonLibrary.AddLine("CountryService: " + CDataAccess.CountryService);
                    toolTip += CommonLibrary.AddLine("BaseRmaSwapServiceXFunctionsKeyName: x-functions-key");
                    toolTip += CommonLibrary.AddLine("BaseRmaSwapServiceXFunctionsKeyValue: " + CDataAccess.BaseRmaSwapServiceXFunctionsKeyValue);
                }
                // Unlike the tooltip, the label text and links follow one role only, in priority
                // order: super manager, then company manager, then site manager.
                if (localUser.IsSuperManager)
                {
                    lblSystemInfo.Text += " Super Manager.";
                    lklManagerFunctions.Visible = true;
                    lklSuperManagerHelp.Visible = true;
                }
                else if (localUser.IsCompanyManager)
                {
                    lblSystemInfo.Text += " Company Manager.";
                    lklManagerFunctions.Visible = true;
                }
                else if (isLoginUserSiteManager)
                {
                    lblSystemInfo.Text += " Site Manager.";
                    lklManagerFunctions.Visible = true;
                }
                else
                {
                    lklManagerFunctions.Visible = false;
                }
                ttpAll.SetToolTip(lblSettings, toolTip ?? "");
                GetLatestLogins();
                // One minute between idle checks, the same value the designer sets.
                appTimeoutTimer.Interval = 1 * 60 * 1000;
                appTimeoutTimer.Start();
                // Fills the task list once the current user id is known, because the query filters
                // by that id.
                RefreshLibTaskList();
                CommonLibrary.ShowInfoAndError("MainForm_Load", $"end", _logger, false);
            }
        }

        private void clockTimer_Tick(object sender, EventArgs e)
        {
            // Shows the weekday, month name, two-digit day and year, then the time in 24-hour form
            // with the UTC offset.
            lblCurrentDayAndTime.Text = $"Today is {DateTime.Now:dddd MMMM dd, yyyy}. Current Time is {DateTime.Now:HH:mm:ss zzz}.";
        }

        private void testRunningTimer_Tick(object sender, EventArgs e)
        {
            // Elapsed time since the run started. The hh format shows only the hours part, so days
            // are dropped: 25 hours reads 01:00:00.
            TimeSpan timeSoFar = DateTime.Now.Subtract(testRunningTimerStartTime);
            lblRunningTime.Text = timeSoFar.ToString(@"hh\:mm\:ss");
            // A new random color every 500 ms tick makes the running file name flash while a test
            // is in progress.
            Random rnd = new Random();
            lblCurrentlyRunningTestFixtureFile.ForeColor = Color.FromArgb(rnd.Next(0, 256), rnd.Next(0, 256), rnd.Next(0, 256));
        }

        /// <summary>
        /// Once a minute: refreshes the update check and recent logins, then hides the form behind
        /// a re-login dialog if the system idle time exceeds CDataAccess.AppIdleTimeOut.
        /// </summary>
        private async void appTimeoutTimer_Tick(object sender, EventArgs e)
        {
            await CheckForInternet();
            GetLatestLogins();
            if (IdleTimeFinder.GetIdleTime() > CDataAccess.AppIdleTimeOut)
            {
                CommonLibrary.ShowInfoAndError("appTimeoutTimer_Tick", $"Idle Timeout with reLoginAlreadyOpen {reLoginAlreadyOpen}", _logger, false);
                // The timer keeps ticking while the modal dialog pumps messages, so this flag
                // stops later ticks from stacking more dialogs.
                if (reLoginAlreadyOpen)
                    return;
                CommonLibrary.ShowInfoAndError("appTimeoutTimer_Tick", $"Hide", _logger, false);
                this.Hide();
                using (ReLoginDialog reLoginDialogForm = new ReLoginDialog(_logger, _configuration, currentUserId))
                {
                    reLoginAlreadyOpen = true;
                    CommonLibrary.ShowInfoAndError("appTimeoutTimer_Tick", $"Open Re-Login Dialog", _logger, false);
                    // The dialog result is not checked; after the dialog closes, the form is
                    // always shown again and restored from minimized.
                    reLoginDialogForm.ShowDialog();  
                }
                CommonLibrary.ShowInfoAndError("appTimeoutTimer_Tick", $"Show", _logger, false);
                reLoginAlreadyOpen = false;
                this.Show();
                if (this.WindowState == FormWindowState.Minimized)
                    this.WindowState = FormWindowState.Normal;
                this.Activate();
            }
        }

        /// <summary>
        /// Runs the file dialog on its own single-threaded apartment thread and blocks the UI
        /// thread with Join until the user picks a file or cancels.
        /// </summary>
        private void lblSelectTestFixture_Click(object sender, EventArgs e)
        {
            string selectedFile = string.Empty;
            System.Threading.Thread thread = new System.Threading.Thread(delegate ()
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Title = "Open Test Fixture File";
                    openFileDialog.InitialDirectory = CDataAccess.TestFixtureFileDefaultDirectory;
                    // The first filter lists script and executable types; the second allows any
                    // file.
                    openFileDialog.Filter = "Executable files |*.exe;*.com;*.bat;*.cmd;*.ps1|All files (*.*)|*.*";
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        selectedFile = openFileDialog.FileName;
                    }
                }
            });
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            thread.Join(); // Wait for the thread to end.
            // A cancelled dialog leaves selectedFile empty, so the previously chosen file stays in
            // the text box.
            if (!String.IsNullOrEmpty(selectedFile))
                txbTestFixtureFile.Text = selectedFile;
        }

        /// <summary>
        /// Sets each row's height to the height of its message wrapped at the list width, so long
        /// messages take several lines.
        /// </summary>
        private void libTaskList_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            MyListBoxItem item = libTaskList.Items[e.Index] as MyListBoxItem;
            if (item != null)
            {
                SizeF size = e.Graphics.MeasureString(item.Message, libTaskList.Font, libTaskList.Width);
                e.ItemHeight = (int)size.Height;
            }
        }
        private void libTaskList_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            MyListBoxItem item = libTaskList.Items[e.Index] as MyListBoxItem;
            if (item == null)
                return;
            e.DrawBackground();
            // Word breaking here matches the wrapping measured in libTaskList_MeasureItem; the
            // color comes from the item, black for exit code 0 and red otherwise.
            TextRenderer.DrawText(e.Graphics, item.Message, libTaskList.Font, e.Bounds, item.ItemColor, TextFormatFlags.WordBreak);
            e.DrawFocusRectangle();
        }
        /// <summary>
        /// One task list row: the message text and the color it is drawn in.
        /// </summary>
        public class MyListBoxItem
        {
            public MyListBoxItem(Color color, string message)
            {
                ItemColor = color;
                Message = message;
            }

            public Color ItemColor { get; set; }

            public string Message { get; set; }
        }

        /// <summary>
        /// Clears any selection at once so the list acts as a display only. Setting SelectedIndex
        /// to -1 raises this event again, but the index check then stops the repeat.
        /// </summary>
        private void libTaskList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((libTaskList.Items.Count > 0) && (libTaskList.SelectedIndex >= 0))
                libTaskList.SelectedIndex = -1;
        }
        private void AddTextToLog(String text, Color color)
        {
            // CleanText may return null, which is stored as an empty message.
            libTaskList.Items.Add(new MyListBoxItem(color, CommonLibrary.CleanText(text) ?? ""));
        }

        private void txbTestFixtureFile_Click(object sender, EventArgs e)
        {
            lblSelectTestFixture_Click(sender, e);
        }

        /// <summary>
        /// Validates the inputs, launches the selected file, waits for it without blocking the UI,
        /// then records the result through Process_Exited or Process_Aborted.
        /// </summary>
        private async void btnRunNow_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txbTestFixtureFile.Text))
            {
                CommonLibrary.ShowMessageBox($"No Test Fixture file seleted!", true);
                return;
            }
            currentBatchNumber = CommonLibrary.CleanText(txbBatchNumber.Text);
            // A missing batch number is allowed once the user confirms with Yes.
            if (String.IsNullOrEmpty(currentBatchNumber) && ( MessageBox.Show("No Batch Number found, do you still want to continue?", "No Batch Number", MessageBoxButtons.YesNo) == DialogResult.No))
            {
                return;
            }
            string testFixtureFile = CommonLibrary.CleanText(txbTestFixtureFile.Text);
            lblCurrentlyRunningTestFixtureFile.Text = Path.GetFileName(txbTestFixtureFile.Text);
            SetTestControls(isTestRunning : true);
            currentTaskStartTime = DateTime.Now;
            // The idle timeout is paused while a test runs; WriteTestTask restarts it.
            appTimeoutTimer.Stop();
            // The using disposes the Process object created here even after WriteTestTask has set
            // the field to null.
            using (process = new Process())
            {
                try
                {
                    testRunningTimerStartTime = DateTime.Now;
                    testRunningTimer.Start();
                    process.StartInfo.FileName = testFixtureFile;
                    // Shell execution lets scripts and other non-exe files run through their file
                    // association; the working directory is the file's own folder.
                    process.StartInfo.UseShellExecute = true;
                    process.StartInfo.CreateNoWindow = false;
                    process.StartInfo.RedirectStandardOutput = false;
                    process.StartInfo.WorkingDirectory = Path.GetDirectoryName(testFixtureFile);
                    process.Start();
                    await process.WaitForExitAsync();
                    // If Finish or closing the form already recorded the run, WriteTestTask has
                    // set process to null, and this check keeps the same run from being written
                    // twice.
                    if (process != null)
                    {
                        try
                        {
                            if (!process.HasExited)
                                process.Kill();
                            Process_Exited(sender, e, "exited normally");
                        }
                        catch (Exception ex)
                        {
                            Process_Aborted(sender, e, "error with message: " + ex.Message);
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    if (process != null)
                    {
                        try
                        {
                            if (!process.HasExited)
                                process.Kill();
                            Process_Exited(sender, e, "exited normally due to timeout");
                        }
                        catch (Exception ex)
                        {
                            Process_Aborted(sender, e, "error with error message: " + ex.Message);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Failures from Start, such as a file that cannot be launched, arrive here.
                    // HasExited then throws for a process that never started, so the inner catch
                    // records the run as aborted with both messages.
                    if (process != null)
                    {
                        try
                        {
                            if (!process.HasExited)
                                process.Kill();
                            Process_Exited(sender, e, "error with error message: " + exception.Message);
                        }
                        catch (Exception ex)
                        {
                            Process_Aborted(sender, e, $"error with error message 1: {exception.Message}.{Environment.NewLine}error message 2: {ex.Message}.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Kills a running fixture on demand and records it. Afterwards process is null, so the
        /// awaiting btnRunNow_Click sees that and does not record the run again.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            if (process != null)
            {
                try
                {
                    if (!process.HasExited)
                        process.Kill();
                    // Kill only starts the termination; the exit values exist once it is done.
                    process.WaitForExit();
                    Process_Exited(sender, e, "forced stop by Finish button");
                }
                catch (Exception ex)
                {
                    Process_Aborted(sender, e, "error with message: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Builds a task record from the Process object's own start info and timing, so it can be
        /// used only after the process has exited.
        /// </summary>
        private void Process_Exited(object sender, EventArgs e, string extraMessage)
        {
            if (process != null)
            {
                LocalDallevikTestTask newTask = new LocalDallevikTestTask()
                {
                    UserFullName = currentUserFullName,
                    UserId = currentUserId,
                    UpdatedAt = DateTimeOffset.UtcNow,
                    Id = CDataAccess.GenerateGuid(),
                    CompanyId = CDataAccess.CurrentCompanyId,
                    DallevikType = DallevikType.Testfixture,
                    SiteId = CDataAccess.CurrentSiteId,
                    BatchNumber = currentBatchNumber,
                };
                // The title combines the full path with the reason passed in by the caller.
                newTask.Title = "Test of " + process.StartInfo.FileName + " " + extraMessage;
                newTask.FilePath = process.StartInfo.FileName;
                newTask.Arguments = process.StartInfo.Arguments;
                newTask.StartedAt = process.StartTime;
                newTask.FinishedAt = process.ExitTime;
                newTask.ExitCode = process.ExitCode;
                WriteTestTask(newTask);
            }
        }
        /// <summary>
        /// Records a run whose Process object cannot supply its data: the file name comes from the
        /// label, the start time from currentTaskStartTime, and the finish time is now.
        /// </summary>
        private void Process_Aborted(object sender, EventArgs e, string extraMessage)
        {
            if (process != null)
            {
                LocalDallevikTestTask newTask = new LocalDallevikTestTask()
                {
                    UserFullName = currentUserFullName,
                    UserId = currentUserId,
                    UpdatedAt = DateTimeOffset.UtcNow,
                    Id = CDataAccess.GenerateGuid(),
                    CompanyId = CDataAccess.CurrentCompanyId,
                    DallevikType = DallevikType.Testfixture,
                    SiteId = CDataAccess.CurrentSiteId,
                    BatchNumber = currentBatchNumber,
                };
                newTask.Title = "Test of " + lblCurrentlyRunningTestFixtureFile.Text + " Elevated rights problem " + extraMessage;
                newTask.FilePath = lblCurrentlyRunningTestFixtureFile.Text;
                newTask.StartedAt = currentTaskStartTime;
                newTask.FinishedAt = DateTime.Now;
                // -999 is not 0, so RefreshLibTaskList draws these rows in red.
                newTask.ExitCode = -999;
                WriteTestTask(newTask);
                CommonLibrary.ShowMessageBox($"Process unable to start error, probably due to elevated rights, please restart this app with administrator rights and try the operation again!", true);
            }
        }

        /// <summary>
        /// Every recorded run ends here. Clearing process before the controls are reset marks the
        /// run as finished for the other handlers that check it.
        /// </summary>
        private void WriteTestTask(LocalDallevikTestTask item)
        {
            if (sQLiteConnection == null)
                sQLiteConnection = CDataAccess.GetSQLiteConnection(_logger).Item1;
            // The insert runs before any state is reset; if it throws, the steps below it do not
            // run.
            sQLiteConnection.Insert(item);
            process = null;
            RefreshLibTaskList();
            SetTestControls(isTestRunning: false);
            testRunningTimer.Stop();
            appTimeoutTimer.Start();
        }
        /// <summary>
        /// Switches the form between the idle layout and the running layout: inputs and Run Now are
        /// hidden or disabled while the running labels, progress picture and Finish button are
        /// shown, and the reverse.
        /// </summary>
        private void SetTestControls(bool isTestRunning)
        {
            lblSelectTestFixture.Enabled = !isTestRunning;
            txbTestFixtureFile.Enabled = !isTestRunning;

            btnRunNow.Enabled = !isTestRunning;
            lblBatchNumber.Enabled = !isTestRunning;
            txbBatchNumber.Enabled = !isTestRunning;

            btnRunNow.Enabled = !isTestRunning;
            btnRunNow.Visible = !isTestRunning;

            // The file name label is cleared only when returning to idle; btnRunNow_Click sets it
            // before calling this method.
            if (!isTestRunning)
                lblCurrentlyRunningTestFixtureFile.Text = string.Empty;
            lblCurrentlyRunning.Visible = isTestRunning;
            lblCurrentlyRunningTestFixtureFile.Visible = isTestRunning;
            pbxLoading.Visible = isTestRunning;
            lblRunningTime.Visible= isTestRunning;
            btnFinish.Visible = isTestRunning;
        }


        private void socketLogo_Click(object sender, EventArgs e)
        {
            CommonLibrary.OpenLinkInBrowser("https://www.contoso.example");
        }

        /// <summary>
        /// Hides the main form during the password reset. OK exits the application with the
        /// ForgotPasswordComplete code, and any other result brings the form back.
        /// </summary>
        private void lklForgotPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var forgotPasswordResult = DialogResult.None;
            this.Hide();
            using (var forgotPasswordForm = new ForgotPassword(_logger, _configuration, currentUserId))
            {
                forgotPasswordResult = forgotPasswordForm.ShowDialog();
            }
            if (forgotPasswordResult == DialogResult.OK)
            {
                // reset ID/pasword completed, restart app w/login again
                CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.ForgotPasswordComplete);
            }
            else
            {
                this.Show();
                if (this.WindowState == FormWindowState.Minimized)
                    this.WindowState = FormWindowState.Normal;
                this.Activate();
            }
        }

        /// <summary>
        /// Downloads the setup file. An empty file name means failure, and Item2 carries the
        /// message; on success the setup program starts and this application exits.
        /// </summary>
        private async void lklDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            (string, string) fileNameAndErrorMessage = await CDataAccess.GetSetupFileFromDallevikWeb(_logger);
            if (String.IsNullOrEmpty(fileNameAndErrorMessage.Item1))
            {
                CommonLibrary.ShowMessageBox("Getting upgrade setup file error " + fileNameAndErrorMessage.Item2 + ". Please try again later.", true);
                return;
            }
            CommonLibrary.ShowMessageBox($"New version found (old version {CDataAccess.AppLastCommitHash}). Setup will start automatically, please follow directions on screen to continue.", true);
            System.Diagnostics.Process.Start(fileNameAndErrorMessage.Item1);
            CommonLibrary.ApplicationExitWithCode(ApplicationExitCode.Normal);
        }
        /// <summary>
        /// Shows a small picture near the top right for 1250 ms, then opens the compiled help file
        /// if it exists next to the executable.
        /// </summary>
        private async Task ShowHelp()
        {
            pbxGarfieldIdea.Size = new System.Drawing.Size(70, 135);
            pbxGarfieldIdea.Location = new System.Drawing.Point(this.Width-240, 0);
            pbxGarfieldIdea.BringToFront();
            pbxGarfieldIdea.Visible = true;
            string helpFilePath = Path.Combine(System.Windows.Forms.Application.StartupPath, HelpFileName);
            // FileInfo takes its Exists value on first access, which comes after the delay.
            FileInfo fileInfo = new FileInfo(helpFilePath);
            await Task.Delay(garfieldAnimationDelayTime / 2);
            pbxGarfieldIdea.Visible = false;
            pbxGarfieldIdea.Size = new System.Drawing.Size(10, 10);
            pbxGarfieldIdea.Location = new System.Drawing.Point(this.Width - 10, this.Height - 10);
            if (fileInfo.Exists)
            {
                Help.ShowHelp(this, helpFilePath);
            }
        }

        private async void lblHelp_Click(object sender, EventArgs e)
        {
            await ShowHelp();
        }

        private void lklFeedback_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using var feedbackForm = new Feedback(_logger, _configuration);
            feedbackForm.ShowDialog();
        }

        private void lblRecentLogins_Click(object sender, EventArgs e)
        {
            // Copies the recent-logins tooltip that GetLatestLogins builds; before any logins are
            // found that tooltip is empty.
            CommonLibrary.CopyToClipboardInThread(ttpAll.GetToolTip(lblRecentLogins));
            CommonLibrary.ShowMessageBox($"Recent logins copied to clipboard, you may paste the content in other applications.", false);
        }
        private void lklModifyMyProfile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using var modifyUserForm = new ModifyUser(_logger, _configuration, currentUserId);
            modifyUserForm.ShowDialog();
        }

        /// <summary>
        /// Checks the roles again at click time. Super and company managers get the company dialog,
        /// site managers get the dialog for the current site, and anyone else has the link hidden.
        /// </summary>
        private void lklManagerFunctions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sQLiteConnection == null)
                sQLiteConnection = CDataAccess.GetSQLiteConnection(_logger).Item1;
            var localUser = sQLiteConnection.Table<LocalDallevikUser>().Where(x => x.Id == currentUserId).FirstOrDefault();
            bool isUserSiteManager = false;
            List<DallevikUserRole> userRoleList = CDataAccess.ConvertStringToUserRoles(localUser.UserRoles);
            if ((userRoleList != null) && (userRoleList.Count > 0))
            {
                foreach (var userRole in userRoleList)
                {
                    if ((userRole.SiteId == CDataAccess.CurrentSiteId) && (userRole.IsManager))
                        isUserSiteManager = true;
                }
            }
            if (localUser.IsSuperManager || localUser.IsCompanyManager)
            {
                using var modifyCompanyForm = new ModifyCompany(_logger, _configuration);
                modifyCompanyForm.ShowDialog();
            }
            else if (isUserSiteManager)
            {
                using var modifySiteForm = new ModifySite(_logger, _configuration, CDataAccess.CurrentSiteId);
                modifySiteForm.ShowDialog();
            }
            else
            {
                lklManagerFunctions.Visible = false;
            }
        }

        /// <summary>
        /// Copies the role-dependent settings text built in MainForm_Load.
        /// </summary>
        private void lblSettings_Click(object sender, EventArgs e)
        {
            CommonLibrary.CopyToClipboardInThread(ttpAll.GetToolTip(lblSettings));
            CommonLibrary.ShowMessageBox($"Settings copied to clipboard, you may paste the content in other applications.", false);
        }

        private void lblSystemInfo_Click(object sender, EventArgs e)
        {
            CommonLibrary.CopyToClipboardInThread(lblSystemInfo.Text);
            CommonLibrary.ShowMessageBox($"System Info copied to clipboard, you may paste the content in other applications.", false);
        }

        private void lblAppInfo_Click(object sender, EventArgs e)
        {
            CommonLibrary.CopyToClipboardInThread(lblAppInfo.Text);
            CommonLibrary.ShowMessageBox($"App Info copied to clipboard, you may paste the content in other applications.", false);
        }

        private void lblCurrentDayAndTime_Click(object sender, EventArgs e)
        {
            CommonLibrary.CopyToClipboardInThread(lblCurrentDayAndTime.Text);
            CommonLibrary.ShowMessageBox($"Current Day and Time copied to clipboard, you may paste the content in other applications.", false);
        }

        private void lklSocketCopyright_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CommonLibrary.OpenLinkInBrowser("https://www.contoso.example");
        }

        /// <summary>
        /// Opens the folder in Explorer only when it exists; otherwise the click does nothing.
        /// </summary>
        private void lklOpenLogFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string logFileAllPath = CDataAccess.GetDallevikLogFileAllPath();
            if (Directory.Exists(logFileAllPath))
                Process.Start("explorer.exe", logFileAllPath);
        }

        /// <summary>
        /// Rebuilds the task list from the current user's 100 newest runs, newest first.
        /// </summary>
        private void RefreshLibTaskList()
        {
            CommonLibrary.ShowInfoAndError("RefreshLibTaskList", $"begin", _logger, false);
            if (sQLiteConnection == null)
                sQLiteConnection = CDataAccess.GetSQLiteConnection(_logger).Item1;
            try
            {
                List<LocalDallevikTestTask> newTaskList = sQLiteConnection.Query<LocalDallevikTestTask>("SELECT * FROM LocalDallevikTestTask WHERE UserId=? ORDER BY StartedAt DESC LIMIT 100", currentUserId).ToList();
                // With no rows the existing items are left as they are, so the list is not cleared
                // when the query returns nothing.
                if ((newTaskList != null) && (newTaskList.Count > 0))
                {
                    libTaskList.Items.Clear();
                    foreach (var item in newTaskList)
                    {
                        // A null or blank batch number after cleaning gives "Batch Number Not
                        // Found. "; a value such as "B12" gives "Batch Number: B12. ".
                        string batchNumber = String.IsNullOrEmpty(item.BatchNumber == null ? string.Empty : CommonLibrary.CleanText(item.BatchNumber)) ? "Batch Number Not Found. " : "Batch Number: " + CommonLibrary.CleanText(item.BatchNumber) + ". ";
                        AddTextToLog($"{batchNumber}{item.StartedAt:MM/dd/yyyy HH:mm:ss} to {item.FinishedAt:MM/dd/yyyy HH:mm:ss}: {item.FilePath}. Exit Code {item.ExitCode}. {item.Title}. {item.UserFullName}.", (item.ExitCode == 0) ? Color.Black : Color.Red);
                    }
                }
            }
            catch
            {
                sQLiteConnection.CreateTable<LocalDallevikTestTask>();
            }
            CommonLibrary.ShowInfoAndError("RefreshLibTaskList", $"end", _logger, false);
        }

        /// <summary>
        /// Tries up to 10 times to reach the internet, then compares the server's version with this
        /// build to show or hide the Update link.
        /// </summary>
        private async Task CheckForInternet()
        {
            CommonLibrary.ShowInfoAndError("CheckForInternet", $"begin", _logger, false);
            if (!await CommonLibrary.CheckForInternetConnection(maxTries: 10))
            {
                this.ttpAll.SetToolTip(lklDownload, String.Empty);
                lklDownload.Visible = false;
                CommonLibrary.ShowInfoAndError("CheckForInternet", $"Internet not available", _logger, false);
                return;
            }
            CommonLibrary.ShowInfoAndError("CheckForInternet", $"Internet available", _logger, false);
            (string, string, string) lastCommitAndBuildResult = await CDataAccess.GetLatestVersionFromDallevikWeb(_logger);
            string fileLastCommit = lastCommitAndBuildResult.Item1;
            string fileLastBuild = lastCommitAndBuildResult.Item2;
            if (String.IsNullOrEmpty(fileLastCommit) || String.IsNullOrEmpty(fileLastBuild))
            {
                CommonLibrary.ShowInfoAndError("Getting upgrade Version file LastCommit or LastBuild error " + lastCommitAndBuildResult.Item3 + ".", _logger, false);
                return;
            }
            DateTime fileLastBuildDateTime;
            // On a failed parse the out value is DateTime.MinValue, so the newer-build test below
            // fails unless the current build time also failed to parse.
            if (!DateTime.TryParse(fileLastBuild, out fileLastBuildDateTime))
            {
                CommonLibrary.ShowInfoAndError("Getting upgrade Version file LastBuild error.", _logger, false);
            }
            DateTime currentAppBuildDateTime;
            if (!DateTime.TryParse(CDataAccess.AppBuildDateTime, out currentAppBuildDateTime))
            {
                CommonLibrary.ShowInfoAndError("Getting current app LastBuild error.", _logger, false);
            }
            CommonLibrary.ShowInfoAndError($"Version file LastCommit {fileLastCommit}, compare to old version {CDataAccess.AppLastCommitHash}).", _logger, false);
            CommonLibrary.ShowInfoAndError($"Version file LastBuild {fileLastBuildDateTime}, compare to old version {currentAppBuildDateTime}).", _logger, false);
            // Equal commit hashes, ignoring case, mean the same version regardless of build times.
            if (String.Compare(fileLastCommit, CDataAccess.AppLastCommitHash, true) == 0)
            {
                lklDownload.Visible = false;
                this.ttpAll.SetToolTip(lklDownload, String.Empty);
                CommonLibrary.ShowInfoAndError($"No new version found {fileLastBuildDateTime} ({fileLastCommit}), same as old version {currentAppBuildDateTime} ({CDataAccess.AppLastCommitHash}).", _logger, false);
            }
            else if (fileLastBuildDateTime >= currentAppBuildDateTime)
            {
                lklDownload.Visible = true;
                this.ttpAll.SetToolTip(lklDownload, $"Update is available. Click to download and install latest version {fileLastBuildDateTime} ({fileLastCommit}) of this app, old version {currentAppBuildDateTime} ({CDataAccess.AppLastCommitHash}).");
                CommonLibrary.ShowInfoAndError($"New version found {fileLastBuildDateTime} ({fileLastCommit}), old version {currentAppBuildDateTime} ({CDataAccess.AppLastCommitHash}).", _logger, false);
            }
            else
            {
                lklDownload.Visible = false;
                this.ttpAll.SetToolTip(lklDownload, String.Empty);
                CommonLibrary.ShowInfoAndError($"Version on server is {fileLastBuildDateTime} ({fileLastCommit}), your version is newer {currentAppBuildDateTime} ({CDataAccess.AppLastCommitHash}). No need to update!", _logger, false);
            }
            CommonLibrary.ShowInfoAndError("CheckForInternet", $"end", _logger, false);
        }

        /// <summary>
        /// Puts this user's app logins from this machine in the recent window into the Recent
        /// Logins tooltip, newest first.
        /// </summary>
        private void GetLatestLogins()
        {
            if (sQLiteConnection == null)
                sQLiteConnection = CDataAccess.GetSQLiteConnection(_logger).Item1;
            // The cutoff is passed as ticks; with NumberOfDaysLatestLoginToShow 7 it is the moment
            // seven days before now.
            long startDate = DateTime.Now.AddDays(-CDataAccess.NumberOfDaysLatestLoginToShow).Ticks;
            // The enum names are written into the SQL text, while the user id, cutoff and machine
            // name are bound as parameters in that order.
            string? query = $"SELECT * FROM LocalDallevikLog WHERE DallevikUserId = ? AND Action = '{DallevikAction.Login}' AND ActionTime > ? AND IpV4Name = ? AND Channel = '{DallevikChannel.App}'  ORDER BY ActionTime DESC ";
            List<LocalDallevikLog>? loginLog = sQLiteConnection.Query<LocalDallevikLog>(query, currentUserId, startDate, CommonLibrary.GetCurrentUserIpV4Name()).ToList();
            // With no matching logins the tooltip keeps its previous text.
            if ((loginLog != null) && (loginLog.Count > 0))
            {
                string recentLoginsToolTip = string.Empty;
                foreach (var value in loginLog)
                {
                    recentLoginsToolTip += CommonLibrary.AddLine($"{value.ActionTime.ToString("G")} {value.UserName} {value.IpV4Name} {value.IpV4Address} {value.Channel} {value.Action}");
                }
                ttpAll.SetToolTip(lblRecentLogins, recentLoginsToolTip ?? "");
            }
        }

        private void lklSuperManagerHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Trimming slashes from the base address before adding the path leaves exactly one
            // slash between them when the configured value ends with a slash.
            CommonLibrary.OpenLinkInBrowser(CDataAccess.DallevikWebBaseURL.Trim('/') + "/content/helpPage.html") ;
        }

        private void lkbLogout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (MessageBox.Show("Do you want to logout?", "Logout", MessageBoxButtons.YesNo) == DialogResult.Yes) 
            { 
                // Starts a new instance, which begins again at the login sequence, and then ends
                // this process with code 0.
                System.Windows.Forms.Application.Restart();
                Environment.Exit(0);
            }
        }
        #endregion
    }
    #endregion
}
