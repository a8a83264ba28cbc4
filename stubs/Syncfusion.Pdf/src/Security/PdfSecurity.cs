// Stand-in for Syncfusion.Pdf (needs a paid licence key): the passwords and permissions of a
// document, written by PDFsharp's encryption when the document is saved.
using System;
using PdfSharp.Pdf.Security;

namespace Syncfusion.Pdf.Security
{
    /// <summary>What a reader who opens the document with the user password may do.</summary>
    [Flags]
    public enum PdfPermissionsFlags
    {
        Default = 0,
        Print = 4,
        EditContent = 8,
        CopyContent = 16
    }

    public class PdfSecurity
    {
        public string UserPassword { get; set; }

        public string OwnerPassword { get; set; }

        public PdfPermissionsFlags Permissions { get; set; }

        /// <summary>
        /// A document without a password is saved unencrypted. Without an owner password, a random
        /// one is set, so the user password opens the document with only the permissions given.
        /// </summary>
        internal void ApplyTo(PdfSecuritySettings settings)
        {
            if (string.IsNullOrEmpty(UserPassword) && string.IsNullOrEmpty(OwnerPassword))
                return;
            settings.UserPassword = UserPassword ?? "";
            settings.OwnerPassword = string.IsNullOrEmpty(OwnerPassword) ? Guid.NewGuid().ToString("N") : OwnerPassword;
            settings.PermitPrint = (Permissions & PdfPermissionsFlags.Print) != 0;
            settings.PermitFullQualityPrint = settings.PermitPrint;
            settings.PermitModifyDocument = (Permissions & PdfPermissionsFlags.EditContent) != 0;
            settings.PermitExtractContent = (Permissions & PdfPermissionsFlags.CopyContent) != 0;
            settings.PermitAnnotations = false;
            settings.PermitFormsFill = false;
            settings.PermitAssembleDocument = false;
        }
    }
}
