using System;
using System.Runtime.InteropServices;

namespace Sage.Pastel.Partner.Accounting
{
    /// <summary>
    /// What the host calls on InventoryUsage: it adds the items it would delete, shows the delete
    /// list, and reads the items the user chose.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IInventoryUsage
    {
        void SetLiteral(int index, string value);
        string GetLiteral(int index);
        ADODB.Recordset SelectedItems { get; }
        int SelectedItemCount { get; }
        int InventoryItemCount { get; }
        string[] Literals { get; set; }
        bool ShowInventoryDeleteList(DateTime transDate, DateTime maxDate, string replacementItemCode);
        void AddInventoryUsageItem(InventoryUsageT item);
        void ClearInventoryUsageItems();
    }

    /// <summary>
    /// One inventory item the host offers for deletion, with where it is still used.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IInteropInventoryUsageT
    {
        string ItemCode { get; set; }
        string Description { get; set; }
        DateTime? LastTransDate { get; set; }
        bool History { get; set; }
        bool Manufacturing { get; set; }
        bool KitItems { get; set; }
        bool CustomerDiscount { get; set; }
        bool SerialItem { get; set; }
        bool PreferredSupplier { get; set; }
        bool OpenBatch { get; set; }
        bool RecurringInvoice { get; set; }
        bool Snapshot { get; set; }
        bool Notes { get; set; }
        double TotalOnHand { get; set; }
        bool Blocked { get; set; }
        bool Deletable { get; set; }
        bool Selected { get; set; }
    }
}
