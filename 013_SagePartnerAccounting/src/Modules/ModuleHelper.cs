using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.CSharp.RuntimeBinder;

namespace Sage.PartnerAccounting.Modules
{
    /// <summary>
    /// Provides various helper methods.
    /// </summary>
    public static class ModuleHelper
    {
        #region Constants
        /// <summary>
        /// Currrent year includes current and next month.
        /// </summary>
        public enum enmYearIndicator
        {
            ThisYear,
            LastYear
        }

        public enum enmBalanceType
        {
            Balance,
            CurrBal,
            SalesBal
        }

        /// <summary>
        /// Indicates Btrieve return codes as enumerated elements.
        /// </summary>
        public enum enmBtStatus
        {
            btsSuccess = 0,
            btsRecordNotFound = 4,
            btsRecordIsLocked = 84
        }
        #endregion

        #region Object copying methods
        public static void AssignClassToDataRow(dynamic dataObj, DataRow row)
        {
            // TypeDescriptor doesn't work on IDisposable, ICloneable, enum or MemberInfo[], etc.
            // ... so, we are stuck with reflection.
            Type type = dataObj.GetType();
            // Columns are filled by position, so the row's columns must be in the same order as
            // the properties reflection returns, with at least as many columns as properties.
            PropertyInfo[] members = type.GetProperties();

            int i = 0;
            foreach (var member in members)
            {
                row[i] = member.GetValue(dataObj, null);
                i++;
            }
        }

        internal static DateTime? NullDateTime(object dateTimeCandidtate)
        {
            if (dateTimeCandidtate.ToString() == String.Empty)
                return null;
            else
                return Convert.ToDateTime(dateTimeCandidtate);
            
        }


        /// <summary>
        /// Will assign a data row to an external object.
        /// </summary>
        /// <param name="row">A reference to a DataRow object.</param>
        /// <param name="dataObj">Any object may be passed by reference.</param>
        public static void AssignDataRowToClass(DataRow row, dynamic dataObj)
        {
            // TypeDescriptor doesn't work on IDisposable, ICloneable, enum or MemberInfo[], etc.
            // ... so, we are stuck with reflection.
            Type type = dataObj.GetType();
            PropertyInfo[] members = type.GetProperties();

            int i = 0;
            foreach (var member in members)
            {
                // A DBNull column is skipped, so that property keeps whatever value the object
                // already held.
                if (row[i] != DBNull.Value)
                {
                    member.SetValue(dataObj, row[i], null);
                }
                i++;
            }
        }

        internal static void AssignClassToBtrieveObject(dynamic dataObj, dynamic btObject)
        {
            // TypeDescriptor doesn't work on IDisposable, ICloneable, enum or MemberInfo[], etc.
            // ... so, we are stuck with reflection.
            Type type = dataObj.GetType();
            PropertyInfo[] structInfo = type.GetProperties();

            // Btrieve field indexes start at 1, so property 0 goes to field 1, property 1 to field
            // 2, and so on.
            short btrFldNo = 0; // 1-base
            foreach (var pI in structInfo)
            {
                dynamic value = pI.GetValue(dataObj, null);
                btObject.Set_FieldByIndex(btrFldNo + 1, value);
                btrFldNo++;
            }
        }
        #endregion

        #region Assigners

        internal static void AssignBtrieveObjectToClass(dynamic btObj, dynamic dataObj)
        {
            // TypeDescriptor doesn't work on IDisposable, ICloneable, enum or MemberInfo[], etc.
            // ... so, we are stuck with reflection.
            Type type = dataObj.GetType();
            PropertyInfo[] structInfo = type.GetProperties();

            // Each property takes the value of the field at the same position, so the property
            // order must match the record's field order.
            int btrFldNo = 0; // 1-base.  May cause trouble with structures that are fixed-length char[].
            foreach (var pI in structInfo)
            {
                pI.SetValue(dataObj, btObj.Get_FieldByIndex((btrFldNo + 1)), null);
                btrFldNo++;
            }
        }

