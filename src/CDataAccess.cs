/*
 * Holds the program's settings and runs its local store, its cloud store and its web calls.
 * ReadAllAppSettings fills the static setting properties from appsettings.json and from synced
 * SQLite rows; every cloud, web and mail call reads those properties, so before it runs they see
 * empty strings and zeros. GetSQLiteConnection opens the local file and GetDallevikContainer opens
 * the Azure Cosmos DB container. SyncAll first sends the queued emails, then passes each table
 * pair through SyncTableAsync, which matches rows by Id and compares UpdatedAt. Documents move
 * between the Local row types and the cloud types through a JSON copy, and the DallevikTypes map
 * gives each cloud type its partition key value.
 */
using Microsoft.Azure.Cosmos;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using SQLite;
using System.Net.Http;
using System.Net.Http.Json;
using System.Reflection;

namespace TaldaFen
{
    /// <summary>
    /// Settings, the local SQLite file, the text log, the web side and the cloud store
    /// (Azure Cosmos DB, partition key /DallevikType) with the sync between the two.
    /// </summary>
    public static class CDataAccess
    {
        private const string AppSettingsFileName = "appsettings.json";
        private const string SQLiteFileName = "TaldaFen.db3";
        private const string LogFolderName = "logs";
        private const string SetupFileName = "FixtureLineSetup.exe";
        /// <summary>
        /// Documents are partitioned by their DallevikType property, whose values come from the
        /// DallevikTypes map.
        /// </summary>
        private const string PartitionKeyPath = "/DallevikType";

        /// <summary>
        /// Every table the program keeps in SQLite; GetSQLiteConnection creates them.
        /// </summary>
        private static readonly Type[] LocalTableTypes =
        {
            typeof(LocalDallevikIds), typeof(LocalDallevikCompany), typeof(LocalDallevikSite), typeof(LocalDallevikUser),
            typeof(LocalDallevikLog), typeof(LocalDallevikTestTask), typeof(LocalDallevikSystemSetting), typeof(LocalDallevikCountry),
            typeof(LocalDallevikCurrentUser), typeof(LocalDallevikLastSync), typeof(LocalDallevikSyncQueue), typeof(LocalDallevikEmailQueue)
        };

        /// <summary>
        /// Lookups use the indexer, so a type that is not listed here throws KeyNotFoundException
        /// in GetPartitionKey and GetAllDallevikDataAsync. Each cloud type that SyncAll passes to
        /// SyncTableAsync is listed.
        /// </summary>
        private static readonly Dictionary<Type, int> DallevikTypes = new()
        {
            [typeof(DallevikSite)] = DallevikType.Site,
            [typeof(DallevikUser)] = DallevikType.User,
            [typeof(DallevikCompany)] = DallevikType.Company,
            [typeof(DallevikLog)] = DallevikType.Log,
            [typeof(DallevikTestTask)] = DallevikType.Testfixture,
            [typeof(DallevikSystemSetting)] = DallevikType.SystemSetting
        };

        /// <summary>
        /// The settings that ReadAllAppSettings fills, each a property of this class by that name.
        /// </summary>
        private static readonly string[] AppSettingNames =
        {
            nameof(TestFixtureFileDefaultDirectory), nameof(NumberOfDaysLatestLoginToShow), nameof(DallevikWebBaseURL),
            nameof(AppIdleTimeOut), nameof(DallevikDatabaseName), nameof(DallevikContainerName), nameof(DallevikContainerThroughput),
            nameof(SelnoTrolicationName), nameof(MinimumPasswordLength), nameof(PasswordSpecialChars), nameof(CosmosEndpointUri),
            nameof(CosmosPrimaryKey), nameof(CountryService), nameof(BaseRmaSwapServiceXFunctionsKeyValue), nameof(SmtpServer),
            nameof(SmtpPort), nameof(SmtpUserName), nameof(SmtpPassword), nameof(SmtpSenderEmail)
        };

        /// <summary>
        /// Cached between calls to GetDallevikContainer; it is rebuilt when CosmosEndpointUri
        /// changes and cleared after a failure.
        /// </summary>
        private static CosmosClient? cosmosClient;

        /// <summary>
        /// Shared by the version check, the setup download, the country service and
        /// CommonLibrary.CheckForInternetConnection.
        /// </summary>
        internal static readonly HttpClient HttpClient = new();

