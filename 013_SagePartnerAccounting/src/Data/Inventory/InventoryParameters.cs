/*
 * Gathers a large set of inventory settings into one internal object: text labels, integer
 * switches, decimal limits and numbered groups of eleven, ten, six or three slots. Every property
 * is private and there is no constructor or method, so a new instance holds null for each string
 * and zero for each number. Only code inside the class, or reflection, can read or set these
 * values. Numbered groups are separate properties rather than arrays, so any code that walks a
 * group has to name each member.
 */
namespace Sage.PartnerAccounting.Data.Inventory
{
    internal class InventoryParameters
    {
        #region Properties
        /// <summary>
        /// Id is a string rather than a number, so under ordinal string ordering "10" sorts before
        /// "9".
        /// </summary>
        private string Id { get; set; }
        /// <summary>
        /// The Regimedesc group runs 01 to 10, while the Invdesc group and the groups that follow
        /// it run 01 to 11.
        /// </summary>
        private string Regimedesc01 { get; set; }
        private string Regimedesc02 { get; set; }
        private string Regimedesc03 { get; set; }
        private string Regimedesc04 { get; set; }
        private string Regimedesc05 { get; set; }
        private string Regimedesc06 { get; set; }
        private string Regimedesc07 { get; set; }
        private string Regimedesc08 { get; set; }
        private string Regimedesc09 { get; set; }
        private string Regimedesc10 { get; set; }
        /// <summary>
        /// The switch-like values from here on are int, not bool, so they accept any integer, and
        /// nothing in the class limits them to 0 or 1.
        /// </summary>
        private int Integrated { get; set; }
        private int Entrytype { get; set; }
        private int Allownegative { get; set; }
        private int Includeorderedqty { get; set; }
        private int Warnreorderlevel { get; set; }
        private string Dftgroup { get; set; }
        /// <summary>
        /// Qtydecimals, Costdecimals and Selldecimals are plain ints with no range check, so
        /// negative or very large counts are stored as given.
        /// </summary>
        private int Qtydecimals { get; set; }
        private int Costdecimals { get; set; }
        private int Selldecimals { get; set; }
        /// <summary>
        /// Maxsellprice and Maxbuyprice use decimal, which keeps base-ten values such as 0.10
        /// exactly, unlike the double fields on the summary types.
        /// </summary>
        private decimal Maxsellprice { get; set; }
        private decimal Maxbuyprice { get; set; }
        /// <summary>
        /// These four values are int, so only whole numbers fit, and a value such as 12.5 can't be
        /// stored without changing the type.
        /// </summary>
        private int Mingppercent { get; set; }
        private int Maxcostdiffpercent { get; set; }
        private int Maxlinediscpercent { get; set; }
        private int Maxtradediscpercent { get; set; }
        private int Zerocost { get; set; }
        private string Codestring { get; set; }
        private string Codedecimal { get; set; }
        /// <summary>
        /// Invdesc, Invcopydesc, Extradesc, Inventrytype, Forcecostcode, Forcesalescode and Printsn
        /// each run 01 to 11, so slot n in one group shares its suffix with slot n in the others.
        /// Nothing ties the groups together, so if they are to stay aligned, a new slot added to
        /// one group has to be added to each of the others by hand.
        /// </summary>
        private string Invdesc01 { get; set; }
        private string Invdesc02 { get; set; }
        private string Invdesc03 { get; set; }
        private string Invdesc04 { get; set; }
        private string Invdesc05 { get; set; }
        private string Invdesc06 { get; set; }
        private string Invdesc07 { get; set; }
        private string Invdesc08 { get; set; }
        private string Invdesc09 { get; set; }
        private string Invdesc10 { get; set; }
        private string Invdesc11 { get; set; }
        private string Invcopydesc01 { get; set; }
        private string Invcopydesc02 { get; set; }
        private string Invcopydesc03 { get; set; }
        private string Invcopydesc04 { get; set; }
        private string Invcopydesc05 { get; set; }
        private string Invcopydesc06 { get; set; }
        private string Invcopydesc07 { get; set; }
        private string Invcopydesc08 { get; set; }
        private string Invcopydesc09 { get; set; }
        private string Invcopydesc10 { get; set; }
        private string Invcopydesc11 { get; set; }
        private string Extradesc01 { get; set; }
        private string Extradesc02 { get; set; }
        private string Extradesc03 { get; set; }
        private string Extradesc04 { get; set; }
        private string Extradesc05 { get; set; }
        private string Extradesc06 { get; set; }
        private string Extradesc07 { get; set; }
        private string Extradesc08 { get; set; }
        private string Extradesc09 { get; set; }
        private string Extradesc10 { get; set; }
        private string Extradesc11 { get; set; }
        private int Inventrytype01 { get; set; }
        private int Inventrytype02 { get; set; }
        private int Inventrytype03 { get; set; }
        private int Inventrytype04 { get; set; }
        private int Inventrytype05 { get; set; }
        private int Inventrytype06 { get; set; }
        private int Inventrytype07 { get; set; }
        private int Inventrytype08 { get; set; }
        private int Inventrytype09 { get; set; }
        private int Inventrytype10 { get; set; }
        private int Inventrytype11 { get; set; }
        private int Forcecostcode01 { get; set; }
        private int Forcecostcode02 { get; set; }
        private int Forcecostcode03 { get; set; }
        private int Forcecostcode04 { get; set; }
        private int Forcecostcode05 { get; set; }
        private int Forcecostcode06 { get; set; }
        private int Forcecostcode07 { get; set; }
        private int Forcecostcode08 { get; set; }
        private int Forcecostcode09 { get; set; }
        private int Forcecostcode10 { get; set; }
        private int Forcecostcode11 { get; set; }
        private int Forcesalescode01 { get; set; }
        private int Forcesalescode02 { get; set; }
        private int Forcesalescode03 { get; set; }
        private int Forcesalescode04 { get; set; }
        private int Forcesalescode05 { get; set; }
        private int Forcesalescode06 { get; set; }
        private int Forcesalescode07 { get; set; }
        private int Forcesalescode08 { get; set; }
        private int Forcesalescode09 { get; set; }
        private int Forcesalescode10 { get; set; }
        private int Forcesalescode11 { get; set; }
        /// <summary>
        /// Bomdesc and Bomrecoveracc each have three slots, 01 to 03, and line up by suffix in the
        /// same way as the eleven-slot groups.
        /// </summary>
        private string Bomdesc01 { get; set; }
        private string Bomdesc02 { get; set; }
        private string Bomdesc03 { get; set; }
        private string Bomrecoveracc01 { get; set; }
        private string Bomrecoveracc02 { get; set; }
        private string Bomrecoveracc03 { get; set; }
        private int Bomentrytype { get; set; }
        private int Numbersperuser { get; set; }
        /// <summary>
        /// Bomnextreference is held as text, so any numeric step needs parsing first, and a value
        /// such as "00099" keeps its leading zeros only while it stays a string.
        /// </summary>
        private string Bomnextreference { get; set; }
        private int Fixed { get; set; }
        private int Showqty { get; set; }
        private int Dfltphysical { get; set; }
        private string Dfltunit { get; set; }
        private int Discounttype { get; set; }
        private int Invsnapshot { get; set; }
        private int Warnqty { get; set; }
        private int Warnsupplier { get; set; }
        private int Autocost { get; set; }
        /// <summary>
        /// Six Userdefdesc strings are followed by three Userdefdec ints, so the two groups differ
        /// in both count and type.
        /// </summary>
        private string Userdefdesc01 { get; set; }
        private string Userdefdesc02 { get; set; }
        private string Userdefdesc03 { get; set; }
        private string Userdefdesc04 { get; set; }
        private string Userdefdesc05 { get; set; }
        private string Userdefdesc06 { get; set; }
        private int Userdefdec01 { get; set; }
        private int Userdefdec02 { get; set; }
        private int Userdefdec03 { get; set; }
        private string Ownnumbers { get; set; }
        private int Usemultistore { get; set; }
        private string Receiptdfltdesc { get; set; }
        private int Assignorderedsn { get; set; }
        private int Defaultserialitem { get; set; }
        private int Printsn01 { get; set; }
        private int Printsn02 { get; set; }
        private int Printsn03 { get; set; }
        private int Printsn04 { get; set; }
        private int Printsn05 { get; set; }
        private int Printsn06 { get; set; }
        private int Printsn07 { get; set; }
        private int Printsn08 { get; set; }
        private int Printsn09 { get; set; }
        private int Printsn10 { get; set; }
        private int Printsn11 { get; set; }
        /// <summary>
        /// Printpickslip, Pickslipstyle and Pickslipnocopies are ints with no bounds, so zero or
        /// negative values are stored as given.
        /// </summary>
        private int Printpickslip { get; set; }
        private int Pickslipstyle { get; set; }
        private int Pickslipnocopies { get; set; }
        #endregion
    }
}
