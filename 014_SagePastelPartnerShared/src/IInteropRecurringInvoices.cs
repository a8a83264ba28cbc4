/*
 * Declares what a recurring-invoice component exposes to its host. The host supplies a database
 * connection and display settings (currency and date formats, decimal counts, help path,
 * sales-code flag) through settable properties, and passes literal string tables in by reference.
 * The component in turn opens scheduling forms and runs SQL text directly.
 */
using Sage.Pastel.Partner.Shared;

namespace Sage.Pastel.Partner.Shared
{
    public interface IInteropRecurringInvoices
    {
        /// <summary>
        /// Used to specify PastelDatabaseConnection
        /// </summary>
        PastelDatabaseConnection DatabaseConnection
        {
            get;
            set;
        }

        /// <summary>
        /// Each literal setter takes its array by ref, so an implementation may replace the
        /// caller's array reference as well as read its elements.
        /// </summary>
        void SetGeneralLiterals(ref string[] arrayVal);

        void SetDayNameLiterals(ref string[] arrayVal);

        void SetMonthNameLiterals(ref string[] arrayVal);

        void SetRecurrenceLiterals(ref string[] arrayVal);

        void SetIntervalNameLiterals(ref string[] arrayVal);

        void ShowEditInvoiceSchedulesForm();

        bool ShowGenerateContractInvoices();

        void ShowLinkUnlinkScheduledInvoicesForm(int top);

        void ShowEditCustomerScheduledInvoicesForm(string custCode);

        int RenumberDuplicateRecurringInvoiceNumbers();

        int UserId
        {
            get;
            set;
        }

        /// <summary>
        /// The user id is passed per call, separately from the settable UserId property, so the two
        /// values need not match.
        /// </summary>
        void DeleteTempRecurringInvoices(int userId);
        
        /// <summary>
        /// The command is plain text with no parameter list, so any values must already be inside
        /// the string.
        /// </summary>
        void ExecuteSQLCommand(string commandText);

        int GetNumberOfRecords(string selectQry);

        string HomeCurrencyFormat
        {
            get;
            set;
        }

        string PastelDateFormat
        {
            get;
            set;
        }

        bool ForceSalesCode
        {
            get;
            set;
        }

        void Dispose();
        void EditScheduledInvoices(bool ShowMaximized, int screenWidth);

        /// <summary>
        /// For Getting the Partner Help path for F1 Help
        /// </summary>
        string HelpFilePath
        {
            get;
            set;
        }
        /// <summary>
        /// For Getting the Partner Qty DEcimal setting
        /// </summary>
        int QtyDecimals
        {
            get;
            set;
        }
        /// <summary>
        /// For Getting the Partner Selling  DEcimal setting
        /// </summary>
        int SellDecimals
        {
            get;
            set;
        }

    }
}
