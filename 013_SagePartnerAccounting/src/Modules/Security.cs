/*
 * Provides user lookup, backup and GDPR permission services for one company data folder, using
 * Btrieve record objects from BTCALL_VerX. The constructor points three static record objects at
 * the company folder: users, general parameters and GDPR permissions. Because those fields are
 * static, every instance shares them, and the newest constructor call decides their paths. Most
 * readers open a file, walk it by a key while STATUS_ is OK, and close it only if their open call
 * returned true. Backup checks for logged-in users through GetActiveUserList, locks users, names
 * the archive with MakeBackupFileName and zips the folder. In its finally block it unlocks users
 * it locked and restores the working directory.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;
using System.Data.OleDb;
using System.Runtime.Remoting.Messaging;

using System.IO.Compression;
using BTCALL_VerX;
using Microsoft.Win32;
using Sage.PartnerAccounting.Data.Security;

namespace Sage.PartnerAccounting.Modules
{
    /// <summary>
    /// Implements IPastelModule, so callers can look up users through GetSearchObject and
    /// GetSearchSummaryTable, and IDisposable, to release the shared record objects.
    /// </summary>
    public class Security: IPastelModule, IDisposable
    {
        /// <summary>
        /// Shared by all instances and replaced by each constructor call, so two live instances for
        /// different companies both read the last company's user file.
        /// </summary>
        private static UserT _user = null;
        private static GenParmT _genParm = null;
        private static GdprT _gdpr = null;
        /// <summary>
        /// CompanyPath is kept in dbPath, from which Backup, MakeBackupFileName and
        /// GetGDPRDeletedAccounts build their own paths.
        /// </summary>
        public Security(string CompanyPath)
        {
           dbPath = CompanyPath;
           _user = new UserT();
           _genParm = new GenParmT();
            _gdpr = new GdprT();
            // Only the file-name part of each default FileName is kept and joined to CompanyPath,
            // so a default of dir\name becomes CompanyPath\name. ConvertData is set on the user
            // file alone.
            _user.FileName = Path.Combine(CompanyPath , Path.GetFileName(_user.FileName));
            _user.ConvertData = true;
            _genParm.FileName = Path.Combine(CompanyPath, Path.GetFileName(_genParm.FileName));
            _gdpr.FileName = Path.Combine(CompanyPath,Path.GetFileName(_gdpr.FileName));
        }

        public event ErrorEventHandler BackupError;


        protected virtual void OnBackupError(ErrorEventArgs e)
        {
            if (BackupError != null)
            {
                BackupError(this, e);
            }
        }

        /// <summary>
        /// Hands _user and _genParm to ModuleHelper for disposal, ignores any exception from that,
        /// and forces a full garbage collection either way.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Dispose of the Btrieve Files
                ModuleHelper.DisposeOfBtObs(_user, _genParm);
             
            }
            catch
            {
            }
            finally
            {
                GC.Collect();
            }
        }

        public string dbPath { get; set; }


        /// <summary>
        /// Opens the user and general-parameter files together; LoggedInUserCount and
        /// GetActiveUserList bracket their walks with this method and CloseFiles.
        /// </summary>
        public void OpenFiles()
        {
           ModuleHelper.OpenBtrieveFiles(_user , _genParm);
        }

        public void CloseFiles()
        {
            ModuleHelper.CloseBtrieveFiles(_user, _genParm);
        }


        /// <summary>
        /// Looks up one user on key UserId. It returns null when the file is not open or no record
        /// matches the key exactly.
        /// </summary>
        public UserSummaryT GetUserSummary(int Id)
        {
            object [] btrieveFiles = { _user };
            bool filesOpen = ModuleHelper.OpenBtrieveFiles(btrieveFiles);
            UserSummaryT oResult = null;


            // Set the key
            _user.KeyNumber = UserT_Keys.UserId;

            if (_user.IsOpen)
            {
                // MKI turns the integer Id into the key string for the exact-match read.
                string key = Id.MKI();
                if (_user.GET_EQUAL(key) == (int) enmGBErrorNumber.OK)
                {
                    // Get the tables details
                    _user.FROMFILE();
                    oResult = new UserSummaryT
                    {
                        Id = _user.get_Field(UserT_Fields.USRID),
                        Description = _user.get_Field(UserT_Fields.UDesc)
                    };
                }
            }

            // The file is closed only when the open call returned true.
            if (filesOpen) ModuleHelper.CloseBtrieveFiles(btrieveFiles);
            return oResult;
        }

      /// <summary>
      /// Only Id is used; secondaryCode and period are ignored. Id must be convertible by
      /// Convert.ToInt32, or that call throws.
      /// </summary>
      public object GetSearchObject(object Id, string secondaryCode, int period)
      {
        return GetUserSummary(Convert.ToInt32(Id));
      }

      public DataTable GetSearchSummaryTable()
      {
        return GetUserSummaryTable();
      }

        /// <summary>
        /// Tests lock slots 0 through 99 on the user file and counts each slot that IsLocked
        /// reports as locked.
        /// </summary>
        public int LoggedInUserCount()
        {
            int count = 0;  OpenFiles();
            for (short cnt = 0; cnt < 100; cnt++)
               {
                if (_user.IsLocked(cnt)) count++;
            }
            CloseFiles();
            return count;
        }


        /// <summary>
        /// Walks the whole user file on key index 1, from the first record until STATUS_ stops
        /// being OK. With checkLoginStatus false, every entry gets NoStatus and no lock test is
        /// made.
        /// </summary>
        public List<UserSummaryT> GetActiveUserList( bool checkLoginStatus)
        {
            var returnList = new List<UserSummaryT>();
            OpenFiles();
            _user.Set_KeyNumberIndex(1);
            _user.MoveFirst();
            short id;
            while (_user.STATUS_ == (int) enmGBErrorNumber.OK)
            {
                id = (short) _user.get_Field(UserT_Fields.USRID);
                string status = _user.get_Field(UserT_Fields.password);
                string descr = _user.get_Field(UserT_Fields.UDesc);
                // A record is kept only when its description is not empty, the first character of
                // its password field is not the character with code 1, and its id is below 100.
                if (descr != string.Empty && Convert.ToChar(status.Left(1)) != 1 && id < 100)
                {
                    var user = new UserSummaryT {Id = id, Description = descr};
                    if (checkLoginStatus)
                    {
                        // Backup filters this list for IsLocked to find users who are still logged
                        // in.
                        user.LoginStatus = _user.IsLocked(id) ? (int) LoginStatus.IsLocked : (int) LoginStatus.IsOpen;
                    }
                    else
                    {
                        user.LoginStatus = (int) LoginStatus.NoStatus;
                    }
                    returnList.Add(user);
                }

                _user.MoveNext();
            }

            CloseFiles();
            return returnList;
        }

        /// <summary>
        /// Builds a DataTable with the columns of UserSummaryT and one row per user record, read on
        /// key UserId from the first record. It backs GetSearchSummaryTable.
        /// </summary>
        public DataTable GetUserSummaryTable()
        {
            object [] btrieveFiles = {_user };
            var resultsTable =
                new System.Data.DataTable().FromClass<UserSummaryT>();

            // set the table name
            resultsTable.TableName = "UserSummary";
            bool filesOpen = ModuleHelper.OpenBtrieveFiles(btrieveFiles);

            // Set the key   
            _user.KeyNumber = UserT_Keys.UserId;
            _user.MoveFirst();

            while (_user.STATUS_ == (int)enmGBErrorNumber.OK)
            {
                DataRow dataRow = resultsTable.NewRow();


                // Any failure while reading or storing either field is rethrown as a plain
                // Exception with a fixed message, in place of the exception that was caught.
                try
                {
                    dataRow["Id"] = _user.get_Field(UserT_Fields.USRID);
                    dataRow["Description"] = _user.get_Field(UserT_Fields.UDesc);
                }
                catch
                {
                    throw new Exception("Error in Field Translation: AccountUser");
                }

                resultsTable.Rows.Add(dataRow);
                try
                {
                    _user.MoveNext();
                }
                catch
                {
                    throw new Exception("Error during _user.MoveNext");
                }
               
            }

            if (filesOpen) ModuleHelper.CloseBtrieveFiles(btrieveFiles);
           
            return resultsTable;
        }

        /// <summary>
        /// Passes hash by ref to the record object's BackupPassword and returns its result. The
        /// general-parameter file is closed again only if this method opened it.
        /// </summary>
        public string GetBackupPassword(string hash)
        {
            string result;
            bool openedFile = ModuleHelper.OpenBtrieveFile(_genParm);
            result = _genParm.BackupPassword(ref hash);
            if (openedFile)
            {
                ModuleHelper.CloseBtrieveFile(_genParm);
            }
            return result;
        }

        /// <summary>
        /// Builds the name as folder(yyyyMMdd_HHmm_FYyear_Vmajor.minor.revision).zip from the
        /// general-parameter record. It uses its own GParmT object, not the shared fields, and
        /// returns an empty string when that file is not open.
        /// </summary>
        public string MakeBackupFileName()
        {
            string result=string.Empty;

            GParmT _gParm = new GParmT();
            _gParm.ConvertData = true;
            _gParm.FileName = Path.Combine(dbPath, Path.GetFileName(_gParm.FileName));
            bool openedFile=ModuleHelper.OpenBtrieveFile(_gParm);

            if (_gParm.IsOpen)
            {
                _gParm.MoveFirst();
                int numPeriods = _gParm.get_Field(GParmT_Fields.NumberPeriods_01);
                // With 12 periods, the end date of period 12 gives the financial year; any other
                // period count uses period 13.
                DateTime dt = (numPeriods == 12) ? _gParm.get_Field(GParmT_Fields.PerEDateThis_12) : _gParm.get_Field(GParmT_Fields.PerEDateThis_13);
                int year = dt.Year;
                // name is the last folder of the parameter file's path, which after the join is
                // the company folder.
                string name = new DirectoryInfo(Path.GetDirectoryName(_gParm.FileName)).Name;
                short ver = _gParm.get_Field(GParmT_Fields.VERSION);
                string verString = ver.ToString();

                // VERSION must have at least four digits. A value of 1873 gives "18", "7" and "3",
                // so the suffix is "_V18.7.3"; three or fewer digits make Substring throw.
                string majorVer = verString.Left(2);
                string minor = verString.Substring(2, 1);
                string revision = verString.Substring(3, 1);

                string date = DateTime.Now.ToString("yyyyMMdd_HHmm");
                string fy = "_FY" + year.ToString();
                string ver2 = "_V" + majorVer + "." + minor + "." + revision;

                result = name + "(" + date + fy + ver2 + ").zip";
            }
            if (openedFile)
            {
                ModuleHelper.CloseBtrieveFile(_gParm);
            }

            return result;
        }

        /// <summary>
        /// Opens the user file and leaves it open after LockAll, so UnlockAllUsers, which tests
        /// IsOpen, can reach it later.
        /// </summary>
        public void LockAllUsers()
        {
            bool openedFile = ModuleHelper.OpenBtrieveFile(_user);
            if (_user.IsOpen)
            {
                _user.LockAll();
            }
        }

        /// <summary>
        /// Does nothing unless the shared user file is still open, so it depends on an earlier
        /// LockAllUsers having left it open.
        /// </summary>
        public void UnlockAllUsers()
        {
            if (_user.IsOpen)
            {
                _user.UnlockAll();
            }
        }

        /// <summary>
        /// Zips the company folder into outputFolder and returns the archive path. It throws if
        /// either folder is missing, if any user is logged in, or if the archive exists and
        /// overwrite is false.
        /// </summary>
        public string Backup(string outputFolder, bool overwrite)
        {

            string dir = Directory.GetCurrentDirectory();
            string message = string.Empty;
            string fileName = string.Empty;
            string tempFolderName = string.Empty;
            bool filesLocked = false;


            if (!Directory.Exists(dbPath))
            {
                throw (new Exception("The data folder " + dbPath + " does not exist."));
            }
            if (!Directory.Exists(outputFolder))
            {
                throw (new Exception("The output folder " + outputFolder + " does not exist."));
            }

            try
            {

                // Entries are added by bare file name, so the working directory must be the data
                // folder. The original directory is saved in dir and restored in finally.
                Directory.SetCurrentDirectory(dbPath);

                // Users are listed with lock checking on, and only those reported IsLocked stop
                // the backup. Their descriptions go into the message, one per line.
                List<UserSummaryT> loggedInUsers = GetActiveUserList(true).Where(a => a.LoginStatus==(int)LoginStatus.IsLocked).ToList();
                if (loggedInUsers.Count > 0)
                {
                    message = "The Backup for " + dbPath + " could not be started. The following user(s) were logged in ...\n";
                    foreach (UserSummaryT us in loggedInUsers)
                    {
                        message += us.Description + "\n";
                    }
                    throw new Exception(message);
                }

                //Lock all the files!!!
                LockAllUsers();
                // Set right after locking, so the finally block unlocks only when locking was
                // reached.
                filesLocked = true;


                // MakeBackupFileName opens and closes its own parameter object, so it does not
                // touch the lock held on the user file.
                fileName = Path.Combine(outputFolder, MakeBackupFileName());

                if (File.Exists(fileName))
                {
                    if (!overwrite)
                    {
                        message = "The file " + fileName + " already exists and Overwrite is set to false.";
                        throw (new Exception(message));
                    }
                    else
                    {
                        File.Delete(fileName);
                    }

                }

                // The temp folder sits inside dbPath, but Directory.GetFiles lists only top-level
                // files, so the folder never becomes an archive entry.
                tempFolderName = dbPath + "\\backuptemp";

                // A folder left by an earlier backup is deleted, then the folder is made afresh.
                if (Directory.Exists(tempFolderName))
                {
                    Directory.Delete(tempFolderName, true);
                }
                {
                    Directory.CreateDirectory(tempFolderName);
                }



                using (ZipArchive archive = ZipFile.Open(fileName, ZipArchiveMode.Create))
                {
                    var files = Directory.GetFiles(dbPath);
                    foreach (var file in files)
                    {
                        string extension = Path.GetExtension(file).ToLower();
                        string purefileName = Path.GetFileName(file);
                        // Archives, lock files, temp files and backup.txt are skipped. The tests
                        // use lower-cased names, so "Data.TMP" and "BACKUP.TXT" are skipped too.
                        if (extension != ".zip" && extension != ".loc" && extension != ".tmp" && purefileName.ToLower() != "backup.txt")
                        {
                            try
                            {
                                archive.CreateEntryFromFile(purefileName, purefileName);

                            }
                            catch (Exception ex2)
                            {
                                // Only an exception whose type name is exactly IOException takes
                                // the copy route. Derived types such as FileNotFoundException, and
                                // all other errors, are rethrown.
                                if (ex2.GetType().Name == "IOException")
                                {
                                    CopyToTempAndZip(archive, tempFolderName, purefileName);
                                }
                                else
                                {
                                    throw ex2;
                                }

                            }
                        }

                    }
                }

               


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                // Unlocks only when LockAllUsers was reached. The temp folder is removed and the
                // working directory restored whether the backup succeeded or threw.
                if (filesLocked)
                {
                    UnlockAllUsers();
                }
                
                if (Directory.Exists(tempFolderName))
                {
                    Directory.Delete(tempFolderName, true);
                }
                Directory.SetCurrentDirectory(dir);
            }


            return fileName;
        }

        /// <summary>
        /// Copies the file into the temp folder, first deleting any copy of the same name there. It
        /// adds the copy under the original entry name, so the archive looks the same as after a
        /// direct add. Any failure is rethrown to Backup.
        /// </summary>
        private void CopyToTempAndZip(ZipArchive zip, string tempFolder, string purefileName)
        {
            try
            {
                string tempFileName = tempFolder + "\\" + purefileName;
                if (File.Exists(tempFileName))
                {
                    File.Delete(tempFileName);
                }
                File.Copy(purefileName, tempFileName);
                zip.CreateEntryFromFile(tempFileName, purefileName);

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Lists permission records of one account kind on key index 1, for one permission code, or
        /// for all codes when it is empty. GDPRCustomer maps to "D" and GDPRSupplier to "C". The
        /// file is opened and closed here only if it was not already open.
        /// </summary>
        public List<GDPRPermissionsT> GetGDPRPermissions(enmGDPRType gdprType, string permissionCode = "")
        {

            List<GDPRPermissionsT> returnList = new List<GDPRPermissionsT>();
            bool filesOpened = false;
            if (!_gdpr.IsOpen)
            {
                filesOpened = ModuleHelper.OpenBtrieveFile(_gdpr);
            }
            if (_gdpr.IsOpen)
            {
                _gdpr.Set_KeyNumberIndex(1);

                string sType = gdprType == enmGDPRType.GDPRCustomer ? "D" : "C";

                permissionCode = permissionCode.ToUpper();

                // The key is 32 characters: the letter, six spaces, then the upper-cased code
                // padded to 25. For a customer and "mail", that is D, six spaces, MAIL and 21
                // spaces.
                string key = sType + "      " + permissionCode.PadRight(25,' ');
                _gdpr.GET_NEAREST(key);
                if (_gdpr.STATUS_ == (int)enmGBErrorNumber.OK)
                {
                _gdpr.FROMFILE();
                // The walk stops at the first record with a different gdprDC letter, or when
                // STATUS_ is no longer OK. Each record's code is trimmed and compared with the
                // trimmed, upper-cased argument, so a lower-case record code does not match.
                while (_gdpr.get_Field(GdprT_Fields.gdprDC) == sType && _gdpr.STATUS_ == (int)enmGBErrorNumber.OK)
                {
                    if (_gdpr.get_Field(GdprT_Fields.gdprPermissionCode).Trim()==permissionCode.Trim() || permissionCode == string.Empty)
                    {
                        returnList.Add(new GDPRPermissionsT
                        {
                            Id = _gdpr.get_Field(GdprT_Fields.gdprId),
                            Code = _gdpr.get_Field(GdprT_Fields.gdprCode),
                            DC = _gdpr.get_Field(GdprT_Fields.gdprDC),
                            PermissionCode = _gdpr.get_Field(GdprT_Fields.gdprPermissionCode),
                            TimeStamp = _gdpr.get_Field(GdprT_Fields.gdprTimeStamp),
                            Value = _gdpr.get_Field(GdprT_Fields.gdprValue)
                            
                        });
                    }

                    _gdpr.MoveNext();
                }
                }
            }
            
            if (filesOpened)
            {
                ModuleHelper.CloseBtrieveFile(_gdpr);
            }
            return returnList;

        }

        /// <summary>
        /// Lists every permission record whose timestamp is at or after fromDateTime, walking key
        /// index 2 from the nearest key. The walk ends at the first earlier timestamp or at a
        /// non-OK status.
        /// </summary>
        public List<GDPRPermissionsT> GetGDPRPermissions(DateTime fromDateTime)
        {

            List<GDPRPermissionsT> returnList = new List<GDPRPermissionsT>();
            bool filesOpened = false;
            if (!_gdpr.IsOpen)
            {
                filesOpened = ModuleHelper.OpenBtrieveFile(_gdpr);
            }
            if (_gdpr.IsOpen)
            {
                _gdpr.Set_KeyNumberIndex(2);

                // The key is the timestamp on the 24-hour clock, as the records' keys are.
                string key = fromDateTime.ToString("yyyyMMddHHmmss");
                _gdpr.GET_NEAREST(key);

                if (_gdpr.STATUS_ == (int)enmGBErrorNumber.OK)
                {
                _gdpr.FROMFILE();
                while (_gdpr.get_Field(GdprT_Fields.gdprTimeStamp) >= fromDateTime && _gdpr.STATUS_ == (int)enmGBErrorNumber.OK)
                {
                    returnList.Add(new GDPRPermissionsT
                    {
                        Id = _gdpr.get_Field(GdprT_Fields.gdprId),
                        Code = _gdpr.get_Field(GdprT_Fields.gdprCode),
                        DC = _gdpr.get_Field(GdprT_Fields.gdprDC),
                        PermissionCode = _gdpr.get_Field(GdprT_Fields.gdprPermissionCode),
                        TimeStamp = _gdpr.get_Field(GdprT_Fields.gdprTimeStamp),
                        Value = _gdpr.get_Field(GdprT_Fields.gdprValue)

                    });

                    _gdpr.MoveNext();
                }
                }
            }

            if (filesOpened)
            {
                ModuleHelper.CloseBtrieveFile(_gdpr);
            }
            return returnList;

        }

        /// <summary>
        /// Deletes permission records of one account kind whose value is false and whose permission
        /// code equals GDPRPermissionCode as given, with no trimming or upper-casing. It returns
        /// how many records were deleted.
        /// </summary>
        public int CleanGDPRPermissions(enmGDPRType gdprType, string GDPRPermissionCode)
        {
            int result = 0;
            int status = 0;
            string index = string.Empty;
            string key = string.Empty;
            List<int>deleteList = new List<int>();
            bool filesOpened = false;
            string  dc =  gdprType==enmGDPRType.GDPRCustomer?"D":"C";

            if (!_gdpr.IsOpen)
            {
                filesOpened = ModuleHelper.OpenBtrieveFile(_gdpr);
            }
            if (_gdpr.IsOpen)
            {
                _gdpr.Set_KeyNumberIndex(1);

                // index is empty, so the key is the letter followed by 31 spaces: the lowest key
                // for that letter under the same 1+6+25 layout that GetGDPRPermissions uses.
                key = dc + index.PadRight(6,' ') + index.PadRight(25, ' ');
                status = _gdpr.GET_NEAREST(key);

                if (status == (int)enmGBErrorNumber.OK)
                {
                    

                    _gdpr.FROMFILE();
                    while (status == (int)enmGBErrorNumber.OK && _gdpr.get_Field(GdprT_Fields.gdprDC)==dc)
                    {
                        if (_gdpr.get_Field(GdprT_Fields.gdprPermissionCode) == GDPRPermissionCode)
                        {
                            if (_gdpr.get_Field(GdprT_Fields.gdprValue) == false)
                            {
                                deleteList.Add(_gdpr.get_Field(GdprT_Fields.gdprId));
                            }

                        }

                        _gdpr.MoveNext();
                        status = _gdpr.STATUS_;
                    }
                }

                // Ids are gathered during the scan and deleted in a second pass on key 0. Each id
                // is set in the record buffer and RawKeyValue(0) supplies the key; a record is
                // deleted and counted only if the exact read finds it.
                if (deleteList.Count > 0)
                {
                    _gdpr.Set_KeyNumberIndex(0);
                    foreach (int i in deleteList)
                    {
                        _gdpr.set_Field(GdprT_Fields.gdprId, i);
                        key = _gdpr.RawKeyValue(0);
                        if (_gdpr.GET_EQUAL(key) == (int)enmGBErrorNumber.OK)
                        {
                            _gdpr.FROMFILE();
                            _gdpr.DELETE();
                            result++;
                        }
                    }
                }
            }

            if (filesOpened)
            {
                ModuleHelper.CloseBtrieveFile(_gdpr);
            }
            return result;
        }

        /// <summary>
        /// Writes a string under HKEY_CURRENT_USER\Software\VB and VBA Program
        /// Settings\appName\sectionName, the location the Visual Basic SaveSetting statement uses,
        /// and creates the subkey when it is missing.
        /// </summary>
        public void VBSaveSetting(string appName, string sectionName, string keyName, string setting)
        {
            var rk = Registry.CurrentUser.CreateSubKey(@"Software\VB and VBA Program Settings\" + appName + "\\" + sectionName);
            rk.SetValue(keyName, setting);
            rk.Close();

            return;
        }
        /// <summary>
        /// Opens the same subkey with CreateSubKey, so reading also creates it. A missing value
        /// makes GetValue return null and ToString throw; that is caught, and the method returns an
        /// empty string.
        /// </summary>
        public string VBGetSetting(string appName, string sectionName, string keyName)
        {
            string result = string.Empty;

            var rk = Registry.CurrentUser.CreateSubKey(@"Software\VB and VBA Program Settings\" + appName + "\\" + sectionName);
            try
            {
                result = rk.GetValue(keyName).ToString();
            }
            catch
            {
            }

            return result;

        }


        /// <summary>
        /// Writes any object value under a subkey of HKEY_CURRENT_USER, creating the subkey when it
        /// is missing.
        /// </summary>
        private void SaveRegistry(string subKey, string valueName, object value)
        {
            var rk = Registry.CurrentUser.CreateSubKey(subKey);
            rk.SetValue(valueName, value);
            rk.Close();

            return;
        }


        /// <summary>
        /// Returns null when the subkey does not exist, since OpenSubKey then returns null and the
        /// next call throws into the empty catch. When the subkey exists but the value does not, it
        /// returns the default string.Empty.
        /// </summary>
        private object GetRegistry(string subKey, string valueName)
        {
            object result = null;

            try
            {
                var rk = Registry.CurrentUser.OpenSubKey(subKey);
                result = rk.GetValue(valueName, string.Empty);
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Wherever this type is mapped in this class, GDPRCustomer selects "D" and any other value
        /// selects "C".
        /// </summary>
        public enum enmGDPRType
        {
            GDPRCustomer,
            GDPRSupplier

        }

        /// <summary>
        /// Returns account codes from permission records of one kind, with a matching permission
        /// code or any code when the argument is empty. A code is listed when its record's value is
        /// false or when no account record matches it. The permission file and the debtor or
        /// creditor file are opened and closed together.
        /// </summary>
        public List<string> GetGDPRDeletedAccounts(enmGDPRType gdprType, string GDPRPermissionCode)
        {
            List<string> returnList = new List<string>();
            string index = string.Empty;
            string key = string.Empty;
            int status = 0;
            bool exists = false;
            bool gdprAllow = false;

            // dynamic lets one path drive either DebtorT or CreditorT, so member names are bound
            // at run time and a misspelt one fails only when it is reached.
            dynamic accountDetail;
            string gdpr;
            if (gdprType == enmGDPRType.GDPRCustomer)
            {
                gdpr = "D";
                accountDetail=new DebtorT();

            }
            else
            {
                gdpr = "C";
                accountDetail = new CreditorT();
            }

            accountDetail.FileName = Path.Combine(dbPath, Path.GetFileName(accountDetail.FileName));
            accountDetail.ConvertData = true;

            object[] btrieveFiles = { _gdpr, accountDetail };
            bool filesOpened = ModuleHelper.OpenBtrieveFiles(btrieveFiles);

            if (_gdpr.IsOpen && accountDetail.IsOpen)
            {
                accountDetail.Set_KeyNumberIndex(0);
                _gdpr.Set_KeyNumberIndex(1);

                // The letter plus 31 spaces gives the lowest 32-character key for that letter on
                // key index 1.
                key = gdpr + index.PadRight(31, ' ');
                status = _gdpr.GET_NEAREST(key);

                if (status == (int) enmGBErrorNumber.OK)
                {
                    _gdpr.FROMFILE();
                    while (status == (int) enmGBErrorNumber.OK && _gdpr.get_Field(GdprT_Fields.gdprDC) == gdpr)
                    {
                        exists = false;  gdprAllow = false;
                        if (GDPRPermissionCode == string.Empty)
                        {gdprAllow = true;} 
                        else
                        {
                            gdprAllow = (_gdpr.get_Field(GdprT_Fields.gdprPermissionCode) ==
                                         GDPRPermissionCode);
                        }

                        if (gdprAllow)
                        {
                            index = _gdpr.get_Field(GdprT_Fields.gdprCode);
                            if (_gdpr.get_Field(GdprT_Fields.gdprValue) == false)
                            {
                                exists = true;
                            }
                            else
                            {
                                // A true value still lists the code when an exact read on key 0,
                                // using the code padded to 6, fails. For example, "A1" is looked
                                // up as "A1" plus four spaces.
                                if (accountDetail.GET_EQUAL(index.PadRight(6, ' ')) != (int)enmGBErrorNumber.OK)
                                {
                                    exists = true;
                                }

                            }
                            if (exists)
                            {
                                // A code is added once per qualifying record, so the list can
                                // contain repeats.
                                returnList.Add(index);
                            }

                            
                        }

                        _gdpr.MoveNext();
                        status = _gdpr.STATUS_;
                    }
                }
            }

            // Close Files
            if (filesOpened)
            {
                ModuleHelper.CloseBtrieveFiles(btrieveFiles);
            }
            
            return returnList;
        }
    }

 }
