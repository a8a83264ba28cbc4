/*
 * Supports installation and upkeep of a desktop application: it turns mapped-drive paths into UNC
 * form through WMI, reads an installer log, copies data-path and option values from
 * HKEY_LOCAL_MACHINE into HKEY_CURRENT_USER, runs a registered MSI uninstall, switches on notifier
 * settings, and posts installation and survey data to a REST server as JSON. The UNC conversion is
 * an instance chain in which the public entry calls a root resolver, which in turn asks WMI
 * whether the drive is a network drive and uses a drive-letter extractor. The static methods are
 * separate entry points, and they share only the registry, global server URLs and the settings
 * objects they read and update. The HTTP posting goes through one private JSON sender.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Text;
using Microsoft.Win32;
using Newtonsoft.Json;
using AlleTix.callarelService;
using SelmeVia;
using SelmeVia.Kernal.NotifierFunc;
using SelmeVia.Kernal.Suverys;

namespace AlleTix
{
    /// <summary>
    /// Groups setup and runtime helpers. The UNC chain needs an instance; the other methods are
    /// static and keep no state of their own between calls.
    /// </summary>
    internal class CALLARELHelper
    {
        #region Private Methods

        /// <summary>
        /// Returns null or empty input unchanged and treats a leading double backslash as already
        /// UNC. For example, with Z: mapped to \\host\share, "Z:\docs\a.txt" becomes
        /// "\\host\share\docs\a.txt". A local path such as "C:\x\\y" is returned as "C:\x\y".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal string ResolveToUNC(string pPath)
        {
            if (string.IsNullOrEmpty(pPath)) return pPath;
            //if UNC path return path
            if (pPath.StartsWith(@"\\")) return pPath;

            // For a local drive this is the drive root, such as "C:\", so the StartsWith test
            // below is true and only separator doubling is cleaned up.
            string rootUNCPath = ResolveToRootUNC(pPath);

            if (pPath.StartsWith(rootUNCPath))
            {
                return pPath.Replace(string.Format("{0}{1}", Path.DirectorySeparatorChar, Path.DirectorySeparatorChar), Path.DirectorySeparatorChar.ToString());
            }

            // Swaps the drive letter, such as "Z:", for the share root. Replace acts on every
            // occurrence of that text, not only the prefix.
            pPath = pPath.Replace(GetDriveLetter(pPath), rootUNCPath);
            // Collapsing doubled separators also shrinks the leading "\\" to "\", so one separator
            // is put back in front. For example, "\\host\share\docs" collapses to
            // "\host\share\docs", and the prefix turns it back into "\\host\share\docs".
            if (pPath.StartsWith(@"\\"))
                return string.Format("{0}{1}", Path.DirectorySeparatorChar, pPath.Replace(string.Format("{0}{1}", Path.DirectorySeparatorChar, Path.DirectorySeparatorChar), Path.DirectorySeparatorChar.ToString()));
            return pPath;
        }

        /// <summary>
        /// Returns the directory root for UNC input or for a drive that is not networked. For a
        /// network drive it returns the WMI ProviderName of the drive, which is the share it maps
        /// to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ResolveToRootUNC(string pPath)
        {
            ManagementObject mo = new ManagementObject();
            if (pPath.StartsWith(@"\\"))
                return System.IO.Directory.GetDirectoryRoot(pPath);

            if (!isNetworkDrive(pPath)) return System.IO.Directory.GetDirectoryRoot(pPath);

            string DriveLetter = GetDriveLetter(pPath);
            // Looks up the Win32_LogicalDisk instance by its DeviceID, such as "Z:". An empty
            // drive letter from GetDriveLetter makes this WMI lookup fail, and the exception goes
            // to the caller.
            mo.Path = new ManagementPath(string.Format("Win32_LogicalDisk='{0}'", DriveLetter));
            uint DriveType = Convert.ToUInt32(mo["DriveType"]);
            string NetworkShare = Convert.ToString(mo["ProviderName"]);
            mo = null;
            // Only DriveType 4 is treated as a network drive, matching isNetworkDrive.
            if (DriveType == 4)
            {
                return NetworkShare;
            }
            else
            {
                return DriveLetter + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// UNC input counts as networked without a WMI query. Otherwise the answer is the drive's
        /// Win32_LogicalDisk DriveType compared with 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool isNetworkDrive(string pPath)
        {
            ManagementObject mo = new ManagementObject();
            if (pPath.StartsWith(@"\\"))
                return true;

            string DriveLetter = GetDriveLetter(pPath);
            mo.Path = new ManagementPath(string.Format("Win32_LogicalDisk='{0}'", DriveLetter));
            uint DriveType = Convert.ToUInt32(mo["DriveType"]);
            mo = null;

            return DriveType == 4;
        }

        /// <summary>
        /// Never throws. It returns an empty string for null, empty, UNC or unresolvable input, so
        /// callers receive "" rather than an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetDriveLetter(string pPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(pPath))
                {

                    if (pPath.StartsWith(@"\\"))
                        throw new ArgumentException("unable to determine drive letter for UNC paths");
                    // GetDirectoryRoot returns a root such as "C:\", and removing the separator
                    // leaves "C:".
                    return System.IO.Directory.GetDirectoryRoot(pPath).Replace(Path.DirectorySeparatorChar.ToString(), "");
                }
                else
                    return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Scans the whole log and keeps the last line that begins with "Install Result", so a
        /// later result overrides an earlier one. It returns an empty string when no such line
        /// exists. Missing or unreadable files raise an exception to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal string CheckResult(string logFile)
        {
            try
            {
                string resultRow = string.Empty;
                string strLine = string.Empty;
                using (StreamReader SR = new StreamReader(logFile))
                {
                    while ((strLine = SR.ReadLine()) != null)
                    {
                        if (strLine.StartsWith("Install Result"))
                        {
                            resultRow = strLine;
                        }
                    }
                }
                return resultRow;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Moves the machine-wide CloudAppsDataPath to EssDataPath. A null argument does nothing.
        /// If the folder cannot be created, the registry is left untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal static void UpdateEssDataPath(string EssDataPath)
        {
            bool newPathCreated = false;
            bool regPathFound = false;

            string RegPath = string.Format(@"{0}\{1}", "HKEY_LOCAL_MACHINE\\SOFTWARE\\" + @"Sage\CS", CALLARELRegHelper.ESSDataPath);
            string oldESSDataPath = (string)Registry.GetValue(RegPath, "CloudAppsDataPath", null);
            // The old location counts only if its config file is actually there, so that a copy is
            // attempted only from a real source.
            if (oldESSDataPath != null && File.Exists(Path.Combine(oldESSDataPath, CALLARELRegHelper.ssConfigFile)))
            {
                regPathFound = true;
            }
            if (EssDataPath != null)
            {
                try
                {
                    if (!System.IO.Directory.Exists(EssDataPath))
                    {
                        Directory.CreateDirectory(EssDataPath);
                    }
                    // Set even when the folder already existed. A path that exists is therefore
                    // accepted as well as one that was newly created.
                    newPathCreated = true;
                }
                catch { EssDataPath = null; }
            }

            try
            {

                if (EssDataPath != null)
                {
                    if (newPathCreated)
                    {
                        // The registry is written before the copy. A File.Copy failure, for
                        // example because the target file already exists when overwrite is false,
                        // is swallowed, but the new path stays registered.
                        Registry.SetValue(RegPath, "CloudAppsDataPath", EssDataPath);
                        if (regPathFound) File.Copy(Path.Combine(oldESSDataPath, CALLARELRegHelper.ssConfigFile), Path.Combine(EssDataPath, CALLARELRegHelper.ssConfigFile), false);
                    }
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Builds the current user's settings. Despite its name, userRegPath points at
        /// HKEY_LOCAL_MACHINE and regPath at HKEY_CURRENT_USER. Values are copied from the machine
        /// key into the user key. Any exception, such as a non-string registry value that fails the
        /// cast, is rethrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal static void WriteUserCALLARELRegValues()
        {
            try
            {
                bool newPathCreated = false;
                string CloudAppsDataPath = string.Empty;
                string userRegPath = string.Format(@"{0}\{1}", "HKEY_LOCAL_MACHINE\\SOFTWARE\\" + @"Sage\CS", CALLARELRegHelper.ESSDataPath);
                string regPath = string.Format(@"{0}\{1}", "HKEY_CURRENT_USER\\SOFTWARE\\" + @"Sage\CS", CALLARELRegHelper.ESSDataPath);

                //search for registry value

                string CloudAppsDataPathUser = (string)Registry.GetValue(regPath, "CloudAppsDataPath", null);
                // An existing per-user value wins only when its directory still exists. In that
                // case the machine-level fallback below is skipped entirely.
                if (CloudAppsDataPathUser != null && Directory.Exists(CloudAppsDataPathUser))
                {
                    CloudAppsDataPath = CloudAppsDataPathUser;
                    newPathCreated = true;
                }

                // Fallback order: the machine value, or the local application data folder when the
                // machine value is missing or points under Program Files or the Windows folder.
                // The check ignores case, and "PROGRAM FILE" also matches "Program Files (x86)".
                if (string.IsNullOrEmpty(CloudAppsDataPath))
                {
                    CloudAppsDataPath = (string)Registry.GetValue(userRegPath, "CloudAppsDataPath", null);

                    if (string.IsNullOrEmpty(CloudAppsDataPath))
                    {
                        CloudAppsDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Sage CS");
                    }
                    else
                    {
                        if (CloudAppsDataPath.ToUpper().Contains(@"PROGRAM FILE") || CloudAppsDataPath.ToUpper().Contains(@"\WINDOWS\"))
                        {
                            CloudAppsDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Sage CS");
                        }
                    }
                    try
                    {
                        // Failure to write the user value is ignored, and newPathCreated then
                        // stays false.
                        if (!string.IsNullOrEmpty(CloudAppsDataPath))
                        {
                            Registry.SetValue(regPath, "CloudAppsDataPath", CloudAppsDataPath);
                            newPathCreated = true;
                        }
                    }
                    catch (Exception) { }
                }

                // ESSDataPath always starts as the local application data folder, independent of
                // CloudAppsDataPath.
                string ESSDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Sage CS");

                try
                {
                    if (!Directory.Exists(ESSDataPath))
                    {
                        Directory.CreateDirectory(ESSDataPath);
                    }
                }
                catch (Exception)
                {
                    // If the folder cannot be created, the code falls back to CloudAppsDataPath,
                    // but only when that path was confirmed or written earlier. Otherwise the
                    // uncreated default is kept.
                    if (newPathCreated)
                        ESSDataPath = CloudAppsDataPath;
                }
                finally
                {
                    // Runs in finally, so ESSDataPath is written to the user key whether or not
                    // directory creation succeeded.
                    Registry.SetValue(regPath, "ESSDataPath", ESSDataPath);
                }

                string IntegComInstalled = (string)Registry.GetValue(userRegPath, "IntegComInstalled", null);
                if (IntegComInstalled != null)
                {
                    Registry.SetValue(regPath, "IntegComInstalled", IntegComInstalled);
                    // Points AAConnectorRegPath at a key under HKEY_CURRENT_USER. For example, an
                    // IntegComInstalled value of "SOFTWARE\X" gives
                    // "HKEY_CURRENT_USER\SOFTWARE\X\DefaultIntegCOMInstances".
                    Registry.SetValue(@"HKEY_CURRENT_USER\" + @"SOFTWARE\Sage\CS" + @"\AdminAssistant", "AAConnectorRegPath", string.Format(@"HKEY_CURRENT_USER\{0}", System.IO.Path.Combine(IntegComInstalled, "DefaultIntegCOMInstances")));
                }

                // The remaining values are copied only when present in the machine key. A missing
                // value leaves any existing user value as it is.
                string baseRegPath = (string)Registry.GetValue(userRegPath, "BaseRegPath", null);
                if (baseRegPath != null)
                {
                    Registry.SetValue(regPath, "BaseRegPath", baseRegPath);
                }

                string MeetingCalleridNumberLength = (string)Registry.GetValue(userRegPath, "MeetingCalleridNumberLength", null);
                if (MeetingCalleridNumberLength != null)
                {
                    Registry.SetValue(regPath, "MeetingCalleridNumberLength", MeetingCalleridNumberLength);
                }

                string ManualMinOutboundCallIntervalInSeconds = (string)Registry.GetValue(userRegPath, "ManualMinOutboundCallIntervalInSeconds", null);
                if (ManualMinOutboundCallIntervalInSeconds != null)
                {
                    Registry.SetValue(regPath, "ManualMinOutboundCallIntervalInSeconds", ManualMinOutboundCallIntervalInSeconds);
                }

            }
            catch (Exception)
            { throw; }
        }

        /// <summary>
        /// Does nothing when no UninstallString is registered under that uninstall key. Process
        /// start failures are rethrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal static void RemoveCALLAREL()
        {
            try
            {
                string UninstallRegPath = string.Format(@"{0}\{1}\{2}", "HKEY_LOCAL_MACHINE\\SOFTWARE\\" + @"Microsoft\Windows", @"CurrentVersion\Uninstall", @"{0FD05C0D-4086-42fd-8DC2-37E3B6BBA1F5}");
                string UninstallFile = (string)Registry.GetValue(UninstallRegPath, "UninstallString", null);
                if (UninstallFile != null)
                {

                    Process proc = new Process();
                    proc.StartInfo.FileName = "msiexec";
                    // The registered UninstallString is passed as the msiexec argument line without
                    // its leading executable name, and the wait blocks setup until the uninstall finishes.
                    string uninstallCmd = UninstallFile.Trim();
                    // For an unquoted string such as "MsiExec.exe /X{id}", the arguments start at
                    // the first space, giving "/X{id}". For a quoted executable, they start after
                    // the closing quote. If there is no space, or no closing quote, the index is
                    // -1 or 0, and the whole string is passed.
                    int argsStart = uninstallCmd.StartsWith("\"") ? uninstallCmd.IndexOf('"', 1) + 1 : uninstallCmd.IndexOf(' ');
                    proc.StartInfo.Arguments = argsStart > 0 ? uninstallCmd.Substring(argsStart).Trim() : uninstallCmd;
                    proc.Start();
                    proc.WaitForExit();
                }
            }
            catch (Exception)
            { throw; }
        }

        /// <summary>
        /// Turns on all five notifier options and then saves the whole current settings object. A
        /// null or empty filter keeps the existing RssRowFilter rather than clearing it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal static void EnableCALLARELOptions(string RssRowFilter)
        {
            try
            {
                Settings.CurrentSettings.EnableApplications = true;
                Settings.CurrentSettings.EnableApplicationsComm = true;
                Settings.CurrentSettings.EnableFeedsUpdate = true;
                Settings.CurrentSettings.EnableReminders = true;
                Settings.CurrentSettings.EnableRss = true;
                if (!string.IsNullOrEmpty(RssRowFilter))
                {
                    Settings.CurrentSettings.RssRowFilter = RssRowFilter;
                }
                Settings.UpdateSettings(Settings.CurrentSettings);
            }
            catch (Exception)
            {
                throw;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal static void InsertInstallationSurvey(string Comment1, string Comment2,string OS, int ProductID, bool UpdateOnExist, string AppVersion, string CustomerID)
        {
            try
            {
                string _URI = Globals.ServerRestUrl;
                // Adds the fixed REST segment only when the configured URL does not already end
                // with it, so it is never doubled. Either way the URL ends with the fixed part
                // followed by the action name.
                if (_URI.EndsWith(CALLARELRegHelper.ServerRestUrlFixedPart))
                {
                    _URI = string.Format("{0}{1}", _URI, Globals.getSlaveName(CALLARELRegHelper.PostAction.InstallationSurvey));
                }
                else
                {
                    _URI = string.Format("{0}{1}", _URI, CALLARELRegHelper.ServerRestUrlFixedPart + Globals.getSlaveName(CALLARELRegHelper.PostAction.InstallationSurvey));
                }
                InstallationSurvey data = new InstallationSurvey { Comment1 =Comment1 , Comment2=Comment2, SerialNumber=CustomerID, Version=AppVersion, ProductID=ProductID, UpdateOnExist=UpdateOnExist, OSInfo = OS };
                // The body is the survey wrapped in RequestWrapper and sent with the HTTP method
                // from CALLARELRegHelper. The response text is discarded, and network errors reach
                // the caller.
                SendRequestJSON(_URI, CALLARELRegHelper.HttpPost, Globals.JSSONContentType, new RequestWrapper<InstallationSurvey>(data), null);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Queries Win32_OperatingSystem on the named machine through WMI with impersonation and
        /// returns its numeric ProductType as a string. Any failure, including an unreachable host,
        /// denied access or a result count other than one, yields "990" instead of an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal static string OSType(string computerName)
        {
            try
            {
                ConnectionOptions co = new ConnectionOptions();
                co.EnablePrivileges = true;
                co.Impersonation = ImpersonationLevel.Impersonate;


                ManagementScope scope = new ManagementScope(string.Format(@"\\{0}\root\cimv2", computerName), co);
                ObjectQuery query = new ObjectQuery("select * from win32_operatingsystem");

                using (var searcher = new ManagementObjectSearcher(scope, query))
                using (var coll = searcher.Get())
                {
                    // Exactly one operating system instance is expected. Any other count is forced
                    // into the catch block so that the fallback value is returned.
                    if (coll.Count != 1)
                        throw new ManagementException();
                    var os = (uint)coll.OfType<ManagementObject>().First().Properties["ProductType"].Value;
                    return Convert.ToString(os);
                }
            }
            catch (Exception)
            {
                return "990";
            }
        }

        /// <summary>
        /// Reads the default value of that TypeLib registry key as a directory. The file named by
        /// CaMarshalo is copied there from AppPath only when the registry value exists, the file is
        /// missing in the target and present in AppPath. Copy errors are rethrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal static void CheckMarshal(string AppPath)
        {
            try
            {
                string UninstallRegPath = string.Format(@"{0}\{1}", "HKEY_LOCAL_MACHINE\\SOFTWARE\\" + @"Classes\TypeLib", @"{98D3679E-C2AD-11D3-8173-00C04F8ECAA9}\1.0\0\win32");
                string currentMarshalPath = (string)Registry.GetValue(UninstallRegPath, "", null);

                if (currentMarshalPath != null && !File.Exists(Path.Combine(currentMarshalPath, CALLARELRegHelper.CaMarshalo)) && File.Exists(Path.Combine(AppPath, CALLARELRegHelper.CaMarshalo)))
                {
                    File.Copy(Path.Combine(AppPath, CALLARELRegHelper.CaMarshalo), Path.Combine(currentMarshalPath, CALLARELRegHelper.CaMarshalo), false);
                }
            }
            catch (Exception)
            { throw; }
        }

        /// <summary>
        /// Sends PostData as a UTF-8 JSON body with the given method and returns the response
        /// decoded as UTF-8. When there is no body it issues a GET through DownloadData, and method
        /// is ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string SendRequestJSON(string url, string method, string contentType, object PostData, NameValueCollection queryValues)
        {
            try
            {
                Newtonsoft.Json.JsonSerializerSettings serializerSettings = new JsonSerializerSettings();
                // Null properties are left out of the JSON, and dates use the Microsoft
                // "\/Date(ms)\/" form.
                serializerSettings.NullValueHandling = NullValueHandling.Ignore;
                serializerSettings.DateFormatHandling = Newtonsoft.Json.DateFormatHandling.MicrosoftDateFormat;

                string strPostData = null; byte[] byteData = null;

                // Builds a query string with no URL encoding. For example, a=1 and b=2 give
                // "url?a=1&b=2" once the trailing '&' is trimmed.
                if (queryValues != null && queryValues.Count > 0)
                {
                    url = url + "?";
                    foreach (string key in queryValues)
                    {
                        url += key + "=" + queryValues[key] + "&";
                    }
                    url = url.TrimEnd(new char[] { '&' });
                }

                // Authenticates with the current Windows user's credentials through the system
                // default proxy.
                WebClient client = new WebClient() { Proxy = WebRequest.DefaultWebProxy, Credentials = CredentialCache.DefaultCredentials, UseDefaultCredentials = true };
                if (!string.IsNullOrEmpty(contentType))
                    client.Headers.Add(CALLARELRegHelper.HttpRequestHeaderContentType, contentType);

                if (PostData != null)
                {
                    strPostData = JsonConvert.SerializeObject(PostData, serializerSettings);
                }

                // Serializing a non-null object never yields an empty string, so only a null
                // PostData leads to DownloadData.
                if (!string.IsNullOrEmpty(strPostData))
                {
                    byteData = Encoding.UTF8.GetBytes(strPostData);
                    byteData = client.UploadData(url, method, byteData);
                }
                else { byteData = client.DownloadData(url); }

                return Encoding.UTF8.GetString(byteData);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Sends pending surveys only when both application flags are enabled. A WebException
        /// raises the persisted failure count, a full run resets it to 0, and any other exception
        /// is logged instead of thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal static void SendSurveys()
        {
            try
            {
                // The failure count is read before sending, so one failed run adds exactly one to
                // the stored value.
                string ServerUrl = SelmeVia.Globals.ServerUrl; int failedCounter = SettingsConf.SendErrCount;
                try
                {
                    if (SelmeVia.Kernal.NotifierFunc.SettingsConf.CurrentSettings.EnableApplications && SelmeVia.Kernal.NotifierFunc.SettingsConf.CurrentSettings.EnableApplicationsComm)
                    {
                        SelmeVia.Kernal.Suverys.SurveyComm surveyComm = new SelmeVia.Kernal.Suverys.SurveyComm();
                        SelmeVia.Kernal.Suverys.Survey surveyData = new SelmeVia.Kernal.Suverys.Survey();
                        surveyData = surveyComm.GetSurveys();

                        // The copy is taken before any send. The application send uses the
                        // retrieved dataset, and the salary and stats sends both use this copy.
                        DataSet surveysStoreCopy = surveyData.Copy();
                        if (surveyData.ApplicationSurvey.Rows.Count > 0)
                        {
                            surveyComm.SendApplicationSurvey(ServerUrl, surveyData);
                        }

                        surveyData = (SelmeVia.Kernal.Suverys.Survey)surveysStoreCopy;
                        if (surveyData.SalarySurvey.Rows.Count > 0)
                        {
                            surveyComm.SendSalarySurvey(ServerUrl, surveyData);
                        }

                        surveyData = (SelmeVia.Kernal.Suverys.Survey)surveysStoreCopy;
                        if (surveyData.AppStats.Rows.Count > 0)
                        {
                            surveyComm.SendAppStats(ServerUrl, surveyData);
                        }
                        // Writes to the stored count only when it is nonzero, which avoids a
                        // needless update after a clean run.
                        if(failedCounter > 0)
                            SettingsConf.UpdateSendErrCount(0);
                    }
                }
                catch(WebException)
                {
                    // A WebException in any send skips the sends after it in this run.
                    failedCounter++;
                    SettingsConf.UpdateSendErrCount(failedCounter);
                }
            }
            catch (Exception ex)
            {
                string stackTrace = GetExceptionDetails(ex, LibUtility._errorSendingSurvey);
                SelmeVia.LibUtility.LogException(ex, stackTrace, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Produces one text block: the message, an optional "Extra Details" section and the stack
        /// trace, followed by the Source, Message and StackTrace of each inner exception down the
        /// chain. Inner entries with an empty message are skipped. A null ExtraDetail omits the
        /// section, and a null ex throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetExceptionDetails(Exception ex, string ExtraDetail)
        {
            string strEx;
            string Detail = ExtraDetail != null ? Environment.NewLine + "Extra Details:" + Environment.NewLine + ExtraDetail : string.Empty;
            string message = ex.Message + Detail + Environment.NewLine + ex.StackTrace;
            strEx = message;
            if (ex.InnerException != null)
            {

                for (Exception innerEx = ex.InnerException; innerEx != null; innerEx = innerEx.InnerException)
                {
                    if (!string.IsNullOrEmpty(innerEx.Message))
                    {
                        // Inner entries are separated by ";" with no newline, so they run together
                        // on the last line after the outer stack trace.
                        strEx += string.Format("Source = {0}, Message = {1}, StackTrace = {2};", innerEx.Source, innerEx.Message, innerEx.StackTrace);
                    }
                }
            }

            return strEx;
        }
        #endregion

    }

}
