using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using VistaDB.DDA;
using VistaDB.Provider;

namespace SelmeVia
{
    /// <summary>
    /// The library's folders, local databases and service addresses.
    /// </summary>
    [ComVisible(false)]
    public static class Globals
    {
        /// <summary>
        /// EF Core's SQLite library (the XID store, the HTTP port bindings) is loaded first: under
        /// Mono it no longer loads once the VistaDB database has loaded the system's SQLite.
        /// </summary>
        static Globals()
        {
            SQLitePCL.Batteries_V2.Init();
        }

        /// <summary>
        /// The user's key of the data folder, written by AlleTix (024).
        /// </summary>
        public const string UserRegPath = @"HKEY_CURRENT_USER\SOFTWARE\Sage\CS\" + CALLARELRegHelper.ESSDataPath;
        const string DBPassword = "<vistadb-password>";

        /// <summary>
        /// The services' address: the application setting SelmeViaServerUrl of the host, else the
        /// library's own.
        /// </summary>
        public static string ServerUrl = System.Configuration.ConfigurationManager.AppSettings["SelmeViaServerUrl"] ?? "https://services.selmevia.invalid/";
        public static string ServerUrlABSPath = ServerUrl + "Services/";
        public static string ServerRestUrl = ServerUrl + CALLARELRegHelper.ServerRestUrlFixedPart;
        public const string JSSONContentType = "application/json";

        /// <summary>
        /// This library's version.
        /// </summary>
        public static string Version
        {
            get { return typeof(Globals).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// The REST path of a post action.
        /// </summary>
        public static string getSlaveName(CALLARELRegHelper.PostAction action)
        {
            return action.ToString();
        }

        /// <summary>
        /// The user's data folder: the ESSDataPath value of the user's key, or "Sage CS" in the
        /// local application data folder; made when missing.
        /// </summary>
        public static string DataPath
        {
            get
            {
                string path = Registry.GetValue(UserRegPath, "ESSDataPath", null) as string;
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Sage CS");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// The folder of the SDK's local files, with a trailing separator.
        /// </summary>
        public static string DataPathSDK
        {
            get
            {
                string path = Path.Combine(DataPath, "SDK");
                Directory.CreateDirectory(path);
                return path + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// The SQLite file of the XID and feed tables (EF Core).
        /// </summary>
        public static string LocalDBpath
        {
            get { return Path.Combine(DataPathSDK, "dbCSSDK.sqlite"); }
        }

        /// <summary>
        /// A new connection to the local VistaDB database of settings, reminders, surveys and
        /// version; the database file is made when missing.
        /// </summary>
        public static DbConnection DBConn
        {
            get
            {
                string file = Path.Combine(DataPath, "SelmeVia.vdb5");
                if (!File.Exists(file)) VistaDBEngine.Connections.OpenDDA().CreateDatabase(file, false, DBPassword);
                return new VistaDBConnection("Data Source=" + file + ";Open Mode=NonExclusiveReadWrite;Password=" + DBPassword);
            }
        }

        /// <summary>
        /// A new connection to the version manager's VistaDB database, which its installer makes.
        /// </summary>
        public static DbConnection VMDBConn
        {
            get { return new VistaDBConnection("Data Source=" + Path.Combine(DataPath, "SelmeViaVM.vdb5") + ";Open Mode=NonExclusiveReadWrite;Password=" + DBPassword); }
        }
    }

    /// <summary>
    /// The registry names, file names and web request constants that AlleTix (024) and the library share.
    /// </summary>
    [ComVisible(false)]
    public static class CALLARELRegHelper
    {
        /// <summary>
        /// The key under SOFTWARE\Sage\CS of HKLM (written by the installer) and HKCU (written by AlleTix).
        /// </summary>
        public const string ESSDataPath = "ESS";
        public const string ssConfigFile = "SelmeVia.config";
        public const string CaMarshalo = "CaMarshal.dll";
        public const string ServerRestUrlFixedPart = "api/";
        public const string HttpPost = "POST";
        public const string HttpRequestHeaderContentType = "Content-Type";

        public enum PostAction
        {
            InstallationSurvey
        }
    }

    /// <summary>
    /// The body of a REST post: the data under one name.
    /// </summary>
    [ComVisible(false)]
    public class RequestWrapper<T>
    {
        public RequestWrapper(T data)
        {
            Data = data;
        }

        public T Data { get; set; }
    }

    [ComVisible(false)]
    public static class LibUtility
    {
        public const string _errorSendingSurvey = "Error sending surveys";

        /// <summary>
        /// Appends the exception to SelmeVia.log in the data folder.
        /// </summary>
        public static void LogException(Exception ex, string details, System.Diagnostics.EventLogEntryType type)
        {
            File.AppendAllText(Path.Combine(Globals.DataPath, "SelmeVia.log"), string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}: {3}{4}", DateTime.Now, type, ex.GetType().Name, details, Environment.NewLine));
        }
    }
}
