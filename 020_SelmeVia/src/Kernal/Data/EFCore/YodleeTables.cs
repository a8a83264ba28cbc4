using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.InteropServices;
using SelmeVia.Kernal.Yodlee;

namespace SelmeVia.Kernal.Data.EFCore.SQLite
{
    /// <summary>
    /// A feed request of a user's bank account as the bank feeds service gave it, with how many of
    /// its transactions were read into the local store (Status: YodleeData.RequestStatusEnum).
    /// </summary>
    [ComVisible(false)]
    public class tblYodleeFeedsRequest
    {
        [Key]
        public string FeedRequestGuid { get; set; }
        public string UserGuid { get; set; }
        public string BankAccGuid { get; set; }
        public string ImportSource { get; set; }
        public string ModifingUserGuid { get; set; }
        public int NoOfTransactions { get; set; }
        public int NoOfImportedTransactions { get; set; }
        public int NoOfPostedTransactions { get; set; }
        public DateTime? ReqFromDateTimeStamp { get; set; }
        public DateTime? RequestEndDateTimeStamp { get; set; }
        public int Status { get; set; }

        /// <summary>
        /// The request as COM clients read it.
        /// </summary>
        public YodleeFeedsRequest ToHistory()
        {
            return new YodleeFeedsRequest { FeedRequestID = FeedRequestGuid, FeedRequestGuid = FeedRequestGuid, UserGuid = UserGuid, BankAccGuid = BankAccGuid, ImportSource = ImportSource, ModifingUserGuid = ModifingUserGuid, NoOfTransactions = NoOfTransactions, NoOfImportedTransactions = NoOfImportedTransactions, NoOfPostedTransactions = NoOfPostedTransactions, ReqFromDateTimeStamp = ReqFromDateTimeStamp, RequestEndDateTimeStamp = RequestEndDateTimeStamp, Status = Status, StatusID = Status, Completed = Status >= (int)YodleeData.RequestStatusEnum.Completed, Imported = Status == (int)YodleeData.RequestStatusEnum.Imported, iActive = true };
        }
    }

    /// <summary>
    /// A bank account of a user's linked bank (ContentId).
    /// </summary>
    [ComVisible(false)]
    public class tblYodleeBankAccount
    {
        public string UserGuid { get; set; }
        public string BankAccGuid { get; set; }
        public string ContentId { get; set; }
    }

    public enum Logical_Operator
    {
        and
    }

    public enum Comparison_Operator
    {
        Equal
    }

    /// <summary>
    /// The local store's queries in the form its callers write them.
    /// </summary>
    [ComVisible(false)]
    public static class StoreQueries
    {
        /// <summary>
        /// The rows whose two members equal the two values (a Guid member is compared as its text,
        /// without regard to case).
        /// </summary>
        public static IEnumerable<T> Where_Operator<T>(this IEnumerable<T> source, Func<T, object> first, Func<T, object> second, Logical_Operator logical, Comparison_Operator firstComparison, Comparison_Operator secondComparison, object firstValue, object secondValue)
        {
            return source.Where(r => string.Equals(first(r) + "", firstValue + "", StringComparison.OrdinalIgnoreCase) && string.Equals(second(r) + "", secondValue + "", StringComparison.OrdinalIgnoreCase)).ToList();
        }

        public static IList<T> list<T>(this IEnumerable<T> source)
        {
            return source.ToList();
        }
    }
}
