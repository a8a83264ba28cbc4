/*
 * Declares one MFA question: its text, whether it is required, metadata and both field types, the
 * answer, a sequence number and an item ID.
 */
namespace SelmeVia.Kernal.Yodlee
{
    public interface IYMFAQuestionInfo
    {
        string Question { get; set; }

        bool isRequired { get; set; }

        string metaData { get; set; }

        string questionFieldType { get; set; }

        string responseFieldType { get; set; }

        string Answer { get; set; }

        int sequence { get; set; }

        string itemId { get; set; }
    }
}
