/*
 * Holds a COM-visible lookup entry of ID, code and description; CodeDesc joins code and
 * description with a space, and ToString shows the code unless it is blank, when it falls back to
 * the type name.
 */
using System;
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.ComStructures
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0F6B7381-DE6B-4A09-A737-76713FF241DD")]
    [ComVisible(true)]
    [ProgId("CashbookImport.LookupRecord")]

    public class LookupRecord : ILookupRecord
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string CodeDesc => Code + " " + Description;
        public override string ToString()
        {
            if (!string.IsNullOrWhiteSpace(Code))
            {
                return Code;
            }
            return base.ToString();
        }
    }
}
