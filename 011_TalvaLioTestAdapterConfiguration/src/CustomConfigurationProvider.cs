/*
 * Opens the configuration form for a test adapter after two checks. Configure first requires
 * add-on module 11 to be registered, then requires this computer to be the company's sync
 * computer. Only then does it show the form modally, and it returns true only when the form closes
 * with OK.
 */
using System;
using System.Windows.Forms;
using TalvaLio.Framework;
using TalvaLio.Engine.Configuration;
using TalvaLio.Model;
using Sage.PartnerAccounting.Modules;
using TorlaLinInterfaces;
using Sage.PartnerAccounting.Data.Parameters;

namespace TalvaLio.TestAdapter.Configuration
{
    [CustomConfiguresAdapter(typeof(TestAppAdapter))]
    [ConfiguresAdapter(typeof(TestAppAdapter))]
    public class CustomConfigurationProvider : ICustomConfiguration, IAdapterConfigurationProvider
    {
        // Configure without arguments (SydeMex's tile, TorlaLin without /appAdapterArgs): no company folder is given.
        public bool Configure(IAdapter adapter) => Configure(adapter, null);

        public bool Configure(IAdapter adapter, object args)
        {
            // args must be a string array whose first element is the company folder path; the
            // whole array is passed on to the form.
            string[] _args = (string[])args;

            if (!IsRegisteredForOffice365())
            {
                MessageBox.Show("The application is not registered for Office365 integration","Not registered",MessageBoxButtons.OK);
                return false;
            }

            if (!IsForThisComputer(_args[0]))
            {
                MessageBox.Show("This computer is not setup to be the sync computer for this company", "Not the sync computer", MessageBoxButtons.OK);
                return false;
            }

            ConfigureForm fm = new ConfigureForm((TestAppAdapter)adapter, _args);
            return fm.ShowDialog() == DialogResult.OK;
        }

        private bool IsRegisteredForOffice365()
        {
            var registrations = new Registration(partnerCode: 35, productCode: 11);    // 35 = Partner Code, 11 = Product Code for SA/Fundamentals
            return registrations.AddOnModuleRegistered(11);
        }

        private bool IsForThisComputer(string path)
        {
            using (Parameters _parameters = new Parameters(path))
            {
                // Looks up the CURRENTSYNCPC record in that company's parameters. A missing record
                // counts as another computer, and machine names are compared ignoring case.
                var currentSyncPC = _parameters.GetGenParmRecord("CURRENTSYNCPC", Parameters.enmLinkTypes.To, "");

                return currentSyncPC != null && string.Equals(currentSyncPC.CharColumn, Environment.MachineName, StringComparison.CurrentCultureIgnoreCase);
            }
        }

    }
}
