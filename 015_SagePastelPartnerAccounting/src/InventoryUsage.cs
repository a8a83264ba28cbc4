/*
 * Collects inventory usage records and lets a caller pick from them in a modal selection dialog,
 * exposed to COM clients through an interface. A caller adds items with AddInventoryUsageItem,
 * optionally fills display strings through SetLiteral or Literals, then calls
 * ShowInventoryDeleteList and reads SelectedItems or SelectedItemCount afterwards. The item list
 * and the literals array are handed to the form, which returns a cancel flag and an ADO recordset.
 */
using System;
using System.Collections.Generic;

namespace Sage.Pastel.Partner.Accounting
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ADODB;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using Sage.Pastel.Partner.Accounting;
    using System.Runtime.InteropServices;

    [Guid("0D302375-05FE-4AB4-B992-B8F6476AA337")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IInventoryUsage))]
    public class InventoryUsage : IInventoryUsage
    {
        private Recordset             _selectedItems;
        /// <summary>
        /// Holds 100 slots by default, so SetLiteral and GetLiteral throw IndexOutOfRangeException
        /// for an index outside 0 to 99 unless the Literals setter has put in a different array.
        /// </summary>
        private string[]              _literals = new string[100];

        /// <summary>
        /// Items accumulate across dialogs until ClearInventoryUsageItems is called, and the form
        /// receives this same list instance.
        /// </summary>
        private List<InventoryUsageT> _invUsageList = new List<InventoryUsageT>();

        public InventoryUsage()
        {            
        }

        public void SetLiteral(int index, string value)
        {
            _literals[index] = value;
        }

        public string GetLiteral(int index)
        {
            return _literals[index];           
        }

        public Recordset SelectedItems
        {
            get { return _selectedItems; }
        }

        public int SelectedItemCount
        {
            // Returns 0 until a dialog has produced a recordset.
            get { if (_selectedItems != null) return _selectedItems.RecordCount; return 0; }
        }

        public int InventoryItemCount
        {
            get { return _invUsageList.Count; }
        }

        public string[] Literals
        {
            get { return _literals; }
            // Stores the given array itself, so later SetLiteral calls write into the caller's
            // array.
            set { _literals = value; }
        }

        public bool ShowInventoryDeleteList(DateTime transDate, DateTime maxDate, string replacementItemCode)
        {
            bool result = false;

            var inventorySelectionForm = new InventorySelectionForm(_invUsageList, transDate, maxDate, replacementItemCode);
            // Assigned before ShowDialog so the form has its strings while it is open.
            inventorySelectionForm.Literals = _literals;
            inventorySelectionForm.ShowDialog();

            result = !inventorySelectionForm.Cancelled;
            // Replaced after every dialog, including a cancelled one, so an earlier selection does
            // not survive.
            _selectedItems = inventorySelectionForm.ResultSet;

            return result;
        }

        public void AddInventoryUsageItem(InventoryUsageT item)
        {
            _invUsageList.Add(item);
        }

        public void ClearInventoryUsageItems()
        {
            _invUsageList.Clear();
        }

    }

    /// <summary>
    /// Plain data record for one inventory item. Every property is a public get/set with no
    /// validation.
    /// </summary>
    [Guid("17328142-2416-490B-A8C5-2B391522E024")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IInteropInventoryUsageT))]
    public class InventoryUsageT : IInteropInventoryUsageT
    {
        public string    ItemCode         { get; set; }
        public string    Description      { get; set; }

        /// <summary>
        /// Nullable so that an item without a recorded transaction date can hold null.
        /// </summary>
        public DateTime? LastTransDate    { get; set; }

        public bool      History          { get; set; }
        public bool      Manufacturing    { get; set; }
        public bool      KitItems         { get; set; }
        public bool      CustomerDiscount { get; set; }
        public bool      SerialItem       { get; set; }
        public bool      PreferredSupplier{ get; set; }
        public bool      OpenBatch        { get; set; }
        public bool      RecurringInvoice { get; set; }
        public bool      Snapshot         { get; set; }
        public bool      Notes            { get; set; }

        public double    TotalOnHand      { get; set; }

        public bool      Blocked          { get; set; }
        public bool      Deletable        { get; set; }

        public bool      Selected         { get; set; }

        public InventoryUsageT()
        {

        }
    }
}
