// Stand-in for the banking cloud's sign-in and account-setup wizard, a sign-in service that can't
// be had here: a plain window that returns what the user types. The key refresh is real: it asks
// the token service for a new signing key.
using System;
using System.Drawing;
using System.Windows.Forms;
using Sage.BankingCloud.Common.BusinessLogic;
using Sage.BankingCloud.Client.Interfaces;

namespace Sage.BankingCloud.Common.UI.SetupAccount
{
    public static class SetupAccount
    {
        /// <summary>
        /// Shows the account setup over the details the manager holds. On OK what the user typed
        /// becomes the details, and an organisation, company or bank account that had no id and now
        /// has one counts as created; Cancel changes nothing.
        /// </summary>
        public static void ShowWizard(DefaultAppInfo appInfo, IBankCloudCrudManager crudManager)
        {
            IBankCloudDetails details = crudManager.BankCloudDetails;
            string[] values = { details.AdminUserID, details.OrgID, details.CompanyID, details.BankAccountID, details.SigningKey.ReadKey() };
            using (var form = new SetupAccountForm(appInfo, crudManager.CompanyInfo, values))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                var manager = crudManager as DefaultBankCloudCrudManager;
                if (manager != null)
                {
                    manager.OrgCreated = string.IsNullOrEmpty(details.OrgID) && form.Values[1] != "";
                    manager.CompanyCreated = string.IsNullOrEmpty(details.CompanyID) && form.Values[2] != "";
                    manager.AccountCreated = string.IsNullOrEmpty(details.BankAccountID) && form.Values[3] != "";
                }
                details.AdminUserID = form.Values[0];
                details.OrgID = form.Values[1];
                details.CompanyID = form.Values[2];
                details.BankAccountID = form.Values[3];
                details.SigningKey.WriteKey(form.Values[4]);
            }
        }

        /// <summary>
        /// Asks the token service for a new signing key in place of the one in the storage, and
        /// writes it there; false when the service refuses.
        /// </summary>
        public static bool ManualSigningKeyRefresh(DefaultAppInfo appInfo, IBankCloudCrudManager crudManager, string messageInfo, string adminUserId, IKeyStorage signingKey)
        {
            try
            {
                signingKey.WriteKey(Client.Client.Instance.Api.RenewSigningKey(adminUserId, crudManager.BankCloudDetails.OrgID, signingKey.ReadKey()));
                return true;
            }
            catch (Exception e)
            {
                if (appInfo.Logger != null)
                    appInfo.Logger.Error("The signing key could not be refreshed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// A bank account that needs its holder's authorisation again: the holder gives it at the
        /// bank. True when the user says it is given.
        /// </summary>
        public static bool IndirectReAuth(DefaultAppInfo appInfo, IBankCloudCrudManager crudManager, bool fullReAuthMessaging)
        {
            return MessageBox.Show("This bank account needs your authorisation again. Give it at your bank, then choose OK.",
                appInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK;
        }
    }

    /// <summary>
    /// Admin user, organisation, company, bank account and signing key, as typed.
    /// </summary>
    internal class SetupAccountForm : Form
    {
        private static readonly string[] Labels = { "Admin user", "Organisation", "Company", "Bank account", "Signing key" };
        private readonly TextBox[] boxes = new TextBox[Labels.Length];

        public SetupAccountForm(DefaultAppInfo appInfo, ICompanyInfo companyInfo, string[] values)
        {
            Text = appInfo.ProductName + " - Banking Cloud account for " + (companyInfo != null ? companyInfo.CompanyName : "");
            if (appInfo.AppIcon != null)
                Icon = appInfo.AppIcon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 40 + 28 * (Labels.Length + 1));
            for (int i = 0; i < Labels.Length; i++)
            {
                Controls.Add(new Label { Text = Labels[i], Location = new Point(12, 15 + 28 * i), AutoSize = true });
                boxes[i] = new TextBox { Name = Labels[i], Text = values[i], Location = new Point(120, 12 + 28 * i), Width = 288 };
                Controls.Add(boxes[i]);
            }
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 20 + 28 * Labels.Length) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 20 + 28 * Labels.Length) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string[] Values
        {
            get { return Array.ConvertAll(boxes, box => box.Text.Trim()); }
        }
    }
}
