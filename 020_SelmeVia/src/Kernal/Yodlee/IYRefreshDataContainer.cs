/*
 * Declares read-only arrays of MFA fields and questions, a settable ReqAdditionalFlds flag, and
 * two setters that each take an index and a string.
 */
namespace SelmeVia.Kernal.Yodlee
{
    public interface IYRefreshDataContainer
    {
        YMFAFieldInfo[] MFAFieldInfoReq { get; }

        YMFAQuestionInfo[] MFAQuestionInfoReq { get; }

        bool ReqAdditionalFlds { get; set; }

        void SetMFAField(int index, string value);

        void SetQuestion(int index, string question);
    }
}
