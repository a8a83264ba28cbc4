/*
 * Declares integer code tables: field numbers for each record type (the *_Fields enums), index
 * numbers (the *_Keys enums), operation codes (BTOperators) and a two-value sign (BTOP). Every
 * type carries Guid and TypeIdentifier attributes, which mark it as an embedded interop type that
 * the runtime matches to the COM library's own definition by scope GUID and full name, so the
 * numeric values are the contract and must not be renumbered. No methods are declared here; the
 * types only give names to numbers. Member order in the source is not numeric order, and only the
 * assigned values matter.
 */
namespace BTCALL_VerX
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Values 1 to 75 run without gaps, and the five members ending in _0 sit apart at 200 to 204.
    /// No member equals 0, so default(AccountT_Fields) or an unassigned field of this type holds an
    /// unnamed value that Enum.IsDefined rejects.
    /// </summary>
    [Guid("20500AAF-684C-4A41-9B7B-2AB98CB3FC26"), TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.AccountT_Fields")]
    public enum AccountT_Fields
    {
        AFinCat = 1,
        ACategory = 4,
        ADefaultTax = 0x4a,
        ADesc = 3,
        AGAAPFinCat = 0x4b,
        /// <summary>
        /// Each 13-member run is consecutive and pairs with its own _0 member in the 200 range:
        /// ALastBal_01 is 20 and ALastBal_13 is 0x20 (32), so ALastBal_n = 19 + n, while ALastBal_0
        /// is 201.
        /// </summary>
        ALastBal_0 = 0xc9,
        ALastBal_01 = 20,
        ALastBal_02 = 0x15,
        ALastBal_03 = 0x16,
        ALastBal_04 = 0x17,
        ALastBal_05 = 0x18,
        ALastBal_06 = 0x19,
        ALastBal_07 = 0x1a,
        ALastBal_08 = 0x1b,
        ALastBal_09 = 0x1c,
        ALastBal_10 = 0x1d,
        ALastBal_11 = 30,
        ALastBal_12 = 0x1f,
        ALastBal_13 = 0x20,
        /// <summary>
        /// ABalance_n = 6 + n, giving 7 to 19; ABalance_0 is 200, the lowest of the _0 values.
        /// </summary>
        ABalance_0 = 200,
        ABalance_01 = 7,
        ABalance_02 = 8,
        ABalance_03 = 9,
        ABalance_04 = 10,
        ABalance_05 = 11,
        ABalance_06 = 12,
        ABalance_07 = 13,
        ABalance_08 = 14,
        ABalance_09 = 15,
        ABalance_10 = 0x10,
        ABalance_11 = 0x11,
        ABalance_12 = 0x12,
        ABalance_13 = 0x13,
        ALinkCode = 5,
        ANumber = 2,
        ANumberSubAccs = 6,
        /// <summary>
        /// LastBudgBal_n = 58 + n, giving 59 to 71; its _0 value 0xcc (204) is the highest of the
        /// five even though this run is declared first among the budget runs.
        /// </summary>
        LastBudgBal_0 = 0xcc,
        LastBudgBal_01 = 0x3b,
        LastBudgBal_02 = 60,
        LastBudgBal_03 = 0x3d,
        LastBudgBal_04 = 0x3e,
        LastBudgBal_05 = 0x3f,
        LastBudgBal_06 = 0x40,
        LastBudgBal_07 = 0x41,
        LastBudgBal_08 = 0x42,
        LastBudgBal_09 = 0x43,
        LastBudgBal_10 = 0x44,
        LastBudgBal_11 = 0x45,
        LastBudgBal_12 = 70,
        LastBudgBal_13 = 0x47,
        /// <summary>
        /// BudgBal_n = 32 + n, giving 33 to 45, with BudgBal_0 at 202.
        /// </summary>
        BudgBal_0 = 0xca,
        BudgBal_01 = 0x21,
        BudgBal_02 = 0x22,
        BudgBal_03 = 0x23,
        BudgBal_04 = 0x24,
        BudgBal_05 = 0x25,
        BudgBal_06 = 0x26,
        BudgBal_07 = 0x27,
        BudgBal_08 = 40,
        BudgBal_09 = 0x29,
        BudgBal_10 = 0x2a,
        BudgBal_11 = 0x2b,
        BudgBal_12 = 0x2c,
        BudgBal_13 = 0x2d,
        /// <summary>
        /// ABlocked (72), ATaxType (73), ADefaultTax (74) and AGAAPFinCat (75) fill the values
        /// after the last balance run, though they are declared in scattered places.
        /// </summary>
        ABlocked = 0x48,
        /// <summary>
        /// NxtBudgBal_n = 45 + n, giving 46 to 58, with NxtBudgBal_0 at 203.
        /// </summary>
        NxtBudgBal_0 = 0xcb,
        NxtBudgBal_01 = 0x2e,
        NxtBudgBal_02 = 0x2f,
        NxtBudgBal_03 = 0x30,
        NxtBudgBal_04 = 0x31,
        NxtBudgBal_05 = 50,
        NxtBudgBal_06 = 0x33,
        NxtBudgBal_07 = 0x34,
        NxtBudgBal_08 = 0x35,
        NxtBudgBal_09 = 0x36,
        NxtBudgBal_10 = 0x37,
        NxtBudgBal_11 = 0x38,
        NxtBudgBal_12 = 0x39,
        NxtBudgBal_13 = 0x3a,
        ATaxType = 0x49
    }

    /// <summary>
    /// Index numbers start at 0, unlike field numbers, so AccountNumber is also
    /// default(AccountT_Keys) and an unassigned key variable selects it without any error.
    /// </summary>
    [Guid("BF2062B7-E8AB-4412-AFB7-D60A28DA18BD"), TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.AccountT_Keys")]
    public enum AccountT_Keys
    {
        AccountDescription = 1,
        AccountNumber = 0,
        FinancialCat_Number = 2
    }

    /// <summary>
    /// Only -1 and +1 are named; casting any other int to BTOP succeeds and yields an unnamed
    /// value.
    /// </summary>
    [Guid("87887C04-E863-4E2D-ADD6-91EB77A329F9"), TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.BTOP")]
    public enum BTOP
    {
        MINUS = -1,
        PLUS = 1
    }

    /// <summary>
    /// Several names share a value: BT_OPEN and BT_FOPEN_NORMAL are both 0, BT_CLOSE and BT_LOCKED
    /// are both 1, and BT_FOPEN_ACCELERATED and BT_REC_UNLOCK are both -1. The runtime cannot tell
    /// such members apart, so a switch may hold only one case label per value, and ToString on
    /// those values may return either name.
    /// </summary>
    [TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.BTOperators"), Guid("2C91A380-1235-4E65-AB2E-0279C3A07802")]
    public enum BTOperators
    {
        BT_ABORT_TRANSACTION = 0x15,
        BT_BEGIN_TRANSACTION = 1019,
        BT_CLOSE = 1,
        BT_DELETE = 4,
        BT_END_TRANSACTION = 20,
        BT_FCLOSE = 0x7d00,
        BT_FIND_PERCENT = 0x2d,
        /// <summary>
        /// The BT_FOPEN_* members are 0, -1, -2 and -4; apart from them, BT_REC_UNLOCK is the only
        /// negative member.
        /// </summary>
        BT_FOPEN_ACCELERATED = -1,
        BT_FOPEN_EXCLUSIVE = -4,
        BT_FOPEN_NORMAL = 0,
        BT_FOPEN_READ_ONLY = -2,
        BT_GET_BY_PERCENT = 0x2c,
        BT_GET_DIRECT = 0x17,
        BT_GET_EQUAL = 5,
        BT_GET_GREATER = 8,
        BT_GET_LAST = 13,
        BT_GET_LESS_THAN = 10,
        BT_GET_LESS_THAN_OR_EQUAL = 11,
        BT_GET_LOWEST = 12,
        BT_GET_NEAREST = 9,
        BT_GET_NEXT = 6,
        BT_GET_POSITION = 0x16,
        BT_GET_PREVIOUS = 7,
        BT_INSERT = 2,
        BT_KEY_ONLY = 50,
        BT_LOCKED = 1,
        /// <summary>
        /// BT_SNG_NO_WAIT_LOCK (200) and BT_MUL_NO_WAIT_LOCK (400) lie above every other positive
        /// member except BT_BEGIN_TRANSACTION (1019) and BT_FCLOSE (0x7d00, 32000); all the
        /// remaining codes are 50 or less.
        /// </summary>
        BT_MUL_NO_WAIT_LOCK = 400,
        BT_OPEN = 0,
        BT_REC_UNLOCK = -1,
        BT_RESET = 0x1c,
        BT_SET_OWNER = 0x1d,
        BT_SNG_NO_WAIT_LOCK = 200,
        BT_STAT = 15,
        BT_STEP_FIRST = 0x21,
        BT_STEP_NEXT = 0x18,
        BT_STOP = 0x19,
        BT_UNLOCK = 0x1b,
        BT_UPDATE = 3
    }

    /// <summary>
    /// The 37 members take every value from 1 to 37 exactly once, with no _0 members, so a loop
    /// from 1 to 37 visits each field. 0 is not a member.
    /// </summary>
    [Guid("C3A3DC17-0891-4D1E-88D7-BE46EF6295B6"), TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.BatchTrnT_Fields")]
    public enum BatchTrnT_Fields
    {
        Allacc = 0x22,
        BAcc = 4,
        BankEntryMethod = 8,
        BAmount = 14,
        BBankCurrAmount = 0x13,
        BankExchangeRate = 0x1f,
        BBankTaxAmount = 0x11,
        BatchRef = 12,
        BBatchID = 0x23,
        BCountry = 0x17,
        BCurrCode = 6,
        BDesc = 0x15,
        BDt = 10,
        BGDC = 3,
        BJobCode = 13,
        BPayBased = 0x19,
        BPer = 9,
        BReconFlag = 20,
        BSpare = 5,
        BThisCurrAmount = 0x12,
        BTyp = 11,
        BTaxAmount = 15,
        BTaxIncluded = 0x21,
        BTaxType = 0x16,
        BThisCurrTaxAmount = 0x10,
        BUserID = 0x1a,
        BWhichUserDef = 0x1b,
        DiscFlag = 0x20,
        DiscountAmount = 0x24,
        DiscTaxType = 2,
        DRCREntryMethod = 7,
        Generate = 0x18,
        LineNum = 1,
        LinkAcc = 0x1c,
        RoundFunny = 0x25,
        UpdateReconFlag = 0x1d,
        BExchangeRate = 30
    }

    /// <summary>
    /// Index numbers 0 to 6 with no gaps; BatchLineNumber is 0 and therefore the default.
    /// </summary>
    [Guid("DE0C5B0E-5610-4BC3-90A5-59371BB1F472"), TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.BatchTrnT_Keys")]
    public enum BatchTrnT_Keys
    {
        BatchAccount = 2,
        BatchCategory_Account = 6,
        BatchDate = 4,
        BatchJobCode = 5,
        BatchLineNumber = 0,
        BatchPeriod = 3,
        BatchReference = 1
    }

    /// <summary>
    /// The _0 members occupy 200 to 209, and each numbered run below 200 holds either 5 or 13
    /// members. No member equals 0.
    /// </summary>
    [TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.CreditorT_Fields"), Guid("8A8F4B47-B57F-46F4-927D-57F9E5690019")]
    public enum CreditorT_Fields
    {
        CRAddress_0 = 0xcc,
        CRAddress_01 = 0x38,
        CRAddress_02 = 0x39,
        CRAddress_03 = 0x3a,
        CRAddress_04 = 0x3b,
        CRAddress_05 = 60,
        /// <summary>
        /// Same-named fields do not share numbers with DebtorT_Fields here: CRAgeing_01 is 0x73
        /// (115) while DRAgeing_01 is 110, although both _0 members are 0xd0 (208).
        /// </summary>
        CRAgeing_0 = 0xd0,
        CRAgeing_01 = 0x73,
        CRAgeing_02 = 0x74,
        CRAgeing_03 = 0x75,
        CRAgeing_04 = 0x76,
        CRAgeing_05 = 0x77,
        CRBalance_0 = 200,
        /// <summary>
        /// CRBalance_n = 3 + n, giving 4 to 16. These are the same numbers DebtorT_Fields uses for
        /// DRBalance_n, and the LastBal runs match as well at 17 to 29.
        /// </summary>
        CRBalance_01 = 4,
        CRBalance_02 = 5,
        CRBalance_03 = 6,
        CRBalance_04 = 7,
        CRBalance_05 = 8,
        CRBalance_06 = 9,
        CRBalance_07 = 10,
        CRBalance_08 = 11,
        CRBalance_09 = 12,
        CRBalance_10 = 13,
        CRBalance_11 = 14,
        CRBalance_12 = 15,
        CRBalance_13 = 0x10,
        CRBankAccHolderName = 0x88,
        CRBankAccNumber = 0x8b,
        CRBankAccRelation = 0x8d,
        CRBankBranch = 0x8a,
        CRBankType = 0x89,
        CRBlocked = 0x43,
        CRCategory = 1,
        CRCellphone = 0x4d,
        CRContact = 0x4b,
        CRCountry = 0x48,
        CRCreateDate = 0x83,
        CRCreditLimit = 0x4a,
        CRCurrBalance_0 = 0xce,
        CRCurrBalance_01 = 0x54,
        CRCurrBalance_02 = 0x55,
        CRCurrBalance_03 = 0x56,
        CRCurrBalance_04 = 0x57,
        CRCurrBalance_05 = 0x58,
        CRCurrBalance_06 = 0x59,
        CRCurrBalance_07 = 90,
        CRCurrBalance_08 = 0x5b,
        CRCurrBalance_09 = 0x5c,
        CRCurrBalance_10 = 0x5d,
        CRCurrBalance_11 = 0x5e,
        CRCurrBalance_12 = 0x5f,
        CRCurrBalance_13 = 0x60,
        CRCurrencyCode = 0x49,
        CRCurrlastBal_01 = 0x61,
        CRCurrLastBal_0 = 0xcf,
        CRCurrLastBal_02 = 0x62,
        CRCurrLastBal_03 = 0x63,
        CRCurrLastBal_04 = 100,
        CRCurrLastBal_05 = 0x65,
        CRCurrLastBal_06 = 0x66,
        CRCurrLastBal_07 = 0x67,
        CRCurrLastBal_08 = 0x68,
        CRCurrLastBal_09 = 0x69,
        CRCurrLastBal_10 = 0x6a,
        CRCurrLastBal_11 = 0x6b,
        CRCurrLastBal_12 = 0x6c,
        CRCurrlastBal_13 = 0x6d,
        CRDefaultContraAcc = 0x80,
        /// <summary>
        /// CRDelAddress_0 (205) has no counterpart among the debtor _0 members, so the later ones
        /// shift: CRCurrBalance_0 is 206 where DRCurrBalance_0 is 205.
        /// </summary>
        CRDelAddress_0 = 0xcd,
        CRDelAddress_01 = 0x4f,
        CRDelAddress_02 = 80,
        CRDelAddress_03 = 0x51,
        CRDelAddress_04 = 0x52,
        CRDelAddress_05 = 0x53,
        CRDesc = 3,
        CRDocPrintorEmail = 0x7b,
        CREmail = 0x79,
        CRExemptRef = 0x3e,
        CRFax = 0x4e,
        CRFreight = 0x7c,
        CRGuid = 140,
        CRIncExc = 0x47,
        CRLastBal_0 = 0xc9,
        CRLastBal_01 = 0x11,
        CRLastBal_02 = 0x12,
        CRLastBal_03 = 0x13,
        CRLastBal_04 = 20,
        CRLastBal_05 = 0x15,
        CRLastBal_06 = 0x16,
        CRLastBal_07 = 0x17,
        CRLastBal_08 = 0x18,
        CRLastBal_09 = 0x19,
        CRLastBal_10 = 0x1a,
        CRLastBal_11 = 0x1b,
        CRLastBal_12 = 0x1c,
        CRLastBal_13 = 0x1d,
        CRLastCrAmount = 0x42,
        CRLastCrDate = 0x41,
        CRLastSalesBal_0 = 0xcb,
        CRLastSalesBal_01 = 0x2b,
        CRLastSalesBal_02 = 0x2c,
        CRLastSalesBal_03 = 0x2d,
        CRLastSalesBal_04 = 0x2e,
        CRLastSalesBal_05 = 0x2f,
        CRLastSalesBal_06 = 0x30,
        CRLastSalesBal_07 = 0x31,
        CRLastSalesBal_08 = 50,
        CRLastSalesBal_09 = 0x33,
        CRLastSalesBal_10 = 0x34,
        CRLastSalesBal_11 = 0x35,
        CRLastSalesBal_12 = 0x36,
        CRLastSalesBal_13 = 0x37,
        CRLink1099_ = 0x7f,
        CRMonthOrDay = 70,
        CRNumber = 2,
        CROpenItem = 0x44,
        CROverRideTax = 0x45,
        CRPassportNumber = 0x8f,
        CRPassword = 0x7e,
        CRPaymentTerms = 0x40,
        CRSalesBal_0 = 0xca,
        CRSalesBal_01 = 0x1e,
        CRSalesBal_02 = 0x1f,
        CRSalesBal_03 = 0x20,
        CRSalesBal_04 = 0x21,
        CRSalesBal_05 = 0x22,
        CRSalesBal_06 = 0x23,
        CRSalesBal_07 = 0x24,
        CRSalesBal_08 = 0x25,
        CRSalesBal_09 = 0x26,
        CRSalesBal_10 = 0x27,
        CRSalesBal_11 = 40,
        CRSalesBal_12 = 0x29,
        CRSalesBal_13 = 0x2a,
        CRSettlementTerms = 0x3f,
        CRShip = 0x7d,
        CRSoleProprietor = 0x84,
        CRSpare = 130,
        CRStatPrintorEmail = 0x7a,
        CRSupID = 0x87,
        CRSupName = 0x85,
        CRSupSurname = 0x86,
        CRTaxCode = 0x3d,
        CRTelephone = 0x4c,
        CRThirdPartyID = 0x8e,
        CRUpdatedOn = 0x81,
        CRUseAgedMessages = 120,
        /// <summary>
        /// CRUserDefined_0 (209) pairs with the run UserDefined_01 to UserDefined_05, which are 110
        /// to 114.
        /// </summary>
        CRUserDefined_0 = 0xd1,
        UserDefined_01 = 0x6e,
        UserDefined_02 = 0x6f,
        UserDefined_03 = 0x70,
        UserDefined_04 = 0x71,
        UserDefined_05 = 0x72
    }

    [Guid("6D77F1B2-F191-42C6-84EA-1B4EE9CD4427"), TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.CreditorT_Keys")]
    public enum CreditorT_Keys
    {
        CreditorDesc = 1,
        CreditorNumber = 0
    }

    /// <summary>
    /// Values 1 to 64 name the same fields as in CreditorT_Fields, and from 65 on the two diverge:
    /// 0x41 is DRDiscount here and CRLastCrDate there. Code shared between debtors and creditors
    /// must therefore map each field through its own enum.
    /// </summary>
    [TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.DebtorT_Fields"), Guid("951674E6-30EB-417E-B1B2-B8BB877FDD58")]
    public enum DebtorT_Fields
    {
        DRSalesBal_0 = 0xca,
        DrSalesBal_01 = 30,
        DRSalesBal_02 = 0x1f,
        DRSalesBal_03 = 0x20,
        DRSalesBal_04 = 0x21,
        DRSalesBal_05 = 0x22,
        DRSalesBal_06 = 0x23,
        DRSalesBal_07 = 0x24,
        DRSalesBal_08 = 0x25,
        DRSalesBal_09 = 0x26,
        DRSalesBal_10 = 0x27,
        DRSalesBal_11 = 40,
        DRSalesBal_12 = 0x29,
        DrSalesBal_13 = 0x2a,
        DRAcceptEmail = 0x7d,
        DRAddress_0 = 0xcc,
        DRAddress_01 = 0x38,
        DRAddress_02 = 0x39,
        DRAddress_03 = 0x3a,
        DRAddress_04 = 0x3b,
        DRAddress_05 = 60,
        DRAgeing_0 = 0xd0,
        DRAgeing_01 = 110,
        DRAgeing_02 = 0x6f,
        DRAgeing_03 = 0x70,
        DRAgeing_04 = 0x71,
        DRAgeing_05 = 0x72,
        DRBalance_0 = 200,
        DRBalance_01 = 4,
        DRBalance_02 = 5,
        DRBalance_03 = 6,
        DRBalance_04 = 7,
        DRBalance_05 = 8,
        DRBalance_06 = 9,
        DRBalance_07 = 10,
        DRBalance_08 = 11,
        DRBalance_09 = 12,
        DRBalance_10 = 13,
        DRBalance_11 = 14,
        DRBalance_12 = 15,
        DRBalance_13 = 0x10,
        DRBankAccHolderName = 0x84,
        DRBankAccNumber = 0x87,
        DRBankAccRelation = 0x89,
        DRBankBranch = 0x86,
        DRBankType = 0x85,
        DRBlocked = 0x44,
        DRCashAccount = 0x7e,
        DRCategory = 1,
        DRCountry = 0x49,
        DRCreateDate = 0x7f,
        DRCreditLimit = 0x4b,
        /// <summary>
        /// DRCurrBalance_n = 78 + n, giving 79 to 91.
        /// </summary>
        DRCurrBalance_0 = 0xcd,
        DRCurrBalance_01 = 0x4f,
        DRCurrBalance_02 = 80,
        DRCurrBalance_03 = 0x51,
        DRCurrBalance_04 = 0x52,
        DRCurrBalance_05 = 0x53,
        DRCurrBalance_06 = 0x54,
        DRCurrBalance_07 = 0x55,
        DRCurrBalance_08 = 0x56,
        DRCurrBalance_09 = 0x57,
        DRCurrBalance_10 = 0x58,
        DRCurrBalance_11 = 0x59,
        DRCurrBalance_12 = 90,
        DRCurrBalance_13 = 0x5b,
        DRCurrLastBal_0 = 0xce,
        DRCurrLastBal_01 = 0x5c,
        DRCurrLastBal_02 = 0x5d,
        DRCurrLastBal_03 = 0x5e,
        DRCurrLastBal_04 = 0x5f,
        DRCurrLastBal_05 = 0x60,
        DRCurrLastBal_06 = 0x61,
        DRCurrLastBal_07 = 0x62,
        DRCurrLastBal_08 = 0x63,
        DRCurrLastBal_09 = 100,
        DRCurrLastBal_10 = 0x65,
        DRCurrLastBal_11 = 0x66,
        DRCurrLastBal_12 = 0x67,
        DRCurrLastBal_13 = 0x68,
        DRCurrencyCode = 0x4a,
        DRDesc = 3,
        DRDiscount = 0x41,
        DRDocPrintorEmail = 0x74,
        DRExemptRef = 0x3e,
        DRFreight = 0x76,
        DRGuid = 0x88,
        DRIncExc = 0x48,
        DRLastBal_0 = 0xc9,
        DRLastBal_01 = 0x11,
        DRLastBal_02 = 0x12,
        DRLastBal_03 = 0x13,
        DRLastBal_04 = 20,
        DRLastBal_05 = 0x15,
        DRLastBal_06 = 0x16,
        DRLastBal_07 = 0x17,
        DRLastBal_08 = 0x18,
        DRLastBal_09 = 0x19,
        DRLastBal_10 = 0x1a,
        DRLastBal_11 = 0x1b,
        DRLastBal_12 = 0x1c,
        DRLastBal_13 = 0x1d,
        DRLastCrAmount = 0x43,
        DRLastCrDate = 0x42,
        DRLastSalesBal_0 = 0xcb,
        DRLastSalesBal_01 = 0x2b,
        DRLastSalesBal_02 = 0x2c,
        DRLastSalesBal_03 = 0x2d,
        DRLastSalesBal_04 = 0x2e,
        DRLastSalesBal_05 = 0x2f,
        DRLastSalesBal_06 = 0x30,
        DRLastSalesBal_07 = 0x31,
        DRLastSalesBal_08 = 50,
        DRLastSalesBal_09 = 0x33,
        DRLastSalesBal_10 = 0x34,
        DRLastSalesBal_11 = 0x35,
        DRLastSalesBal_12 = 0x36,
        DRLastSalesBal_13 = 0x37,
        DRLcardnumber = 0x7b,
        DRLinkWeb = 0x79,
        DRLoyaltyProg = 0x7a,
        DRMonthOrDay = 0x47,
        DRNumber = 2,
        DROpenItem = 0x45,
        InterestAfter = 0x4c,
        DROverRideTax = 70,
        DRThirdPartyID = 0x8a,
        DRPassportNumber = 0x8b,
        DRPassword = 120,
        DRPaymentTerms = 0x40,
        PriceRegime = 0x4d,
        DRSettlementTerms = 0x3f,
        DRShip = 0x77,
        DRSoleProprietor = 0x80,
        DRSupName = 0x81,
        DRSupSurname = 130,
        DRSupID = 0x83,
        InterestPer = 0x75,
        DRStatPrintorEmail = 0x73,
        DRTaxCode = 0x3d,
        DRUpdatedOn = 0x7c,
        DRUseAgedMessages = 0x4e,
        /// <summary>
        /// DRUserDefined_0 (207) pairs with 105 to 109, and DRAgeing_0 (208) with 110 to 114.
        /// </summary>
        DRUserDefined_0 = 0xcf,
        DRUserDefined_01 = 0x69,
        DRUserDefined_02 = 0x6a,
        DRUserDefined_03 = 0x6b,
        DRUserDefined_04 = 0x6c,
        DRUserDefined_05 = 0x6d
    }

    /// <summary>
    /// Index numbers 0 to 2; DebtorNumber is 0 and so the default.
    /// </summary>
    [TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.DebtorT_Keys"), Guid("120102A5-2170-4E0C-A49D-D006FAAB5C56")]
    public enum DebtorT_Keys
    {
        Category_DebtorNumber = 2,
        DebtorDesc = 1,
        DebtorNumber = 0
    }

    /// <summary>
    /// Values 1 to 17 are each used once, plus DELAddress_0 at 200. DELAddress_01 to DELAddress_05
    /// are 8 to 12, and there is no member with value 0.
    /// </summary>
    [Guid("CC8C8A9C-CA86-4666-8B3B-6E8091D31E19"), TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.DeliveryT_Fields")]
    public enum DeliveryT_Fields
    {
        DELAddress_0 = 200,
        DELAddress_01 = 8,
        DELAddress_02 = 9,
        DELAddress_03 = 10,
        DELAddress_04 = 11,
        DELAddress_05 = 12,
        DELCellphone = 6,
        DELCode = 2,
        DELContact = 4,
        DELContactDocs = 14,
        DELContactStmt = 0x10,
        DELEmail = 13,
        DELEmailDocs = 15,
        DELEmailStmt = 0x11,
        DELFax = 7,
        DELNumber = 1,
        DELSalesman = 3,
        DELTelephone = 5
    }

    /// <summary>
    /// Index numbers 0 to 3; DELNumber_Code is 0 and therefore the default.
    /// </summary>
    [TypeIdentifier("28e705eb-be0b-49d2-83f2-5b268642cb19", "BTCALL_VerX.DeliveryT_Keys"), Guid("5433A9DD-3423-4043-BA3F-10FAC6411A94")]
    public enum DeliveryT_Keys
    {
        DELNumber_ = 2,
        DELNumber_Code = 0,
        DELNumber_Telephone = 3,
        DELSalesmanCode = 1
    }
}
