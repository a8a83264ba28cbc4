/*
 * Holds one set of general-ledger parameters as a flat, mutable object made only of public
 * auto-properties, with no constructor, methods or validation. It starts with single settings and
 * then repeats numbered groups: 13 start dates, 13 end dates and 13 descriptions for each of a
 * "This" and a "Last" period set, 30 slots in each of four CB groups, 90 slots in each of five
 * entry-type groups, and company name, address and info lines. Nothing links properties that share
 * a numeric suffix, checks ranges or needs a call order. A new instance holds language defaults:
 * null strings, zero numbers, false flags and DateTime.MinValue dates.
 */
using System;

namespace Sage.PartnerAccounting.Data.GeneralLedger
{
    /// <summary>
    /// Ledger parameters entity.
    /// </summary>
    public class LedgerParametersT
    {
        /// <summary>
        /// Key of the record, held as text with no format rule. It is null until assigned, so code
        /// that looks records up by Id must set it first.
        /// </summary>
        public string Id { get; set; } 
        public bool UkSetllement { get; set; } 
        /// <summary>
        /// Stored as a double, so a decimal amount such as 0.10 is held as the nearest binary
        /// value. Adding many such values can leave small rounding differences, so compare or round
        /// sums with care before showing or matching them.
        /// </summary>
        public double LastProfitLossAmt { get; set; } 
        /// <summary>
        /// Account references are plain strings here. Nothing checks that the account exists or has
        /// a set length, and an empty string and null are separate values.
        /// </summary>
        public string SalesAccount { get; set; } 
        public string PurchasesAccount { get; set; } 
        /// <summary>
        /// This is an int, not a bool, so it can hold any integer. A new instance holds 0, and the
        /// class attaches no meaning to any particular value.
        /// </summary>
        public int UseTax { get; set; } 
        /// <summary>
        /// The period count is not tied to the 13 start, end and description slots per set. A value
        /// of 14 is accepted even though there is no PerStartThis14, so code that loops from 1 to
        /// this count must stop at 13 or it will look for slots that do not exist.
        /// </summary>
        public int NumberPeriodsThis { get; set; } 
        /// <summary>
        /// Same rule as NumberPeriodsThis, applied to the "Last" set of 13 period slots. The two
        /// counts are independent and can differ, for example 12 and 13.
        /// </summary>
        public int NumberPeriodsLast { get; set; } 
        /// <summary>
        /// Kept as text, not as a period number or date, so any code that compares it with
        /// CurrentPeriod or with the period dates must parse it first.
        /// </summary>
        public string PeriodAccessedThis { get; set; } 
        public string PeriodAccessedLast { get; set; } 
        /// <summary>
        /// First of 13 numbered start dates for the "This" set (01 to 13). There is no array or
        /// indexer, so code that needs period n picks the property by name, for example
        /// PerStartThis05 for n = 5. An unset slot reads as DateTime.MinValue rather than null, so
        /// "not set" has to be detected by comparing with that value.
        /// </summary>
        public DateTime PerStartThis01 { get; set; } 
        public DateTime PerStartThis02 { get; set; } 
        public DateTime PerStartThis03 { get; set; } 
        public DateTime PerStartThis04 { get; set; } 
        public DateTime PerStartThis05 { get; set; } 
        public DateTime PerStartThis06 { get; set; } 
        public DateTime PerStartThis07 { get; set; } 
        public DateTime PerStartThis08 { get; set; } 
        public DateTime PerStartThis09 { get; set; } 
        public DateTime PerStartThis10 { get; set; } 
        public DateTime PerStartThis11 { get; set; } 
        public DateTime PerStartThis12 { get; set; } 
        public DateTime PerStartThis13 { get; set; } 
        /// <summary>
        /// First of the 13 start dates for the "Last" set. These sit apart from the "This" dates,
        /// and nothing keeps the two sets apart in time or in order.
        /// </summary>
        public DateTime PerStartLast01 { get; set; } 
        public DateTime PerStartlast02 { get; set; } 
        public DateTime PerStartLast03 { get; set; } 
        public DateTime PerStartLast04 { get; set; } 
        public DateTime PerStartLast05 { get; set; } 
        public DateTime PerStartLast06 { get; set; } 
        public DateTime PerStartLast07 { get; set; } 
        public DateTime PerStartLast08 { get; set; } 
        public DateTime PerStartLast09 { get; set; } 
        public DateTime PerStartLast10 { get; set; } 
        public DateTime PerStartLast11 { get; set; } 
        public DateTime PerStartLast12 { get; set; } 
        public DateTime PerStartLast13 { get; set; } 
        /// <summary>
        /// End dates for the "This" set, matched to PerStartThis by suffix only by convention. No
        /// check enforces end on or after start: a new instance has start and end both equal to
        /// DateTime.MinValue, and an end earlier than its start is accepted as well.
        /// </summary>
        public DateTime PerEndThis01 { get; set; } 
        public DateTime PerEndThis02 { get; set; } 
        public DateTime PerEndThis03 { get; set; } 
        public DateTime PerEndThis04 { get; set; } 
        public DateTime PerEndThis05 { get; set; } 
        public DateTime PerEndThis06 { get; set; } 
        public DateTime PerEndThis07 { get; set; } 
        public DateTime PerEndThis08 { get; set; } 
        public DateTime PerEndThis09 { get; set; } 
        public DateTime PerEndThis10 { get; set; } 
        public DateTime PerEndThis11 { get; set; } 
        public DateTime PerEndThis12 { get; set; } 
        public DateTime PerEndThis13 { get; set; } 
        /// <summary>
        /// End dates for the "Last" set, 01 to 13. As with the "This" set, nothing checks that each
        /// end follows its start or that one period ends before the next one starts.
        /// </summary>
        public DateTime PerEndLast01 { get; set; } 
        public DateTime PerEndLast02 { get; set; } 
        public DateTime PerEndLast03 { get; set; } 
        public DateTime PerEndLast04 { get; set; } 
        public DateTime PerEndLast05 { get; set; } 
        public DateTime PerEndLast06 { get; set; } 
        public DateTime PerEndLast07 { get; set; } 
        public DateTime PerEndLast08 { get; set; } 
        public DateTime PerEndLast09 { get; set; } 
        public DateTime PerEndLast10 { get; set; } 
        public DateTime PerEndLast11 { get; set; } 
        public DateTime PerEndLast12 { get; set; } 
        public DateTime PerEndLast13 { get; set; } 
        /// <summary>
        /// Free-text labels for the 13 "This" periods. They are null until assigned, so display
        /// code must allow for a missing label.
        /// </summary>
        public string PerDescThis01 { get; set; } 
        public string PerDescThis02 { get; set; } 
        public string PerDescThis03 { get; set; } 
        public string PerDescThis04 { get; set; } 
        public string PerDescThis05 { get; set; } 
        public string PerDescThis06 { get; set; } 
        public string PerDescThis07 { get; set; } 
        public string PerDescThis08 { get; set; } 
        public string PerDescThis09 { get; set; } 
        public string PerDescThis10 { get; set; } 
        public string PerDescThis11 { get; set; } 
        public string PerDescThis12 { get; set; } 
        public string PerDescThis13 { get; set; } 
        /// <summary>
        /// Labels for the 13 "Last" periods. They are set separately from the "This" labels, so
        /// copying one set over the other is a job for callers.
        /// </summary>
        public string PerDescLast01 { get; set; } 
        public string PerDescLast02 { get; set; } 
        public string PerDescLast03 { get; set; } 
        public string PerDescLast04 { get; set; } 
        public string PerDescLast05 { get; set; } 
        public string PerDescLast06 { get; set; } 
        public string PerDescLast07 { get; set; } 
        public string PerDescLast08 { get; set; } 
        public string PerDescLast09 { get; set; } 
        public string PerDescLast10 { get; set; } 
        public string PerDescLast11 { get; set; } 
        public string PerDescLast12 { get; set; } 
        public string PerDescLast13 { get; set; } 
        /// <summary>
        /// The current period as an int with no range check. A new instance holds 0, which matches
        /// no numbered period slot, because the slots start at 01. Values above NumberPeriodsThis
        /// or above 13 are accepted too.
        /// </summary>
        public int CurrentPeriod { get; set; } 
        /// <summary>
        /// A flag that stands on its own. Setting it changes neither NumberPeriodsThis nor any of
        /// the 13th period slots.
        /// </summary>
        public bool Per13Processing { get; set; } 
        /// <summary>
        /// An account reference held as a string, with no check against SalesAccount,
        /// PurchasesAccount or the CB account slots.
        /// </summary>
        public string TransferAcc { get; set; } 
        /// <summary>
        /// First of 30 int slots (01 to 30). They have no range check and default to 0. The class
        /// does not relate these values to the 90 entry-type slots below, so any such mapping comes
        /// from the code that reads them.
        /// </summary>
        public int CBFirstEntryType01 { get; set; } 
        public int CBFirstEntryType02 { get; set; } 
        public int CBFirstEntryType03 { get; set; } 
        public int CBFirstEntryType04 { get; set; } 
        public int CBFirstEntryType05 { get; set; } 
        public int CBFirstEntryType06 { get; set; } 
        public int CBFirstEntryType07 { get; set; } 
        public int CBFirstEntryType08 { get; set; } 
        public int CBFirstEntryType09 { get; set; } 
        public int CBFirstEntryType10 { get; set; } 
        public int CBFirstEntryType11 { get; set; } 
        public int CBFirstEntryType12 { get; set; } 
        public int CBFirstEntryType13 { get; set; } 
        public int CBFirstEntryType14 { get; set; } 
        public int CBFirstEntryType15 { get; set; } 
        public int CBFirstEntryType16 { get; set; } 
        public int CBFirstEntryType17 { get; set; } 
        public int CBFirstEntryType18 { get; set; } 
        public int CBFirstEntryType19 { get; set; } 
        public int CBFirstEntryType20 { get; set; } 
        public int CBFirstEntryType21 { get; set; } 
        public int CBFirstEntryType22 { get; set; } 
        public int CBFirstEntryType23 { get; set; } 
        public int CBFirstEntryType24 { get; set; } 
        public int CBFirstEntryType25 { get; set; } 
        public int CBFirstEntryType26 { get; set; } 
        public int CBFirstEntryType27 { get; set; } 
        public int CBFirstEntryType28 { get; set; } 
        public int CBFirstEntryType29 { get; set; } 
        public int CBFirstEntryType30 { get; set; } 
        /// <summary>
        /// Thirty account strings, 01 to 30. They line up with CBFirstEntryType, CBCurrencyCode and
        /// CBStatBal only through the shared suffix; nothing here keeps, for example, CBAcc07 and
        /// CBCurrencyCode07 consistent.
        /// </summary>
        public string CBAcc01 { get; set; } 
        public string CBAcc02 { get; set; } 
        public string CBAcc03 { get; set; } 
        public string CBAcc04 { get; set; } 
        public string CBAcc05 { get; set; } 
        public string CBAcc06 { get; set; } 
        public string CBAcc07 { get; set; } 
        public string CBAcc08 { get; set; } 
        public string CBAcc09 { get; set; } 
        public string CBAcc10 { get; set; } 
        public string CBAcc11 { get; set; } 
        public string CBAcc12 { get; set; } 
        public string CBAcc13 { get; set; } 
        public string CBAcc14 { get; set; } 
        public string CBAcc15 { get; set; } 
        public string CBAcc16 { get; set; } 
        public string CBAcc17 { get; set; } 
        public string CBAcc18 { get; set; } 
        public string CBAcc19 { get; set; } 
        public string CBAcc20 { get; set; } 
        public string CBAcc21 { get; set; } 
        public string CBAcc22 { get; set; } 
        public string CBAcc23 { get; set; } 
        public string CBAcc24 { get; set; } 
        public string CBAcc25 { get; set; } 
        public string CBAcc26 { get; set; } 
        public string CBAcc27 { get; set; } 
        public string CBAcc28 { get; set; } 
        public string CBAcc29 { get; set; } 
        public string CBAcc30 { get; set; } 
        /// <summary>
        /// Currency codes are ints in 30 slots, 01 to 30. A new instance has 0 in every slot, so if
        /// 0 is also a real code, an unset slot and a set one cannot be told apart.
        /// </summary>
        public int CBCurrencyCode01 { get; set; } 
        public int CBCurrencyCode02 { get; set; } 
        public int CBCurrencyCode03 { get; set; } 
        public int CBCurrencyCode04 { get; set; } 
        public int CBCurrencyCode05 { get; set; } 
        public int CBCurrencyCode06 { get; set; } 
        public int CBCurrencyCode07 { get; set; } 
        public int CBCurrencyCode08 { get; set; } 
        public int CBCurrencyCode09 { get; set; } 
        public int CBCurrencyCode10 { get; set; } 
        public int CBCurrencyCode11 { get; set; } 
        public int CBCurrencyCode12 { get; set; } 
        public int CBCurrencyCode13 { get; set; } 
        public int CBCurrencyCode14 { get; set; } 
        public int CBCurrencyCode15 { get; set; } 
        public int CBCurrencyCode16 { get; set; } 
        public int CBCurrencyCode17 { get; set; } 
        public int CBCurrencyCode18 { get; set; } 
        public int CBCurrencyCode19 { get; set; } 
        public int CBCurrencyCode20 { get; set; } 
        public int CBCurrencyCode21 { get; set; } 
        public int CBCurrencyCode22 { get; set; } 
        public int CBCurrencyCode23 { get; set; } 
        public int CBCurrencyCode24 { get; set; } 
        public int CBCurrencyCode25 { get; set; } 
        public int CBCurrencyCode26 { get; set; } 
        public int CBCurrencyCode27 { get; set; } 
        public int CBCurrencyCode28 { get; set; } 
        public int CBCurrencyCode29 { get; set; } 
        public int CBCurrencyCode30 { get; set; } 
        /// <summary>
        /// Thirty balances stored as doubles. They carry the same rounding behaviour noted for
        /// LastProfitLossAmt, so totalling all 30 can drift by tiny amounts from the decimal sum.
        /// </summary>
        public double CBStatBal01 { get; set; } 
        public double CBStatBal02 { get; set; } 
        public double CBStatBal03 { get; set; } 
        public double CBStatBal04 { get; set; } 
        public double CBStatBal05 { get; set; } 
        public double CBStatBal06 { get; set; } 
        public double CBStatBal07 { get; set; } 
        public double CBStatBal08 { get; set; } 
        public double CBStatBal09 { get; set; } 
        public double CBStatBal10 { get; set; } 
        public double CBStatBal11 { get; set; } 
        public double CBStatBal12 { get; set; } 
        public double CBStatBal13 { get; set; } 
        public double CBStatBal14 { get; set; } 
        public double CBStatBal15 { get; set; } 
        public double CBStatBal16 { get; set; } 
        public double CBStatBal17 { get; set; } 
        public double CBStatBal18 { get; set; } 
        public double CBStatBal19 { get; set; } 
        public double CBStatBal20 { get; set; } 
        public double CBStatBal21 { get; set; } 
        public double CBStatBal22 { get; set; } 
        public double CBStatBal23 { get; set; } 
        public double CBStatBal24 { get; set; } 
        public double CBStatBal25 { get; set; } 
        public double CBStatBal26 { get; set; } 
        public double CBStatBal27 { get; set; } 
        public double CBStatBal28 { get; set; } 
        public double CBStatBal29 { get; set; } 
        public double CBStatBal30 { get; set; } 
        /// <summary>
        /// First of five parallel 90-slot groups for entry types: description, DrCr,
        /// GenerateDetails, DefaultGDC and PeriodOrDate, all suffixed 01 to 90. Entry type 42's
        /// data, for example, is spread over EntryTypeDesc42, EntryTypeDrCr42, GenerateDetails42,
        /// DefaultGDC42 and PeriodOrDate42, and must be read or written as that set by callers.
        /// </summary>
        public string EntryTypeDesc01 { get; set; } 
        public string EntryTypeDesc02 { get; set; } 
        public string EntryTypeDesc03 { get; set; } 
        public string EntryTypeDesc04 { get; set; } 
        public string EntryTypeDesc05 { get; set; } 
        public string EntryTypeDesc06 { get; set; } 
        public string EntryTypeDesc07 { get; set; } 
        public string EntryTypeDesc08 { get; set; } 
        public string EntryTypeDesc09 { get; set; } 
        public string EntryTypeDesc10 { get; set; } 
        public string EntryTypeDesc11 { get; set; } 
        public string EntryTypeDesc12 { get; set; } 
        public string EntryTypeDesc13 { get; set; } 
        public string EntryTypeDesc14 { get; set; } 
        public string EntryTypeDesc15 { get; set; } 
        public string EntryTypeDesc16 { get; set; } 
        public string EntryTypeDesc17 { get; set; } 
        public string EntryTypeDesc18 { get; set; } 
        public string EntryTypeDesc19 { get; set; } 
        public string EntryTypeDesc20 { get; set; } 
        public string EntryTypeDesc21 { get; set; } 
        public string EntryTypeDesc22 { get; set; } 
        public string EntryTypeDesc23 { get; set; } 
        public string EntryTypeDesc24 { get; set; } 
        public string EntryTypeDesc25 { get; set; } 
        public string EntryTypeDesc26 { get; set; } 
        public string EntryTypeDesc27 { get; set; } 
        public string EntryTypeDesc28 { get; set; } 
        public string EntryTypeDesc29 { get; set; } 
        public string EntryTypeDesc30 { get; set; } 
        public string EntryTypeDesc31 { get; set; } 
        public string EntryTypeDesc32 { get; set; } 
        public string EntryTypeDesc33 { get; set; } 
        public string EntryTypeDesc34 { get; set; } 
        public string EntryTypeDesc35 { get; set; } 
        public string EntryTypeDesc36 { get; set; } 
        public string EntryTypeDesc37 { get; set; } 
        public string EntryTypeDesc38 { get; set; } 
        public string EntryTypeDesc39 { get; set; } 
        public string EntryTypeDesc40 { get; set; } 
        public string EntryTypeDesc41 { get; set; } 
        public string EntryTypeDesc42 { get; set; } 
        public string EntryTypeDesc43 { get; set; } 
        public string EntryTypeDesc44 { get; set; } 
        public string EntryTypeDesc45 { get; set; } 
        public string EntryTypeDesc46 { get; set; } 
        public string EntryTypeDesc47 { get; set; } 
        public string EntryTypeDesc48 { get; set; } 
        public string EntryTypeDesc49 { get; set; } 
        public string EntryTypeDesc50 { get; set; } 
        public string EntryTypeDesc51 { get; set; } 
        public string EntryTypeDesc52 { get; set; } 
        public string EntryTypeDesc53 { get; set; } 
        public string EntryTypeDesc54 { get; set; } 
        public string EntryTypeDesc55 { get; set; } 
        public string EntryTypeDesc56 { get; set; } 
        public string EntryTypeDesc57 { get; set; } 
        public string EntryTypeDesc58 { get; set; } 
        public string EntryTypeDesc59 { get; set; } 
        public string EntryTypeDesc60 { get; set; } 
        public string EntryTypeDesc61 { get; set; } 
        public string EntryTypeDesc62 { get; set; } 
        public string EntryTypeDesc63 { get; set; } 
        public string EntryTypeDesc64 { get; set; } 
        public string EntryTypeDesc65 { get; set; } 
        public string EntryTypeDesc66 { get; set; } 
        public string EntryTypeDesc67 { get; set; } 
        public string EntryTypeDesc68 { get; set; } 
        public string EntryTypeDesc69 { get; set; } 
        public string EntryTypeDesc70 { get; set; } 
        public string EntryTypeDesc71 { get; set; } 
        public string EntryTypeDesc72 { get; set; } 
        public string EntryTypeDesc73 { get; set; } 
        public string EntryTypeDesc74 { get; set; } 
        public string EntryTypeDesc75 { get; set; } 
        public string EntryTypeDesc76 { get; set; } 
        public string EntryTypeDesc77 { get; set; } 
        public string EntryTypeDesc78 { get; set; } 
        public string EntryTypeDesc79 { get; set; } 
        public string EntryTypeDesc80 { get; set; } 
        public string EntryTypeDesc81 { get; set; } 
        public string EntryTypeDesc82 { get; set; } 
        public string EntryTypeDesc83 { get; set; } 
        public string EntryTypeDesc84 { get; set; } 
        public string EntryTypeDesc85 { get; set; } 
        public string EntryTypeDesc86 { get; set; } 
        public string EntryTypeDesc87 { get; set; } 
        public string EntryTypeDesc88 { get; set; } 
        public string EntryTypeDesc89 { get; set; } 
        public string EntryTypeDesc90 { get; set; } 
        /// <summary>
        /// DrCr values are free strings with no allowed-value check, so any text, empty string or
        /// null is accepted. Code that branches on them has to handle values it does not expect.
        /// </summary>
        public string EntryTypeDrCr01 { get; set; } 
        public string EntryTypeDrCr02 { get; set; } 
        public string EntryTypeDrCr03 { get; set; } 
        public string EntryTypeDrCr04 { get; set; } 
        public string EntryTypeDrCr05 { get; set; } 
        public string EntryTypeDrCr06 { get; set; } 
        public string EntryTypeDrCr07 { get; set; } 
        public string EntryTypeDrCr08 { get; set; } 
        public string EntryTypeDrCr09 { get; set; } 
        public string EntryTypeDrCr10 { get; set; } 
        public string EntryTypeDrCr11 { get; set; } 
        public string EntryTypeDrCr12 { get; set; } 
        public string EntryTypeDrCr13 { get; set; } 
        public string EntryTypeDrCr14 { get; set; } 
        public string EntryTypeDrCr15 { get; set; } 
        public string EntryTypeDrCr16 { get; set; } 
        public string EntryTypeDrCr17 { get; set; } 
        public string EntryTypeDrCr18 { get; set; } 
        public string EntryTypeDrCr19 { get; set; } 
        public string EntryTypeDrCr20 { get; set; } 
        public string EntryTypeDrCr21 { get; set; } 
        public string EntryTypeDrCr22 { get; set; } 
        public string EntryTypeDrCr23 { get; set; } 
        public string EntryTypeDrCr24 { get; set; } 
        public string EntryTypeDrCr25 { get; set; } 
        public string EntryTypeDrCr26 { get; set; } 
        public string EntryTypeDrCr27 { get; set; } 
        public string EntryTypeDrCr28 { get; set; } 
        public string EntryTypeDrCr29 { get; set; } 
        public string EntryTypeDrCr30 { get; set; } 
        public string EntryTypeDrCr31 { get; set; } 
        public string EntryTypeDrCr32 { get; set; } 
        public string EntryTypeDrCr33 { get; set; } 
        public string EntryTypeDrCr34 { get; set; } 
        public string EntryTypeDrCr35 { get; set; } 
        public string EntryTypeDrCr36 { get; set; } 
        public string EntryTypeDrCr37 { get; set; } 
        public string EntryTypeDrCr38 { get; set; } 
        public string EntryTypeDrCr39 { get; set; } 
        public string EntryTypeDrCr40 { get; set; } 
        public string EntryTypeDrCr41 { get; set; } 
        public string EntryTypeDrCr42 { get; set; } 
        public string EntryTypeDrCr43 { get; set; } 
        public string EntryTypeDrCr44 { get; set; } 
        public string EntryTypeDrCr45 { get; set; } 
        public string EntryTypeDrCr46 { get; set; } 
        public string EntryTypeDrCr47 { get; set; } 
        public string EntryTypeDrCr48 { get; set; } 
        public string EntryTypeDrCr49 { get; set; } 
        public string EntryTypeDrCr50 { get; set; } 
        public string EntryTypeDrCr51 { get; set; } 
        public string EntryTypeDrCr52 { get; set; } 
        public string EntryTypeDrCr53 { get; set; } 
        public string EntryTypeDrCr54 { get; set; } 
        public string EntryTypeDrCr55 { get; set; } 
        public string EntryTypeDrCr56 { get; set; } 
        public string EntryTypeDrCr57 { get; set; } 
        public string EntryTypeDrCr58 { get; set; } 
        public string EntryTypeDrCr59 { get; set; } 
        public string EntryTypeDrCr60 { get; set; } 
        public string EntryTypeDrCr61 { get; set; } 
        public string EntryTypeDrCr62 { get; set; } 
        public string EntryTypeDrCr63 { get; set; } 
        public string EntryTypeDrCr64 { get; set; } 
        public string EntryTypeDrCr65 { get; set; } 
        public string EntryTypeDrCr66 { get; set; } 
        public string EntryTypeDrCr67 { get; set; } 
        public string EntryTypeDrCr68 { get; set; } 
        public string EntryTypeDrCr69 { get; set; } 
        public string EntryTypeDrCr70 { get; set; } 
        public string EntryTypeDrCr71 { get; set; } 
        public string EntryTypeDrCr72 { get; set; } 
        public string EntryTypeDrCr73 { get; set; } 
        public string EntryTypeDrCr74 { get; set; } 
        public string EntryTypeDrCr75 { get; set; } 
        public string EntryTypeDrCr76 { get; set; } 
        public string EntryTypeDrCr77 { get; set; } 
        public string EntryTypeDrCr78 { get; set; } 
        public string EntryTypeDrCr79 { get; set; } 
        public string EntryTypeDrCr80 { get; set; } 
        public string EntryTypeDrCr81 { get; set; } 
        public string EntryTypeDrCr82 { get; set; } 
        public string EntryTypeDrCr83 { get; set; } 
        public string EntryTypeDrCr84 { get; set; } 
        public string EntryTypeDrCr85 { get; set; } 
        public string EntryTypeDrCr86 { get; set; } 
        public string EntryTypeDrCr87 { get; set; } 
        public string EntryTypeDrCr88 { get; set; } 
        public string EntryTypeDrCr89 { get; set; } 
        public string EntryTypeDrCr90 { get; set; } 
        /// <summary>
        /// Ninety int settings, one per entry-type suffix. They default to 0 and are not limited to
        /// any set of values.
        /// </summary>
        public int GenerateDetails01 { get; set; } 
        public int GenerateDetails02 { get; set; } 
        public int GenerateDetails03 { get; set; } 
        public int GenerateDetails04 { get; set; } 
        public int GenerateDetails05 { get; set; } 
        public int GenerateDetails06 { get; set; } 
        public int GenerateDetails07 { get; set; } 
        public int GenerateDetails08 { get; set; } 
        public int GenerateDetails09 { get; set; } 
        public int GenerateDetails10 { get; set; } 
        public int GenerateDetails11 { get; set; } 
        public int GenerateDetails12 { get; set; } 
        public int GenerateDetails13 { get; set; } 
        public int GenerateDetails14 { get; set; } 
        public int GenerateDetails15 { get; set; } 
        public int GenerateDetails16 { get; set; } 
        public int GenerateDetails17 { get; set; } 
        public int GenerateDetails18 { get; set; } 
        public int GenerateDetails19 { get; set; } 
        public int GenerateDetails20 { get; set; } 
        public int GenerateDetails21 { get; set; } 
        public int GenerateDetails22 { get; set; } 
        public int GenerateDetails23 { get; set; } 
        public int GenerateDetails24 { get; set; } 
        public int GenerateDetails25 { get; set; } 
        public int GenerateDetails26 { get; set; } 
        public int GenerateDetails27 { get; set; } 
        public int GenerateDetails28 { get; set; } 
        public int GenerateDetails29 { get; set; } 
        public int GenerateDetails30 { get; set; } 
        public int GenerateDetails31 { get; set; } 
        public int GenerateDetails32 { get; set; } 
        public int GenerateDetails33 { get; set; } 
        public int GenerateDetails34 { get; set; } 
        public int GenerateDetails35 { get; set; } 
        public int GenerateDetails36 { get; set; } 
        public int GenerateDetails37 { get; set; } 
        public int GenerateDetails38 { get; set; } 
        public int GenerateDetails39 { get; set; } 
        public int GenerateDetails40 { get; set; } 
        public int GenerateDetails41 { get; set; } 
        public int GenerateDetails42 { get; set; } 
        public int GenerateDetails43 { get; set; } 
        public int GenerateDetails44 { get; set; } 
        public int GenerateDetails45 { get; set; } 
        public int GenerateDetails46 { get; set; } 
        public int GenerateDetails47 { get; set; } 
        public int GenerateDetails48 { get; set; } 
        public int GenerateDetails49 { get; set; } 
        public int GenerateDetails50 { get; set; } 
        public int GenerateDetails51 { get; set; } 
        public int GenerateDetails52 { get; set; } 
        public int GenerateDetails53 { get; set; } 
        public int GenerateDetails54 { get; set; } 
        public int GenerateDetails55 { get; set; } 
        public int GenerateDetails56 { get; set; } 
        public int GenerateDetails57 { get; set; } 
        public int GenerateDetails58 { get; set; } 
        public int GenerateDetails59 { get; set; } 
        public int GenerateDetails60 { get; set; } 
        public int GenerateDetails61 { get; set; } 
        public int GenerateDetails62 { get; set; } 
        public int GenerateDetails63 { get; set; } 
        public int GenerateDetails64 { get; set; } 
        public int GenerateDetails65 { get; set; } 
        public int GenerateDetails66 { get; set; } 
        public int GenerateDetails67 { get; set; } 
        public int GenerateDetails68 { get; set; } 
        public int GenerateDetails69 { get; set; } 
        public int GenerateDetails70 { get; set; } 
        public int GenerateDetails71 { get; set; } 
        public int GenerateDetails72 { get; set; } 
        public int GenerateDetails73 { get; set; } 
        public int GenerateDetails74 { get; set; } 
        public int GenerateDetails75 { get; set; } 
        public int GenerateDetails76 { get; set; } 
        public int GenerateDetails77 { get; set; } 
        public int GenerateDetails78 { get; set; } 
        public int GenerateDetails79 { get; set; } 
        public int GenerateDetails80 { get; set; } 
        public int GenerateDetails81 { get; set; } 
        public int GenerateDetails82 { get; set; } 
        public int GenerateDetails83 { get; set; } 
        public int GenerateDetails84 { get; set; } 
        public int GenerateDetails85 { get; set; } 
        public int GenerateDetails86 { get; set; } 
        public int GenerateDetails87 { get; set; } 
        public int GenerateDetails88 { get; set; } 
        public int GenerateDetails89 { get; set; } 
        public int GenerateDetails90 { get; set; } 
        /// <summary>
        /// Ninety string defaults, one per entry-type suffix, each null until set. Nothing here
        /// checks them against any account or code list.
        /// </summary>
        public string DefaultGDC01 { get; set; } 
        public string DefaultGDC02 { get; set; } 
        public string DefaultGDC03 { get; set; } 
        public string DefaultGDC04 { get; set; } 
        public string DefaultGDC05 { get; set; } 
        public string DefaultGDC06 { get; set; } 
        public string DefaultGDC07 { get; set; } 
        public string DefaultGDC08 { get; set; } 
        public string DefaultGDC09 { get; set; } 
        public string DefaultGDC10 { get; set; } 
        public string DefaultGDC11 { get; set; } 
        public string DefaultGDC12 { get; set; } 
        public string DefaultGDC13 { get; set; } 
        public string DefaultGDC14 { get; set; } 
        public string DefaultGDC15 { get; set; } 
        public string DefaultGDC16 { get; set; } 
        public string DefaultGDC17 { get; set; } 
        public string DefaultGDC18 { get; set; } 
        public string DefaultGDC19 { get; set; } 
        public string DefaultGDC20 { get; set; } 
        public string DefaultGDC21 { get; set; } 
        public string DefaultGDC22 { get; set; } 
        public string DefaultGDC23 { get; set; } 
        public string DefaultGDC24 { get; set; } 
        public string DefaultGDC25 { get; set; } 
        public string DefaultGDC26 { get; set; } 
        public string DefaultGDC27 { get; set; } 
        public string DefaultGDC28 { get; set; } 
        public string DefaultGDC29 { get; set; } 
        public string DefaultGDC30 { get; set; } 
        public string DefaultGDC31 { get; set; } 
        public string DefaultGDC32 { get; set; } 
        public string DefaultGDC33 { get; set; } 
        public string DefaultGDC34 { get; set; } 
        public string DefaultGDC35 { get; set; } 
        public string DefaultGDC36 { get; set; } 
        public string DefaultGDC37 { get; set; } 
        public string DefaultGDC38 { get; set; } 
        public string DefaultGDC39 { get; set; } 
        public string DefaultGDC40 { get; set; } 
        public string DefaultGDC41 { get; set; } 
        public string DefaultGDC42 { get; set; } 
        public string DefaultGDC43 { get; set; } 
        public string DefaultGDC44 { get; set; } 
        public string DefaultGDC45 { get; set; } 
        public string DefaultGDC46 { get; set; } 
        public string DefaultGDC47 { get; set; } 
        public string DefaultGDC48 { get; set; } 
        public string DefaultGDC49 { get; set; } 
        public string DefaultGDC50 { get; set; } 
        public string DefaultGDC51 { get; set; } 
        public string DefaultGDC52 { get; set; } 
        public string DefaultGDC53 { get; set; } 
        public string DefaultGDC54 { get; set; } 
        public string DefaultGDC55 { get; set; } 
        public string DefaultGDC56 { get; set; } 
        public string DefaultGDC57 { get; set; } 
        public string DefaultGDC58 { get; set; } 
        public string DefaultGDC59 { get; set; } 
        public string DefaultGDC60 { get; set; } 
        public string DefaultGDC61 { get; set; } 
        public string DefaultGDC62 { get; set; } 
        public string DefaultGDC63 { get; set; } 
        public string DefaultGDC64 { get; set; } 
        public string DefaultGDC65 { get; set; } 
        public string DefaultGDC66 { get; set; } 
        public string DefaultGDC67 { get; set; } 
        public string DefaultGDC68 { get; set; } 
        public string DefaultGDC69 { get; set; } 
        public string DefaultGDC70 { get; set; } 
        public string DefaultGDC71 { get; set; } 
        public string DefaultGDC72 { get; set; } 
        public string DefaultGDC73 { get; set; } 
        public string DefaultGDC74 { get; set; } 
        public string DefaultGDC75 { get; set; } 
        public string DefaultGDC76 { get; set; } 
        public string DefaultGDC77 { get; set; } 
        public string DefaultGDC78 { get; set; } 
        public string DefaultGDC79 { get; set; } 
        public string DefaultGDC80 { get; set; } 
        public string DefaultGDC81 { get; set; } 
        public string DefaultGDC82 { get; set; } 
        public string DefaultGDC83 { get; set; } 
        public string DefaultGDC84 { get; set; } 
        public string DefaultGDC85 { get; set; } 
        public string DefaultGDC86 { get; set; } 
        public string DefaultGDC87 { get; set; } 
        public string DefaultGDC88 { get; set; } 
        public string DefaultGDC89 { get; set; } 
        public string DefaultGDC90 { get; set; } 
        /// <summary>
        /// The last of the five 90-slot entry-type groups, held as strings with no format rule. The
        /// class does not interpret them, so any meaning such as period versus date is applied by
        /// the reading code.
        /// </summary>
        public string PeriodOrDate01 { get; set; } 
        public string PeriodOrDate02 { get; set; } 
        public string PeriodOrDate03 { get; set; } 
        public string PeriodOrDate04 { get; set; } 
        public string PeriodOrDate05 { get; set; } 
        public string PeriodOrDate06 { get; set; } 
        public string PeriodOrDate07 { get; set; } 
        public string PeriodOrDate08 { get; set; } 
        public string PeriodOrDate09 { get; set; } 
        public string PeriodOrDate10 { get; set; } 
        public string PeriodOrDate11 { get; set; } 
        public string PeriodOrDate12 { get; set; } 
        public string PeriodOrDate13 { get; set; } 
        public string PeriodOrDate14 { get; set; } 
        public string PeriodOrDate15 { get; set; } 
        public string PeriodOrDate16 { get; set; } 
        public string PeriodOrDate17 { get; set; } 
        public string PeriodOrDate18 { get; set; } 
        public string PeriodOrDate19 { get; set; } 
        public string PeriodOrDate20 { get; set; } 
        public string PeriodOrDate21 { get; set; } 
        public string PeriodOrDate22 { get; set; } 
        public string PeriodOrDate23 { get; set; } 
        public string PeriodOrDate24 { get; set; } 
        public string PeriodOrDate25 { get; set; } 
        public string PeriodOrDate26 { get; set; } 
        public string PeriodOrDate27 { get; set; } 
        public string PeriodOrDate28 { get; set; } 
        public string PeriodOrDate29 { get; set; } 
        public string PeriodOrDate30 { get; set; } 
        public string PeriodOrDate31 { get; set; } 
        public string PeriodOrDate32 { get; set; } 
        public string PeriodOrDate33 { get; set; } 
        public string PeriodOrDate34 { get; set; } 
        public string PeriodOrDate35 { get; set; } 
        public string PeriodOrDate36 { get; set; } 
        public string PeriodOrDate37 { get; set; } 
        public string PeriodOrDate38 { get; set; } 
        public string PeriodOrDate39 { get; set; } 
        public string PeriodOrDate40 { get; set; } 
        public string PeriodOrDate41 { get; set; } 
        public string PeriodOrDate42 { get; set; } 
        public string PeriodOrDate43 { get; set; } 
        public string PeriodOrDate44 { get; set; } 
        public string PeriodOrDate45 { get; set; } 
        public string PeriodOrDate46 { get; set; } 
        public string PeriodOrDate47 { get; set; } 
        public string PeriodOrDate48 { get; set; } 
        public string PeriodOrDate49 { get; set; } 
        public string PeriodOrDate50 { get; set; } 
        public string PeriodOrDate51 { get; set; } 
        public string PeriodOrDate52 { get; set; } 
        public string PeriodOrDate53 { get; set; } 
        public string PeriodOrDate54 { get; set; } 
        public string PeriodOrDate55 { get; set; } 
        public string PeriodOrDate56 { get; set; } 
        public string PeriodOrDate57 { get; set; } 
        public string PeriodOrDate58 { get; set; } 
        public string PeriodOrDate59 { get; set; } 
        public string PeriodOrDate60 { get; set; } 
        public string PeriodOrDate61 { get; set; } 
        public string PeriodOrDate62 { get; set; } 
        public string PeriodOrDate63 { get; set; } 
        public string PeriodOrDate64 { get; set; } 
        public string PeriodOrDate65 { get; set; } 
        public string PeriodOrDate66 { get; set; } 
        public string PeriodOrDate67 { get; set; } 
        public string PeriodOrDate68 { get; set; } 
        public string PeriodOrDate69 { get; set; } 
        public string PeriodOrDate70 { get; set; } 
        public string PeriodOrDate71 { get; set; } 
        public string PeriodOrDate72 { get; set; } 
        public string PeriodOrDate73 { get; set; } 
        public string PeriodOrDate74 { get; set; } 
        public string PeriodOrDate75 { get; set; } 
        public string PeriodOrDate76 { get; set; } 
        public string PeriodOrDate77 { get; set; } 
        public string PeriodOrDate78 { get; set; } 
        public string PeriodOrDate79 { get; set; } 
        public string PeriodOrDate80 { get; set; } 
        public string PeriodOrDate81 { get; set; } 
        public string PeriodOrDate82 { get; set; } 
        public string PeriodOrDate83 { get; set; } 
        public string PeriodOrDate84 { get; set; } 
        public string PeriodOrDate85 { get; set; } 
        public string PeriodOrDate86 { get; set; } 
        public string PeriodOrDate87 { get; set; } 
        public string PeriodOrDate88 { get; set; } 
        public string PeriodOrDate89 { get; set; } 
        public string PeriodOrDate90 { get; set; } 
        /// <summary>
        /// Company name and the lines that follow are plain strings with no length limit. Any limit
        /// needed for printing or export has to be applied where they are used.
        /// </summary>
        public string CoName { get; set; } 
        /// <summary>
        /// Five address lines, 01 to 05, with no required order or minimum; any of them may be null
        /// or empty.
        /// </summary>
        public string CoAddr01 { get; set; } 
        public string CoAddr02 { get; set; } 
        public string CoAddr03 { get; set; } 
        public string CoAddr04 { get; set; } 
        public string CoAddr05 { get; set; } 
        /// <summary>
        /// Five info lines, 01 to 05. Code that builds the property name from a suffix has to match
        /// each line's exact spelling, because C# member names are case-sensitive.
        /// </summary>
        public string CoInfo01 { get; set; } 
        public string CoInfo02 { get; set; } 
        public string Coinfo03 { get; set; } 
        public string CoInfo04 { get; set; } 
        public string Coinfo05 { get; set; } 
        /// <summary>
        /// The home currency format is kept as text, with no parsing or check, so applying it to an
        /// amount is up to the caller.
        /// </summary>
        public string HomeCurrencyFormat { get; set; } 
        /// <summary>
        /// Held as a string, so leading zeros survive storage. To advance it, code must parse and
        /// re-pad it: "000123" parsed as an int is 123, and adding one then formatting with six
        /// digits gives "000124", while skipping the padding would store "124".
        /// </summary>
        public string NextChequeNumber { get; set; } 
        /// <summary>
        /// An int setting with no range check that defaults to 0, in the same style as the CB
        /// first-entry-type slots.
        /// </summary>
        public int MultiEntrytype { get; set; } 
        /// <summary>
        /// This flag and the three after it are separate bools that the class never cross-checks.
        /// HomeIsEuro true together with EUMember false, for instance, is accepted as it is.
        /// </summary>
        public bool RunMultiCurrency { get; set; } 
        public bool EUMember { get; set; } 
        public bool DealInEMU { get; set; } 
        public bool HomeIsEuro { get; set; } 
        /// <summary>
        /// An int with no link to CurrentPeriod or to the period slots; a new instance holds 0.
        /// </summary>
        public int TakeOnPeriod { get; set; } 
        /// <summary>
        /// Another account reference as free text, kept separately from the sales, purchases,
        /// transfer and CB account strings.
        /// </summary>
        public string GLAccountNumber { get; set; } 
        /// <summary>
        /// Held as text, not as a DateTime, so it has no default date and no format check. It must
        /// be parsed before any date comparison.
        /// </summary>
        public string TrialDate { get; set; } 
        public bool MailHTML { get; set; } 
        /// <summary>
        /// Because this property is named System, inside this class the simple name System refers
        /// to the property rather than the namespace. Any new code added to the class that needs a
        /// namespace member by full name must write global::System, for example
        /// global::System.DateTime.
        /// </summary>
        public string System { get; set; } 
        /// <summary>
        /// An int that defaults to 0 and is not checked or raised by anything in this class.
        /// </summary>
        public int Version { get; set; } 
        public string FaxUserName { get; set; } 
        public string FaxUserPassword { get; set; } 
        /// <summary>
        /// Registration and tax numbers are free strings with no format check, so spacing, letters
        /// and leading zeros are kept exactly as assigned.
        /// </summary>
        public string CompanyRegNumber { get; set; } 
        public string CompanyTaxNumber { get; set; } 
    }
}
