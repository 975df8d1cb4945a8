using Microsoft.Extensions.Logging;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using TaldaFen;

namespace CommonLib
{
    /// <summary>
    /// Helpers shared by every form: logging, messages, text cleaning, machine identity, links,
    /// clipboard, password hashing and the program's exit.
    /// </summary>
    public static class CommonLibrary
    {
        /// <summary>
        /// Copied on feedback and on password reset emails.
        /// </summary>
        public const string DeveloperEmailAddress = "developer@vendor.example";

        private const string RandomKeyChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        public static void ShowInfoAndError(string functionName, string message, ILogger logger, bool showMessageBox = false)
        {
            ShowInfoAndError($"{functionName} {message}", logger, showMessageBox);
        }

        public static void ShowInfoAndError(string message, ILogger logger, bool showMessageBox)
        {
            logger.LogInformation("{Message}", message);
            if (showMessageBox)
                ShowMessageBox(message);
        }

        public static string AddLine(string text)
        {
            return text + Environment.NewLine;
        }

        public static string AddLineWithTimeStamp(string text)
        {
            return AddLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {text}");
        }

        /// <summary>
        /// The value's text, trimmed; empty for null.
        /// </summary>
        public static string CleanText(object? value)
        {
            return value?.ToString()?.Trim() ?? string.Empty;
        }

        public static bool CleanBit(bool? value)
        {
            return value ?? false;
        }

        public static void ShowMessageBox(string message, bool isError = false)
        {
            MessageBox.Show(message, CDataAccess.SelnoTrolicationName, MessageBoxButtons.OK, isError ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }

        /// <summary>
        /// Ends the process with the code at once; it does not return.
        /// </summary>
        public static void ApplicationExitWithCode(ApplicationExitCode exitCode)
        {
            Environment.Exit((int)exitCode);
        }

        public static string GetCurrentUserIpV4Address()
        {
            try
            {
                return Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(x => x.AddressFamily == AddressFamily.InterNetwork)?.ToString() ?? string.Empty;
            }
            catch (SocketException)
            {
                return string.Empty;
            }
        }

        public static string GetCurrentUserIpV4Name()
        {
            return Dns.GetHostName();
        }

        /// <summary>
        /// True when the program's web side (DallevikWebBaseURL) answers at all, asked up to
        /// maxTries times.
        /// </summary>
        public static async Task<bool> CheckForInternetConnection(int maxTries = 1)
        {
            for (int tries = 0; tries < maxTries && !string.IsNullOrEmpty(CDataAccess.DallevikWebBaseURL); tries++)
            {
                try
                {
                    using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(3));
                    using var response = await CDataAccess.HttpClient.GetAsync(CDataAccess.DallevikWebBaseURL, timeout.Token);
                    return true;
                }
                catch (Exception ex) when (ex is HttpRequestException || ex is OperationCanceledException)
                {
                    await Task.Delay(200);
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the link in the default browser. Mono's shell execute does not reach the
        /// desktop's opener, so other systems than Windows ask xdg-open directly.
        /// </summary>
        public static void OpenLinkInBrowser(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            else
                Process.Start("xdg-open", url);
        }

        /// <summary>
        /// The clipboard needs a single-threaded apartment, so the copy runs on its own STA thread.
        /// </summary>
        public static void CopyToClipboardInThread(string text)
        {
            var thread = new Thread(() =>
            {
                if (string.IsNullOrEmpty(text))
                    Clipboard.Clear();
                else
                    Clipboard.SetText(text);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
        }

        /// <summary>
        /// Lower-case hex MD5 of the password followed by its salt.
        /// </summary>
        public static string GetMd5HashedString(string password, string? salt)
        {
            using MD5 md5 = MD5.Create();
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(password + salt));
            return string.Concat(hash.Select(x => x.ToString("x2")));
        }

        public static string GenerateRandomKey(int length)
        {
            return new string(Enumerable.Range(0, length).Select(_ => RandomKeyChars[GetRandomNumber(RandomKeyChars.Length)]).ToArray());
        }

        /// <summary>
        /// A random number from 0 to below maxValue, from the cryptographic generator.
        /// </summary>
        public static int GetRandomNumber(int maxValue)
        {
            byte[] bytes = new byte[4];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)maxValue);
        }

        /// <summary>
        /// True on a Debug build.
        /// </summary>
        public static bool IsDevMachine()
        {
            return CDataAccess.AppBuildConfiguration == "Debug";
        }
    }
}
