/*
 * Holds one question, its field metadata and the caller's Answer as a COM-visible record with no
 * logic; YRefreshDataContainer writes Answer by array position through SetQuestion.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.Yodlee
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class YMFAQuestionInfo : IYMFAQuestionInfo
    {
        public string Question { get; set; }
        public bool isRequired { get; set; }
        public string metaData { get; set; }
        public string questionFieldType { get; set; }
        public  string responseFieldType { get; set; }
        public  string Answer { get; set; }
        public  int sequence { get; set; }
        public  string itemId { get; set; }
    }
}