        internal static void AssignBtrieveObjectToRow(dynamic btObj, DataRow row)
        {
            int rowIndex = 0;
            while (rowIndex < btObj.FieldCount)
            {
                row[rowIndex] = btObj.Get_FieldByIndex(rowIndex + 1);
                rowIndex++;
            }
        }
        #endregion

        #region Object Clean-Up
        /// <summary>
        /// Dispose of Btrieve object.
        /// </summary>
        /// <param name="btObj"></param>
        public static void DisposeOfBtObj(dynamic btObj)
        {
            try
            {
                // A null reference is ignored. Any failure while closing or releasing is
                // swallowed, so cleanup never throws.
                if (btObj != null)
                {
                    btObj.CLOSE_();
                    Marshal.ReleaseComObject(btObj);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dispose of open Btrieve objects.
        /// </summary>
        /// <param name="btObs">References to objects of type IMisysSql</param>
        public static void DisposeOfBtObs(params dynamic[] btObs)
        {
            // Each object is released separately, so one failing release does not stop the rest.
            foreach (dynamic btObj in btObs)
            {
                try
                {
                   DisposeOfBtObj(btObj);
                }
                catch
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// Opens a single Btrieve data file, DDF file not required.
        /// </summary>
        /// <param name="btObj">User-defined type defined by Btrieve .</param>
        /// <returns>A Boolean value indicating status of success or failure.</returns>
        public static bool OpenBtrieveFile(dynamic btObj)
        {
            bool success = false;
            // Returns true only when this call opened the file. Callers use that flag to close
            // only files they opened themselves.
            if (!btObj.IsOpen)
            {
                btObj.OPEN_();
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Close Btrieve data file provided as a type.
        /// </summary>
        /// <param name="btObj"></param>
        internal static void CloseBtrieveFile(dynamic btObj)
        {
            btObj.CLOSE_();

        }

        /// <summary>
        /// Generic method open any number of Btrieve files.
        /// </summary>
        /// <param name="btObjects">Object elements cast to type dynamic.</param>
        /// <returns></returns>
        internal static bool OpenBtrieveFiles(params dynamic[] btObjects)
        {
            bool success = false;
            foreach (dynamic btObj in btObjects)
            {
                // True if this call opened at least one of the files.
                success = success | ModuleHelper.OpenBtrieveFile(btObj);
            }

            return success;
        }

        /// <summary>
        /// Generic method to close any number of Btrieve files.
        /// </summary>
        /// <param name="btObjects"></param>
        internal static void CloseBtrieveFiles(params dynamic[] btObjects)
        {
            foreach (dynamic btObj in btObjects)
            {
                try
                {
                    btObj.CLOSE_();
                }
                catch (Exception)
                {
                }
            }
        }
        #region Btrieve Calls
        /// <summary>
        /// Updates a record specificied by its key value.
        /// </summary>
        /// <param name="dataObj">User-defined type defined by Btrieve .</param>
        /// <param name="btObj">Btrieve data file cast as a type.</param>
        /// <param name="keyIndex">1-based index of key to use as update key.</param>
        /// <param name="key">Actual data value of the key.</param>
        /// <param name="parms">Optional - parameters receiving the last update</param>
        /// <param name="linkType">Optional - last update entity type</param>
        /// <param name="Id">Optional - last update entity ID</param>
        /// <returns>An integer indicating a Btrieve return code.  (See enmBtStatus.)</returns>
        internal static int Update(dynamic dataObj, dynamic btObj, int keyIndex, string key, Parameters parms = null, Parameters.enmLinkTypes linkType = Parameters.enmLinkTypes.ltUnspecified, string Id = "")
        {
            int btrStatus = 0;
            int returnCode = 0;
            // The flag is true only if this method opened the file, so a file the caller already
            // had open stays open.
            bool wasOpen = ModuleHelper.OpenBtrieveFile(btObj);

            if (btObj.IsOpen)
            {
                btObj.Set_KeyNumberIndex(keyIndex);
                // The record is read with a no-wait lock on the chosen key. If it is locked, the
                // call returns a non-zero code and no update is attempted.
                returnCode = btObj.SNG_NO_WAIT_LOCK(BTCALL_VerX.BTOP.MINUS, BTCALL_VerX.BTOperators.BT_GET_EQUAL, key);
                if (returnCode == 0)
                {
                    // The object's properties overwrite the record buffer, which TOFILE then
                    // pushes into the file record before UPDATE.
                    ModuleHelper.AssignClassToBtrieveObject(dataObj, btObj);
                    btObj.TOFILE();
                    returnCode = btObj.UPDATE();
                }
            }
            // The last-update stamp is written only on success and only when both parameters and
            // an entity ID are supplied.
            if((returnCode==0) && (parms != null) && (Id != String.Empty))
            {
                parms.SetLastUpdate(linkType, Id, DateTime.Now);
            }
                btrStatus = returnCode;


            if (wasOpen)
            {
                btObj.CLOSE_();
            }

            return btrStatus;

        }

        public static string[] LanguageLiterals(string fileName, string key)
        {
            // Stays empty if the literal file cannot be opened, so the result then has a single
            // null entry.
            Array rawLits = new string[0];
            var literal = new BTCALL_VerX.LitRecT();
            literal.FileName = fileName; 
            literal.OPEN_();
            if (literal.IsOpen)
            {
                literal.ReadLits(key, ref rawLits);
                literal.CLOSE_();
            }
            
            // The returned array is 1-based: element 0 is always null. For example, an upper bound
            // of 5 gives an array of length 6 with entries 1 to 5 filled.
            int upperBound = rawLits.GetUpperBound(0);
            string[] lits = new string[upperBound + 1];
            for (int i = 1; i <= upperBound; i++)
            {
                lits[i] = rawLits.GetValue(i).ToString();
            }
            return lits;

        }

        public static int Insert(dynamic dataObj, dynamic btObj, Parameters parms = null, Parameters.enmLinkTypes linkType = Parameters.enmLinkTypes.ltUnspecified, string Id = "")
        {
            int btrStatus = 0;
            bool wasOpen = ModuleHelper.OpenBtrieveFile(btObj);

            // Insert needs no key lookup. The buffer is filled straight from the object's
            // properties.
            ModuleHelper.AssignClassToBtrieveObject(dataObj, btObj);
            btObj.TOFILE();
            btrStatus = (int)btObj.INSERT();
            // As with Update, the stamp is written only after a successful insert with parameters
            // and an ID supplied.
            if ((btrStatus == 0) && (parms != null) && (Id != String.Empty))
            {
                parms.SetLastUpdate(linkType, Id, DateTime.Now);
            }
            if (wasOpen)
            {
                btObj.CLOSE_();
            }

            return btrStatus;
        }

        public static T GetObject<T>(dynamic btObj, int keyNum, string key)
        {
            T result = default(T);
            bool wasOpen = ModuleHelper.OpenBtrieveFile(btObj);
            btObj.Set_KeyNumberIndex(keyNum);
            // Returns default(T) when the key is not found or any other non-zero status comes
            // back.
            int status = btObj.GET_EQUAL(key);
            if (status == (int)ModuleHelper.enmBtStatus.btsSuccess)
            {
                // FROMFILE moves the record just read into the field buffer, so the fields are
                // read after it.
                btObj.FROMFILE();
                result = Activator.CreateInstance<T>();
                ModuleHelper.AssignBtrieveObjectToClass(btObj, result);   
            }
            if (wasOpen)
            {
                btObj.CLOSE_();
            }
            return result;
        }

        /// <summary>
        /// Returns an ADO.NET DataTable based on the class type of T bound to a Btrieve data file.
        /// </summary>
        /// <typeparam name="T"> A generic type.</typeparam>
        /// <param name="btObj">An object bound to a Btrieve data file.  Cast as type dynamic.</param>
        /// <returns>An ADO.NET DataTable object.</returns>
        public static DataTable GetDataTable<T>(dynamic btObj)
        {
            bool opened = false;
            short fieldNumber = 0; // 1-based

            // The table's columns come from T's properties, so T must list them in the record's
            // field order.
            DataTable newRecord = ExtensionMethods.FromClass<T>(new DataTable());

            try
            {
                opened = ModuleHelper.OpenBtrieveFile(btObj);
                if (btObj.IsOpen)
                {
                    btObj.MoveFirst();

                    // Reading stops at the first non-zero status, such as end of file or a locked
                    // record.
                    while (btObj.STATUS_ == (int)ModuleHelper.enmBtStatus.btsSuccess)
                    {
                        DataRow row = newRecord.NewRow();
                        fieldNumber = 1;
                        // Field numbers 1 to FieldCount map to columns 0 to FieldCount - 1.
                        while (fieldNumber < btObj.FieldCount + 1)
                        {
                            row[fieldNumber - 1] = btObj.Get_FieldByIndex(fieldNumber);
                            fieldNumber++;
                        }
                        newRecord.Rows.Add(row);
                        btObj.MoveNext();
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            if (opened)
            {
                btObj.CLOSE_();
            }
            // Rows start as unchanged, so a later GetChanges on this table returns only edits made
            // after loading.
            newRecord.AcceptChanges();
            return newRecord;
        }

        public static List<T> GetList<T>(dynamic btObj)
        {
            List<T> result = new List<T>();
            bool wasOpen = ModuleHelper.OpenBtrieveFile(btObj);
            btObj.MoveFirst();
            // Same loop as GetDataTable, but each record becomes an instance of T instead of a
            // row.
            while (btObj.STATUS_ == (int)ModuleHelper.enmBtStatus.btsSuccess)
            {
                var item = Activator.CreateInstance<T>();
                ModuleHelper.AssignBtrieveObjectToClass(btObj, item);
                result.Add(item);
                btObj.MoveNext();
            }
            if (wasOpen)
            {
                btObj.CLOSE_();
            }
            return result;
        }

        public static List<T> GetList<T>(DataTable dataTable)
        {
            List<T> result = new List<T>();

            foreach (DataRow row in dataTable.Rows)
            {
                // T needs a public parameterless constructor because Activator.CreateInstance is
                // used.
                T item = Activator.CreateInstance<T>();
                ModuleHelper.AssignDataRowToClass(row, item);
                result.Add(item);
            }
            return result;
        }

        public static string CodeTableDescription(DataTable codeTable, string primaryKeyValue, string resultColumnName = "Description")
        {
            string result = string.Empty;

            try
            {
                // Find needs a primary key on the table. Without one the exception is caught and
                // an empty string comes back.
                DataRow row = codeTable.Rows.Find(primaryKeyValue);
                if (row != null)
                {
                    result = row[resultColumnName].ToString().Trim();
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return result;

        }

        public static int Update(DataTable dataTable, dynamic btObj, int primaryKeyNumber = 0)
        {
            int result = 0;
            try
            {

                // Only added or modified rows are written. Unchanged and deleted rows are never sent.
                DataTable changeTable = dataTable.GetChanges(DataRowState.Added | DataRowState.Modified);
                if (changeTable == null) return 0;
                foreach (DataRow row in changeTable.Rows)
                {
                    short index = 1; // DAL only.
                    while (index <= btObj.FieldCount)
                    {
                        object obj = row[index-1];
                        // A DBNull column leaves the buffer's current field value unchanged, which
                        // may still hold the previous row's data.
                        if (obj != DBNull.Value)
                        {
                            btObj.Set_FieldByIndex(index, obj);
                        }
                        index += 1;
                    }
                    // The key is read from the buffer just filled, so the lookup uses this row's
                    // own key value.
                    string keyValue = btObj.RawKeyValue(primaryKeyNumber);
                    bool wasOpen = ModuleHelper.OpenBtrieveFile(btObj);
                    if (btObj.IsOpen)
                    {
                        btObj.Set_KeyNumberIndex(primaryKeyNumber);
                        result = btObj.SNG_NO_WAIT_LOCK(BTCALL_VerX.BTOP.MINUS, BTCALL_VerX.BTOperators.BT_GET_EQUAL, keyValue);
                        // When the key is found the record is updated. Any other status, including
                        // a lock, leads to an insert.
                        if (result == 0)
                        {
                            btObj.TOFILE();
                            btObj.Update();
                        }
                        else
                        {
                            btObj.TOFILE();
                            btObj.Insert();
                        }
                    }
                    if (wasOpen)
                    {
                        btObj.CLOSE_();
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            // The result is the engine status of the last operation, not the lookup code.
            result = btObj.Status_;
            return result;


        }


        #endregion

        #region External Code Data Files



        /// <summary>
        /// Retrieves the contents the code file and returns the data file as a string array.
        /// </summary>
        /// <typeparam name="T">A generic type.  i.e., RaceCodeRecT.</typeparam>
        /// <param name="btObj">A type object bound to the Btrieve engine.</param>
        /// <param name="codeData">1-based string array created by an external method, caller method.</param>
        public static void LoadCodeFile<T>(dynamic btObj, ref string[] codeData)
        {
            DataTable dataTable = ModuleHelper.GetDataTable<T>(btObj);
            foreach (DataRow row in dataTable.Rows)
            {
                int key = 0;
                string value = "";
                // A first column that does not parse as an integer gives 0, and the write below
                // then uses index -1.
                int.TryParse(row[0].ToString(),out key);
                value = row[1].ToString().Trim();

                // Key 1 goes to element 0, so the array receives the codes shifted down by one.
                codeData[key-1] = value;
            }
        }
        #endregion

        #region Miscellaneous Methods
        public static object BufferToType(byte[] rawData, Type anyType, int position = 0)
        {
            object obj = null;
            // The size comes from the marshalled layout of the type, not from the managed object.
            int size = Marshal.SizeOf(anyType);
            if (size <= rawData.Length)
            {
                IntPtr buffer = Marshal.AllocHGlobal(size);
                // This copies exactly size bytes starting at position in the source buffer.
                Marshal.Copy(rawData, position, buffer, size);
                obj = Marshal.PtrToStructure(buffer, anyType);
                // The unmanaged block is freed straight after the structure is built, because
                // PtrToStructure has already copied its contents.
                Marshal.FreeHGlobal(buffer);
            }

            return obj;
        }

        public static byte[] TypeToBuffer(object anything)
        {
            int size = Marshal.SizeOf(anything);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            // Passing false means no prior contents of the fresh block are destroyed before
            // writing.
            Marshal.StructureToPtr(anything, buffer, false);
            byte[] rawData = new byte[size];
            Marshal.Copy(buffer, rawData, 0, size);
            Marshal.FreeHGlobal(buffer);

            return rawData;
        }

        /// <summary>
        /// Returns the numeric value of field in a structure defined by an enumeration.
        /// </summary>
        /// <param name="enumeratedField">An enumerated structure element.</param>
        /// <param name="i">Index value based on 1.</param>
        /// <returns>An Int16 value, index of field.</returns>
        public static Int16 GetFieldIndex(this object enumeratedField, int i)
        {
            short offset = Convert.ToInt16(enumeratedField);
            // If the enumerated field is 5, then i = 1 gives 5 and i = 3 gives 7.
            return Convert.ToInt16(offset - 1 + i);
        }
        #endregion

    }
}
