/*
 * Declares five COM interfaces over record objects, plus one account-type enum, so managed code
 * can drive a COM component through embedded, type-equivalent interop types. Every interface
 * exposes FileName and IsOpen, and all but _STParmT add ConvertData and FROMFILE. Each one shares
 * the shape of an indexed default Field property: a per-interface fields enum picks the field, two
 * optional shorts qualify it, and values cross as VARIANTs. Lookups such as GET_EQUAL and
 * GET_NEAREST take a BSTR key by reference and return a short, and MoveFirst and MoveNext step
 * through records inside the COM object.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BTCALL_VerX
{
    /// <summary>
    /// TypeIdentifier with ComImport and Guid makes this a type-equivalent interface: the runtime
    /// treats it as the same type as any other declaration carrying this GUID, so the GUID must
    /// stay exactly as written or casting the COM object to it fails. DefaultMember("Field") names
    /// the indexed property whose accessors carry DispId 0, the dispatch default member.
    /// </summary>
    [TypeIdentifier]
    [DefaultMember("Field")]
    [ComImport]
    [Guid("860EB353-6458-4EB5-AB42-7E7982A496C9")]
    public interface _STParmT
    {
        /// <summary>
        /// Each interface that declares FileName, ConvertData, IsOpen or STATUS_ gives it the same
        /// DispId. Method DispIds differ per interface (FROMFILE is 1610809364 on _StkStoreT but
        /// 1610809362 on _StkT), so a member copied between interfaces must take the DispId of its
        /// target interface.
        /// </summary>
        [DispId(1073938434)]
        string FileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938434)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938434)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The Field getter picks a field through the STParmT_Fields value, with ArrPos1 and
        /// ArrPos2 optional, and returns a VARIANT, so callers get boxed values they must cast or
        /// convert. All three arguments are ref, so the COM side may write back into the caller's
        /// variables. _STParmT declares no set_Field, so fields are read-only through this
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Field([In] [Out] ref STParmT_Fields New_Field, [In] [Out] [Optional] ref short ArrPos1, [In] [Out] [Optional] ref short ArrPos2);

        /// <summary>
        /// OPEN_ returns an int while CLOSE_ returns a short; nothing in this interface maps those
        /// numbers to meanings, so store them at their declared widths rather than assuming a
        /// success value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809366)]
        int OPEN_();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809367)]
        short CLOSE_();

        [DispId(1745027072)]
        bool IsOpen
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027072)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809395)]
        void MoveFirst();
    }

    /// <summary>
    /// _StkStoreT is the widest interface here. Besides getting and setting Field, it selects keys,
    /// reads raw key values, does equal and nearest lookups, and moves with both MoveFirst and
    /// MoveNext.
    /// </summary>
    [TypeIdentifier]
    [DefaultMember("Field")]
    [ComImport]
    [Guid("78B93560-0CCB-423B-89E3-DC4B9B91199B")]
    public interface _StkStoreT
    {
        [DispId(1073938434)]
        string FileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938434)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938434)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1073938437)]
        bool ConvertData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938437)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938437)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809364)]
        void FROMFILE();

        /// <summary>
        /// Get_FieldByIndex reads a field by a plain short index instead of the StkStoreT_Fields
        /// enum and returns a VARIANT. The index is ref, so C# needs a variable unless it relies on
        /// the rule that lets callers omit ref on methods of COM-imported interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(1610809366)]
        object Get_FieldByIndex([In] [Out] ref short Index);

        /// <summary>
        /// Set_KeyNumberIndex and RawKeyValue both take a short key number by ref, and RawKeyValue
        /// hands back a BSTR marshalled to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809369)]
        void Set_KeyNumberIndex([In] [Out] ref short value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809370)]
        string RawKeyValue([In] [Out] ref short KeyNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Field([In] [Out] ref StkStoreT_Fields New_Field, [In] [Out] [Optional] ref short ArrPos1, [In] [Out] [Optional] ref short ArrPos2);

        /// <summary>
        /// Marked SpecialName with DispId 0, set_Field pairs with get_Field as the setter of the
        /// default Field property. The value travels in p3 as a VARIANT, and since p3 is ref
        /// object, the caller passes a variable holding the boxed value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0)]
        void set_Field([In] [Out] ref StkStoreT_Fields New_Field, [In] [Out] [Optional] ref short ArrPos1, [In] [Out] [Optional] ref short ArrPos2, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object p3);

        /// <summary>
        /// STATUS_ returns a VARIANT whose runtime type is chosen by the COM side, so test or
        /// convert it rather than casting straight to one fixed type.
        /// </summary>
        [DispId(1745027082)]
        object STATUS_
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(1745027082)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809374)]
        short CLOSE_();

        [DispId(1745027072)]
        bool IsOpen
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027072)]
            get;
        }

        /// <summary>
        /// GET_EQUAL and GET_NEAREST take the key as a ref BSTR and return a short. Because the key
        /// is ref, the component may replace the string in the caller's variable, so keep the
        /// original in a separate variable if it is needed afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809378)]
        short GET_EQUAL([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string Val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809382)]
        short GET_NEAREST([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string Val);

        /// <summary>
        /// Unlike the lookups, MoveFirst and MoveNext return no status; STATUS_ is the member here
        /// that exposes a status after such a call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809402)]
        void MoveFirst();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809403)]
        void MoveNext();
    }

    /// <summary>
    /// _StkT repeats the keyed half of _StkStoreT: FROMFILE, key selection, raw key reads, Field
    /// get and set, and GET_EQUAL. It has no cursor moves, no STATUS_ and no Get_FieldByIndex, so
    /// its one lookup is by exact key.
    /// </summary>
    [TypeIdentifier]
    [DefaultMember("Field")]
    [ComImport]
    [Guid("D9EA327E-8BC1-4796-9589-10C48CFD1417")]
    public interface _StkT
    {
        [DispId(1073938434)]
        string FileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938434)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938434)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1073938437)]
        bool ConvertData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938437)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938437)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809362)]
        void FROMFILE();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809367)]
        void Set_KeyNumberIndex([In] [Out] ref short value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809368)]
        string RawKeyValue([In] [Out] ref short KeyNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Field([In] [Out] ref StkT_Fields New_Field, [In] [Out] [Optional] ref short ArrPos1, [In] [Out] [Optional] ref short ArrPos2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0)]
        void set_Field([In] [Out] ref StkT_Fields New_Field, [In] [Out] [Optional] ref short ArrPos1, [In] [Out] [Optional] ref short ArrPos2, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object p3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809372)]
        short CLOSE_();

        [DispId(1745027072)]
        bool IsOpen
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027072)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809376)]
        short GET_EQUAL([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string Val);
    }

    /// <summary>
    /// The only positioning calls _TrnT declares are GET_NEAREST and MoveNext; it has no MoveFirst
    /// and no GET_EQUAL, unlike _StkStoreT.
    /// </summary>
    [TypeIdentifier]
    [DefaultMember("Field")]
    [ComImport]
    [Guid("0716FBC5-99BD-496E-BE46-ECC67F606BB7")]
    public interface _TrnT
    {
        [DispId(1073938434)]
        string FileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938434)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938434)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1073938437)]
        bool ConvertData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938437)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938437)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809362)]
        void FROMFILE();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809367)]
        void Set_KeyNumberIndex([In] [Out] ref short value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809368)]
        string RawKeyValue([In] [Out] ref short KeyNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Field([In] [Out] ref TrnT_Fields New_Field, [In] [Out] [Optional] ref short ArrPos1, [In] [Out] [Optional] ref short ArrPos2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0)]
        void set_Field([In] [Out] ref TrnT_Fields New_Field, [In] [Out] [Optional] ref short ArrPos1, [In] [Out] [Optional] ref short ArrPos2, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object p3);

        [DispId(1745027082)]
        object STATUS_
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(1745027082)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809369)]
        int OPEN_();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809370)]
        short CLOSE_();

        [DispId(1745027072)]
        bool IsOpen
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027072)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809378)]
        short GET_NEAREST([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string Val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809399)]
        void MoveNext();
    }

    /// <summary>
    /// _UserT adds record locking on top of the shared file, key, Field and cursor members, but
    /// declares no set_Field and no CLOSE_.
    /// </summary>
    [TypeIdentifier]
    [DefaultMember("Field")]
    [ComImport]
    [Guid("F12844E0-A451-4ADD-9D0F-901970BF8ED7")]
    public interface _UserT
    {
        [DispId(1073938434)]
        string FileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1073938434)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938434)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1073938437)]
        bool ConvertData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938437)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938437)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809364)]
        void Set_KeyNumberIndex([In] [Out] ref short value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809367)]
        void FROMFILE();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Field([In] [Out] ref UserT_Fields New_Field, [In] [Out] [Optional] ref short ArrPos1, [In] [Out] [Optional] ref short ArrPos2);

        /// <summary>
        /// _UserT has two key selectors: Set_KeyNumberIndex takes a plain short, and set_KeyNumber
        /// takes the typed UserT_Keys value. set_KeyNumber is declared as the setter of a KeyNumber
        /// property, with its own DispId and no getter declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1745027087)]
        void set_KeyNumber([In] [Out] ref UserT_Keys value);

        [DispId(1745027082)]
        object STATUS_
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(1745027082)]
            get;
        }

        [DispId(1745027072)]
        bool IsOpen
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027072)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809376)]
        short GET_EQUAL([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string Val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809400)]
        void MoveFirst();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809401)]
        void MoveNext();

        /// <summary>
        /// IsLocked checks one user id, passed by ref, and returns a bool. LockAll and UnlockAll
        /// take no arguments and return nothing, so they give no result through this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809404)]
        bool IsLocked([In] [Out] ref short UserId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809405)]
        void LockAll();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809406)]
        void UnlockAll();
    }

    /// <summary>
    /// The scope GUID and name in TypeIdentifier let this enum unify with any other embedded
    /// declaration carrying the same pair, so both strings must stay unchanged.
    /// </summary>
    [TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.enmAccountType")]
    [Guid("31A5531C-BC77-44D4-ADFF-B3C734CB4CDF")]
    public enum enmAccountType
    {
        /// <summary>
        /// Members take 0, 1 and 2 in declaration order, the same numbers as AccountType in
        /// Sage.PartnerAccounting.Modules, so casting through int maps acCustomer to Customer and
        /// so on. Inserting or reordering a member here breaks that match.
        /// </summary>
        acGeneralLedger,
        acCustomer,
        acSupplier,
    }
}