        #region Settings
        /// <summary>
        /// These keep their defaults until ReadAllAppSettings runs, and a setting missing from both
        /// the file and the SQLite overrides keeps its current value.
        /// </summary>
        public static string TestFixtureFileDefaultDirectory { get; set; } = string.Empty;
        public static int NumberOfDaysLatestLoginToShow { get; set; }
        public static string DallevikWebBaseURL { get; set; } = string.Empty;
        /// <summary>
        /// Milliseconds without input before the re-login dialog.
        /// </summary>
        public static int AppIdleTimeOut { get; set; }
        public static string DallevikDatabaseName { get; set; } = string.Empty;
        public static string DallevikContainerName { get; set; } = string.Empty;
        /// <summary>
        /// A value of 0 or less creates the container without a throughput of its own, because null
        /// is passed instead.
        /// </summary>
        public static int DallevikContainerThroughput { get; set; }
        /// <summary>
        /// Also the caption of CommonLibrary.ShowMessageBox.
        /// </summary>
        public static string SelnoTrolicationName { get; set; } = string.Empty;
        public static int MinimumPasswordLength { get; set; }
        /// <summary>
        /// Each character of the setting as a string.
        /// </summary>
        public static string[] PasswordSpecialChars { get; set; } = Array.Empty<string>();
        public static string CosmosEndpointUri { get; set; } = string.Empty;
        public static string CosmosPrimaryKey { get; set; } = string.Empty;
        public static string CountryService { get; set; } = string.Empty;
        /// <summary>
        /// Sent as the x-functions-key header when SyncCountries calls CountryService.
        /// </summary>
        public static string BaseRmaSwapServiceXFunctionsKeyValue { get; set; } = string.Empty;
        public static string SmtpServer { get; set; } = string.Empty;
        public static int SmtpPort { get; set; }
        public static string SmtpUserName { get; set; } = string.Empty;
        public static string SmtpPassword { get; set; } = string.Empty;
        public static string SmtpSenderEmail { get; set; } = string.Empty;
        #endregion

        #region Build values and state
        /// <summary>
        /// Each is read from an AssemblyMetadataAttribute whose key equals the property name; it is
        /// empty when the build set no such attribute.
        /// </summary>
        public static string AppBuildDateTime { get; } = GetBuildValue(nameof(AppBuildDateTime));
        public static string AppLastCommitHash { get; } = GetBuildValue(nameof(AppLastCommitHash));
        /// <summary>
        /// CommonLibrary.IsDevMachine compares this with "Debug".
        /// </summary>
        public static string AppBuildConfiguration { get; } = GetBuildValue(nameof(AppBuildConfiguration));

        /// <summary>
        /// Set by GetCurrentCompanyIdAndSiteId from the saved first setup.
        /// </summary>
        public static string CurrentCompanyId { get; set; } = string.Empty;
        public static string CurrentSiteId { get; set; } = string.Empty;
        public static bool IsDallevikSyncServiceEnabled { get; set; }
        #endregion

