/*
 * Holds one flat record of tax settings as public auto-properties, with no methods, validation or
 * links between members. Most of the record is repeated runs of same-typed properties told apart
 * only by a numeric suffix: five runs of 99 (two int, two DateTime, one string), three runs of 32,
 * and a nine-slot set that includes four groups of Doubletaxtype ints. A scalar group around
 * Taxtypeused, Countrycode and the Defec* members sits between these runs. Callers fill an
 * instance by assigning properties in any order and read them back by name. No setter depends on
 * another having been called first.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    /// <summary>
    /// Every member has a public getter and setter, so an instance keeps no invariants of its own.
    /// Any mix of values can be stored, including ones that contradict each other, and any code
    /// holding a reference can change them later. With no constructor declared, new TaxParameters()
    /// leaves every string null, every int 0 and every DateTime at default(DateTime), which equals
    /// DateTime.MinValue.
    /// </summary>
    public class TaxParameters
    {
        /// <summary>
        /// ID is a plain string that is null until assigned, and nothing here requires it to be set
        /// or unique. Equals and GetHashCode are not overridden, so two instances holding the same
        /// ID still compare unequal and hash apart as separate objects.
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Taxcontrolacc and the Taxprovisionacc string below take any text with no format or
        /// length check. Null and empty string are both accepted and stay different values, so
        /// readers that test one will not catch the other.
        /// </summary>
        public string Taxcontrolacc { get; set; }

        public string Taxprovisionacc { get; set; }

        /// <summary>
        /// Defaultexclusive is an int rather than a bool, so any Int32 value can be stored. The
        /// class gives no meaning to 0, 1 or any other number, and an instance that never had it
        /// set reads 0, the same as an explicit 0.
        /// </summary>
        public int Defaultexclusive { get; set; }

        /// <summary>
        /// Bfwdtaxtype is an int that defaults to 0. Because of that, a reader cannot tell a record
        /// that left it unset from one that set it to 0.
        /// </summary>
        public int Bfwdtaxtype { get; set; }

        /// <summary>
        /// Taxpercent01 to Taxpercent99 form a run of 99 int properties, one per two-digit suffix
        /// from 01 through 99. There is no array, list or indexer over them, so reaching entry n
        /// means naming it (Taxpercent07 for n = 7) or building the name as a string, such as
        /// "Taxpercent" + n.ToString("00"), and looking it up by reflection.
        /// </summary>
        public int Taxpercent01 { get; set; }

        /// <summary>
        /// Each slot holds whole numbers only. Storing a fractional result needs an explicit cast,
        /// and a cast from double truncates toward zero, so 17.5 arrives as 17 and -2.9 as -2.
        /// </summary>
        public int Taxpercent02 { get; set; }

        public int Taxpercent03 { get; set; }

        public int Taxpercent04 { get; set; }

        public int Taxpercent05 { get; set; }

        public int Taxpercent06 { get; set; }

        public int Taxpercent07 { get; set; }

        public int Taxpercent08 { get; set; }

        public int Taxpercent09 { get; set; }

        public int Taxpercent10 { get; set; }

        public int Taxpercent11 { get; set; }

        public int Taxpercent12 { get; set; }

        public int Taxpercent13 { get; set; }

        public int Taxpercent14 { get; set; }

        public int Taxpercent15 { get; set; }

        public int Taxpercent16 { get; set; }

        public int Taxpercent17 { get; set; }

        public int Taxpercent18 { get; set; }

        public int Taxpercent19 { get; set; }

        public int Taxpercent20 { get; set; }

        public int Taxpercent21 { get; set; }

        public int Taxpercent22 { get; set; }

        public int Taxpercent23 { get; set; }

        public int Taxpercent24 { get; set; }

        public int Taxpercent25 { get; set; }

        public int Taxpercent26 { get; set; }

        public int Taxpercent27 { get; set; }

        public int Taxpercent28 { get; set; }

        public int Taxpercent29 { get; set; }

        public int Taxpercent30 { get; set; }

        public int Taxpercent31 { get; set; }

        public int Taxpercent32 { get; set; }

        public int Taxpercent33 { get; set; }

        public int Taxpercent34 { get; set; }

        public int Taxpercent35 { get; set; }

        public int Taxpercent36 { get; set; }

        public int Taxpercent37 { get; set; }

        public int Taxpercent38 { get; set; }

        public int Taxpercent39 { get; set; }

        public int Taxpercent40 { get; set; }

        public int Taxpercent41 { get; set; }

        public int Taxpercent42 { get; set; }

        public int Taxpercent43 { get; set; }

        public int Taxpercent44 { get; set; }

        public int Taxpercent45 { get; set; }

        public int Taxpercent46 { get; set; }

        public int Taxpercent47 { get; set; }

        public int Taxpercent48 { get; set; }

        public int Taxpercent49 { get; set; }

        /// <summary>
        /// The middle of the run is no different from its ends: every slot is an independent int
        /// with the same default of 0. A 0 here looks the same whether it was assigned or never
        /// touched.
        /// </summary>
        public int Taxpercent50 { get; set; }

        public int Taxpercent51 { get; set; }

        public int Taxpercent52 { get; set; }

        public int Taxpercent53 { get; set; }

        public int Taxpercent54 { get; set; }

        public int Taxpercent55 { get; set; }

        public int Taxpercent56 { get; set; }

        public int Taxpercent57 { get; set; }

        public int Taxpercent58 { get; set; }

        public int Taxpercent59 { get; set; }

        public int Taxpercent60 { get; set; }

        public int Taxpercent61 { get; set; }

        public int Taxpercent62 { get; set; }

        public int Taxpercent63 { get; set; }

        public int Taxpercent64 { get; set; }

        public int Taxpercent65 { get; set; }

        public int Taxpercent66 { get; set; }

        public int Taxpercent67 { get; set; }

        public int Taxpercent68 { get; set; }

        public int Taxpercent69 { get; set; }

        public int Taxpercent70 { get; set; }

        public int Taxpercent71 { get; set; }

        public int Taxpercent72 { get; set; }

        public int Taxpercent73 { get; set; }

        public int Taxpercent74 { get; set; }

        public int Taxpercent75 { get; set; }

        public int Taxpercent76 { get; set; }

        public int Taxpercent77 { get; set; }

        public int Taxpercent78 { get; set; }

        public int Taxpercent79 { get; set; }

        public int Taxpercent80 { get; set; }

        public int Taxpercent81 { get; set; }

        public int Taxpercent82 { get; set; }

        public int Taxpercent83 { get; set; }

        public int Taxpercent84 { get; set; }

        public int Taxpercent85 { get; set; }

        public int Taxpercent86 { get; set; }

        public int Taxpercent87 { get; set; }

        public int Taxpercent88 { get; set; }

        public int Taxpercent89 { get; set; }

        public int Taxpercent90 { get; set; }

        public int Taxpercent91 { get; set; }

        public int Taxpercent92 { get; set; }

        public int Taxpercent93 { get; set; }

        public int Taxpercent94 { get; set; }

        public int Taxpercent95 { get; set; }

        public int Taxpercent96 { get; set; }

        public int Taxpercent97 { get; set; }

        public int Taxpercent98 { get; set; }

        /// <summary>
        /// Taxpercent99 ends the run; there is no Taxpercent00 and nothing past 99. Code that walks
        /// suffixes with a loop from 1 to 99 covers the whole run exactly, and a hundredth entry
        /// has no property to land in.
        /// </summary>
        public int Taxpercent99 { get; set; }

        /// <summary>
        /// Othertaxpercent01 to Othertaxpercent99 repeat the shape of the Taxpercent run: 99 ints,
        /// default 0, no indexer. Nothing in the class ties Othertaxpercent05 to Taxpercent05 or to
        /// any other member with the same suffix, so any pairing is made only by the code that
        /// reads them.
        /// </summary>
        public int Othertaxpercent01 { get; set; }

        public int Othertaxpercent02 { get; set; }

        public int Othertaxpercent03 { get; set; }

        public int Othertaxpercent04 { get; set; }

        public int Othertaxpercent05 { get; set; }

        public int Othertaxpercent06 { get; set; }

        public int Othertaxpercent07 { get; set; }

        public int Othertaxpercent08 { get; set; }

        public int Othertaxpercent09 { get; set; }

        public int Othertaxpercent10 { get; set; }

        public int Othertaxpercent11 { get; set; }

        public int Othertaxpercent12 { get; set; }

        public int Othertaxpercent13 { get; set; }

        public int Othertaxpercent14 { get; set; }

        public int Othertaxpercent15 { get; set; }

        public int Othertaxpercent16 { get; set; }

        public int Othertaxpercent17 { get; set; }

        public int Othertaxpercent18 { get; set; }

        public int Othertaxpercent19 { get; set; }

        public int Othertaxpercent20 { get; set; }

        public int Othertaxpercent21 { get; set; }

        public int Othertaxpercent22 { get; set; }

        public int Othertaxpercent23 { get; set; }

        public int Othertaxpercent24 { get; set; }

        public int Othertaxpercent25 { get; set; }

        public int Othertaxpercent26 { get; set; }

        public int Othertaxpercent27 { get; set; }

        public int Othertaxpercent28 { get; set; }

        public int Othertaxpercent29 { get; set; }

        public int Othertaxpercent30 { get; set; }

        public int Othertaxpercent31 { get; set; }

        public int Othertaxpercent32 { get; set; }

        public int Othertaxpercent33 { get; set; }

        public int Othertaxpercent34 { get; set; }

        public int Othertaxpercent35 { get; set; }

        public int Othertaxpercent36 { get; set; }

        public int Othertaxpercent37 { get; set; }

        public int Othertaxpercent38 { get; set; }

        public int Othertaxpercent39 { get; set; }

        public int Othertaxpercent40 { get; set; }

        public int Othertaxpercent41 { get; set; }

        public int Othertaxpercent42 { get; set; }

        public int Othertaxpercent43 { get; set; }

        public int Othertaxpercent44 { get; set; }

        public int Othertaxpercent45 { get; set; }

        public int Othertaxpercent46 { get; set; }

        public int Othertaxpercent47 { get; set; }

        public int Othertaxpercent48 { get; set; }

        public int Othertaxpercent49 { get; set; }

        public int Othertaxpercent50 { get; set; }

        public int Othertaxpercent51 { get; set; }

        public int Othertaxpercent52 { get; set; }

        public int Othertaxpercent53 { get; set; }

        public int Othertaxpercent54 { get; set; }

        public int Othertaxpercent55 { get; set; }

        public int Othertaxpercent56 { get; set; }

        public int Othertaxpercent57 { get; set; }

        public int Othertaxpercent58 { get; set; }

        public int Othertaxpercent59 { get; set; }

        public int Othertaxpercent60 { get; set; }

        public int Othertaxpercent61 { get; set; }

        public int Othertaxpercent62 { get; set; }

        public int Othertaxpercent63 { get; set; }

        public int Othertaxpercent64 { get; set; }

        public int Othertaxpercent65 { get; set; }

        public int Othertaxpercent66 { get; set; }

        public int Othertaxpercent67 { get; set; }

        public int Othertaxpercent68 { get; set; }

        public int Othertaxpercent69 { get; set; }

        public int Othertaxpercent70 { get; set; }

        public int Othertaxpercent71 { get; set; }

        public int Othertaxpercent72 { get; set; }

        public int Othertaxpercent73 { get; set; }

        public int Othertaxpercent74 { get; set; }

        public int Othertaxpercent75 { get; set; }

        public int Othertaxpercent76 { get; set; }

        public int Othertaxpercent77 { get; set; }

        public int Othertaxpercent78 { get; set; }

        public int Othertaxpercent79 { get; set; }

        public int Othertaxpercent80 { get; set; }

        public int Othertaxpercent81 { get; set; }

        public int Othertaxpercent82 { get; set; }

        public int Othertaxpercent83 { get; set; }

        public int Othertaxpercent84 { get; set; }

        public int Othertaxpercent85 { get; set; }

        public int Othertaxpercent86 { get; set; }

        public int Othertaxpercent87 { get; set; }

        public int Othertaxpercent88 { get; set; }

        public int Othertaxpercent89 { get; set; }

        public int Othertaxpercent90 { get; set; }

        public int Othertaxpercent91 { get; set; }

        public int Othertaxpercent92 { get; set; }

        public int Othertaxpercent93 { get; set; }

        public int Othertaxpercent94 { get; set; }

        public int Othertaxpercent95 { get; set; }

        public int Othertaxpercent96 { get; set; }

        public int Othertaxpercent97 { get; set; }

        public int Othertaxpercent98 { get; set; }

        public int Othertaxpercent99 { get; set; }

        /// <summary>
        /// Taxstartdate01 to Taxstartdate99 are 99 DateTime slots; an unset one holds
        /// DateTime.MinValue, the earliest DateTime value. A test such as d &gt;= Taxstartdate12 is
        /// therefore true for every d when that slot was never set. DateTime comparison uses only
        /// Ticks and ignores Kind, so a Utc value and a Local value with the same ticks compare
        /// equal.
        /// </summary>
        public DateTime Taxstartdate01 { get; set; }

        public DateTime Taxstartdate02 { get; set; }

        public DateTime Taxstartdate03 { get; set; }

        public DateTime Taxstartdate04 { get; set; }

        public DateTime Taxstartdate05 { get; set; }

        public DateTime Taxstartdate06 { get; set; }

        public DateTime Taxstartdate07 { get; set; }

        public DateTime Taxstartdate08 { get; set; }

        public DateTime Taxstartdate09 { get; set; }

        public DateTime Taxstartdate10 { get; set; }

        public DateTime Taxstartdate11 { get; set; }

        public DateTime Taxstartdate12 { get; set; }

        public DateTime Taxstartdate13 { get; set; }

        public DateTime Taxstartdate14 { get; set; }

        public DateTime Taxstartdate15 { get; set; }

        public DateTime Taxstartdate16 { get; set; }

        public DateTime Taxstartdate17 { get; set; }

        public DateTime Taxstartdate18 { get; set; }

        public DateTime Taxstartdate19 { get; set; }

        public DateTime Taxstartdate20 { get; set; }

        public DateTime Taxstartdate21 { get; set; }

        public DateTime Taxstartdate22 { get; set; }

        public DateTime Taxstartdate23 { get; set; }

        public DateTime Taxstartdate24 { get; set; }

        public DateTime Taxstartdate25 { get; set; }

        public DateTime Taxstartdate26 { get; set; }

        public DateTime Taxstartdate27 { get; set; }

        public DateTime Taxstartdate28 { get; set; }

        public DateTime Taxstartdate29 { get; set; }

        public DateTime Taxstartdate30 { get; set; }

        public DateTime Taxstartdate31 { get; set; }

        public DateTime Taxstartdate32 { get; set; }

        public DateTime Taxstartdate33 { get; set; }

        public DateTime Taxstartdate34 { get; set; }

        public DateTime Taxstartdate35 { get; set; }

        public DateTime Taxstartdate36 { get; set; }

        public DateTime Taxstartdate37 { get; set; }

        public DateTime Taxstartdate38 { get; set; }

        public DateTime Taxstartdate39 { get; set; }

        public DateTime Taxstartdate40 { get; set; }

        public DateTime Taxstartdate41 { get; set; }

        public DateTime Taxstartdate42 { get; set; }

        public DateTime Taxstartdate43 { get; set; }

        public DateTime Taxstartdate44 { get; set; }

        public DateTime Taxstartdate45 { get; set; }

        public DateTime Taxstartdate46 { get; set; }

        public DateTime Taxstartdate47 { get; set; }

        public DateTime Taxstartdate48 { get; set; }

        public DateTime Taxstartdate49 { get; set; }

        public DateTime Taxstartdate50 { get; set; }

        public DateTime Taxstartdate51 { get; set; }

        public DateTime Taxstartdate52 { get; set; }

        public DateTime Taxstartdate53 { get; set; }

        public DateTime Taxstartdate54 { get; set; }

        public DateTime Taxstartdate55 { get; set; }

        public DateTime Taxstartdate56 { get; set; }

        public DateTime Taxstartdate57 { get; set; }

        public DateTime Taxstartdate58 { get; set; }

        public DateTime Taxstartdate59 { get; set; }

        public DateTime Taxstartdate60 { get; set; }

        public DateTime Taxstartdate61 { get; set; }

        public DateTime Taxstartdate62 { get; set; }

        public DateTime Taxstartdate63 { get; set; }

        public DateTime Taxstartdate64 { get; set; }

        public DateTime Taxstartdate65 { get; set; }

        public DateTime Taxstartdate66 { get; set; }

        public DateTime Taxstartdate67 { get; set; }

        public DateTime Taxstartdate68 { get; set; }

        public DateTime Taxstartdate69 { get; set; }

        public DateTime Taxstartdate70 { get; set; }

        public DateTime Taxstartdate71 { get; set; }

        public DateTime Taxstartdate72 { get; set; }

        public DateTime Taxstartdate73 { get; set; }

        public DateTime Taxstartdate74 { get; set; }

        public DateTime Taxstartdate75 { get; set; }

        public DateTime Taxstartdate76 { get; set; }

        public DateTime Taxstartdate77 { get; set; }

        public DateTime Taxstartdate78 { get; set; }

        public DateTime Taxstartdate79 { get; set; }

        public DateTime Taxstartdate80 { get; set; }

        public DateTime Taxstartdate81 { get; set; }

        public DateTime Taxstartdate82 { get; set; }

        public DateTime Taxstartdate83 { get; set; }

        public DateTime Taxstartdate84 { get; set; }

        public DateTime Taxstartdate85 { get; set; }

        public DateTime Taxstartdate86 { get; set; }

        public DateTime Taxstartdate87 { get; set; }

        public DateTime Taxstartdate88 { get; set; }

        public DateTime Taxstartdate89 { get; set; }

        public DateTime Taxstartdate90 { get; set; }

        public DateTime Taxstartdate91 { get; set; }

        public DateTime Taxstartdate92 { get; set; }

        public DateTime Taxstartdate93 { get; set; }

        public DateTime Taxstartdate94 { get; set; }

        public DateTime Taxstartdate95 { get; set; }

        public DateTime Taxstartdate96 { get; set; }

        public DateTime Taxstartdate97 { get; set; }

        public DateTime Taxstartdate98 { get; set; }

        public DateTime Taxstartdate99 { get; set; }

        /// <summary>
        /// Taxenddate01 to Taxenddate99 are 99 DateTime slots with the same MinValue default.
        /// Nothing here checks that an end is on or after the start with the same suffix. A range
        /// test start &lt;= d &amp;&amp; d &lt;= end, with Taxstartdate03 set and Taxenddate03 left
        /// at its default, is false for every d later than MinValue.
        /// </summary>
        public DateTime Taxenddate01 { get; set; }

        public DateTime Taxenddate02 { get; set; }

        public DateTime Taxenddate03 { get; set; }

        public DateTime Taxenddate04 { get; set; }

        public DateTime Taxenddate05 { get; set; }

        public DateTime Taxenddate06 { get; set; }

        public DateTime Taxenddate07 { get; set; }

        public DateTime Taxenddate08 { get; set; }

        public DateTime Taxenddate09 { get; set; }

        public DateTime Taxenddate10 { get; set; }

        public DateTime Taxenddate11 { get; set; }

        public DateTime Taxenddate12 { get; set; }

        public DateTime Taxenddate13 { get; set; }

        public DateTime Taxenddate14 { get; set; }

        public DateTime Taxenddate15 { get; set; }

        public DateTime Taxenddate16 { get; set; }

        public DateTime Taxenddate17 { get; set; }

        public DateTime Taxenddate18 { get; set; }

        public DateTime Taxenddate19 { get; set; }

        public DateTime Taxenddate20 { get; set; }

        public DateTime Taxenddate21 { get; set; }

        public DateTime Taxenddate22 { get; set; }

        public DateTime Taxenddate23 { get; set; }

        public DateTime Taxenddate24 { get; set; }

        public DateTime Taxenddate25 { get; set; }

        public DateTime Taxenddate26 { get; set; }

        public DateTime Taxenddate27 { get; set; }

        public DateTime Taxenddate28 { get; set; }

        public DateTime Taxenddate29 { get; set; }

        public DateTime Taxenddate30 { get; set; }

        public DateTime Taxenddate31 { get; set; }

        public DateTime Taxenddate32 { get; set; }

        public DateTime Taxenddate33 { get; set; }

        public DateTime Taxenddate34 { get; set; }

        public DateTime Taxenddate35 { get; set; }

        public DateTime Taxenddate36 { get; set; }

        public DateTime Taxenddate37 { get; set; }

        public DateTime Taxenddate38 { get; set; }

        public DateTime Taxenddate39 { get; set; }

        public DateTime Taxenddate40 { get; set; }

        public DateTime Taxenddate41 { get; set; }

        public DateTime Taxenddate42 { get; set; }

        public DateTime Taxenddate43 { get; set; }

        public DateTime Taxenddate44 { get; set; }

        public DateTime Taxenddate45 { get; set; }

        public DateTime Taxenddate46 { get; set; }

        public DateTime Taxenddate47 { get; set; }

        public DateTime Taxenddate48 { get; set; }

        public DateTime Taxenddate49 { get; set; }

        public DateTime Taxenddate50 { get; set; }

        public DateTime Taxenddate51 { get; set; }

        public DateTime Taxenddate52 { get; set; }

        public DateTime Taxenddate53 { get; set; }

        public DateTime Taxenddate54 { get; set; }

        public DateTime Taxenddate55 { get; set; }

        public DateTime Taxenddate56 { get; set; }

        public DateTime Taxenddate57 { get; set; }

        public DateTime Taxenddate58 { get; set; }

        public DateTime Taxenddate59 { get; set; }

        public DateTime Taxenddate60 { get; set; }

        public DateTime Taxenddate61 { get; set; }

        public DateTime Taxenddate62 { get; set; }

        public DateTime Taxenddate63 { get; set; }

        public DateTime Taxenddate64 { get; set; }

        public DateTime Taxenddate65 { get; set; }

        public DateTime Taxenddate66 { get; set; }

        public DateTime Taxenddate67 { get; set; }

        public DateTime Taxenddate68 { get; set; }

        public DateTime Taxenddate69 { get; set; }

        public DateTime Taxenddate70 { get; set; }

        public DateTime Taxenddate71 { get; set; }

        public DateTime Taxenddate72 { get; set; }

        public DateTime Taxenddate73 { get; set; }

        public DateTime Taxenddate74 { get; set; }

        public DateTime Taxenddate75 { get; set; }

        public DateTime Taxenddate76 { get; set; }

        public DateTime Taxenddate77 { get; set; }

        public DateTime Taxenddate78 { get; set; }

        public DateTime Taxenddate79 { get; set; }

        public DateTime Taxenddate80 { get; set; }

        public DateTime Taxenddate81 { get; set; }

        public DateTime Taxenddate82 { get; set; }

        public DateTime Taxenddate83 { get; set; }

        public DateTime Taxenddate84 { get; set; }

        public DateTime Taxenddate85 { get; set; }

        public DateTime Taxenddate86 { get; set; }

        public DateTime Taxenddate87 { get; set; }

        public DateTime Taxenddate88 { get; set; }

        public DateTime Taxenddate89 { get; set; }

        public DateTime Taxenddate90 { get; set; }

        public DateTime Taxenddate91 { get; set; }

        public DateTime Taxenddate92 { get; set; }

        public DateTime Taxenddate93 { get; set; }

        public DateTime Taxenddate94 { get; set; }

        public DateTime Taxenddate95 { get; set; }

        public DateTime Taxenddate96 { get; set; }

        public DateTime Taxenddate97 { get; set; }

        public DateTime Taxenddate98 { get; set; }

        public DateTime Taxenddate99 { get; set; }

        /// <summary>
        /// Withholdingtax01 to Withholdingtax99 are 99 strings, not ints like the percent runs
        /// beside them. An unset slot is null rather than empty, so reading its Length or calling a
        /// method on it needs a null check first.
        /// </summary>
        public string Withholdingtax01 { get; set; }

        public string Withholdingtax02 { get; set; }

        public string Withholdingtax03 { get; set; }

        public string Withholdingtax04 { get; set; }

        public string Withholdingtax05 { get; set; }

        public string Withholdingtax06 { get; set; }

        public string Withholdingtax07 { get; set; }

        public string Withholdingtax08 { get; set; }

        public string Withholdingtax09 { get; set; }

        public string Withholdingtax10 { get; set; }

        public string Withholdingtax11 { get; set; }

        public string Withholdingtax12 { get; set; }

        public string Withholdingtax13 { get; set; }

        public string Withholdingtax14 { get; set; }

        public string Withholdingtax15 { get; set; }

        public string Withholdingtax16 { get; set; }

        public string Withholdingtax17 { get; set; }

        public string Withholdingtax18 { get; set; }

        public string Withholdingtax19 { get; set; }

        public string Withholdingtax20 { get; set; }

        public string Withholdingtax21 { get; set; }

        public string Withholdingtax22 { get; set; }

        public string Withholdingtax23 { get; set; }

        public string Withholdingtax24 { get; set; }

        public string Withholdingtax25 { get; set; }

        public string Withholdingtax26 { get; set; }

        public string Withholdingtax27 { get; set; }

        public string Withholdingtax28 { get; set; }

        public string Withholdingtax29 { get; set; }

        public string Withholdingtax30 { get; set; }

        public string Withholdingtax31 { get; set; }

        public string Withholdingtax32 { get; set; }

        public string Withholdingtax33 { get; set; }

        public string Withholdingtax34 { get; set; }

        public string Withholdingtax35 { get; set; }

        public string Withholdingtax36 { get; set; }

        public string Withholdingtax37 { get; set; }

        public string Withholdingtax38 { get; set; }

        public string Withholdingtax39 { get; set; }

        public string Withholdingtax40 { get; set; }

        public string Withholdingtax41 { get; set; }

        public string Withholdingtax42 { get; set; }

        public string Withholdingtax43 { get; set; }

        public string Withholdingtax44 { get; set; }

        public string Withholdingtax45 { get; set; }

        public string Withholdingtax46 { get; set; }

        public string Withholdingtax47 { get; set; }

        public string Withholdingtax48 { get; set; }

        public string Withholdingtax49 { get; set; }

        public string Withholdingtax50 { get; set; }

        public string Withholdingtax51 { get; set; }

        public string Withholdingtax52 { get; set; }

        public string Withholdingtax53 { get; set; }

        public string Withholdingtax54 { get; set; }

        public string Withholdingtax55 { get; set; }

        public string Withholdingtax56 { get; set; }

        public string Withholdingtax57 { get; set; }

        public string Withholdingtax58 { get; set; }

        public string Withholdingtax59 { get; set; }

        public string Withholdingtax60 { get; set; }

        public string Withholdingtax61 { get; set; }

        public string Withholdingtax62 { get; set; }

        public string Withholdingtax63 { get; set; }

        public string Withholdingtax64 { get; set; }

        public string Withholdingtax65 { get; set; }

        public string Withholdingtax66 { get; set; }

        public string Withholdingtax67 { get; set; }

        public string Withholdingtax68 { get; set; }

        public string Withholdingtax69 { get; set; }

        public string Withholdingtax70 { get; set; }

        public string Withholdingtax71 { get; set; }

        public string Withholdingtax72 { get; set; }

        public string Withholdingtax73 { get; set; }

        public string Withholdingtax74 { get; set; }

        public string Withholdingtax75 { get; set; }

        public string Withholdingtax76 { get; set; }

        public string Withholdingtax77 { get; set; }

        public string Withholdingtax78 { get; set; }

        public string Withholdingtax79 { get; set; }

        public string Withholdingtax80 { get; set; }

        public string Withholdingtax81 { get; set; }

        public string Withholdingtax82 { get; set; }

        public string Withholdingtax83 { get; set; }

        public string Withholdingtax84 { get; set; }

        public string Withholdingtax85 { get; set; }

        public string Withholdingtax86 { get; set; }

        public string Withholdingtax87 { get; set; }

        public string Withholdingtax88 { get; set; }

        public string Withholdingtax89 { get; set; }

        public string Withholdingtax90 { get; set; }

        public string Withholdingtax91 { get; set; }

        public string Withholdingtax92 { get; set; }

        public string Withholdingtax93 { get; set; }

        public string Withholdingtax94 { get; set; }

        public string Withholdingtax95 { get; set; }

        public string Withholdingtax96 { get; set; }

        public string Withholdingtax97 { get; set; }

        public string Withholdingtax98 { get; set; }

        public string Withholdingtax99 { get; set; }

        /// <summary>
        /// Taxtypeused and the Doubletaxuse string below are text, not bool or int, so any string
        /// can be stored. String equality with == in C# is ordinal and case-sensitive, so text that
        /// differs only in case counts as a different value to any reader comparing with ==.
        /// </summary>
        public string Taxtypeused { get; set; }

        public string Doubletaxuse { get; set; }

        /// <summary>
        /// Countrycode takes any string. The class enforces no length, character set or case, and
        /// it stays null until assigned.
        /// </summary>
        public string Countrycode { get; set; }

        /// <summary>
        /// Specialtaxmethod is an int defaulting to 0. Defaulttaxmethod at the end of the class is
        /// a string, so the two method members cannot be compared directly without a conversion.
        /// </summary>
        public int Specialtaxmethod { get; set; }

        /// <summary>
        /// Taxfieldname is stored as plain text. Nothing in the class reads it back or resolves it
        /// against the property names declared here.
        /// </summary>
        public string Taxfieldname { get; set; }

        /// <summary>
        /// Defecsalestype and Defecpurchasetype are strings, while Defectaxtype just below is an
        /// int. Code that treats these three together has to handle both a null default and a 0
        /// default.
        /// </summary>
        public string Defecsalestype { get; set; }

        public string Defecpurchasetype { get; set; }

        /// <summary>
        /// Defectaxtype defaults to 0 like every other int here, and it accepts negative values as
        /// well.
        /// </summary>
        public int Defectaxtype { get; set; }

        /// <summary>
        /// Taxboxoption01 to Taxboxoption32 are 32 strings, a shorter run than the 99-entry ones
        /// above. A loop that builds names from 1 to 99 finds nothing past Taxboxoption32, and
        /// reflection lookup returns null for a name that does not exist.
        /// </summary>
        public string Taxboxoption01 { get; set; }

        public string Taxboxoption02 { get; set; }

        public string Taxboxoption03 { get; set; }

        public string Taxboxoption04 { get; set; }

        public string Taxboxoption05 { get; set; }

        public string Taxboxoption06 { get; set; }

        public string Taxboxoption07 { get; set; }

        public string Taxboxoption08 { get; set; }

        public string Taxboxoption09 { get; set; }

        public string Taxboxoption10 { get; set; }

        public string Taxboxoption11 { get; set; }

        public string Taxboxoption12 { get; set; }

        public string Taxboxoption13 { get; set; }

        public string Taxboxoption14 { get; set; }

        public string Taxboxoption15 { get; set; }

        public string Taxboxoption16 { get; set; }

        public string Taxboxoption17 { get; set; }

        public string Taxboxoption18 { get; set; }

        public string Taxboxoption19 { get; set; }

        public string Taxboxoption20 { get; set; }

        public string Taxboxoption21 { get; set; }

        public string Taxboxoption22 { get; set; }

        public string Taxboxoption23 { get; set; }

        public string Taxboxoption24 { get; set; }

        public string Taxboxoption25 { get; set; }

        public string Taxboxoption26 { get; set; }

        public string Taxboxoption27 { get; set; }

        public string Taxboxoption28 { get; set; }

        public string Taxboxoption29 { get; set; }

        public string Taxboxoption30 { get; set; }

        public string Taxboxoption31 { get; set; }

        public string Taxboxoption32 { get; set; }

        /// <summary>
        /// Taxboxformula01 to Taxboxformula32 are 32 strings. They are held as text only; nothing
        /// in this class parses, checks or evaluates them, so a malformed value is stored as
        /// readily as a valid one.
        /// </summary>
        public string Taxboxformula01 { get; set; }

        public string Taxboxformula02 { get; set; }

        public string Taxboxformula03 { get; set; }

        public string Taxboxformula04 { get; set; }

        public string Taxboxformula05 { get; set; }

        public string Taxboxformula06 { get; set; }

        public string Taxboxformula07 { get; set; }

        public string Taxboxformula08 { get; set; }

        public string Taxboxformula09 { get; set; }

        public string Taxboxformula10 { get; set; }

        public string Taxboxformula11 { get; set; }

        public string Taxboxformula12 { get; set; }

        public string Taxboxformula13 { get; set; }

        public string Taxboxformula14 { get; set; }

        public string Taxboxformula15 { get; set; }

        public string Taxboxformula16 { get; set; }

        public string Taxboxformula17 { get; set; }

        public string Taxboxformula18 { get; set; }

        public string Taxboxformula19 { get; set; }

        public string Taxboxformula20 { get; set; }

        public string Taxboxformula21 { get; set; }

        public string Taxboxformula22 { get; set; }

        public string Taxboxformula23 { get; set; }

        public string Taxboxformula24 { get; set; }

        public string Taxboxformula25 { get; set; }

        public string Taxboxformula26 { get; set; }

        public string Taxboxformula27 { get; set; }

        public string Taxboxformula28 { get; set; }

        public string Taxboxformula29 { get; set; }

        public string Taxboxformula30 { get; set; }

        public string Taxboxformula31 { get; set; }

        public string Taxboxformula32 { get; set; }

        /// <summary>
        /// Taxboxtaxtype01 to Taxboxtaxtype32 are 32 ints defaulting to 0. Together with
        /// Taxboxoption and Taxboxformula they make three runs sharing suffixes 01 to 32, but the
        /// class does not keep them in step; setting Taxboxformula04 leaves Taxboxoption04 and
        /// Taxboxtaxtype04 untouched.
        /// </summary>
        public int Taxboxtaxtype01 { get; set; }

        public int Taxboxtaxtype02 { get; set; }

        public int Taxboxtaxtype03 { get; set; }

        public int Taxboxtaxtype04 { get; set; }

        public int Taxboxtaxtype05 { get; set; }

        public int Taxboxtaxtype06 { get; set; }

        public int Taxboxtaxtype07 { get; set; }

        public int Taxboxtaxtype08 { get; set; }

        public int Taxboxtaxtype09 { get; set; }

        public int Taxboxtaxtype10 { get; set; }

        public int Taxboxtaxtype11 { get; set; }

        public int Taxboxtaxtype12 { get; set; }

        public int Taxboxtaxtype13 { get; set; }

        public int Taxboxtaxtype14 { get; set; }

        public int Taxboxtaxtype15 { get; set; }

        public int Taxboxtaxtype16 { get; set; }

        public int Taxboxtaxtype17 { get; set; }

        public int Taxboxtaxtype18 { get; set; }

        public int Taxboxtaxtype19 { get; set; }

        public int Taxboxtaxtype20 { get; set; }

        public int Taxboxtaxtype21 { get; set; }

        public int Taxboxtaxtype22 { get; set; }

        public int Taxboxtaxtype23 { get; set; }

        public int Taxboxtaxtype24 { get; set; }

        public int Taxboxtaxtype25 { get; set; }

        public int Taxboxtaxtype26 { get; set; }

        public int Taxboxtaxtype27 { get; set; }

        public int Taxboxtaxtype28 { get; set; }

        public int Taxboxtaxtype29 { get; set; }

        public int Taxboxtaxtype30 { get; set; }

        public int Taxboxtaxtype31 { get; set; }

        public int Taxboxtaxtype32 { get; set; }

        /// <summary>
        /// Doubletaxdesc01 to Doubletaxdesc09 are nine strings, the only string run with
        /// single-digit reach. Suffixes run 01 to 09, so there is no Doubletaxdesc10.
        /// </summary>
        public string Doubletaxdesc01 { get; set; }

        public string Doubletaxdesc02 { get; set; }

        public string Doubletaxdesc03 { get; set; }

        public string Doubletaxdesc04 { get; set; }

        public string Doubletaxdesc05 { get; set; }

        public string Doubletaxdesc06 { get; set; }

        public string Doubletaxdesc07 { get; set; }

        public string Doubletaxdesc08 { get; set; }

        public string Doubletaxdesc09 { get; set; }

        /// <summary>
        /// Doubletaxtype names are a leading digit from 1 to 4 followed by a suffix from 01 to 09,
        /// giving 4 × 9 = 36 int properties. For example, Doubletaxtype305 is the fifth slot of
        /// group 3. There is no Doubletaxtype110 or Doubletaxtype501.
        /// </summary>
        public int Doubletaxtype101 { get; set; }

        public int Doubletaxtype102 { get; set; }

        public int Doubletaxtype103 { get; set; }

        public int Doubletaxtype104 { get; set; }

        public int Doubletaxtype105 { get; set; }

        public int Doubletaxtype106 { get; set; }

        public int Doubletaxtype107 { get; set; }

        public int Doubletaxtype108 { get; set; }

        public int Doubletaxtype109 { get; set; }

        /// <summary>
        /// Group 2 runs from Doubletaxtype201 to Doubletaxtype209 with the same nine-slot shape.
        /// Each slot is independent, so changing one group leaves the matching slot in the other
        /// groups as it was.
        /// </summary>
        public int Doubletaxtype201 { get; set; }

        public int Doubletaxtype202 { get; set; }

        public int Doubletaxtype203 { get; set; }

        public int Doubletaxtype204 { get; set; }

        public int Doubletaxtype205 { get; set; }

        public int Doubletaxtype206 { get; set; }

        public int Doubletaxtype207 { get; set; }

        public int Doubletaxtype208 { get; set; }

        public int Doubletaxtype209 { get; set; }

        public int Doubletaxtype301 { get; set; }

        public int Doubletaxtype302 { get; set; }

        public int Doubletaxtype303 { get; set; }

        public int Doubletaxtype304 { get; set; }

        public int Doubletaxtype305 { get; set; }

        public int Doubletaxtype306 { get; set; }

        public int Doubletaxtype307 { get; set; }

        public int Doubletaxtype308 { get; set; }

        public int Doubletaxtype309 { get; set; }

        /// <summary>
        /// Group 4, Doubletaxtype401 to Doubletaxtype409, is the last. Code that builds these names
        /// from a group g and slot s as "Doubletaxtype" + g + s.ToString("00") stays within
        /// declared properties only for g from 1 to 4 and s from 1 to 9.
        /// </summary>
        public int Doubletaxtype401 { get; set; }

        public int Doubletaxtype402 { get; set; }

        public int Doubletaxtype403 { get; set; }

        public int Doubletaxtype404 { get; set; }

        public int Doubletaxtype405 { get; set; }

        public int Doubletaxtype406 { get; set; }

        public int Doubletaxtype407 { get; set; }

        public int Doubletaxtype408 { get; set; }

        public int Doubletaxtype409 { get; set; }

        /// <summary>
        /// Doubletaxcalc01 to Doubletaxcalc09 are nine ints defaulting to 0. Their suffix range
        /// matches Doubletaxdesc and the slot part of each Doubletaxtype name, but no code here
        /// links them.
        /// </summary>
        public int Doubletaxcalc01 { get; set; }

        public int Doubletaxcalc02 { get; set; }

        public int Doubletaxcalc03 { get; set; }

        public int Doubletaxcalc04 { get; set; }

        public int Doubletaxcalc05 { get; set; }

        public int Doubletaxcalc06 { get; set; }

        public int Doubletaxcalc07 { get; set; }

        public int Doubletaxcalc08 { get; set; }

        public int Doubletaxcalc09 { get; set; }

        /// <summary>
        /// Defaulttaxmethod is the last member: a string that is null until set, with no check
        /// against Specialtaxmethod or any other property.
        /// </summary>
        public string Defaulttaxmethod { get; set; }
    }
}
