using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal
{
    /// <summary>
    /// The messages of the last check of a record, one per fault.
    /// </summary>
    [ComVisible(false)]
    public class ValidationResult
    {
        public readonly List<string> messages = new List<string>();
    }

    /// <summary>
    /// The result that a record's check fills when its caller gives none.
    /// </summary>
    [ComVisible(false)]
    public static class Validation
    {
        public static readonly ValidationResult ValidationResult = new ValidationResult();
    }
}