        #region Settings and files
        /// <summary>
        /// Built from the application's base directory, so the result does not depend on the
        /// working directory.
        /// </summary>
        public static string GetAppSettingsFilePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppSettingsFileName);
        }

        private static string GetSQLiteFilePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SQLiteFileName);
        }

        /// <summary>
        /// The folder of the text logs, created when absent.
        /// </summary>
        public static string GetDallevikLogFileAllPath()
        {
            // CreateDirectory returns the existing folder unchanged, so every log write can call
            // this.
            return Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LogFolderName)).FullName;
        }

        /// <summary>
        /// The setting as a number; 0 when it is missing or not a number.
        /// </summary>
        public static int GetAppSettingInt(IConfiguration configuration, string settingName)
        {
            // A missing key gives null and text such as "abc" fails to parse; both give 0.
            return int.TryParse(configuration[settingName], out int value) ? value : 0;
        }

        /// <summary>
        /// Fills the settings from appsettings.json; a LocalDallevikSystemSetting row of the same
        /// name, synced from the cloud store, overrides the file.
        /// </summary>
        public static void ReadAllAppSettings(IConfiguration configuration)
        {
            // Starts with the file's value for each name. A name missing from the file maps to
            // null.
            Dictionary<string, string?> values = AppSettingNames.ToDictionary(x => x, x => configuration[x]);
            // The file is checked first because opening a connection would create it, and
            // GetSQLiteConnection would then no longer report the database as just created.
            if (File.Exists(GetSQLiteFilePath()))
            {
                using var connection = new SQLiteConnection(GetSQLiteFilePath());
                // Creates the table when an existing file lacks it, so the query below does not
                // fail.
                connection.CreateTable<LocalDallevikSystemSetting>();
                foreach (LocalDallevikSystemSetting setting in connection.Table<LocalDallevikSystemSetting>().ToList())
                {
                    // Deleted rows, rows without a name and names not in AppSettingNames are
                    // ignored. A live row with a null value replaces the file's value with null,
                    // so the property then keeps its current value.
                    if (setting.DeletedAt == null && setting.SettingName != null && values.ContainsKey(setting.SettingName))
                        values[setting.SettingName] = setting.SettingValue;
                }
            }
            // Null values are skipped, so those properties are left as they are.
            foreach (KeyValuePair<string, string?> setting in values.Where(x => x.Value != null))
            {
                // Every name is a nameof of a property of this class, so the lookup finds it.
                PropertyInfo property = typeof(CDataAccess).GetProperty(setting.Key)!;
                // Each setting is converted to its property's type. An int that fails to parse
                // becomes 0. For string[], each character becomes one entry, so "!#" becomes ["!",
                // "#"].
                if (property.PropertyType == typeof(int))
                    property.SetValue(null, int.TryParse(setting.Value, out int number) ? number : 0);
                else if (property.PropertyType == typeof(string[]))
                    property.SetValue(null, setting.Value!.Select(x => x.ToString()).ToArray());
                else
                    property.SetValue(null, setting.Value);
            }
        }

        private static string GetBuildValue(string key)
        {
            return typeof(CDataAccess).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().FirstOrDefault(x => x.Key == key)?.Value ?? string.Empty;
        }

        public static void WriteDallevikTextLog(string text, ILogger logger)
        {
            try
            {
                // One file per local day, named from the date as yyyyMMdd. The text is appended as
                // given, so callers supply the line breaks. Only IOException is caught here; other
                // exceptions reach the caller.
                File.AppendAllText(Path.Combine(GetDallevikLogFileAllPath(), $"DallevikLog_{DateTime.Now:yyyyMMdd}.txt"), text);
            }
            catch (IOException ex)
            {
                CommonLibrary.ShowInfoAndError(nameof(WriteDallevikTextLog), ex.Message, logger);
            }
        }
        #endregion

        #region SQLite
        /// <summary>
        /// Opens the local database, creating the file and every table when absent.
        /// </summary>
        public static (SQLiteConnection connect, bool isDatabaseJustCreated) GetSQLiteConnection(ILogger logger)
        {
            // Checked before the connection is opened, because opening it creates the file.
            bool isDatabaseJustCreated = !File.Exists(GetSQLiteFilePath());
            var connection = new SQLiteConnection(GetSQLiteFilePath());
            // Runs on every open, so an existing file also gains any table added to
            // LocalTableTypes.
            connection.CreateTables(CreateFlags.None, LocalTableTypes);
            if (isDatabaseJustCreated)
                CommonLibrary.ShowInfoAndError(nameof(GetSQLiteConnection), $"created {GetSQLiteFilePath()}", logger);
            // The caller owns the returned connection and disposes of it.
            return (connection, isDatabaseJustCreated);
        }

        /// <summary>
        /// Sets CurrentCompanyId and CurrentSiteId from the saved first setup; false when there is
        /// none.
        /// </summary>
        public static bool GetCurrentCompanyIdAndSiteId(SQLiteConnection connection, ILogger logger)
        {
            // Only the first row is read.
            LocalDallevikIds? ids = connection.Table<LocalDallevikIds>().FirstOrDefault();
            if (ids == null || string.IsNullOrEmpty(ids.CompanyId) || string.IsNullOrEmpty(ids.SiteId))
            {
                CommonLibrary.ShowInfoAndError(nameof(GetCurrentCompanyIdAndSiteId), "no company and site saved", logger);
                return false;
            }
            // Both values are non-empty, as checked above.
            CurrentCompanyId = ids.CompanyId!;
            CurrentSiteId = ids.SiteId!;
            return true;
        }

        public static (bool, string, string) GetCurrentUserIdAndFullName(SQLiteConnection connection, ILogger logger)
        {
            // Only the first row is read. Null columns come back as empty strings.
            LocalDallevikCurrentUser? currentUser = connection.Table<LocalDallevikCurrentUser>().FirstOrDefault();
            if (currentUser == null)
                return (false, string.Empty, string.Empty);
            return (true, currentUser.DallevikUserId ?? string.Empty, currentUser.DallevikUserName ?? string.Empty);
        }

        public static string GetLatestLoggedInUserId(SQLiteConnection connection, ILogger logger)
        {
            // Item2 is the user id; it is empty when no current user is saved.
            return GetCurrentUserIdAndFullName(connection, logger).Item2;
        }

        /// <summary>
        /// Replaces the row whose Id is id, or inserts data when there is none.
        /// </summary>
        public static void UpdateSqlLite<T>(string? id, T data, SQLiteConnection connection, ILogger logger) where T : new()
        {
            TableMapping map = connection.GetMapping<T>();
            // Matches on a column named Id, which is not necessarily the primary key. A null id
            // matches no row, because Id = NULL is never true in SQL, so data is inserted.
            object? existing = connection.Query(map, $"SELECT * FROM \"{map.TableName}\" WHERE Id = ?", id).FirstOrDefault();
            if (existing == null)
            {
                connection.Insert(data);
            }
            else
            {
                // The existing row's primary key is copied onto data so that Update, which matches
                // on the primary key, replaces that row. Rows made by Copy do not carry that key.
                map.PK.SetValue(data, map.PK.GetValue(existing));
                connection.Update(data);
            }
        }
        #endregion

        #region Ids, roles and passwords
        public static string GenerateGuid()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// UserRoles is a JSON array of DallevikUserRole; empty or null gives an empty list.
        /// </summary>
        public static List<DallevikUserRole> ConvertStringToUserRoles(string? userRoles)
        {
            // The JSON text "null" also gives an empty list. Malformed text throws from
            // JsonConvert.
            return string.IsNullOrEmpty(userRoles) ? new() : JsonConvert.DeserializeObject<List<DallevikUserRole>>(userRoles!) ?? new();
        }

        public static string ConvertUserRolesToString(List<DallevikUserRole> userRoles)
        {
            return JsonConvert.SerializeObject(userRoles);
        }

        /// <summary>
        /// Adds the role, replacing any role of the same site.
        /// </summary>
        public static string AddToUserRoles(string? userRoles, DallevikUserRole userRole)
        {
            // Removing first keeps one role per site, and the new role goes last. For example, [A
            // on s1, B on s2] plus C on s1 gives [B on s2, C on s1].
            List<DallevikUserRole> roles = ConvertStringToUserRoles(DeleteFromUserRoles(userRoles, userRole.SiteId));
            roles.Add(userRole);
            return ConvertUserRolesToString(roles);
        }

        public static string DeleteFromUserRoles(string? userRoles, string? siteId)
        {
            List<DallevikUserRole> roles = ConvertStringToUserRoles(userRoles);
            // A null siteId removes only the roles whose SiteId is null.
            roles.RemoveAll(x => x.SiteId == siteId);
            return ConvertUserRolesToString(roles);
        }

        /// <summary>
        /// SiteIds is a comma-separated list; gives each id once.
        /// </summary>
        public static List<string> ConvertStringToSiteIds(string? siteIds)
        {
            // Entries are trimmed, empty entries are dropped and the first occurrence of each is
            // kept, so " a, b,,a " gives [a, b].
            return (siteIds ?? string.Empty).Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).Distinct().ToList();
        }

        public static string AddToSiteIds(string? siteIds, string? siteId)
        {
            // A null list gives ",x", which gives "x". Adding a to "a,b" leaves "a,b".
            return string.Join(",", ConvertStringToSiteIds($"{siteIds},{siteId}"));
        }

        public static DallevikUser CopyFromLocalDallevikUser(LocalDallevikUser user)
        {
            return Copy<DallevikUser>(user);
        }

        /// <summary>
        /// A copy through JSON: between a cloud document and its Local row, InternalId is dropped.
        /// </summary>
        private static T Copy<T>(object source)
        {
            // Used in both directions by SyncTableAsync and by CopyFromLocalDallevikUser. Only
            // properties that serialize under the same name carry over; the others keep their
            // defaults.
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source))!;
        }

        /// <summary>
        /// A random password of each asked kind of character, at least MinimumPasswordLength long
        /// and with one of PasswordSpecialChars when special is asked.
        /// </summary>
        public static string GeneratePassword(int length, bool lowerCase, bool upperCase, bool digits, bool special)
        {
            List<string> groups = new();
            if (lowerCase) groups.Add("abcdefghijklmnopqrstuvwxyz");
            if (upperCase) groups.Add("ABCDEFGHIJKLMNOPQRSTUVWXYZ");
            if (digits) groups.Add("0123456789");
            // PasswordSpecialChars may be empty. The empty group is then removed below, so no
            // special character is forced.
            if (special) groups.Add(string.Concat(PasswordSpecialChars));
            groups.RemoveAll(string.IsNullOrEmpty);
            if (groups.Count == 0)
                return string.Empty;
            string all = string.Concat(groups);
            // One character is drawn from each group, so every asked kind appears at least once.
            List<char> password = groups.Select(x => x[CommonLibrary.GetRandomNumber(x.Length)]).ToList();
            // The target is the larger of length and MinimumPasswordLength; with length 8, a
            // minimum of 10 and two groups, 2 drawn characters become 10. With more groups than
            // the target, the result is longer than the target.
            while (password.Count < Math.Max(length, MinimumPasswordLength))
                password.Add(all[CommonLibrary.GetRandomNumber(all.Length)]);
            // Sorting by random keys shuffles the characters, so the ones drawn per group are not
            // left at the front.
            return new string(password.OrderBy(_ => CommonLibrary.GetRandomNumber(int.MaxValue)).ToArray());
        }

        /// <summary>
        /// Offline reset: the guid and its time are stored on the local user.
        /// </summary>
        public static string GeneratePasswordResetGuidSQLite(LocalDallevikUser user, SQLiteConnection connection, ILogger logger)
        {
            user.ResetGuid = GenerateGuid();
            user.ResetDateTime = DateTime.UtcNow;
            // A newer UpdatedAt makes the next SyncAll push this row to the cloud store.
            user.UpdatedAt = DateTimeOffset.UtcNow;
            connection.Update(user);
            return user.ResetGuid;
        }

        /// <summary>
        /// Online reset: the guid and its time are stored on the user's document in the cloud
        /// store; empty when the store cannot be written.
        /// </summary>
        public static async Task<string> GeneratePasswordResetGuidAsync(DallevikUser user, Container? container, ILogger logger)
        {
            if (container == null)
            {
                CommonLibrary.ShowInfoAndError(nameof(GeneratePasswordResetGuidAsync), "container is null", logger);
                return string.Empty;
            }
            try
            {
                // The cloud copy is read first so that the other fields are current. When the read
                // fails or finds nothing, it returns null and the passed user is written instead.
                DallevikUser cloudUser = await ReadDallevikByIdAsync<DallevikUser>(user.Id!, container, logger) ?? user;
                cloudUser.ResetGuid = GenerateGuid();
                cloudUser.ResetDateTime = DateTime.UtcNow;
                cloudUser.UpdatedAt = DateTimeOffset.UtcNow;
                // The same key as GetPartitionKey(typeof(DallevikUser)).
                await container.UpsertItemAsync(cloudUser, new PartitionKey(DallevikType.User));
                return cloudUser.ResetGuid;
            }
            catch (Exception ex) when (ex is CosmosException || ex is HttpRequestException)
            {
                CommonLibrary.ShowInfoAndError(nameof(GeneratePasswordResetGuidAsync), ex.Message, logger);
                return string.Empty;
            }
        }
        #endregion

        #region Cloud store
        /// <summary>
        /// The container, with its database, created when absent; null when the store cannot be
        /// reached.
        /// </summary>
        public static async Task<Container?> GetDallevikContainer(ILogger logger)
        {
            // Returns before any client is built.
            if (string.IsNullOrEmpty(CosmosEndpointUri))
            {
                CommonLibrary.ShowInfoAndError(nameof(GetDallevikContainer), "CosmosEndpointUri is not set", logger);
                return null;
            }
            try
            {
                // The cached client is reused unless the endpoint changed. Malformed endpoint text
                // throws from new Uri and is caught below.
                if (cosmosClient == null || cosmosClient.Endpoint != new Uri(CosmosEndpointUri))
                {
                    // Gateway mode sends requests over HTTPS, and each request gives up after ten
                    // seconds.
                    cosmosClient = new CosmosClient(CosmosEndpointUri, CosmosPrimaryKey,
                        new CosmosClientOptions { ConnectionMode = ConnectionMode.Gateway, RequestTimeout = TimeSpan.FromSeconds(10) });
                }
                Database database = (await cosmosClient.CreateDatabaseIfNotExistsAsync(DallevikDatabaseName)).Database;
                // The database and the container are created when missing. The container's
                // partition key path is set only when it is created.
                return (await database.CreateContainerIfNotExistsAsync(DallevikContainerName, PartitionKeyPath,
                    DallevikContainerThroughput > 0 ? DallevikContainerThroughput : null)).Container;
            }
            catch (Exception ex)
            {
                CommonLibrary.ShowInfoAndError(nameof(GetDallevikContainer), $"cannot reach {CosmosEndpointUri}: {ex.Message}", logger);
                // Cleared so that the next call builds a new client.
                cosmosClient = null;
                return null;
            }
        }

        private static PartitionKey GetPartitionKey(Type type)
        {
            // Throws KeyNotFoundException for a type not in DallevikTypes.
            return new PartitionKey(DallevikTypes[type]);
        }

        /// <summary>
        /// Every document of T's kind.
        /// </summary>
        public static async Task<List<T>> GetAllDallevikDataAsync<T>(Container container, ILogger logger)
        {
            List<T> items = new();
            try
            {
                // The parameterized filter and the partition key both restrict the query to T's
                // kind.
                QueryDefinition query = new QueryDefinition("SELECT * FROM c WHERE c.DallevikType = @dallevikType")
                    .WithParameter("@dallevikType", DallevikTypes[typeof(T)]);
                using FeedIterator<T> iterator = container.GetItemQueryIterator<T>(query,
                    requestOptions: new QueryRequestOptions { PartitionKey = GetPartitionKey(typeof(T)) });
                // Results arrive in pages; each page is added until none remain.
                while (iterator.HasMoreResults)
                    items.AddRange(await iterator.ReadNextAsync());
            }
            catch (Exception ex) when (ex is CosmosException || ex is HttpRequestException)
            {
                // Returns what was read before the error, which may be nothing.
                CommonLibrary.ShowInfoAndError(nameof(GetAllDallevikDataAsync), $"{typeof(T).Name}: {ex.Message}", logger);
            }
            return items;
        }

        /// <summary>
        /// The document of T's kind with that id; null when there is none.
        /// </summary>
        public static async Task<T?> ReadDallevikByIdAsync<T>(string id, Container container, ILogger logger)
        {
            try
            {
                // A missing id makes ReadItemAsync throw a CosmosException, which gives null
                // below.
                return (await container.ReadItemAsync<T>(id, GetPartitionKey(typeof(T)))).Resource;
            }
            catch (Exception ex) when (ex is CosmosException || ex is HttpRequestException)
            {
                CommonLibrary.ShowInfoAndError(nameof(ReadDallevikByIdAsync), $"{typeof(T).Name} {id}: {ex.Message}", logger);
                return default;
            }
        }

        public static async Task<List<DallevikSite>> GetDallevikSitesByIdsAsync(List<string> siteIds, Container container, ILogger logger)
        {
            List<DallevikSite> sites = new();
            // Reads one by one in the list's order and leaves out the ids that could not be read.
            foreach (string siteId in siteIds)
            {
                DallevikSite? site = await ReadDallevikByIdAsync<DallevikSite>(siteId, container, logger);
                if (site != null)
                    sites.Add(site);
            }
            return sites;
        }

        /// <summary>
        /// Sends the queued emails, then syncs the company's documents both ways: the company, its
        /// sites, its users, logs and test tasks, and the system settings. The newer UpdatedAt
        /// wins; local rows changed since the last sync are pushed. Without a container only the
        /// emails are sent.
        /// </summary>
        public static async Task SyncAll(string companyId, SQLiteConnection connection, Container? container, ILogger logger)
        {
            // The log text is collected and written to the text log once, at the end.
            string log = CommonLibrary.AddLineWithTimeStamp($"{nameof(SyncAll)} company {companyId} begin.");
            // ToList reads the whole queue before rows are deleted in the loop. Emails that fail
            // to send stay queued for the next call, and mail goes out even without a cloud store.
            foreach (LocalDallevikEmailQueue email in connection.Table<LocalDallevikEmailQueue>().ToList())
            {
                if (await CMailKit.SendEmailAsync(email.ToEmail, email.CcEmail, email.BccEmail, email.EmailSubject ?? string.Empty, email.EmailHtmlBody ?? string.Empty))
                {
                    connection.Delete(email);
                    log += CommonLibrary.AddLineWithTimeStamp($"queued email {email.Id} sent.");
                }
            }
            if (container == null)
            {
                CommonLibrary.ShowInfoAndError(nameof(SyncAll), "container is null, cloud store skipped", logger);
                WriteDallevikTextLog(log + CommonLibrary.AddLineWithTimeStamp("container is null, cloud store skipped."), logger);
                return;
            }

            // A single row holds the sync state; an Id of 0 marks a new row not yet stored.
            LocalDallevikLastSync lastSync = connection.Table<LocalDallevikLastSync>().FirstOrDefault() ?? new LocalDallevikLastSync();
            // Null on the first sync, so every local row is then a push candidate.
            DateTimeOffset? since = lastSync.LastSyncTimeUtc;
            // Taken before any table is synced, so rows changed during the sync are newer than the
            // saved time and are pushed next time.
            DateTimeOffset syncStartedAt = DateTimeOffset.UtcNow;
            // Stored as in progress before the work begins and cleared after it.
            lastSync.IsSyncInProgress = true;
            if (lastSync.Id == 0)
                connection.Insert(lastSync);
            else
                connection.Update(lastSync);
            try
            {
                // The company goes first because its SiteIds choose the sites on the next line.
                log += await SyncTableAsync<LocalDallevikCompany, DallevikCompany>(connection, container, x => x.Id == companyId, since, logger);
                List<string> siteIds = ConvertStringToSiteIds(connection.Table<LocalDallevikCompany>().Where(x => x.Id == companyId).FirstOrDefault()?.SiteIds);
                log += await SyncTableAsync<LocalDallevikSite, DallevikSite>(connection, container, x => siteIds.Contains(x.Id!), since, logger);
                log += await SyncTableAsync<LocalDallevikUser, DallevikUser>(connection, container, x => x.CompanyId == companyId, since, logger);
                log += await SyncTableAsync<LocalDallevikLog, DallevikLog>(connection, container, x => x.CompanyId == companyId, since, logger);
                log += await SyncTableAsync<LocalDallevikTestTask, DallevikTestTask>(connection, container, x => x.CompanyId == companyId, since, logger);
                // System settings are shared, so every one is synced whatever the company.
                log += await SyncTableAsync<LocalDallevikSystemSetting, DallevikSystemSetting>(connection, container, _ => true, since, logger);
                // Advanced only when every table finished. After a failure the old time stays, so
                // the same local rows are offered again.
                lastSync.LastSyncTimeUtc = syncStartedAt;
            }
            catch (Exception ex) when (ex is CosmosException || ex is HttpRequestException)
            {
                CommonLibrary.ShowInfoAndError(nameof(SyncAll), ex.Message, logger);
                log += CommonLibrary.AddLineWithTimeStamp($"failed: {ex.Message}");
            }
            lastSync.IsSyncInProgress = false;
            connection.Update(lastSync);
            WriteDallevikTextLog(log + CommonLibrary.AddLineWithTimeStamp($"{nameof(SyncAll)} end."), logger);
        }

        /// <summary>
        /// TLocal derives from TCloud, so local rows can go through isOfCompany and through GetId
        /// and GetUpdatedAt.
        /// </summary>
        private static async Task<string> SyncTableAsync<TLocal, TCloud>(SQLiteConnection connection, Container container, Func<TCloud, bool> isOfCompany, DateTimeOffset? since, ILogger logger)
            where TLocal : TCloud, new()
        {
            // Every document of the kind is fetched and then filtered in memory.
            List<TCloud> cloudItems = (await GetAllDallevikDataAsync<TCloud>(container, logger)).Where(isOfCompany).ToList();
            // isOfCompany is a delegate, so the filter runs after the rows are loaded rather than
            // in SQL.
            List<TLocal> localItems = connection.Table<TLocal>().ToList().Where(x => isOfCompany(x)).ToList();
            int pulled = 0, pushed = 0;
            foreach (TCloud cloudItem in cloudItems)
            {
                TLocal? localItem = localItems.FirstOrDefault(x => GetId(x) == GetId(cloudItem!));
                // Pulled when the row is missing locally or the cloud copy is newer; on a tie the
                // local row stays. For example, cloud 10:05 against local 10:00 is pulled.
                if (localItem == null || GetUpdatedAt(cloudItem!) > GetUpdatedAt(localItem))
                {
                    // Copy leaves the local primary key unset, and UpdateSqlLite restores it from
                    // the matching row.
                    UpdateSqlLite(GetId(cloudItem!), Copy<TLocal>(cloudItem!), connection, logger);
                    pulled++;
                }
            }
            // Compares against the cloud list read before the pulls. A row just pulled has the
            // same UpdatedAt as its cloud copy, so it is not pushed back.
            foreach (TLocal localItem in localItems.Where(x => since == null || GetUpdatedAt(x) > since))
            {
                TCloud? cloudItem = cloudItems.FirstOrDefault(x => GetId(x!) == GetId(localItem));
                if (cloudItem == null || GetUpdatedAt(localItem) > GetUpdatedAt(cloudItem))
                {
                    // A failure here propagates to SyncAll, which stops the remaining tables.
                    await container.UpsertItemAsync(Copy<TCloud>(localItem), GetPartitionKey(typeof(TCloud)));
                    pushed++;
                }
            }
            // A single summary line for SyncAll's log.
            return CommonLibrary.AddLineWithTimeStamp($"{typeof(TCloud).Name}: {pulled} pulled, {pushed} pushed.");
        }

        private static string? GetId(object item)
        {
            // nameof only supplies the text "Id"; the property is looked up on whatever type the
            // item has.
            return (string?)item.GetType().GetProperty(nameof(DallevikUser.Id))!.GetValue(item);
        }

        private static DateTimeOffset GetUpdatedAt(object item)
        {
            // Assumes every synced type has a non-null DateTimeOffset UpdatedAt; a missing
            // property throws.
            return (DateTimeOffset)item.GetType().GetProperty(nameof(DallevikUser.UpdatedAt))!.GetValue(item)!;
        }
        #endregion

        #region Web side
        /// <summary>
        /// Reads content/version.json on Dallevik web: (LastCommit, LastBuild, error message).
        /// </summary>
        public static async Task<(string, string, string)> GetLatestVersionFromDallevikWeb(ILogger logger)
        {
            try
            {
                Dictionary<string, string>? version = await HttpClient.GetFromJsonAsync<Dictionary<string, string>>(DallevikWebBaseURL.Trim('/') + "/content/version.json");
                return (version?.GetValueOrDefault("LastCommit") ?? string.Empty, version?.GetValueOrDefault("LastBuild") ?? string.Empty, string.Empty);
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is OperationCanceledException || ex is System.Text.Json.JsonException)
            {
                CommonLibrary.ShowInfoAndError(nameof(GetLatestVersionFromDallevikWeb), ex.Message, logger);
                return (string.Empty, string.Empty, ex.Message);
            }
        }

        /// <summary>
        /// Downloads the setup file into the temp folder: (its path, error message).
        /// </summary>
        public static async Task<(string, string)> GetSetupFileFromDallevikWeb(ILogger logger)
        {
            try
            {
                // The whole file is held in memory and then written over any earlier copy in the
                // temp folder.
                byte[] setupFile = await HttpClient.GetByteArrayAsync(DallevikWebBaseURL.Trim('/') + "/content/" + SetupFileName);
                string fileName = Path.Combine(Path.GetTempPath(), SetupFileName);
                File.WriteAllBytes(fileName, setupFile);
                return (fileName, string.Empty);
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is OperationCanceledException || ex is IOException)
            {
                CommonLibrary.ShowInfoAndError(nameof(GetSetupFileFromDallevikWeb), ex.Message, logger);
                return (string.Empty, ex.Message);
            }
        }

        /// <summary>
        /// Replaces the local country list with the country service's (a JSON array of names);
        /// the local list stays when the service does not answer.
        /// </summary>
        public static async Task SyncCountries(SQLiteConnection connection, ILogger logger)
        {
            try
            {
                using var request = new HttpRequestMessage(HttpMethod.Get, CountryService);
                request.Headers.Add("x-functions-key", BaseRmaSwapServiceXFunctionsKeyValue);
                using HttpResponseMessage response = await HttpClient.SendAsync(request);
                // A non-success status throws HttpRequestException, which is caught below.
                response.EnsureSuccessStatusCode();
                List<string>? countries = await response.Content.ReadFromJsonAsync<List<string>>();
                // An empty or null answer keeps the current list.
                if (countries == null || countries.Count == 0)
                    return;
                // In one transaction, a failed insert also undoes the delete, so the old list
                // survives.
                connection.RunInTransaction(() =>
                {
                    connection.DeleteAll<LocalDallevikCountry>();
                    connection.InsertAll(countries.Select(x => new LocalDallevikCountry { Country = x }));
                });
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is OperationCanceledException || ex is InvalidOperationException || ex is System.Text.Json.JsonException)
            {
                CommonLibrary.ShowInfoAndError(nameof(SyncCountries), ex.Message, logger);
            }
        }
        #endregion
    }
}
