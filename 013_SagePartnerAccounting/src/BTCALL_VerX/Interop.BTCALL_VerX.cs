/*
 * Declares the managed-side types for a COM component, so that C# code can call the component's
 * record objects through the runtime's COM interop. The enums supply the integer codes that are
 * passed to the server to pick a field or a key. The four ComImport interfaces share one shape: a
 * FileName and ConvertData pair, FROMFILE, a Field accessor dispatched as the default member, a
 * key selector, a STATUS_ value, IsOpen and cursor-style navigation. Every identity here (GUIDs,
 * DispIds, enum values and member order) must match the server's type library. The runtime
 * resolves calls and type equivalence by those values, not by the names.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BTCALL_VerX
{
    #region Enumerated Types

    /// <summary>
    /// Each member's value is the integer the server receives for that field, so values must never
    /// be renumbered. They run without gaps from 1 to 38, and no member is 0, so
    /// default(TrnT_Fields) names no field. The TypeIdentifier pair (a library GUID plus the full
    /// type name) lets the runtime treat this enum as the same type as any identically tagged enum
    /// in another assembly.
    /// </summary>
    [Guid("5aa5c8bc-730c-4827-b5e0-06a538bb033e")]
    [TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.TrnT_Fields")]
    public enum TrnT_Fields
    {
        TRNGDC = 1,
        TRNAcc = 2,
        TRNDiscFlag = 3,
        TRNCurrCode = 4,
        TRNSpare = 5,
        TRNPer = 6,
        TRNDt = 7,
        TRNTyp = 8,
        TRNRef = 9,
        TRNJobCode = 10,
        TRNAmount = 11,
        TRNTaxAmount = 12,
        TRNThisCurrTaxAmount = 13,
        TRNBankTaxAmount = 14,
        TRNThisCurrAmount = 15,
        TRNBankCurrAmount = 16,
        TRNReconFlag = 17,
        TRNDesc = 18,
        TRNTaxType = 19,
        TRNCountry = 20,
        Generated = 21,
        TRNPayBased = 22,
        TRNUserID = 23,
        TRNWhichUserDef = 24,
        TRNLinkAcc = 25,
        TRNUpdateReconFlag = 26,
        TrnChequeFlag = 27,
        Linkid = 28,
        InInv = 29,
        TaxReportDate = 30,
        TaxReportPeriod = 31,
        BatchID = 32,
        TransactionID = 33,
        AutoLineNumber = 34,
        Exported = 35,
        ExportRef = 36,
        ExportNum = 37,
        CostSyncLink = 38,        
    }

    /// <summary>
    /// Values run from 1 to 170 with no gaps and no zero member. The numbered members come in
    /// back-to-back blocks of eleven, so within a block the value is the block start plus the
    /// suffix minus one. For example, NextNumber_01 is 7, so NextNumber_05 is 7 + 4 = 11, and
    /// PrMethod starts at 18, so PrMethod_11 is 28.
    /// </summary>
    [Guid("a26ddd1f-17e8-4265-abfe-b8931cc1b378")]
    [TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.UserT_Fields")]
    public enum UserT_Fields
    {
        password = 1,
        USRID = 2,
        UDesc = 3,
        UAccessTable = 4,
        ULastDate = 5,
        UseNavigator = 6,
        NextNumber_01 = 7,
        NextNumber_02 = 8,
        NextNumber_03 = 9,
        NextNumber_04 = 10,
        NextNumber_05 = 11,
        NextNumber_06 = 12,
        NextNumber_07 = 13,
        NextNumber_08 = 14,
        NextNumber_09 = 15,
        NextNumber_10 = 16,
        NextNumber_11 = 17,
        PrMethod_01 = 18,
        PrMethod_02 = 19,
        PrMethod_03 = 20,
        PrMethod_04 = 21,
        PrMethod_05 = 22,
        PrMethod_06 = 23,
        PrMethod_07 = 24,
        PrMethod_08 = 25,
        PrMethod_09 = 26,
        PrMethod_10 = 27,
        PrMethod_11 = 28,
        PaperStyle_01 = 29,
        PaperStyle_02 = 30,
        PaperStyle_03 = 31,
        PaperStyle_04 = 32,
        PaperStyle_05 = 33,
        PaperStyle_06 = 34,
        PaperStyle_07 = 35,
        PaperStyle_08 = 36,
        PaperStyle_09 = 37,
        PaperStyle_10 = 38,
        PaperStyle_11 = 39,
        UCopies_01 = 40,
        UCopies_02 = 41,
        UCopies_03 = 42,
        UCopies_04 = 43,
        UCopies_05 = 44,
        UCopies_06 = 45,
        UCopies_07 = 46,
        UCopies_08 = 47,
        UCopies_09 = 48,
        UCopies_10 = 49,
        UCopies_11 = 50,
        OnLine_01 = 51,
        OnLine_02 = 52,
        OnLine_03 = 53,
        /// <summary>
        /// From here the blocks shrink to pairs, so the eleven-step arithmetic above no longer
        /// holds. UCDrawer_02 is 113, and UParSer_01 follows directly at 114.
        /// </summary>
        OnLine_04 = 54,
        OnLine_05 = 55,
        OnLine_06 = 56,
        OnLine_07 = 57,
        OnLine_08 = 58,
        OnLine_09 = 59,
        OnLine_10 = 60,
        OnLine_11 = 61,
        CodeMethod_01 = 62,
        CodeMethod_02 = 63,
        CodeMethod_03 = 64,
        CodeMethod_04 = 65,
        CodeMethod_05 = 66,
        CodeMethod_06 = 67,
        CodeMethod_07 = 68,
        CodeMethod_08 = 69,
        CodeMethod_09 = 70,
        CodeMethod_10 = 71,
        CodeMethod_11 = 72,
        PeriodInUse_01 = 73,
        /// <summary>
        /// This block has four members, 132 to 135, and is followed by single members up to 140.
        /// </summary>
        PeriodInUse_02 = 74,
        PeriodInUse_03 = 75,
        PeriodInUse_04 = 76,
        PeriodInUse_05 = 77,
        PeriodInUse_06 = 78,
        PeriodInUse_07 = 79,
        PeriodInUse_08 = 80,
        PeriodInUse_09 = 81,
        PeriodInUse_10 = 82,
        /// <summary>
        /// AllowOnHold returns to an eleven-member block (141 to 151), but it sits after the pair
        /// blocks rather than next to the other eleven-member blocks.
        /// </summary>
        PeriodInUse_11 = 83,
        UseUserDef_01 = 84,
        UseUserDef_02 = 85,
        UseUserDef_03 = 86,
        UseUserDef_04 = 87,
        UseUserDef_05 = 88,
        UseUserDef_06 = 89,
        UseUserDef_07 = 90,
        UseUserDef_08 = 91,
        UseUserDef_09 = 92,
        UseUserDef_10 = 93,
        UseUserDef_11 = 94,
        QuickMode_01 = 95,
        QuickMode_02 = 96,
        QuickMode_03 = 97,
        QuickMode_04 = 98,
        QuickMode_05 = 99,
        QuickMode_06 = 100,
        QuickMode_07 = 101,
        QuickMode_08 = 102,
        QuickMode_09 = 103,
        QuickMode_10 = 104,
        QuickMode_11 = 105,
        TypeofUser = 106,
        UseEnter = 107,
        UPOSSuperVisor = 108,
        AutoInvoke = 109,
        CDTot = 110,
        UShiftStatus = 111,
        UCDrawer_01 = 112,
        UCDrawer_02 = 113,
        UParSer_01 = 114,
        UParSer_02 = 115,
        UPortNumber_01 = 116,
        UPortNumber_02 = 117,
        USendChars_01 = 118,
        USendChars_02 = 119,
        UBaudRate_01 = 120,
        UBaudRate_02 = 121,
        UParity_01 = 122,
        UParity_02 = 123,
        UDataBits_01 = 124,
        UDataBits_02 = 125,
        UStopBits_01 = 126,
        UStopBits_02 = 127,
        UODCheque = 128,
        UODCreditCard = 129,
        UODVoucher = 130,
        UShowMoreLines = 131,
        UPolDisplayDesc_01 = 132,
        UPolDisplayDesc_02 = 133,
        UPolDisplayDesc_03 = 134,
        UPolDisplayDesc_04 = 135,
        UShowDesc = 136,
        NextTimesheetNo = 137,
        UDefaultStore = 138,
        UEmail = 139,
        UGUID = 140,
        AllowOnHold_01 = 141,
        AllowOnHold_02 = 142,
        AllowOnHold_03 = 143,
        AllowOnHold_04 = 144,
        AllowOnHold_05 = 145,
        AllowOnHold_06 = 146,
        AllowOnHold_07 = 147,
        AllowOnHold_08 = 148,
        AllowOnHold_09 = 149,
        AllowOnHold_10 = 150,
        AllowOnHold_11 = 151,
        AutoRefreshExplorer = 152,
        /// <summary>
        /// The _0 members sit together after everything else (153 to 170), one for each block. They
        /// cannot be found by subtracting one from the _01 value: NextNumber_01 is 7, but
        /// NextNumber_0 is 153, not 6.
        /// </summary>
        NextNumber_0 = 153,
        PrMethod_0 = 154,
        PaperStyle_0 = 155,
        UCopies_0 = 156,
        OnLine_0 = 157,
        CodeMethod_0 = 158,
        PeriodInUse_0 = 159,
        UseUserDef_0 = 160,
        QuickMode_0 = 161,
        UCDrawer_0 = 162,
        UParSer_0 = 163,
        UPortNumber_0 = 164,
        USendChars_0 = 165,
        UBaudRate_0 = 166,
        UParity_0 = 167,
        UDataBits_0 = 168,
        UStopBits_0 = 169,
        UPolDisplayDesc_0 = 170,
    }

    /// <summary>
    /// Unlike the field enums, this enum starts at 0, so an uninitialised UserT_Keys holds
    /// Password_per_User rather than an undefined value.
    /// </summary>
    [Guid("26ef8cd8-77b2-4fbd-a13b-da1cf7c1a1d7")]
    [TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.UserT_Keys")]
    public enum UserT_Keys
    {
        Password_per_User = 0,
        UserId = 1,
    }

    #endregion Enumerated Types

    #region Imported Interfaces

    /// <summary>
    /// With ComImport, calls on a COM object through this interface are marshalled by the runtime
    /// using these exact signatures. The argument-less TypeIdentifier matches the interface to
    /// others by the Guid above it. DefaultMember("Field"), together with DispId 0 on get_Field,
    /// makes Field the default value member that late-bound callers reach without naming it.
    /// </summary>
    [ComImport()]
    [Guid("427cef11-2848-43d6-a7fe-a7c18eda949d")]
    [TypeIdentifier()]
    [DefaultMember("Field")]
    public interface _CreditorT
    {
        /// <summary>
        /// FileName uses the same DispId on all four interfaces. The getter returns, and the setter
        /// takes, the string as a BSTR.
        /// </summary>
        [DispId(1073938434)]
        string FileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938434)]
            [return:MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938434)]
            [param:In]
            [param:MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// No MarshalAs is given, so the bool travels as the COM interop default for interface
        /// members, a VARIANT_BOOL.
        /// </summary>
        [DispId(1073938437)]
        bool ConvertData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938437)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938437)]
            [param:In]
            set;
        }

        /// <summary>
        /// Method DispIds differ between interfaces: FROMFILE is 1610809365 here but 1610809369 on
        /// _DebtorT. A member copied from another interface must take the DispId that belongs to
        /// this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809365)]
        void FROMFILE        ();

        /// <summary>
        /// Unlike set_KeyNumber, this takes a plain short rather than a CreditorT_Keys value. As an
        /// [In, Out] ref, the server may write a value back into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809370)]
        void Set_KeyNumberIndex          ([In, Out]ref short value);

        /// <summary>
        /// This is the getter of the DispId 0 default member, so callers invoke get_Field directly.
        /// The field code and both optional shorts go by reference. The result arrives as a VARIANT
        /// unwrapped into object, so callers must cast to whatever .NET type the server's VARIANT
        /// maps to.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0)]
        [return:MarshalAs(UnmanagedType.Struct)]
        object get_Field                 ([In, Out]ref CreditorT_Fields New_Field, [In, Out, Optional]ref short ArrPos1, [In, Out, Optional]ref short ArrPos2);

        /// <summary>
        /// Only a setter is declared for KeyNumber, so the current key cannot be read back through
        /// this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1745027087)]
        void set_KeyNumber               ([In, Out]ref CreditorT_Keys value);

        /// <summary>
        /// STATUS_ is a read-only VARIANT whose concrete type is chosen by the server, so callers
        /// must test the boxed type before converting it.
        /// </summary>
        [DispId(1745027082)]
        object STATUS_
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027082)]
            [return:MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(1745027072)]
        bool IsOpen
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027072)]
            get;
        }

        /// <summary>
        /// Val is an in/out BSTR, so after the call the caller's string may hold a value the server
        /// wrote. The short result is passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809379)]
        short GET_EQUAL                  ([In, Out, MarshalAs(UnmanagedType.BStr)]ref string Val);

        /// <summary>
        /// MoveFirst and MoveNext return nothing, unlike GET_NEXT and GET_LOWEST on _DebtorT and
        /// _BatchTrnT, which return a short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809403)]
        void MoveFirst       ();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809404)]
        void MoveNext        ();
    }

    /// <summary>
    /// Compared with _CreditorT, this interface adds open and close, field access by position,
    /// read-only date and flag properties, a raw Data string, and GET_NEXT and GET_LOWEST.
    /// GET_EQUAL here is 1610809383, while 1610809379, the value _CreditorT uses for GET_EQUAL, is
    /// this interface's CLOSE_.
    /// </summary>
    [ComImport()]
    [Guid("aeb9cbdf-a3d5-430f-9706-35a3ec9677d5")]
    [TypeIdentifier()]
    [DefaultMember("Field")]
    public interface _DebtorT
    {
        [DispId(1073938434)]
        string FileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938434)]
            [return:MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938434)]
            [param:In]
            [param:MarshalAs(UnmanagedType.BStr)]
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
            [param:In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809369)]
        void FROMFILE        ();

        /// <summary>
        /// Reads a field by a plain short position instead of a DebtorT_Fields code. The value
        /// comes back as a VARIANT in object, the same as get_Field.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809371)]
        [return:MarshalAs(UnmanagedType.Struct)]
        object Get_FieldByIndex          ([In, Out]ref short Index);

        /// <summary>
        /// OPEN_ returns a 32-bit int, while CLOSE_ returns a short. Code that keeps both results
        /// in one variable must use the wider type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809376)]
        int OPEN_    ();

        /// <summary>
        /// The signature matches _CreditorT's get_Field except for the field enum type. The DispId
        /// stays 0, which keeps this the default member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0)]
        [return:MarshalAs(UnmanagedType.Struct)]
        object get_Field                 ([In, Out]ref DebtorT_Fields New_Field, [In, Out, Optional]ref short ArrPos1, [In, Out, Optional]ref short ArrPos2);

        /// <summary>
        /// LastCrDate, UpdatedOn and Blocked carry their DispId only on the getter and have no
        /// setter. The DateTime values are marshalled from COM DATE values.
        /// </summary>
        DateTime LastCrDate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027094)]
            get;
        }

        DateTime UpdatedOn
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027092)]
            get;
        }

        bool Blocked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027091)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1745027087)]
        void set_KeyNumber               ([In, Out]ref DebtorT_Keys value);

        [DispId(1745027082)]
        object STATUS_
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027082)]
            [return:MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// Data returns a BSTR string and is read-only.
        /// </summary>
        string Data
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027080)]
            [return:MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// CLOSE_ takes no arguments and returns the server's short result as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809379)]
        short CLOSE_         ();

        [DispId(1745027072)]
        bool IsOpen
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027072)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809383)]
        short GET_EQUAL                  ([In, Out, MarshalAs(UnmanagedType.BStr)]ref string Val);

        /// <summary>
        /// GET_NEXT and GET_LOWEST take no arguments and return a short, unlike MoveFirst and
        /// MoveNext, which return nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809384)]
        short GET_NEXT       ();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809390)]
        short GET_LOWEST     ();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809407)]
        void MoveFirst       ();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809408)]
        void MoveNext        ();

    }

    /// <summary>
    /// This interface has the same member set as _CreditorT. Property DispIds and set_KeyNumber
    /// match, but each method DispId is one lower. For example, FROMFILE is 1610809364 here against
    /// 1610809365, and MoveNext is 1610809403 against 1610809404.
    /// </summary>
    [ComImport()]
    [Guid("076d7cd9-bca4-4a21-99bd-27897acdf21b")]
    [TypeIdentifier()]
    [DefaultMember("Field")]
    public interface _AccountT
    {
        [DispId(1073938434)]
        string FileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938434)]
            [return:MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938434)]
            [param:In]
            [param:MarshalAs(UnmanagedType.BStr)]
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
            [param:In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809364)]
        void FROMFILE        ();

        /// <summary>
        /// Like _CreditorT's version, this takes the key as a raw short by reference rather than as
        /// an AccountT_Keys value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809369)]
        void Set_KeyNumberIndex          ([In, Out]ref short value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0)]
        [return:MarshalAs(UnmanagedType.Struct)]
        object get_Field                 ([In, Out]ref AccountT_Fields New_Field, [In, Out, Optional]ref short ArrPos1, [In, Out, Optional]ref short ArrPos2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1745027087)]
        void set_KeyNumber               ([In, Out]ref AccountT_Keys value);

        [DispId(1745027082)]
        object STATUS_
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027082)]
            [return:MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(1745027072)]
        bool IsOpen
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027072)]
            get;
        }

        /// <summary>
        /// The string is in/out here too, so the caller's variable may change after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809378)]
        short GET_EQUAL                  ([In, Out, MarshalAs(UnmanagedType.BStr)]ref string Val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809402)]
        void MoveFirst       ();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809403)]
        void MoveNext        ();
    }

    /// <summary>
    /// This is the only interface in this namespace that can write fields (set_Field) and return a
    /// raw key string. It moves with GET_LOWEST, GET_NEXT and MoveLast rather than MoveFirst and
    /// MoveNext.
    /// </summary>
    [ComImport()]
    [Guid("b2f43210-1242-409b-893d-aa0d6b92a5b2")]
    [TypeIdentifier()]
    [DefaultMember("Field")]
    public interface _BatchTrnT
    {
        [DispId(1073938434)]
        string FileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938434)]
            [return:MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1073938434)]
            [param:In]
            [param:MarshalAs(UnmanagedType.BStr)]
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
            [param:In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809363)]
        void FROMFILE        ();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809368)]
        void Set_KeyNumberIndex          ([In, Out]ref short value);

        /// <summary>
        /// Takes a key number as a short by reference and returns the key's value as a BSTR string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809369)]
        [return:MarshalAs(UnmanagedType.BStr)]
        string RawKeyValue               ([In, Out]ref short KeyNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0)]
        [return:MarshalAs(UnmanagedType.Struct)]
        object get_Field                 ([In, Out]ref BatchTrnT_Fields New_Field, [In, Out, Optional]ref short ArrPos1, [In, Out, Optional]ref short ArrPos2);

        /// <summary>
        /// set_Field shares DispId 0 with get_Field, which pairs them as the get and put of one
        /// default property. The new value goes last (p3), as a VARIANT by reference, after the
        /// field code and the two optional positions. A .NET value assigned to the object argument
        /// is boxed; a short, for example, becomes a two-byte integer VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0)]
        void set_Field                   ([In, Out]ref BatchTrnT_Fields New_Field, [In, Out, Optional]ref short ArrPos1, [In, Out, Optional]ref short ArrPos2, [In, Out, MarshalAs(UnmanagedType.Struct)]ref object p3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1745027087)]
        void set_KeyNumber               ([In, Out]ref BatchTrnT_Keys value);

        [DispId(1745027082)]
        object STATUS_
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027082)]
            [return:MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// Returns a short, the same as _DebtorT's CLOSE_, but under its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809371)]
        short CLOSE_         ();

        [DispId(1745027072)]
        bool IsOpen
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027072)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809375)]
        short GET_EQUAL                  ([In, Out, MarshalAs(UnmanagedType.BStr)]ref string Val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809376)]
        short GET_NEXT       ();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809382)]
        short GET_LOWEST     ();

        /// <summary>
        /// MoveLast returns nothing, so it gives no result code like the GET_ methods do.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809401)]
        void MoveLast        ();
    }

    #endregion Imported Interfaces
}
