/*
 * Reads and writes records of a per-company Btrieve general-parameters file as GenericParmsT
 * objects, keyed by a 16-character parameter code, a one-letter link type and a 15-character
 * account. The constructor points the shared Btrieve object at the given company folder, and every
 * other method works through that object. GetGenParms scans records, either all of them or only
 * the LAST_EDIT records of one link type changed after a sync time. SetLastUpdate stores such a
 * LAST_EDIT record, with its change time held as yyyyMMddHHmmss text that ConvertToDate parses
 * back. Dispose releases the Btrieve object and forces a garbage collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Sage.PartnerAccounting.Data.Parameters;

namespace Sage.PartnerAccounting.Modules
{
    public class Parameters: IDisposable
    {
        /// <summary>
        /// Each Parameters instance holds its own Btrieve object, pointed at its own
        /// company path.
        /// </summary>
        private BTCALL_VerX.GenParmT _genParm = null;

        private string dbPath = string.Empty;

        /// <summary>
        /// Stamped into PastelVersion as "API " plus this assembly's four-part version whenever
        /// SetLastUpdate writes a record.
        /// </summary>
        private string assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

        public BTCALL_VerX.GenParmT btGenParm
        {
            get { return _genParm; }
            set { _genParm = value; }
        }

        /// <summary>
        /// Only the file-name part of the Btrieve object's default FileName is kept and combined
        /// with CompanyPath, so each instance reads the file in its own company folder.
        /// </summary>
        public Parameters(string CompanyPath)
        {
            //create Btrieve object
            _genParm = new BTCALL_VerX.GenParmT();

            //assign the passed path
            dbPath = CompanyPath;
            
            //assign the path to the Btrieve Genparm File
            _genParm.FileName = Path.Combine(CompanyPath, Path.GetFileName(_genParm.FileName));
        }
        
        /// <summary>
        /// Exceptions from releasing the Btrieve object are swallowed, and GC.Collect runs in the
        /// finally block whether or not the release succeeded.
        /// </summary>
        public void Dispose()
        {
            try
            {
                ModuleHelper.DisposeOfBtObs(_genParm);
            }
            catch (Exception)
            {
                //dispose silent as no recourse
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Gives the one-letter code used in keys and in LinkType. ltUnspecified and its enum
        /// aliases hit the default branch and give an empty string, so nothing is placed between
        /// the parameter code and the account.
        /// </summary>
        private static string LinkTypeChar(enmLinkTypes linkType)
        {
            string typeChar = string.Empty;
            switch (linkType)
            {
                case enmLinkTypes.ltCustomers:
                    typeChar = "D";
                    break;
                case enmLinkTypes.ltSuppliers:
                    typeChar = "C";
                    break;
                case enmLinkTypes.ltGeneralLedger:
                    typeChar = "G";
                    break;
                case enmLinkTypes.ltInventory:
                    typeChar = "I";
                    break;
                default:
                    break;
            }
            return typeChar;
        }

        /// <summary>
        /// The LAST_EDIT filter applies only when both linkType and lastSyncDate are given; with
        /// either missing, every record is returned in ParmCode_LinkType_Account key order.
        /// </summary>
        public List<GenericParmsT> GetGenParms(enmLinkTypes? linkType = null, DateTime? lastSyncDate=null)
        {

            bool openedBtrieve = false;
            string afterDateString = "";
            string linkTypeString = string.Empty;

            //convert the date
            if (lastSyncDate.HasValue)
            {    
                DateTime newDt = lastSyncDate.Value;
                // One second is added because stored times have second precision, so the search
                // starts strictly after the last sync: 12:30:59 becomes 12:31:00.
                newDt = newDt.AddSeconds(1);
                afterDateString = newDt.ToString("yyyyMMddHHmmss");
            }
            else
            {
                afterDateString = string.Empty;
            }
            
            //convert the linkType
            if (linkType != null)
                linkTypeString = LinkTypeChar(linkType.Value);


            bool limitedSearch = false;

            List<GenericParmsT> parms = new List<GenericParmsT>();
            // openedBtrieve records whether this call opened the file, so the file is closed at
            // the end only in that case.
            openedBtrieve = ModuleHelper.OpenBtrieveFile(_genParm);

            _genParm.set_KeyNumber(BTCALL_VerX.GenParmT_Keys.ParmCode_LinkType_Account);

            // Positions on the first record for the unfiltered scan; the filtered branch below
            // repositions the cursor with GET_NEAREST.
            _genParm.MoveFirst();

            if (linkTypeString != string.Empty && afterDateString != string.Empty)
            {
                _genParm.set_KeyNumber(BTCALL_VerX.GenParmT_Keys.ParmCode_LinkType_CharCol_Account);
                // With link type "D", the search string is "LAST_EDIT" padded to 16 characters,
                // then "D", then 14 timestamp digits. The CharCol key orders these records by the
                // stored timestamp, so GET_NEAREST lands on the earliest record at or after that
                // time.
                string shortSearchString = "LAST_EDIT".PadRight(16, ' ') + linkTypeString + afterDateString;
                if (_genParm.GET_NEAREST(ref shortSearchString) == 0)
                {
                    _genParm.FROMFILE(); //otherwise data fields are not properly filled.
                    // The nearest record may belong to another code or link type, or may be older.
                    // If any of the three checks fails, limitedSearch is set and the loop below
                    // adds nothing.
                    string charColumn = _genParm.get_Field(BTCALL_VerX.GenParmT_Fields.GPCharColumn);

                    //check if we are on target and within time
                    if (!(_genParm.get_Field(BTCALL_VerX.GenParmT_Fields.GPParmCode) == "LAST_EDIT" &&
                        _genParm.get_Field(BTCALL_VerX.GenParmT_Fields.GPLinkType) == linkTypeString &&
                        charColumn.CompareTo(afterDateString) >= 0))
                    {
                        //off target or not within time
                        limitedSearch = true;
                    }
                }
            }

            // Each pass stores the current record and then advances. In filtered mode the scan
            // stops as soon as the next record leaves the LAST_EDIT group for this link type; no
            // date check is needed there, because later records in the group sort after the
            // starting timestamp.
            while (_genParm.STATUS_ == 0 && !limitedSearch)
            {
                GenericParmsT param = new GenericParmsT();
            
                // Fields are copied by property position, as AssignBtrieveToClass explains.
                AssignBtrieveToClass(_genParm, param);
                parms.Add(param);
             
                _genParm.MoveNext();

                if (linkTypeString != string.Empty && afterDateString != string.Empty)
                {
                    if (_genParm.get_Field(BTCALL_VerX.GenParmT_Fields.GPParmCode) != "LAST_EDIT" ||
                        (_genParm.get_Field(BTCALL_VerX.GenParmT_Fields.GPLinkType) != linkTypeString)
                       )
                    {
                        limitedSearch = true;
                    }
                }
            }

            //close the file
            if (openedBtrieve)
                _genParm.CLOSE_();
            return parms;
        }

        /// <summary>
        /// The key is the code padded to 16, the link letter, and the account padded to 15.
        /// "LAST_EDIT", ltCustomers and "A1" give 16 + 1 + 15 = 32 characters, which are looked up
        /// on key 0.
        /// </summary>
        public GenericParmsT GetGenParmRecord(string parmCode, enmLinkTypes linkType = enmLinkTypes.ltUnspecified, string account = "")
        {
            //create the key
            string key = parmCode.PadRight(16, ' ') + LinkTypeChar(linkType) + account.PadRight(15, ' ');
            return ModuleHelper.GetObject<GenericParmsT>(_genParm, 0, key);
        }

        public GenericParmsT GetLastEditRecord(enmLinkTypes linkType, string account)
        {
            GenericParmsT parm = null;
            parm = GetGenParmRecord("LAST_EDIT", linkType, account);
            return parm;
        }

        /// <summary>
        /// Returns the status from Insert or Update. An existing record keeps its CreateDate and
        /// other fields; only ModifyDate, PastelVersion and the timestamp text are refreshed.
        /// </summary>
        public int SetLastUpdate(enmLinkTypes linkType, string account, DateTime timeStamp)
        {
            int returnInt = 0;
            
            //try to get the last record
            GenericParmsT parm = GetGenParmRecord("LAST_EDIT", linkType, account);
            // A null result is taken to mean no record exists yet, so a full record is built and
            // inserted.
            if (parm == null)
            { 
                parm = new GenericParmsT();
                    
                //populate fields
                parm.ParmCode = "LAST_EDIT";
                parm.PastelVersion = "API " + assemblyVersion;
                parm.LinkType = LinkTypeChar(linkType);
                parm.LinkAccount = account;
                parm.CreateDate = DateTime.Today;
                parm.ModifyDate = timeStamp;
                parm.ColumnType = "C";
                parm.Description = "";
                parm.DateColumn = new DateTime(100,1,1);
                // The char column uses the same yyyyMMddHHmmss form that GetGenParms compares
                // against in its filtered search.
                parm.CharColumn = timeStamp.ToString("yyyyMMddHHmmss");
                returnInt = Insert(parm);

            }
            else
            {
                //update modify date
                parm.ModifyDate = timeStamp;
                parm.PastelVersion = "API "+ assemblyVersion;
                parm.CharColumn = timeStamp.ToString("yyyyMMddHHmmss");
                returnInt = Update(parm);
            }
            
            return returnInt;
        }

        public void OpenFiles()
        {
            // The single Btrieve object is wrapped in an array for the ModuleHelper batch open and
            // close helpers.
            object [] objs = {_genParm};
            ModuleHelper.OpenBtrieveFiles(objs);
        }
        public void CloseFiles()
        {
            object[] objs = { _genParm};
            ModuleHelper.CloseBtrieveFiles(objs);
        }

        public int Insert(GenericParmsT genParm)
        {
            int returnInt = ModuleHelper.Insert(genParm, _genParm, null, enmLinkTypes.ltUnspecified, "");
            return returnInt;
        }

        public int Update(GenericParmsT genParm)
        {
            // The key is rebuilt from the record's own code, link letter and account, so these
            // must still match the stored record for Update to find it.
            string key = genParm.ParmCode.PadRight(16, ' ') + genParm.LinkType + genParm.LinkAccount.PadRight(15, ' ');
            return ModuleHelper.Update(genParm, _genParm, 0, key, null, enmLinkTypes.ltUnspecified, "");
        }

        /// <summary>
        /// Expects at least 14 characters in yyyyMMddHHmmss form. A shorter string makes Substring
        /// throw. A part that is not a number parses as 0, and an invalid month or day then makes
        /// the DateTime constructor throw. In either case the exception is caught and the initial
        /// fallback value is returned.
        /// </summary>
        public DateTime ConvertToDate(string lastUpdateString)
        {
            //try and convert string to a date
            //assume yyyyMMddHHmmss
            DateTime returnDate = new DateTime(1900,1,1);
            try
            {
                string year = lastUpdateString.Substring(0, 4);
                string month = lastUpdateString.Substring(4, 2);
                string day = lastUpdateString.Substring(6, 2);
                string hour = lastUpdateString.Substring(8, 2);
                string minute = lastUpdateString.Substring(10, 2);
                string second = lastUpdateString.Substring(12, 2);
                
                int iYear = 0;
                int iMonth = 0;
                int iDay = 0;
                int iHour = 0;
                int iMinute = 0;
                int iSecond = 0;

                int.TryParse(year, out iYear);
                int.TryParse(month, out iMonth);
                int.TryParse(day, out iDay);
                int.TryParse(hour, out iHour);
                int.TryParse(minute, out iMinute);
                int.TryParse(second, out iSecond);

                returnDate = new DateTime(iYear, iMonth,iDay ,iHour,iMinute ,iSecond);
            }
            catch
            { }
            return returnDate;
        }

        #region "Helper Methods"
        /// <summary>
        /// Property i, in GetProperties order, receives Btrieve field i + 1. The result is correct
        /// only while the property order of GenericParmsT matches the numbering of GenParmT_Fields.
        /// </summary>
        private static void AssignBtrieveToClass(BTCALL_VerX.GenParmT genParm, GenericParmsT gp)
        {
            Type classType = gp.GetType();
            int i = 0;
            foreach (PropertyInfo pinfo in classType.GetProperties())
            {
                pinfo.SetValue(gp, genParm.get_Field((BTCALL_VerX.GenParmT_Fields)(i + 1)), null);
                i +=1; 
            }
        
        }

        /// <summary>
        /// Mirrors AssignBtrieveToClass: property i, in GetProperties order, is written to Btrieve
        /// field i + 1.
        /// </summary>
        private static void AssignClassToBtrieveColumn(GenericParmsT genParm, BTCALL_VerX.GenParmT BtGenParm)
        {
            Type classType = genParm.GetType();
            int i = 0;
            
            foreach (PropertyInfo pinfo in classType.GetProperties())
            {

                object pval = pinfo.GetValue(genParm, null);
                BtGenParm.set_Field((BTCALL_VerX.GenParmT_Fields)(i + 1), 0, 0, pval);
                i += 1; 
            }
        }

        #endregion
        /// <summary>
        /// To, UserDefinedParm and glrFixed share the value of ltUnspecified, so LinkTypeChar also
        /// returns an empty string for them.
        /// </summary>
        public enum enmLinkTypes
        {
            ltUnspecified,
            ltCustomers,
            ltSuppliers,
            ltGeneralLedger,
            ltInventory,
            To = ltUnspecified,
            UserDefinedParm = ltUnspecified,
            glrFixed = ltUnspecified
        }
    }
}
