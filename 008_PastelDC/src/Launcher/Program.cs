/*
 * Runs one update pass for each installed customer of each product listed in the XML
 * configuration, then hands control to the download-communication layer. Main first takes a named
 * mutex so that a second copy does nothing. It then reads key=value command-line options and fills
 * in missing paths from settings or the startup folder, exiting with -102 if the configuration
 * file is absent. Next it walks the 32-bit uninstall registry keys, calls
 * ApplicationClient.UpdateApplication for each customer subkey that yields a package path and a
 * name, and records those pairs. Depending on the first argument it then exits, shows the settings
 * or splash screen, or registers the user and runs ProcessDC for each pair.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Launcher
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // WaitOne with a zero timeout does not block. The process that created the mutex
            // already owns it (initiallyOwned is true) and takes it again. A later process finds
            // the name taken, gets false and leaves Main at once.
            if (instanceMutex.WaitOne(TimeSpan.Zero, true))
            {
                List<ProductModels.ProductEntry> CustomerList = new List<ProductModels.ProductEntry>();
                try
                {
                    string configFilePath = string.Empty;
                    string destinationPath = string.Empty;
                    string downloadPath = string.Empty;
                    string packagePath = string.Empty;
                    bool showServerSettings = false;
                    bool registerUser = false;
                    bool showSplash = false;
                    bool showMessages = false;
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // GetCommandLineArgs puts the executable path at index 0. The mode flags are
                    // therefore tested only on args[1], while the loop below scans every entry,
                    // including the executable path.
                    string[] args = Environment.GetCommandLineArgs();
                    if (args.Length > 1)
                    {
                        // Matching is by substring on the uppercased text, so a single first
                        // argument can set several flags. For example, "SPLASH_USER" sets both
                        // showSplash and registerUser.
                        if (args[1].ToUpper().Contains("SERVERSETTINGS")) showServerSettings = true;
                        if (args[1].ToUpper().Contains("USER")) registerUser = true;
                        if (args[1].ToUpper().Contains("SPLASH")) showSplash = true;
                        for (int i = 0; i < args.Length; i++)
                        {
                            if (args[i].ToUpper().Contains("SHOWMSG")) showMessages = true;
                            if (args[i].ToUpper().Contains("BACKUPPATH"))
                            {
                                // The value is the text between the first '=' and any second one.
                                // An argument with no '=' makes index 1 throw, and the outer catch
                                // turns that into exit code -1. Quote marks become spaces and are
                                // trimmed off the ends.
                                string[] backupParts = args[i].Split('=');
                                if (backupParts[1].Length > 0)
                                {
                                    // The BACKUPPATH value is used as the configuration file path
                                    // itself. It is assigned unconditionally, so it wins over the
                                    // DC.xml path derived from DOWNLOADPATH whatever the argument
                                    // order.
                                    configFilePath = backupParts[1].Replace('"', ' ').Trim();
                                }
                            }
                            if (args[i].ToUpper().Contains("DOWNLOADPATH"))
                            {
                                string[] downloadParts = args[i].Split('=');
                                if (downloadParts[1].Length > 0)
                                {
                                    downloadPath = downloadParts[1].Replace('"', ' ').Trim();
                                    // Example: DOWNLOADPATH="D:\DC" gives downloadPath
                                    // D:\DC\Update. If no backup path has been seen yet, it also
                                    // gives configFilePath D:\DC\DC.xml.
                                    downloadPath = Path.Combine(downloadPath, "Update");
                                    if (configFilePath.Length == 0)
                                    {
                                        configFilePath = Path.Combine(downloadParts[1].Replace('"', ' ').Trim(), "DC.xml");
                                    }
                                }
                            }
                            if (args[i].ToUpper().Contains("CUSTOMERCODE"))
                            {
                                string[] codeParts = args[i].Split('=');
                                if (codeParts[1].Length > 0)
                                {
                                    // The CUSTOMERCODE value becomes the destination path that is
                                    // later passed to UpdateApplication.
                                    destinationPath = codeParts[1].Replace('"', ' ').Trim();
                                }
                            }
                            if (args[i].ToUpper().Contains("PACKAGEPATH"))
                            {
                                string[] packageParts = args[i].Split('=');
                                if (packageParts[1].Length > 0)
                                {
                                    // PACKAGEPATH is only a fallback: a PackagePath value in a
                                    // customer's registry key overrides it below.
                                    packagePath = packageParts[1].Replace('"', ' ').Trim();
                                }
                            }
                        }
                    }
                    // With no path from the arguments, the configuration is DC.xml in the RegPath
                    // setting's folder, or in the startup folder when that setting is empty.
                    if (configFilePath.Length == 0)
                    {
                        if (PastelDC.Properties.Settings.Default.RegPath.Length == 0)
                        {
                            configFilePath = Path.Combine(Application.StartupPath, "DC.xml");
                        }
                        else
                        {
                            configFilePath = Path.Combine(PastelDC.Properties.Settings.Default.RegPath, "DC.xml");
                        }
                    }
                    // Environment.Exit ends the process here, so a missing configuration file
                    // shows only as exit code -102.
                    if (!File.Exists(configFilePath))
                        Environment.Exit(-102);

                    if (downloadPath.Length == 0)
                    {
                        downloadPath = Path.Combine(Application.StartupPath, "Update");
                    }
                    if (destinationPath.Length == 0)
                    {
                        // The startup path is uppercased and "PASTELDCUPDATER\" is replaced by
                        // "Backup", e.g. C:\X\PASTELDCUPDATER\BIN becomes C:\X\BackupBIN. Without
                        // that segment followed by a backslash, the path is only uppercased.
                        destinationPath = Application.StartupPath.ToUpperInvariant().Replace("PASTELDCUPDATER\\", "Backup");
                    }
                    ApplicationUpdate.ApplicationClient client = new ApplicationUpdate.ApplicationClient();
                    List<int> applicationIds = client.GetApplicationIds(configFilePath);
                    foreach (int productId in applicationIds)
                    {
                        Microsoft.Win32.RegistryKey uninstallKey = Registry.LocalMachine;
                        // The product id is appended directly to a fixed key-name prefix, so id 7
                        // gives the prefix followed by "7". The key is opened read-only and is
                        // null when absent, in which case that product is skipped.
                        uninstallKey = uninstallKey.OpenSubKey(String.Format(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{0}{1}", "{02AAD481-AC63-4B3E-B35A-D111E9DB2B8", productId), false);
                        if (uninstallKey != null)
                        {
                            // Each subkey name under the product key is treated as a customer id.
                            foreach (String customerId in GetSubKeyNames(uninstallKey))
                            {
                                string customerPackagePath = packagePath;
                                // Registry.GetValue takes the full key name, built here from
                                // HKEY_LOCAL_MACHINE's name. It returns the given default when the
                                // value is missing.
                                string registryPackagePath = (string)Registry.GetValue(string.Format(@"{0}\SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{1}{2}\{3}",
                                    Registry.LocalMachine, "{02AAD481-AC63-4B3E-B35A-D111E9DB2B8", productId, customerId), "PackagePath", string.Empty);
                                if (!string.IsNullOrEmpty(registryPackagePath))
                                    customerPackagePath = registryPackagePath;
                                if (customerPackagePath.Length > 0)
                                {
                                    // UninstallString, or the ProductCode setting when that value
                                    // is absent, is looked up as a Windows Installer product code.
                                    // If that lookup yields nothing, the DisplayVersion value (or
                                    // else the AppVersion setting) is used as the name.
                                    string uninstallString = (string)Registry.GetValue(
                                        string.Format(@"{0}\SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{1}{2}\{3}", Registry.LocalMachine, "{02AAD481-AC63-4B3E-B35A-D111E9DB2B8", productId, customerId),
                                        "UninstallString", PastelDC.Properties.Settings.Default.ProductCode);
                                    string productName = client.ReadProductProperty(uninstallString);
                                    if (string.IsNullOrEmpty(productName)) productName = (string)Registry.GetValue(
                                        string.Format(@"{0}\SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{1}{2}\{3}", Registry.LocalMachine, "{02AAD481-AC63-4B3E-B35A-D111E9DB2B8", productId, customerId),
                                        "DisplayVersion", PastelDC.Properties.Settings.Default.AppVersion);
                                    if (!string.IsNullOrEmpty(productName))
                                    {
                                        // Arguments map by position: productName goes to the
                                        // customer-code parameter and the package path to the
                                        // access code. destinationPath goes to the default
                                        // destination and downloadPath to the backup path.
                                        // Failures are recorded inside client, not thrown, so the
                                        // loop continues.
                                        client.UpdateApplication(configFilePath, productId, customerId, productName, customerPackagePath, destinationPath, downloadPath, showMessages);
                                        ProductModels.ProductEntry entry = new ProductModels.ProductEntry();
                                        // The recorded customer id is the package path, not the
                                        // registry subkey name. ProcessDC later receives it as
                                        // CustomerID.
                                        entry.SetCustomerId(customerPackagePath);
                                        entry.ProductID = productId;
                                        CustomerList.Add(entry);
                                    }
                                }
                            }
                        }
                    }
                    #region Application Start

                    // This mode exits with code 0 after the update pass and before any ProcessDC
                    // call.
                    if (registerUser)
                    {
                        DownloadComms.View.Users thisUser = new DownloadComms.View.Users();
                        thisUser.UserName = Environment.UserName;
                        thisUser.ComputerName = Environment.MachineName;
                        thisUser.DTAction = DateTime.Now;
                        thisUser.DTCreated = DateTime.Now;
                        thisUser.CanDownload = true;
                        thisUser.CanViewDownloadMsg = true;
                        thisUser.CanViewMsg = true;
                        Environment.Exit(0);
                    }

                    // Settings and splash modes return after showing their screen, so ProcessDC
                    // runs only when none of the three flags is set. The update pass above has
                    // already run in every mode.
                    if (showServerSettings)
                    {
                        DownloadComms.DownloadCommunication NetComms = new DownloadComms.DownloadCommunication();
                        NetComms.ConnectionString = String.Format("xmlfile={0}", configFilePath);
                        NetComms.ShowSettings();
                        return;
                    }

                    if (showSplash)
                    {
                        DownloadComms.DownloadCommunication NetComms = new DownloadComms.DownloadCommunication();

                        NetComms.ConnectionString = String.Format("xmlfile={0}", configFilePath);
                        NetComms.ShowSplash();
                        return;
                    }

                    // One communication object serves every ProcessDC call. CustomerID and
                    // ProductID are set before each call, so each call sees one recorded pair.
                    DownloadComms.DownloadCommunication NetComms1 = new DownloadComms.DownloadCommunication()
                    {
                        DownloadPath = downloadPath,
                        ConnectionString = String.Format("xmlfile={0}", configFilePath)                        
                    };
                    DownloadComms.View.Users User = new DownloadComms.View.Users()
                    {
                        UserName = Environment.UserName,
                        ComputerName = Environment.MachineName,
                        DTAction = DateTime.Now,
                        DTCreated = DateTime.Now,
                        CanDownload = true,
                        CanViewDownloadMsg = true,
                        CanViewMsg = true
                    };
                    // The user is registered once before the loop, and User is replaced by the
                    // object returned.
                    User = NetComms1.RegisterUpdateUserWithResult(User);
                    foreach (ProductModels.ProductEntry thisCustomer in CustomerList)
                    {
                        NetComms1.CustomerID = thisCustomer.GetCustomerId();
                        NetComms1.ProductID = thisCustomer.ProductID;
                        NetComms1.ProcessDC();
                    }    
                    #endregion

                }
                catch (Exception ex)
                {
                    // Error details are shown only when a debugger is attached; otherwise the
                    // failure shows only as exit code -1.
                    if (Debugger.IsAttached)
                    {
                        MessageBox.Show(string.Format("Details {0} Error message:{1} Iner Exception :{2} Source:{3}",
                    Environment.NewLine,
                    ex.Message,
                    ex.InnerException,
                    ex.Source), "Error! Failed to update application");
                    }
                    Environment.Exit(-1);
                }
            }
        }
        #region Private Methods

        /// <summary>
        /// Returns true when another process with the same name runs from the same executable file.
        /// Processes are compared by main module path, and this process's own id is excluded.
        /// </summary>
        public static bool IsAnotherInstanceRunning()
        {
            Process currentProcess = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcessesByName(currentProcess.ProcessName))
            {
                if (process.MainModule.FileName ==
                  currentProcess.MainModule.FileName
                  && process.Id != currentProcess.Id)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Copies the subkey names into a new list.
        /// </summary>
        static List<string> GetSubKeyNames(Microsoft.Win32.RegistryKey key)
        {
            List<string> valuenames = new List<string>();
            foreach (string keyname in key.GetSubKeyNames())
            {
                valuenames.Add(keyname);
            }
            return valuenames;
        }
        #endregion
        /// <summary>
        /// Created at type initialization, so the first process owns it before Main reads it. The
        /// name includes the process name, and every backslash becomes an underscore so no part is
        /// read as a Global\ or Local\ prefix.
        /// </summary>
        static System.Threading.Mutex instanceMutex = new System.Threading.Mutex(true, string.Format(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{0}{1}", "{3E996176-E5B6-45C1-AEAD-4F83546B0AC2-", Process.GetCurrentProcess().ProcessName).Replace('\\', '_'));
    }
}
