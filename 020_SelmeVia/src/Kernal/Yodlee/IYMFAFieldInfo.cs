/*
 * Declares one MFA field with the same eleven members as IYBankLoginFields, all settable here,
 * plus an itemId and a TimeOutSecs count.
 */
namespace SelmeVia.Kernal.Yodlee
{
    public interface IYMFAFieldInfo
    {
        string DisplayName { get; set; }

        string FieldType { get; set; }

        string valueIdentifier { get; set; }

        string Value { get; set; }

        int maxlength { get; set; }

        string fieldErrorMessage { get; set; }

        string name { get; set; }

        int size { get; set; }

        string valueMask { get; set; }

        string validationRules { get; set; }

        string helpText { get; set; }

        string itemId { get; set; }

        int TimeOutSecs { get; set; }
    }
}
