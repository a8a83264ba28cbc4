/*
 * Declares one login field that the user fills in. Every member is read-only except Value, which
 * carries the user's entry; the rest describe how to show and check it.
 */
namespace SelmeVia.Kernal.Yodlee
{
    public interface IYBankLoginFields
    {
        string DisplayName { get; }

        string FieldType { get; }

        string Value { get; set; }

        string valueIdentifier { get; }

        int maxlength { get; }

        string fieldErrorMessage { get; }

        string name { get; }

        int size { get; }

        string valueMask { get; }

        string validationRules { get; }

        string helpText { get; }
    }
}
