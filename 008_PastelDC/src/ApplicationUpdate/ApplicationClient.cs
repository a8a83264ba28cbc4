/*
 * Wraps calls to a download-communication object and to the Windows Installer in a small client
 * that keeps results and failures in private fields. Each communication method builds a new
 * DownloadCommunication and points it at an XML configuration with an "xmlfile=<path>" connection
 * string. It then makes one call on it. Exceptions are caught rather than thrown: they become
 * errorCode -1 with a message, a null list or an empty string. The getters only expose those
 * fields, so ErrorCode, ErrorMessage and ResponseText mean something only after UpdateApplication
 * or FetchApplication has run.
 */
using System;
using System.Collections.Generic;


namespace ApplicationUpdate
{
    class ApplicationClient
    {       

        #region Class Member Methods

        public int MajorVersion()
        {
            return majorVersion;
        }
        public int MinorVersion()
        {
            return minorVersion;
        }
        public int BuildNumber()
        {
            return buildNumber;
        }
        public int RevisionNumber()
        {
            return revisionNumber;
        }
        public string ApplicationName()
        {
            return applicationName;
        }
        public string ApplicationCode()
        {
            return applicationCode;
        }
        public string InstallerPath()
        {
            return installerPath;
        }
        public string DownloadUrl()
        {
            return downloadUrl;
        }
        public string ResponseText()
        {
            return responseText;
        }
        
        public int ErrorCode()
        {
            return errorCode;
        }
        public string ErrorMessage()
        {
            return errorMessage;
        }

        /// <summary>
        /// Every string argument is trimmed before it is passed on. A null argument therefore
        /// throws at Trim and lands in the catch with errorCode -1. Nothing here resets errorCode,
        /// so after one failure it stays -1 through later successful calls.
        /// </summary>
        public void UpdateApplication(string packagepath, int thisProductID, string thisCustomerID, string thisCustomerCode, string AccessCode, string DefaultDestinationPath, string BackUpPath, bool showmsg = false)
        {
            try
            {
                DownloadComms.DownloadCommunication NetComms = new DownloadComms.DownloadCommunication();
                NetComms.ConnectionString = String.Format("xmlfile={0}", packagepath.Trim());
                NetComms.DataValues = NetComms.UpdateApplication(thisProductID, thisCustomerID.Trim(), thisCustomerCode.Trim(), AccessCode.Trim(), DefaultDestinationPath.Trim(), BackUpPath.Trim(), showmsg);
            }
            catch (Exception ex)
            {
                this.errorCode = -1;
                this.errorMessage = ex.Message;
            }
        }

        public void FetchApplication(string packagepath, int thisProductID, string thisCustomerID)
        {
            try
            {
                DownloadComms.DownloadCommunication NetComms = new DownloadComms.DownloadCommunication();
                NetComms.ConnectionString = String.Format("xmlfile={0}", packagepath.Trim());
                this.responseText = NetComms.GetApplication(thisProductID, thisCustomerID.Trim());
            }
            catch (Exception ex)
            {
                this.errorCode = -1;
                // ErrorMessage keeps at most the first 199 characters, while the XML text below
                // keeps up to 1200. A 1500-character message gives 199 and 1200 characters
                // respectively.
                this.errorMessage = ex.Message.Length > 199 ? ex.Message.Substring(0, 199) : ex.Message;
                // On failure ResponseText is replaced by a package document that carries the
                // message, so a caller reading ResponseText gets the error instead of an earlier
                // response.
                if (ex.Message.Length < 1200)
                {
                    this.responseText = string.Format(@"<package><outputpath>c:\error.txt</outputpath><text>{0}</text></package>", ex.Message.Substring(0, ex.Message.Length));
                }
                else
                {
                    this.responseText = string.Format(@"<package><outputpath>c:\error.txt</outputpath><text>{0}</text></package>", ex.Message.Substring(0, 1200));
                }
                
            }
                
        }
        public List<int> GetApplicationIds(string xmlfilepath)
        {
            try
            {
                DownloadComms.DownloadCommunication NetComms = new DownloadComms.DownloadCommunication();
                NetComms.ConnectionString = String.Format("xmlfile={0}", xmlfilepath.Trim());
                return NetComms.GetApplicationIDs();
            }
            catch (Exception ex)
            {
                // Any exception yields null rather than an empty list, so callers must check for
                // null before iterating.
                return null;
            }
        }

        public string ReadProductProperty(string GUID)
        {
#pragma warning disable CS0168 // The variable 'ex' is declared but never used
            try
#pragma warning restore CS0168 // The variable 'ex' is declared but never used
            {
                // An empty GUID returns an empty string without creating the installer. A null
                // GUID throws here and reaches the catch, which also returns an empty string.
                if (GUID.Length > 0)
                {

                    WindowsInstaller.Installer thisInstaller = null;
                    Type installerType = typeof(WindowsInstaller.Installer);
                    if (installerType != null)
                    {
                        thisInstaller = (WindowsInstaller.Installer)Activator.CreateInstance(installerType);
                    }
                    // Reads the InstalledProductName attribute for the given product code through
                    // the installer object's indexer. Any exception from this lookup ends in the
                    // catch and gives an empty string.
                    return (string)thisInstaller[GUID, "InstalledProductName"];
                }
            }
            catch (Exception ex)
            {
                return "";
            }
            return "";
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Looks up the installed product name like ReadProductProperty, but finds the installer
        /// type by its COM ProgID. It also returns the code without braces through value, e.g.
        /// "{ABC}" gives "ABC". If the ProgID is not registered, the installer stays null and the
        /// indexer throws inside the try, so both results come back empty.
        /// </summary>
        private string ReadProductName(string GUID,out string value)
        {
            WindowsInstaller.Installer thisInstaller = null;
            Type installerType = Type.GetTypeFromProgID("WindowsInstaller.Installer");
            if (installerType != null)
            {
                thisInstaller = (WindowsInstaller.Installer) Activator.CreateInstance(installerType);
            }
            try
            {
                string localpackage =  (string)thisInstaller[GUID, "InstalledProductName"];
                value = GUID.Replace("{", "").Replace("}","");
                    return localpackage;
            }
            catch (Exception ex)
            {
                value = string.Empty;
                return string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// These start at zero or empty. Of them, only errorCode, errorMessage and responseText are
        /// assigned by this class's methods.
        /// </summary>
        int majorVersion = 0;
        int minorVersion = 0;
        int buildNumber = 0;
        int revisionNumber = 0;
        string applicationCode = string.Empty;
        string applicationName = string.Empty;
        string installerPath = string.Empty;
        string downloadUrl = string.Empty;
        int errorCode = 0;
        string errorMessage = string.Empty;
        string responseText = string.Empty;

    }
}
