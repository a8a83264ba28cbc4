/*
 * Holds one customer (debtor) master record in two shapes: a packed, fixed-width structure whose
 * byte layout is set by marshaling attributes, and a class of typed properties for the rest of the
 * program. The structure keeps money amounts and dates as raw byte blocks, small numbers as 16-bit
 * integers and text as fixed-size ANSI buffers. The class exposes the same data as Double, int,
 * DateTime, bool and String. Nothing here moves data between the two shapes. Whatever code does
 * must match every field's width and order, because each offset depends on every field declared
 * before it.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.PartnerAccounting.Data.Customers
{
    /// <summary>
    /// Pairs the raw record layout (the nested struct) with a property bag whose members mostly
    /// share the struct's field names but use wider or richer .NET types.
    /// </summary>
    public class CustomerMasterT
    {
        /// <summary>
        /// Sequential layout with Pack = 1 puts the fields back to back in declaration order with
        /// no alignment padding, so each offset is the sum of the widths before it. For example,
        /// Category sits at 0, Code at 2, Description at 8 and BalanceThis01 at 48. Adding every
        /// field gives 1373 bytes. Inserting, removing, resizing or reordering any field shifts
        /// every offset after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct structDebtor
        {
            /// <summary>
            /// I2 makes this exactly two bytes, so the next field starts at offset 2.
            /// </summary>
            [MarshalAs(UnmanagedType.I2)]
            public Int16 Category;
            /// <summary>
            /// ByValTStr with the Ansi charset reserves SizeConst bytes in place, and the marshaler
            /// null-terminates inside that space. These six bytes therefore carry at most five
            /// characters, and longer text is cut when the struct is written out.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            string Code;
            /// <summary>
            /// Occupies offsets 8 to 47 and holds up to 39 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public String Description;
            /// <summary>
            /// Each amount is an opaque 8-byte block rather than a numeric field, so the marshaler
            /// copies exactly eight bytes and does not interpret them. The thirteen BalanceThis
            /// blocks span offsets 48 to 151.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceThis01;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceThis02;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceThis03;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceThis04;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceThis05;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceThis06;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceThis07;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceThis08;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceThis09;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceThis10;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceThis11;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceThis12;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceThis13;
            /// <summary>
            /// The thirteen BalanceLast blocks follow directly at offsets 152 to 255, one 8-byte
            /// block per numbered slot, matching the BalanceThis run.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceLast01;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceLast02;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceLast03;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceLast04;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceLast05;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceLast06;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceLast07;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceLast08;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceLast09;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceLast10;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceLast11;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceLast12;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] BalanceLast13;
            /// <summary>
            /// SalesThis01 to SalesThis13 take offsets 256 to 359.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesThis01;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesThis02;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesThis03;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesThis04;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesThis05;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesThis06;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesThis07;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesThis08;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesThis09;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesThis10;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesThis11;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesThis12;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesThis13;
            /// <summary>
            /// SalesLast01 to SalesLast13 take offsets 360 to 463.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesLast01;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesLast02;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesLast03;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesLast04;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesLast05;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesLast06;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesLast07;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesLast08;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesLast09;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesLast10;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesLast11;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesLast12;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SalesLast13;
            /// <summary>
            /// The five 30-byte address lines cover offsets 464 to 613, and each holds up to 29
            /// characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public String PostAddress01;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public String PostAddress02;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public String PostAddress03;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public String PostAddress04;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public String PostAddress05;
            /// <summary>
            /// TaxCode starts at 614. It and the three Int16 term fields after it take two bytes
            /// each, ending at 637.
            /// </summary>
            [MarshalAs(UnmanagedType.I2)]
            public Int16 TaxCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String ExemptRef;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 SettlementTerms;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 PaymentTerms;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 Discount;
            /// <summary>
            /// A 4-byte raw block at offsets 638 to 641, while the class property is a DateTime.
            /// How those four bytes encode a date is not set by this struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public Byte[] LastCrDate;
            /// <summary>
            /// Offsets 642 to 649, the same 8-byte form as the balance blocks.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] LastCrAmount;
            /// <summary>
            /// A bool marshaled as I1 takes a single byte at offset 650. Zero reads as false and
            /// any nonzero byte reads as true. Without the I1 attribute, bool would marshal as four
            /// bytes and shift everything after it.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public bool Blocked;
            [MarshalAs(UnmanagedType.I1)]
            public bool OpenItem;
            /// <summary>
            /// OverrideTax, MonthOrDay and InclExcl are plain bytes at 652, 653 and 654. The class
            /// types OverrideTax as int and the other two as bool, so this struct leaves their byte
            /// values uninterpreted.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public Byte OverrideTax;
            [MarshalAs(UnmanagedType.I1)]
            public Byte MonthOrDay;
            [MarshalAs(UnmanagedType.I1)]
            public Byte InclExcl;
            /// <summary>
            /// Three bytes at 655 to 657, which leaves room for two characters before the
            /// terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String CountryCode;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 CurrencyCode;
            /// <summary>
            /// Four bytes at 660 to 663, the same width as the class's int, so unlike the Int16
            /// fields it needs no range check when copied back.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public int CreditLimit;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 InterestAfter;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 PriceRegime;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 UseAgedMessages;
            /// <summary>
            /// The twenty-six CurrBalance blocks repeat the This/Last pattern at offsets 670 to
            /// 877.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceThis01;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceThis02;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceThis03;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceThis04;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceThis05;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceThis06;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceThis07;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceThis08;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceThis09;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceThis10;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceThis11;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceThis12;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceThis13;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceLast01;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceLast02;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceLast03;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceLast04;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceLast05;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceLast06;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceLast07;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceLast08;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceLast09;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceLast10;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceLast11;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceLast12;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrBalanceLast13;
            /// <summary>
            /// The five user-defined text fields take 16 bytes each, at offsets 878 to 957, and
            /// hold up to 15 characters apiece.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String UserDefined01;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String UserDefined02;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String UserDefined03;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String UserDefined04;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String UserDefined05;
            /// <summary>
            /// The five Ageing blocks take offsets 958 to 997, 8 raw bytes each.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] Ageing01;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] Ageing02;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] Ageing03;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] Ageing04;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] Ageing05;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 StatPrintOrEmail;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 DocPrintOrEmail;
            /// <summary>
            /// Thirteen bytes of text at 1002 to 1014, kept as a String rather than a number in the
            /// class as well.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String InterestPer;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public String Freight;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String Ship;
            /// <summary>
            /// Eight bytes at 1041 to 1048, so at most seven characters survive marshaling.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String Password;
            /// <summary>
            /// A single byte at 1049 that the class exposes as a bool.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public Byte LinkWeb;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public String LoyaltyProg;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String LCardNumber;
            /// <summary>
            /// Nineteen bytes of text at 1071 to 1089, holding up to 18 characters, while the class
            /// property is a DateTime. Any conversion has to parse whatever text format the record
            /// stores.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19)]
            public String UpdatedOn;
            [MarshalAs(UnmanagedType.I1)]
            public bool CashAccount;
            [MarshalAs(UnmanagedType.I1)]
            public bool AcceptEmail;
            /// <summary>
            /// Another 4-byte raw date block, at 1092 to 1095, paired with a DateTime in the class
            /// in the same way as LastCrDate.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public Byte[] CreateDate;
            [MarshalAs(UnmanagedType.I1)]
            public bool SoleProprietor;
            /// <summary>
            /// The personal and bank text fields from here on run from offset 1097, with one
            /// two-byte BankType at 1267 and one BankAccRelation at 1331.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public String CustName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public String CustSurname;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public String CustId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public String BankName;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 BankType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public String BankBranch;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public String BankAccNumber;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public String GUID;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 BankAccRelation;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public String ThirdPartyId;
            /// <summary>
            /// The last field, at offsets 1353 to 1372, which closes the record at 1373 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public String PassportNumber;
        }


        /// <summary>
        /// The struct's Int16 fields, such as Category, TaxCode and the term fields, are widened to
        /// int here. A value set on the class only fits back into the record if it lies within
        /// -32768 to 32767.
        /// </summary>
        public int Category { get; set; }
        /// <summary>
        /// Unbounded here, but only five characters fit in the struct's 6-byte Code buffer.
        /// </summary>
        public String Code { get; set; }
        /// <summary>
        /// Only 39 characters of this fit in the 40-byte record field.
        /// </summary>
        public String Description { get; set; }
        /// <summary>
        /// The period balances and sales are Doubles here but 8-byte raw fields in the struct, so
        /// any conversion between the two forms has to handle both directions.
        /// </summary>
        public Double BalanceThis01 { get; set; }
        public Double BalanceThis02 { get; set; }
        public Double BalanceThis03 { get; set; }
        public Double BalanceThis04 { get; set; }
        public Double BalanceThis05 { get; set; }
        public Double BalanceThis06 { get; set; }
        public Double BalanceThis07 { get; set; }
        public Double BalanceThis08 { get; set; }
        public Double BalanceThis09 { get; set; }
        public Double BalanceThis10 { get; set; }
        public Double BalanceThis11 { get; set; }
        public Double BalanceThis12 { get; set; }
        public Double BalanceThis13 { get; set; }
        /// <summary>
        /// Each Double is eight bytes, the same width as the matching raw block in the struct, so
        /// one property corresponds to one block.
        /// </summary>
        public Double BalanceLast01 { get; set; }
        public Double BalanceLast02 { get; set; }
        public Double BalanceLast03 { get; set; }
        public Double BalanceLast04 { get; set; }
        public Double BalanceLast05 { get; set; }
        public Double BalanceLast06 { get; set; }
        public Double BalanceLast07 { get; set; }
        public Double BalanceLast08 { get; set; }
        public Double BalanceLast09 { get; set; }
        public Double BalanceLast10 { get; set; }
        public Double BalanceLast11 { get; set; }
        public Double BalanceLast12 { get; set; }
        public Double BalanceLast13 { get; set; }
        /// <summary>
        /// The sales properties follow the same one-Double-per-8-byte-block pairing as the
        /// balances.
        /// </summary>
        public Double SalesThis01 { get; set; }
        public Double SalesThis02 { get; set; }
        public Double SalesThis03 { get; set; }
        public Double SalesThis04 { get; set; }
        public Double SalesThis05 { get; set; }
        public Double SalesThis06 { get; set; }
        public Double SalesThis07 { get; set; }
        public Double SalesThis08 { get; set; }
        public Double SalesThis09 { get; set; }
        public Double SalesThis10 { get; set; }
        public Double SalesThis11 { get; set; }
        public Double SalesThis12 { get; set; }
        public Double SalesThis13 { get; set; }
        public Double SalesLast01 { get; set; }
        public Double SalesLast02 { get; set; }
        public Double SalesLast03 { get; set; }
        public Double SalesLast04 { get; set; }
        public Double SalesLast05 { get; set; }
        public Double SalesLast06 { get; set; }
        public Double SalesLast07 { get; set; }
        public Double SalesLast08 { get; set; }
        public Double SalesLast09 { get; set; }
        public Double SalesLast10 { get; set; }
        public Double SalesLast11 { get; set; }
        public Double SalesLast12 { get; set; }
        public Double SalesLast13 { get; set; }
        /// <summary>
        /// Each address line fits only 29 characters in the record.
        /// </summary>
        public String PostAddress01 { get; set; }
        public String PostAddress02 { get; set; }
        public String PostAddress03 { get; set; }
        public String PostAddress04 { get; set; }
        public String PostAddress05 { get; set; }
        /// <summary>
        /// Widened from the struct's Int16, so the -32768 to 32767 limit applies when storing it
        /// back.
        /// </summary>
        public int TaxCode { get; set; }
        public String ExemptRef { get; set; }
        public int SettlementTerms { get; set; }
        public int PaymentTerms { get; set; }
        public int Discount { get; set; }
        /// <summary>
        /// Left unset, this is default(DateTime), which is midnight on 1 January of year 1, and not
        /// a null.
        /// </summary>
        public DateTime LastCrDate { get; set; }
        public Double LastCrAmount { get; set; }
        public bool Blocked { get; set; }
        public bool OpenItem { get; set; }
        /// <summary>
        /// An int here, but the record keeps only one byte, so values from 0 to 255 round-trip.
        /// </summary>
        public int OverrideTax { get; set; }
        /// <summary>
        /// MonthOrDay and InclExcl are bools here but whole bytes in the record, so any byte value
        /// other than 0 or 1 collapses to true or false.
        /// </summary>
        public bool MonthOrDay { get; set; }
        public bool InclExcl { get; set; }
        public String CountryCode { get; set; }
        public int CurrencyCode { get; set; }
        /// <summary>
        /// Same 32-bit width as the struct field, so any int value fits.
        /// </summary>
        public int CreditLimit { get; set; }
        public int InterestAfter { get; set; }
        public int PriceRegime { get; set; }
        public int UseAgedMessages { get; set; }
        /// <summary>
        /// These pair one-to-one with the struct's CurrBalance byte blocks.
        /// </summary>
        public Double CurrBalanceThis01 { get; set; }
        public Double CurrBalanceThis02 { get; set; }
        public Double CurrBalanceThis03 { get; set; }
        public Double CurrBalanceThis04 { get; set; }
        public Double CurrBalanceThis05 { get; set; }
        public Double CurrBalanceThis06 { get; set; }
        public Double CurrBalanceThis07 { get; set; }
        public Double CurrBalanceThis08 { get; set; }
        public Double CurrBalanceThis09 { get; set; }
        public Double CurrBalanceThis10 { get; set; }
        public Double CurrBalanceThis11 { get; set; }
        public Double CurrBalanceThis12 { get; set; }
        public Double CurrBalanceThis13 { get; set; }
        public Double CurrBalanceLast01 { get; set; }
        public Double CurrBalanceLast02 { get; set; }
        public Double CurrBalanceLast03 { get; set; }
        public Double CurrBalanceLast04 { get; set; }
        public Double CurrBalanceLast05 { get; set; }
        public Double CurrBalanceLast06 { get; set; }
        public Double CurrBalanceLast07 { get; set; }
        public Double CurrBalanceLast08 { get; set; }
        public Double CurrBalanceLast09 { get; set; }
        public Double CurrBalanceLast10 { get; set; }
        public Double CurrBalanceLast11 { get; set; }
        public Double CurrBalanceLast12 { get; set; }
        public Double CurrBalanceLast13 { get; set; }
        /// <summary>
        /// Each user-defined value fits only 15 characters in its 16-byte record field.
        /// </summary>
        public String UserDefined01 { get; set; }
        public String UserDefined02 { get; set; }
        public String UserDefined03 { get; set; }
        public String UserDefined04 { get; set; }
        public String UserDefined05 { get; set; }
        /// <summary>
        /// These pair one-to-one with the five 8-byte Ageing blocks.
        /// </summary>
        public Double Ageing01 { get; set; }
        public Double Ageing02 { get; set; }
        public Double Ageing03 { get; set; }
        public Double Ageing04 { get; set; }
        public Double Ageing05 { get; set; }
        public int StatPrintOrEmail { get; set; }
        public int DocPrintOrEmail { get; set; }
        public String InterestPer { get; set; }
        /// <summary>
        /// This pairs with the struct's 10-byte Freight field, which holds up to nine characters.
        /// </summary>
        public string Freight01 { get; set; }
        public String Ship { get; set; }
        /// <summary>
        /// Seven characters at most survive in the record's 8-byte field.
        /// </summary>
        public String Password { get; set; }
        /// <summary>
        /// A bool here but a single raw byte in the record.
        /// </summary>
        public bool LinkWeb { get; set; }
        public String LoyaltyProg { get; set; }
        public String LCardNumber { get; set; }
        /// <summary>
        /// A DateTime here but 19 bytes of text in the record, so setting it has no effect on the
        /// stored format until something formats it back.
        /// </summary>
        public DateTime UpdatedOn { get; set; }
        public bool CashAccount { get; set; }
        public bool AcceptEmail { get; set; }
        /// <summary>
        /// Pairs with the record's 4-byte raw CreateDate block. Like LastCrDate, it is
        /// default(DateTime) when unset.
        /// </summary>
        public DateTime CreateDate { get; set; }
        public bool SoleProprietor { get; set; }
        public String CustName { get; set; }
        public String CustSurname { get; set; }
        public String CustId { get; set; }
        public String BankName { get; set; }
        /// <summary>
        /// BankType and BankAccRelation are Int16 in the record, so the -32768 to 32767 limit
        /// applies to both.
        /// </summary>
        public int BankType { get; set; }
        public String BankBranch { get; set; }
        public String BankAccNumber { get; set; }
        /// <summary>
        /// A plain String here, stored in the record's 32-byte ANSI text buffer.
        /// </summary>
        public String GUID { get; set; }
        public int BankAccRelation { get; set; }
        public String ThirdPartyId { get; set; }
        /// <summary>
        /// Nineteen characters at most fit in the record's 20-byte field.
        /// </summary>
        public String PassportNumber { get; set; }
    }
}
