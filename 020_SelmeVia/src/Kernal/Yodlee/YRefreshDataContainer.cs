/*
 * Groups the field and question arrays of a refresh so a COM client can fill in values by index
 * through the two setters.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.Yodlee
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class YRefreshDataContainer : IYRefreshDataContainer
    {
        public  YMFAFieldInfo[] MFAFieldInfoReq { get; set; } //mfa request fields
        public  YMFAQuestionInfo[] MFAQuestionInfoReq { get; set; } //mfa request fields
        public bool ReqAdditionalFlds { get; set; } //request from refresh engine

        public void SetMFAField(int index,string value)
        {
            // Calls with a null array or an index outside the array are silently ignored: with
            // three fields, index 2 sets the last one while 3 or -1 change nothing.
            if (MFAFieldInfoReq != null && index >= 0 && MFAFieldInfoReq.Length > 0 && (MFAFieldInfoReq.Length-1) >= index)
                MFAFieldInfoReq[index].Value = value;
        }

        public void SetQuestion(int index, string answer)
        {
            // Same bounds rule as SetMFAField, but writes Answer on the question array.
            if (MFAQuestionInfoReq != null && index >= 0 && MFAQuestionInfoReq.Length > 0 && (MFAQuestionInfoReq.Length - 1) >= index)
                MFAQuestionInfoReq[index].Answer = answer;
        }


    }
}
