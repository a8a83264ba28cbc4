using System.Runtime.CompilerServices;

// 015 (Sage.Pastel.Partner.Accounting) uses this assembly's internal parameter readers (Parms) and
// Properties.Resources, and compiles 014's TemplateEditDialog, which derives from EditDialogBase.
[assembly: InternalsVisibleTo("Sage.Pastel.Partner.Accounting")]
