/*
 * A COM-visible pair of an abbreviation and its description, whose ToString shows the
 * abbreviation.
 */
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.ComStructures
{
    [Guid("BC0C8E59-237D-434B-98EF-34C1FBEE3EC4")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CashbookImport.AbbreviationRecord")]
    public class AbbreviationRecord : IAbbreviationRecord
    {
        public string Abbreviation { get; set; }

        public string Description { get; set; }

        public override string ToString()
        {
            // When Abbreviation is null, empty or whitespace, the base ToString returns the type's
            // full name, so the item still shows non-empty text.
            if (!string.IsNullOrWhiteSpace(Abbreviation))
                return Abbreviation;
            return base.ToString();
        }
    }
}
