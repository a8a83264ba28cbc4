/*
 * Reads the bank-feed link records held in one company's data folder and returns them as a list.
 * The constructor points the record object at that folder, GetYodleeLinkList reads it, and Dispose
 * releases it.
 */
using System;
using System.Collections.Generic;
using BTCALL_VerX;
using System.IO;


namespace Sage.PartnerAccounting.Modules
{
    public class BankFeedsDAL : IDisposable
    {
        private string _dbPath;
        private YodleeLinkT _yodleeLink;

        public BankFeedsDAL(string CompanyPath)
        {

            _dbPath = CompanyPath;
            _yodleeLink = new YodleeLinkT();
            // Keeps only the file name from the object's default FileName and joins it to the
            // company folder, so the file is looked up there.
            _yodleeLink.FileName = Path.Combine(_dbPath, Path.GetFileName(_yodleeLink.FileName));
            _yodleeLink.ConvertData = true;

            
        }

        public void Dispose()
        {
            try
            {
                ModuleHelper.DisposeOfBtObs(_yodleeLink);
            }
            catch
            {
            }
            finally
            {
                GC.Collect();
            }
        }

        public List<Data.BankFeeds.YodleeLinkT> GetYodleeLinkList()
        {
            return ModuleHelper.GetList<Data.BankFeeds.YodleeLinkT>(_yodleeLink);
        }

    }
}
