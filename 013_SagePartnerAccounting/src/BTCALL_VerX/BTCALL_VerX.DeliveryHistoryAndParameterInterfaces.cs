/*
 * Declares COM interfaces that .NET code uses to call objects provided by a COM server. There is
 * one interface for each record type: delivery, history detail, history header, job code, and two
 * parameter types. Each interface binds to the server through its Guid and is marked
 * TypeIdentifier so the runtime can treat it as equivalent to an identical declaration elsewhere.
 * The members cover naming a file, opening or loading it, choosing a key, positioning on a record,
 * and reading or writing fields. The order those calls must follow is set by the server, not by
 * these declarations, which hold no state of their own.
 */
namespace BTCALL_VerX
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// _DeliveryT Interface
    /// </summary>
    [ComImport, DefaultMember("Field"), Guid("43511270-D2EA-497E-8E51-CC6D848A00C9"), TypeIdentifier]
    public interface _DeliveryT
    {
        /// <summary>
        /// Declaration order sets the vtable slot each member binds to through the dual interface,
        /// so members must not be reordered, inserted or removed unless the server's layout changes
        /// to match. Here the getter and setter share one DispId as a COM property pair, and the
        /// string crosses as a BSTR both ways.
        /// </summary>
        [DispId(0x40030002)]
        string FileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030002)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030002)] set; }
        /// <summary>
        /// Plain bool property with default marshalling; the same property has different DispIds in
        /// _HisHeaderT, so DispIds cannot be copied between interfaces unchecked.
        /// </summary>
        [DispId(0x40030005)]
        bool ConvertData { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030005)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030005)] set; }
        /// <summary>
        /// Takes and returns nothing, so a failure can only reach the caller as a COM exception
        /// built from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030012)]
        void FROMFILE();
        /// <summary>
        /// DispId 0 is the COM default member, which matches DefaultMember("Field"). SpecialName
        /// marks this as the getter of the parameterized Field property, called from C# as a
        /// method. The value comes back as a VARIANT, so callers must cast it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Field([In, Out] ref DeliveryT_Fields New_Field, [In, Out, Optional] ref short ArrPos1, [In, Out, Optional] ref short ArrPos2);
        /// <summary>
        /// KeyNumber is write-only here, with no getter declared; the enum is passed by reference
        /// as [In, Out].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x6803000F)]
        void set_KeyNumber([In, Out] ref DeliveryT_Keys value);
        /// <summary>
        /// Read-only; no open method is declared on this interface.
        /// </summary>
        [DispId(0x68030000)]
        bool IsOpen { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)] get; }
        /// <summary>
        /// The short is the method's own return value, separate from the HRESULT, so whatever code
        /// it returns never throws and must be checked by the caller. Val is [In, Out], so the
        /// server may rewrite the caller's string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030020)]
        short GET_EQUAL([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Val);
    }

    /// <summary>
    /// _HisDetailT Interface
    /// </summary>
    [ComImport, Guid("08294B30-B29C-4E8A-AE3C-1C4B1BAA064E"), DefaultMember("Field"), TypeIdentifier]
    public interface _HisDetailT
    {
        [DispId(0x40030002)]
        string FileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030002)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030002)] set; }
        [DispId(0x40030005)]
        bool ConvertData { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030005)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030005)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030012)]
        void FROMFILE();
        /// <summary>
        /// Chooses a key by a plain short instead of an enum; being ref, it needs a variable unless
        /// the call uses C#'s rule that lets ref be omitted on COM calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030017)]
        void Set_KeyNumberIndex([In, Out] ref short value);
        /// <summary>
        /// Returns a BSTR for the given key number; KeyNumber is [In, Out], so the caller's
        /// variable can change after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030018)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RawKeyValue([In, Out] ref short KeyNumber);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Field([In, Out] ref HisDetailT_Fields New_Field, [In, Out, Optional] ref short ArrPos1, [In, Out, Optional] ref short ArrPos2);
        /// <summary>
        /// Setter half of the Field pair, sharing DispId 0 with get_Field. The new value comes last
        /// as p3, marshalled as a VARIANT, after the same field and position arguments the getter
        /// takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0)]
        void set_Field([In, Out] ref HisDetailT_Fields New_Field, [In, Out, Optional] ref short ArrPos1, [In, Out, Optional] ref short ArrPos2, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object p3);
        /// <summary>
        /// Read-only and returned as a VARIANT whose type this declaration does not fix, so callers
        /// must inspect or cast it.
        /// </summary>
        [DispId(0x6803000A)]
        object STATUS_ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000A)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001E)]
        short GET_EQUAL([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Val);
        /// <summary>
        /// Returns nothing, so the outcome of moving must be read from another member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030037)]
        void MoveNext();
    }

    /// <summary>
    /// _HisHeaderT Interface
    /// </summary>
    [ComImport, DefaultMember("Field"), Guid("FE5D4DCB-37AA-4785-B55D-27443CAE6880"), TypeIdentifier]
    public interface _HisHeaderT
    {
        /// <summary>
        /// Unlike the other interfaces, FileName and ConvertData here use 0x40030003 and
        /// 0x40030006. Each interface's DispIds come from its own server type, so they are not
        /// interchangeable.
        /// </summary>
        [DispId(0x40030003)]
        string FileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030003)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030003)] set; }
        [DispId(0x40030006)]
        bool ConvertData { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030006)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030006)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030012)]
        void FROMFILE();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030017)]
        void Set_KeyNumberIndex([In, Out] ref short value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030018)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RawKeyValue([In, Out] ref short KeyNum);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Field([In, Out] ref HisHeaderT_Fields New_Field, [In, Out, Optional] ref short ArrPos1, [In, Out, Optional] ref short ArrPos2);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0)]
        void set_Field([In, Out] ref HisHeaderT_Fields New_Field, [In, Out, Optional] ref short ArrPos1, [In, Out, Optional] ref short ArrPos2, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object p3);
        [DispId(0x6803000A)]
        object STATUS_ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000A)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// Read-only; lets callers test state before positioning with GET_NEAREST.
        /// </summary>
        [DispId(0x68030000)]
        bool IsOpen { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)] get; }
        /// <summary>
        /// Same calling shape as GET_EQUAL on the other interfaces but a distinct member; Val may
        /// be rewritten by the server, and the short result does not throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030024)]
        short GET_NEAREST([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Val);
        /// <summary>
        /// Has DispId 0x60030039, while the MoveNext of _HisDetailT has 0x60030037, another case
        /// where equal names do not mean equal DispIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030039)]
        void MoveNext();
    }

    /// <summary>
    /// _JobCodeT Interface
    /// </summary>
    [ComImport, Guid("7F15952A-418D-4806-9F1C-443DEFF3B536"), DefaultMember("Field"), TypeIdentifier]
    public interface _JobCodeT
    {
        [DispId(0x40030002)]
        string FileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030002)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030002)] set; }
        [DispId(0x40030005)]
        bool ConvertData { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030005)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030005)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030012)]
        void FROMFILE();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Field([In, Out] ref JobCodeT_Fields New_Field, [In, Out, Optional] ref short ArrPos1, [In, Out, Optional] ref short ArrPos2);
        /// <summary>
        /// Read-only VARIANT, as on the history interfaces.
        /// </summary>
        [DispId(0x6803000A)]
        object STATUS_ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000A)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// Returns a short code from the server rather than throwing for it; only HRESULT failures
        /// become exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001A)]
        short CLOSE_();
        [DispId(0x68030000)]
        bool IsOpen { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001E)]
        short GET_EQUAL([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Val);
        /// <summary>
        /// Paired with MoveNext for walking records; neither returns a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030036)]
        void MoveFirst();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030037)]
        void MoveNext();
    }

    /// <summary>
    /// _GParmT Interface
    /// </summary>
    [ComImport, DefaultMember("Field"), Guid("328DC3DB-A3F3-4BF7-9C91-717FC2D85679"), TypeIdentifier]
    public interface _GParmT
    {
        [DispId(0x40030002)]
        string FileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030002)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030002)] set; }
        [DispId(0x40030005)]
        bool ConvertData { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030005)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030005)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030012)]
        void FROMFILE();
        /// <summary>
        /// Reads a field by numeric position instead of the enum used by get_Field; the result is a
        /// VARIANT and Index is passed by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030014)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Get_FieldByIndex([In, Out] ref short Index);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Field([In, Out] ref GParmT_Fields New_Field, [In, Out, Optional] ref short ArrPos1, [In, Out, Optional] ref short ArrPos2);
        /// <summary>
        /// Returns an int, unlike CLOSE_ and GET_LOWEST, which return short, so its result should
        /// not be narrowed to short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001B)]
        int OPEN_();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001C)]
        short CLOSE_();
        [DispId(0x68030000)]
        bool IsOpen { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)] get; }
        /// <summary>
        /// Takes no key value, unlike GET_EQUAL and GET_NEAREST on the other interfaces; its short
        /// result is returned, not thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030027)]
        short GET_LOWEST();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030038)]
        void MoveFirst();
    }

    /// <summary>
    /// _GenParmT Interface
    /// </summary>
    [ComImport, Guid("2A9C81B3-30A9-480C-B0E2-6245191E796C"), TypeIdentifier]
    public interface _GenParmT
    {
        [DispId(0x40030002)]
        string FileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030002)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40030002)] set; }
        /// <summary>
        /// Its DispId is 0x60030013, one above FROMFILE on the other interfaces, and several later
        /// members here are shifted the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030013)]
        void FROMFILE();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030018)]
        void Set_KeyNumberIndex([In, Out] ref short value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030019)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RawKeyValue([In, Out] ref short KeyNumber);
        /// <summary>
        /// Field here has DispId 0x68030011 rather than 0, and the interface has no DefaultMember
        /// attribute, so Field is not this interface's default member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030011)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Field([In, Out] ref GenParmT_Fields New_Field, [In, Out, Optional] ref short ArrPos1, [In, Out, Optional] ref short ArrPos2);
        /// <summary>
        /// Shares 0x68030011 with the getter to form the property pair; the value travels last as a
        /// VARIANT in p3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030011)]
        void set_Field([In, Out] ref GenParmT_Fields New_Field, [In, Out, Optional] ref short ArrPos1, [In, Out, Optional] ref short ArrPos2, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object p3);
        /// <summary>
        /// Selects a key by enum, alongside Set_KeyNumberIndex, which takes a short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x6803000F)]
        void set_KeyNumber([In, Out] ref GenParmT_Keys value);
        [DispId(0x6803000A)]
        object STATUS_ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000A)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001B)]
        short CLOSE_();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030023)]
        short GET_NEAREST([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030037)]
        void MoveFirst();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030038)]
        void MoveNext();
        /// <summary>
        /// Takes a string named hash by reference and returns a BSTR; the [In, Out] string may also
        /// be changed on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003003B)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string BackupPassword([In, Out, MarshalAs(UnmanagedType.BStr)] ref string hash);
    }
}
