/*
 * Holds one record of settings as public auto-properties with no constructor, logic or validation.
 * Every value is whatever a caller last assigned, or the type default if never assigned: null for
 * String, 0 for Int32 and Decimal, false for Boolean. Many settings come in numbered series where
 * the suffix is part of the property name, such as pairs ending 01 and 02 or runs of 5, 32 and 99.
 * No array or indexer sits behind these series, so code that needs the nth value must name that
 * property directly or build its name and look it up, for example by reflection.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    /// <summary>
    /// Nothing ties the properties to one another. Setting one member of a pair or series never
    /// changes its partner, and nothing checks that a series is filled in order or completely. A
    /// reader therefore has to treat each property as independent and possibly still at its
    /// default.
    /// </summary>
    public class CustSuppParameters
    {
        /// <summary>
        /// Declared as String, so its default is null. Nothing in this class generates, trims or
        /// checks it.
        /// </summary>
        public String Id { get; set; }
        /// <summary>
        /// Declared Int32 rather than Boolean, so any integer can be stored. Nothing here limits it
        /// to two states.
        /// </summary>
        public Int32 Showageing { get; set; }
        /// <summary>
        /// Decimal keeps base-10 fractions exact, so 1.75 stays 1.75. The next property,
        /// Minimuminterest, is Int32 and holds whole numbers only.
        /// </summary>
        public Decimal Interestrate { get; set; }
        /// <summary>
        /// Storing a decimal amount here needs an explicit cast, which truncates toward zero:
        /// (int)2.9m gives 2 and (int)-2.9m gives -2.
        /// </summary>
        public Int32 Minimuminterest { get; set; }
        /// <summary>
        /// Interestaccount, Discountaccount01/02, Accrualacc and Roundingacc are all String. Codes
        /// keep any leading zeros, so "0450" is not reduced to 450.
        /// </summary>
        public String Interestaccount { get; set; }
        /// <summary>
        /// Held as a plain Int32 with no enumeration behind it, so no set of allowed values is
        /// enforced here.
        /// </summary>
        public Int32 Interestentrytype { get; set; }
        /// <summary>
        /// Defaults to 0, so a record whose period was never assigned reads the same as one
        /// explicitly set to 0.
        /// </summary>
        public Int32 Lastinterestperiod { get; set; }
        /// <summary>
        /// Whole numbers only, up to the Int32 maximum of 2,147,483,647. Adding to a value near
        /// that limit in an unchecked context wraps to a negative number instead of throwing.
        /// </summary>
        public Int32 Defaultcreditlimit { get; set; }
        /// <summary>
        /// Another Int32 setting with no range check, defaulting to 0.
        /// </summary>
        public Int32 Defaultpriceregime { get; set; }
        /// <summary>
        /// First of a two-member pair. The 01/02 suffix scheme recurs through most of this class,
        /// and each member is a separate property that can be set or left null on its own.
        /// </summary>
        public String Discountaccount01 { get; set; }
        public String Discountaccount02 { get; set; }
        /// <summary>
        /// Int32 like Defaultcreditlimit, so it holds only whole amounts and defaults to 0.
        /// </summary>
        public Int32 Minstatementamount { get; set; }
        /// <summary>
        /// Its partner, Defaultcategory02, is declared much further down after the
        /// Etypeforcecostcode series. The pair is therefore not adjacent, so find both by name when
        /// changing them.
        /// </summary>
        public String Defaultcategory01 { get; set; }
        /// <summary>
        /// Int32 with default 0. It is separate from Defaultpriceregime above, and setting one does
        /// not affect the other.
        /// </summary>
        public Int32 Defaultposprice { get; set; }
        /// <summary>
        /// Six String slots, 01 to 06, each null until assigned. Code that joins or prints them
        /// must allow for a null in any slot, not only at the end.
        /// </summary>
        public String Statementmessage01 { get; set; }
        public String Statementmessage02 { get; set; }
        public String Statementmessage03 { get; set; }
        public String Statementmessage04 { get; set; }
        public String Statementmessage05 { get; set; }
        public String Statementmessage06 { get; set; }
        /// <summary>
        /// Int32 pair, 01 and 02, each defaulting to 0 independently.
        /// </summary>
        public Int32 Statementstyle01 { get; set; }
        public Int32 Statementstyle02 { get; set; }
        /// <summary>
        /// String pair. Unlike the Int32 pairs around it, an unset slot here reads as null, not 0.
        /// </summary>
        public String Defaultcountry01 { get; set; }
        public String Defaultcountry02 { get; set; }
        /// <summary>
        /// Int32 pair. Nothing here bounds the count, so zero or negative values are accepted as
        /// stored.
        /// </summary>
        public Int32 Ageingperiods01 { get; set; }
        public Int32 Ageingperiods02 { get; set; }
        /// <summary>
        /// Int32 pair with default 0.
        /// </summary>
        public Int32 Invgldetail01 { get; set; }
        public Int32 Invgldetail02 { get; set; }
        /// <summary>
        /// Int32 pair. It is separate from the Defaultpayterms pair further down; both use the same
        /// 01/02 suffixes, but nothing connects them.
        /// </summary>
        public Int32 Defaultterms01 { get; set; }
        public Int32 Defaultterms02 { get; set; }
        /// <summary>
        /// Int32 pair, with no check that the stored number matches one of a fixed set of choices.
        /// </summary>
        public Int32 Dfltmonthorday01 { get; set; }
        public Int32 Dfltmonthorday02 { get; set; }
        /// <summary>
        /// Int32 pair, independent of Defaultterms01/02 above.
        /// </summary>
        public Int32 Defaultpayterms01 { get; set; }
        public Int32 Defaultpayterms02 { get; set; }
        /// <summary>
        /// The next several pairs, from Defaultopenitem through Fintaxtype, are all Int32 with
        /// default 0. Each 01 member has a 02 member declared directly after it.
        /// </summary>
        public Int32 Defaultopenitem01 { get; set; }
        public Int32 Defaultopenitem02 { get; set; }
        public Int32 Openitemprint01 { get; set; }
        public Int32 Openitemprint02 { get; set; }
        public Int32 Defaultincexc01 { get; set; }
        public Int32 Defaultincexc02 { get; set; }
        /// <summary>
        /// Int32 pair. A value of 0 here is also what an unassigned record returns.
        /// </summary>
        public Int32 Defaultagedmess01 { get; set; }
        public Int32 Defaultagedmess02 { get; set; }
        public Int32 Dfltstatprnte01 { get; set; }
        public Int32 Dfltstatprnte02 { get; set; }
        public Int32 Dfltdocprntem01 { get; set; }
        public Int32 Dfltdocprntem02 { get; set; }
        /// <summary>
        /// Int32 pair with no enumeration type, so only the integer itself is stored.
        /// </summary>
        public Int32 Taxprintmethod01 { get; set; }
        public Int32 Taxprintmethod02 { get; set; }
        /// <summary>
        /// Int32 pair defaulting to 0. Nothing here rejects a zero or negative count.
        /// </summary>
        public Int32 Copies01 { get; set; }
        public Int32 Copies02 { get; set; }
        /// <summary>
        /// Last of the adjacent Int32 pairs before the string description series.
        /// </summary>
        public Int32 Fintaxtype01 { get; set; }
        public Int32 Fintaxtype02 { get; set; }
        /// <summary>
        /// Two parallel runs of five strings each: Druserdefdesc01–05 here and Cruserdefdesc01–05
        /// next. Slot n in one run shares only its suffix with slot n in the other.
        /// </summary>
        public String Druserdefdesc01 { get; set; }
        public String Druserdefdesc02 { get; set; }
        public String Druserdefdesc03 { get; set; }
        public String Druserdefdesc04 { get; set; }
        public String Druserdefdesc05 { get; set; }
        /// <summary>
        /// Second five-slot string run. Its suffixes 01–05 match the run above, but each property
        /// is set separately.
        /// </summary>
        public String Cruserdefdesc01 { get; set; }
        public String Cruserdefdesc02 { get; set; }
        public String Cruserdefdesc03 { get; set; }
        public String Cruserdefdesc04 { get; set; }
        public String Cruserdefdesc05 { get; set; }
        /// <summary>
        /// Int32, so a fractional value cannot be stored here. A decimal value has to be cast,
        /// which truncates, for example (int)2.5m gives 2.
        /// </summary>
        public Int32 Defaultdiscount { get; set; }
        /// <summary>
        /// String account reference. It defaults to null when the record is built without it.
        /// </summary>
        public String Accrualacc { get; set; }
        /// <summary>
        /// Four five-slot string runs follow: Postaladd, Postaladdother, Delivadd and
        /// Delivaddother, each numbered 01 to 05, giving 20 slots in all.
        /// </summary>
        public String Postaladd01 { get; set; }
        public String Postaladd02 { get; set; }
        public String Postaladd03 { get; set; }
        public String Postaladd04 { get; set; }
        public String Postaladd05 { get; set; }
        /// <summary>
        /// Same 01–05 numbering as Postaladd above. Nothing copies values between the two runs.
        /// </summary>
        public String Postaladdother01 { get; set; }
        public String Postaladdother02 { get; set; }
        public String Postaladdother03 { get; set; }
        public String Postaladdother04 { get; set; }
        public String Postaladdother05 { get; set; }
        /// <summary>
        /// Third five-slot run. Filling it does not fill Postaladd, and the reverse is also true.
        /// </summary>
        public String Delivadd01 { get; set; }
        public String Delivadd02 { get; set; }
        public String Delivadd03 { get; set; }
        public String Delivadd04 { get; set; }
        public String Delivadd05 { get; set; }
        /// <summary>
        /// Last of the four address-line runs. Each slot is null until assigned.
        /// </summary>
        public String Delivaddother01 { get; set; }
        public String Delivaddother02 { get; set; }
        public String Delivaddother03 { get; set; }
        public String Delivaddother04 { get; set; }
        public String Delivaddother05 { get; set; }
        /// <summary>
        /// Termpercent, Termdays and Terminvper each run 01 to 32. Code that reads them as parallel
        /// columns must use the same two-digit suffix on all three: for n = 7 that gives
        /// Termpercent07, Termdays07 and Terminvper07. Nothing forces the three to be set together.
        /// </summary>
        public Int32 Termpercent01 { get; set; }
        public Int32 Termpercent02 { get; set; }
        public Int32 Termpercent03 { get; set; }
        public Int32 Termpercent04 { get; set; }
        public Int32 Termpercent05 { get; set; }
        public Int32 Termpercent06 { get; set; }
        public Int32 Termpercent07 { get; set; }
        public Int32 Termpercent08 { get; set; }
        public Int32 Termpercent09 { get; set; }
        public Int32 Termpercent10 { get; set; }
        public Int32 Termpercent11 { get; set; }
        public Int32 Termpercent12 { get; set; }
        public Int32 Termpercent13 { get; set; }
        public Int32 Termpercent14 { get; set; }
        public Int32 Termpercent15 { get; set; }
        public Int32 Termpercent16 { get; set; }
        public Int32 Termpercent17 { get; set; }
        public Int32 Termpercent18 { get; set; }
        public Int32 Termpercent19 { get; set; }
        public Int32 Termpercent20 { get; set; }
        public Int32 Termpercent21 { get; set; }
        public Int32 Termpercent22 { get; set; }
        public Int32 Termpercent23 { get; set; }
        public Int32 Termpercent24 { get; set; }
        public Int32 Termpercent25 { get; set; }
        public Int32 Termpercent26 { get; set; }
        public Int32 Termpercent27 { get; set; }
        public Int32 Termpercent28 { get; set; }
        public Int32 Termpercent29 { get; set; }
        public Int32 Termpercent30 { get; set; }
        public Int32 Termpercent31 { get; set; }
        public Int32 Termpercent32 { get; set; }
        /// <summary>
        /// Int32 counts numbered 01 to 32. An unset slot reads as 0, the same as one explicitly set
        /// to 0.
        /// </summary>
        public Int32 Termdays01 { get; set; }
        public Int32 Termdays02 { get; set; }
        public Int32 Termdays03 { get; set; }
        public Int32 Termdays04 { get; set; }
        public Int32 Termdays05 { get; set; }
        public Int32 Termdays06 { get; set; }
        public Int32 Termdays07 { get; set; }
        public Int32 Termdays08 { get; set; }
        public Int32 Termdays09 { get; set; }
        public Int32 Termdays10 { get; set; }
        public Int32 Termdays11 { get; set; }
        public Int32 Termdays12 { get; set; }
        public Int32 Termdays13 { get; set; }
        public Int32 Termdays14 { get; set; }
        public Int32 Termdays15 { get; set; }
        public Int32 Termdays16 { get; set; }
        public Int32 Termdays17 { get; set; }
        public Int32 Termdays18 { get; set; }
        public Int32 Termdays19 { get; set; }
        public Int32 Termdays20 { get; set; }
        public Int32 Termdays21 { get; set; }
        public Int32 Termdays22 { get; set; }
        public Int32 Termdays23 { get; set; }
        public Int32 Termdays24 { get; set; }
        public Int32 Termdays25 { get; set; }
        public Int32 Termdays26 { get; set; }
        public Int32 Termdays27 { get; set; }
        public Int32 Termdays28 { get; set; }
        public Int32 Termdays29 { get; set; }
        public Int32 Termdays30 { get; set; }
        public Int32 Termdays31 { get; set; }
        public Int32 Termdays32 { get; set; }
        /// <summary>
        /// String, unlike the Int32 Termdays beside it, so any numeric use needs parsing. int.Parse
        /// throws on a null slot, while int.TryParse returns false and yields 0.
        /// </summary>
        public String Terminvper01 { get; set; }
        public String Terminvper02 { get; set; }
        public String Terminvper03 { get; set; }
        public String Terminvper04 { get; set; }
        public String Terminvper05 { get; set; }
        public String Terminvper06 { get; set; }
        public String Terminvper07 { get; set; }
        public String Terminvper08 { get; set; }
        public String Terminvper09 { get; set; }
        public String Terminvper10 { get; set; }
        public String Terminvper11 { get; set; }
        public String Terminvper12 { get; set; }
        public String Terminvper13 { get; set; }
        public String Terminvper14 { get; set; }
        public String Terminvper15 { get; set; }
        public String Terminvper16 { get; set; }
        public String Terminvper17 { get; set; }
        public String Terminvper18 { get; set; }
        public String Terminvper19 { get; set; }
        public String Terminvper20 { get; set; }
        public String Terminvper21 { get; set; }
        public String Terminvper22 { get; set; }
        public String Terminvper23 { get; set; }
        public String Terminvper24 { get; set; }
        public String Terminvper25 { get; set; }
        public String Terminvper26 { get; set; }
        public String Terminvper27 { get; set; }
        public String Terminvper28 { get; set; }
        public String Terminvper29 { get; set; }
        public String Terminvper30 { get; set; }
        public String Terminvper31 { get; set; }
        public String Terminvper32 { get; set; }
        /// <summary>
        /// Runs 01 to 99, three times longer than Termdays. The two-digit suffix ends there:
        /// building a name with n.ToString("00") gives "100" for n = 100, and no property has that
        /// suffix.
        /// </summary>
        public Int32 Ptermdays01 { get; set; }
        public Int32 Ptermdays02 { get; set; }
        public Int32 Ptermdays03 { get; set; }
        public Int32 Ptermdays04 { get; set; }
        public Int32 Ptermdays05 { get; set; }
        public Int32 Ptermdays06 { get; set; }
        public Int32 Ptermdays07 { get; set; }
        public Int32 Ptermdays08 { get; set; }
        public Int32 Ptermdays09 { get; set; }
        public Int32 Ptermdays10 { get; set; }
        public Int32 Ptermdays11 { get; set; }
        public Int32 Ptermdays12 { get; set; }
        public Int32 Ptermdays13 { get; set; }
        public Int32 Ptermdays14 { get; set; }
        public Int32 Ptermdays15 { get; set; }
        public Int32 Ptermdays16 { get; set; }
        public Int32 Ptermdays17 { get; set; }
        public Int32 Ptermdays18 { get; set; }
        public Int32 Ptermdays19 { get; set; }
        public Int32 Ptermdays20 { get; set; }
        public Int32 Ptermdays21 { get; set; }
        public Int32 Ptermdays22 { get; set; }
        public Int32 Ptermdays23 { get; set; }
        public Int32 Ptermdays24 { get; set; }
        public Int32 Ptermdays25 { get; set; }
        public Int32 Ptermdays26 { get; set; }
        public Int32 Ptermdays27 { get; set; }
        public Int32 Ptermdays28 { get; set; }
        public Int32 Ptermdays29 { get; set; }
        public Int32 Ptermdays30 { get; set; }
        public Int32 Ptermdays31 { get; set; }
        public Int32 Ptermdays32 { get; set; }
        public Int32 Ptermdays33 { get; set; }
        public Int32 Ptermdays34 { get; set; }
        public Int32 Ptermdays35 { get; set; }
        public Int32 Ptermdays36 { get; set; }
        public Int32 Ptermdays37 { get; set; }
        public Int32 Ptermdays38 { get; set; }
        public Int32 Ptermdays39 { get; set; }
        public Int32 Ptermdays40 { get; set; }
        public Int32 Ptermdays41 { get; set; }
        public Int32 Ptermdays42 { get; set; }
        public Int32 Ptermdays43 { get; set; }
        public Int32 Ptermdays44 { get; set; }
        public Int32 Ptermdays45 { get; set; }
        public Int32 Ptermdays46 { get; set; }
        public Int32 Ptermdays47 { get; set; }
        public Int32 Ptermdays48 { get; set; }
        public Int32 Ptermdays49 { get; set; }
        public Int32 Ptermdays50 { get; set; }
        public Int32 Ptermdays51 { get; set; }
        public Int32 Ptermdays52 { get; set; }
        public Int32 Ptermdays53 { get; set; }
        public Int32 Ptermdays54 { get; set; }
        public Int32 Ptermdays55 { get; set; }
        public Int32 Ptermdays56 { get; set; }
        public Int32 Ptermdays57 { get; set; }
        public Int32 Ptermdays58 { get; set; }
        public Int32 Ptermdays59 { get; set; }
        public Int32 Ptermdays60 { get; set; }
        public Int32 Ptermdays61 { get; set; }
        public Int32 Ptermdays62 { get; set; }
        public Int32 Ptermdays63 { get; set; }
        public Int32 Ptermdays64 { get; set; }
        public Int32 Ptermdays65 { get; set; }
        public Int32 Ptermdays66 { get; set; }
        public Int32 Ptermdays67 { get; set; }
        public Int32 Ptermdays68 { get; set; }
        public Int32 Ptermdays69 { get; set; }
        public Int32 Ptermdays70 { get; set; }
        public Int32 Ptermdays71 { get; set; }
        public Int32 Ptermdays72 { get; set; }
        public Int32 Ptermdays73 { get; set; }
        public Int32 Ptermdays74 { get; set; }
        public Int32 Ptermdays75 { get; set; }
        public Int32 Ptermdays76 { get; set; }
        public Int32 Ptermdays77 { get; set; }
        public Int32 Ptermdays78 { get; set; }
        public Int32 Ptermdays79 { get; set; }
        public Int32 Ptermdays80 { get; set; }
        public Int32 Ptermdays81 { get; set; }
        public Int32 Ptermdays82 { get; set; }
        public Int32 Ptermdays83 { get; set; }
        public Int32 Ptermdays84 { get; set; }
        public Int32 Ptermdays85 { get; set; }
        public Int32 Ptermdays86 { get; set; }
        public Int32 Ptermdays87 { get; set; }
        public Int32 Ptermdays88 { get; set; }
        public Int32 Ptermdays89 { get; set; }
        public Int32 Ptermdays90 { get; set; }
        public Int32 Ptermdays91 { get; set; }
        public Int32 Ptermdays92 { get; set; }
        public Int32 Ptermdays93 { get; set; }
        public Int32 Ptermdays94 { get; set; }
        public Int32 Ptermdays95 { get; set; }
        public Int32 Ptermdays96 { get; set; }
        public Int32 Ptermdays97 { get; set; }
        public Int32 Ptermdays98 { get; set; }
        public Int32 Ptermdays99 { get; set; }
        /// <summary>
        /// String counterpart of Ptermdays with the same suffixes, 01 to 99. "Pterminvper" +
        /// n.ToString("00") gives Pterminvper05 for n = 5, and it matches a property only when n is
        /// between 1 and 99.
        /// </summary>
        public String Pterminvper01 { get; set; }
        public String Pterminvper02 { get; set; }
        public String Pterminvper03 { get; set; }
        public String Pterminvper04 { get; set; }
        public String Pterminvper05 { get; set; }
        public String Pterminvper06 { get; set; }
        public String Pterminvper07 { get; set; }
        public String Pterminvper08 { get; set; }
        public String Pterminvper09 { get; set; }
        public String Pterminvper10 { get; set; }
        public String Pterminvper11 { get; set; }
        public String Pterminvper12 { get; set; }
        public String Pterminvper13 { get; set; }
        public String Pterminvper14 { get; set; }
        public String Pterminvper15 { get; set; }
        public String Pterminvper16 { get; set; }
        public String Pterminvper17 { get; set; }
        public String Pterminvper18 { get; set; }
        public String Pterminvper19 { get; set; }
        public String Pterminvper20 { get; set; }
        public String Pterminvper21 { get; set; }
        public String Pterminvper22 { get; set; }
        public String Pterminvper23 { get; set; }
        public String Pterminvper24 { get; set; }
        public String Pterminvper25 { get; set; }
        public String Pterminvper26 { get; set; }
        public String Pterminvper27 { get; set; }
        public String Pterminvper28 { get; set; }
        public String Pterminvper29 { get; set; }
        public String Pterminvper30 { get; set; }
        public String Pterminvper31 { get; set; }
        public String Pterminvper32 { get; set; }
        public String Pterminvper33 { get; set; }
        public String Pterminvper34 { get; set; }
        public String Pterminvper35 { get; set; }
        public String Pterminvper36 { get; set; }
        public String Pterminvper37 { get; set; }
        public String Pterminvper38 { get; set; }
        public String Pterminvper39 { get; set; }
        public String Pterminvper40 { get; set; }
        public String Pterminvper41 { get; set; }
        public String Pterminvper42 { get; set; }
        public String Pterminvper43 { get; set; }
        public String Pterminvper44 { get; set; }
        public String Pterminvper45 { get; set; }
        public String Pterminvper46 { get; set; }
        public String Pterminvper47 { get; set; }
        public String Pterminvper48 { get; set; }
        public String Pterminvper49 { get; set; }
        public String Pterminvper50 { get; set; }
        public String Pterminvper51 { get; set; }
        public String Pterminvper52 { get; set; }
        public String Pterminvper53 { get; set; }
        public String Pterminvper54 { get; set; }
        public String Pterminvper55 { get; set; }
        public String Pterminvper56 { get; set; }
        public String Pterminvper57 { get; set; }
        public String Pterminvper58 { get; set; }
        public String Pterminvper59 { get; set; }
        public String Pterminvper60 { get; set; }
        public String Pterminvper61 { get; set; }
        public String Pterminvper62 { get; set; }
        public String Pterminvper63 { get; set; }
        public String Pterminvper64 { get; set; }
        public String Pterminvper65 { get; set; }
        public String Pterminvper66 { get; set; }
        public String Pterminvper67 { get; set; }
        public String Pterminvper68 { get; set; }
        public String Pterminvper69 { get; set; }
        public String Pterminvper70 { get; set; }
        public String Pterminvper71 { get; set; }
        public String Pterminvper72 { get; set; }
        public String Pterminvper73 { get; set; }
        public String Pterminvper74 { get; set; }
        public String Pterminvper75 { get; set; }
        public String Pterminvper76 { get; set; }
        public String Pterminvper77 { get; set; }
        public String Pterminvper78 { get; set; }
        public String Pterminvper79 { get; set; }
        public String Pterminvper80 { get; set; }
        public String Pterminvper81 { get; set; }
        public String Pterminvper82 { get; set; }
        public String Pterminvper83 { get; set; }
        public String Pterminvper84 { get; set; }
        public String Pterminvper85 { get; set; }
        public String Pterminvper86 { get; set; }
        public String Pterminvper87 { get; set; }
        public String Pterminvper88 { get; set; }
        public String Pterminvper89 { get; set; }
        public String Pterminvper90 { get; set; }
        public String Pterminvper91 { get; set; }
        public String Pterminvper92 { get; set; }
        public String Pterminvper93 { get; set; }
        public String Pterminvper94 { get; set; }
        public String Pterminvper95 { get; set; }
        public String Pterminvper96 { get; set; }
        public String Pterminvper97 { get; set; }
        public String Pterminvper98 { get; set; }
        public String Pterminvper99 { get; set; }
        /// <summary>
        /// A true Boolean, unlike many settings here that are Int32 or String. It defaults to false
        /// and cannot hold a third value.
        /// </summary>
        public Boolean Warnoverdue { get; set; }
        /// <summary>
        /// Boolean as well, defaulting to false.
        /// </summary>
        public Boolean Usegrn { get; set; }
        /// <summary>
        /// String pair. Each member is null until assigned.
        /// </summary>
        public String Freight01 { get; set; }
        public String Freight02 { get; set; }
        /// <summary>
        /// String pair, independent of the Freight pair above.
        /// </summary>
        public String Ship01 { get; set; }
        public String Ship02 { get; set; }
        /// <summary>
        /// Stored as String, not Boolean, so reading it means a text comparison rather than a
        /// true/false test.
        /// </summary>
        public String Donotage01 { get; set; }
        public String Donotage02 { get; set; }
        /// <summary>
        /// String rather than Boolean. A comparison with == is ordinal and case-sensitive, so "Y"
        /// and "y" differ.
        /// </summary>
        public String Printincolour { get; set; }
        /// <summary>
        /// Also String, with the same ordinal, case-sensitive behaviour under == as Printincolour.
        /// </summary>
        public String Forcecostcodeonts { get; set; }
        /// <summary>
        /// Decimal, so a fractional amount such as 0.01 is held exactly.
        /// </summary>
        public Decimal Mintaxamt { get; set; }
        /// <summary>
        /// String, while Roundtonearest two lines down is Int32. The two rounding settings
        /// therefore need different handling.
        /// </summary>
        public String Roundchange { get; set; }
        /// <summary>
        /// String account reference. It is left null if never assigned.
        /// </summary>
        public String Roundingacc { get; set; }
        /// <summary>
        /// Int32, so only whole steps can be stored. A step such as 0.05 cannot be held here.
        /// </summary>
        public Int32 Roundtonearest { get; set; }
        /// <summary>
        /// 37 Boolean flags whose suffixes are not contiguous: 01–09, 27–29, 37–48, 67–68 and
        /// 77–87. A name built from a number matches only inside those ranges, so 28 finds a
        /// property while 10 or 50 does not. Each flag defaults to false.
        /// </summary>
        public Boolean Etypeforcecostcode01 { get; set; }
        public Boolean Etypeforcecostcode02 { get; set; }
        public Boolean Etypeforcecostcode03 { get; set; }
        public Boolean Etypeforcecostcode04 { get; set; }
        public Boolean Etypeforcecostcode05 { get; set; }
        public Boolean Etypeforcecostcode06 { get; set; }
        public Boolean Etypeforcecostcode07 { get; set; }
        public Boolean Etypeforcecostcode08 { get; set; }
        public Boolean Etypeforcecostcode09 { get; set; }
        /// <summary>
        /// The series jumps from 09 to 27 here, so no flags exist for suffixes 10 to 26.
        /// </summary>
        public Boolean Etypeforcecostcode27 { get; set; }
        public Boolean Etypeforcecostcode28 { get; set; }
        public Boolean Etypeforcecostcode29 { get; set; }
        /// <summary>
        /// The series resumes at 37 after 29, so suffixes 30 to 36 have no flag.
        /// </summary>
        public Boolean Etypeforcecostcode37 { get; set; }
        public Boolean Etypeforcecostcode38 { get; set; }
        public Boolean Etypeforcecostcode39 { get; set; }
        public Boolean Etypeforcecostcode40 { get; set; }
        public Boolean Etypeforcecostcode41 { get; set; }
        public Boolean Etypeforcecostcode42 { get; set; }
        public Boolean Etypeforcecostcode43 { get; set; }
        public Boolean Etypeforcecostcode44 { get; set; }
        public Boolean Etypeforcecostcode45 { get; set; }
        public Boolean Etypeforcecostcode46 { get; set; }
        public Boolean Etypeforcecostcode47 { get; set; }
        public Boolean Etypeforcecostcode48 { get; set; }
        /// <summary>
        /// Only 67 and 68 exist in this stretch. The series then jumps to 77.
        /// </summary>
        public Boolean Etypeforcecostcode67 { get; set; }
        public Boolean Etypeforcecostcode68 { get; set; }
        /// <summary>
        /// This is the final contiguous run, 77 through 87, and it ends the series.
        /// </summary>
        public Boolean Etypeforcecostcode77 { get; set; }
        public Boolean Etypeforcecostcode78 { get; set; }
        public Boolean Etypeforcecostcode79 { get; set; }
        public Boolean Etypeforcecostcode80 { get; set; }
        public Boolean Etypeforcecostcode81 { get; set; }
        public Boolean Etypeforcecostcode82 { get; set; }
        public Boolean Etypeforcecostcode83 { get; set; }
        public Boolean Etypeforcecostcode84 { get; set; }
        public Boolean Etypeforcecostcode85 { get; set; }
        public Boolean Etypeforcecostcode86 { get; set; }
        public Boolean Etypeforcecostcode87 { get; set; }
        /// <summary>
        /// Second member of the Defaultcategory pair whose 01 member is declared near the top of
        /// the class.
        /// </summary>
        public String Defaultcategory02 { get; set; }
        /// <summary>
        /// Boolean, defaulting to false.
        /// </summary>
        public Boolean Onlyapplytopos { get; set; }
        /// <summary>
        /// String, so it defaults to null, not to any numeric value.
        /// </summary>
        public String Defaultintafter { get; set; }
        /// <summary>
        /// Int32 count with default 0. Nothing here links it to the number of Etypeforcecostcode
        /// flags that are set.
        /// </summary>
        public Int32 Numcostcodelevels { get; set; }
    }
}
