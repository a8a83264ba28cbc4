/*
 * Declares one feed request record: its ID, the user and account GUIDs, a status ID, request and
 * completion times, an active flag, the last live status check and an error message. It also holds
 * completed, imported and BMImported flags, with a BMImported date.
 */
using System;

namespace SelmeVia.Kernal.Yodlee
{
    public interface IYodleeFeedsRequest
    {
        string FeedRequestID { get; set; }

        string UserGuid { get; set; }

        string BankAccGuid { get; set; }

        int StatusID { get; set; }

        DateTime dtRequested { get; set; }

        DateTime dtRequestedCompleted { get; set; }

        bool iActive { get; set; }

        DateTime LastLiveStatusCheck { get; set; }

        string ErrorMessage { get; set; }

        bool Completed { get; set; }

        bool Imported { get; set; }

        bool BMImported { get; set; }

        DateTime BMImportedDate { get; set; }
    }
}
