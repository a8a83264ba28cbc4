namespace Sage.Pastel.Partner.Shared
{
    /// <summary>
    /// The wait form that the search window's splash screen manager shows while it queries.
    /// </summary>
    public class WaitForm2 : DevExpress.XtraWaitForm.WaitForm
    {
    }
}
