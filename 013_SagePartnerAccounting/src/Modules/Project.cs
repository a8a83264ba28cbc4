/*
 * Reads project cost codes from a company folder through one JobCodeT object kept for the life of
 * the instance. GetCostCodeList returns every code, and GetCostCode looks up one record by its
 * key. Dispose releases the object.
 */
using System;
using BTCALL_VerX;
using Sage.PartnerAccounting.Data.Projects;
using System.Collections.Generic;
using System.IO;

namespace Sage.PartnerAccounting.Modules
{
    public class Project : IDisposable
    {
        private string _dbPath;
        private JobCodeT _jobCode = new JobCodeT();
        public Project(string dbPath)
        {
            _dbPath = dbPath;
            _jobCode.FileName = Path.Combine(dbPath, Path.GetFileName(_jobCode.FileName));
            _jobCode.ConvertData = true;
        }

        public List<Data.Projects.CostCodesT> GetCostCodeList()
        {            
                return ModuleHelper.GetList<Data.Projects.CostCodesT>(_jobCode);
        }

        public Data.Projects.CostCodesT GetCostCode(string code)
        {
            CostCodesT cost = new CostCodesT();
            bool success = ModuleHelper.OpenBtrieveFile(_jobCode);
            if (_jobCode.GET_EQUAL(code.Trim().PadRight(5, ' ')) == 0)
            {
                _jobCode.FROMFILE();
                ModuleHelper.AssignBtrieveObjectToClass(_jobCode, cost);
            }
            else
            {
                cost = null;
            }
            if (success)
                ModuleHelper.CloseBtrieveFile(_jobCode);
            return cost;
        }

        public void Dispose()
        {
            try
            {
                ModuleHelper.DisposeOfBtObs(_jobCode);
            }
            catch { }
            finally
            {
                GC.Collect();
            }
        }
    }
}
