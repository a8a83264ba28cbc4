namespace CashbookImport.Enumerations
{
    /// <summary>
    /// The module of a statement line's account, as the Statement table's Module column holds it.
    /// </summary>
    public enum CashBookModule
    {
        GL,
        Customer,
        Supplier
    }
}
