/*
 * Describes one item's record in a store as a flat set of fields: string codes, dates, int levels,
 * ten-slot price series, thirteen-slot movement series, and a single last value for each movement
 * series. The class is internal, so it is visible only inside its own assembly, and every property
 * is private with no other members declared, so no other type can reach them through ordinary
 * member access. Unlike the other data classes, amounts here are decimal rather than double, so
 * assigning from those classes' double fields needs an explicit cast.
 */
namespace Sage.PartnerAccounting.Data.Inventory
{
    internal class MultiStoreTrnT
    {
        /// <summary>
        /// Storecode, Invgroup, Itemcode and Bin are the only string fields; every other member is
        /// a DateTime, an int level or a decimal.
        /// </summary>
        private string Storecode { get; set; }
        private string Invgroup { get; set; }
        private string Itemcode { get; set; }
        private string Bin { get; set; }
        private System.DateTime Lastinvdate { get; set; }
        private System.DateTime Lastpurchdate { get; set; }
        private decimal Lastpurchamt { get; set; }
        /// <summary>
        /// Reorderlevel and Maximumlevel are ints, while Openingqty, Actualqty and Storesnapshot
        /// are decimal, so comparing a level against a quantity widens the int to decimal
        /// implicitly.
        /// </summary>
        private int Reorderlevel { get; set; }
        private int Maximumlevel { get; set; }
        private decimal Openingqty { get; set; }
        private decimal Actualqty { get; set; }
        private decimal Storesnapshot { get; set; }
        /// <summary>
        /// Sellexcl01 to Sellexcl10 run parallel to Sellincl01 to Sellincl10, slot by slot; nothing
        /// here computes one series from the other, so nothing keeps each pair in step.
        /// </summary>
        private decimal Sellexcl01 { get; set; }
        private decimal Sellexcl02 { get; set; }
        private decimal Sellexcl03 { get; set; }
        private decimal Sellexcl04 { get; set; }
        private decimal Sellexcl05 { get; set; }
        private decimal Sellexcl06 { get; set; }
        private decimal Sellexcl07 { get; set; }
        private decimal Sellexcl08 { get; set; }
        private decimal Sellexcl09 { get; set; }
        private decimal Sellexcl10 { get; set; }
        private decimal Sellincl01 { get; set; }
        private decimal Sellincl02 { get; set; }
        private decimal Sellincl03 { get; set; }
        private decimal Sellincl04 { get; set; }
        private decimal Sellincl05 { get; set; }
        private decimal Sellincl06 { get; set; }
        private decimal Sellincl07 { get; set; }
        private decimal Sellincl08 { get; set; }
        private decimal Sellincl09 { get; set; }
        private decimal Sellincl10 { get; set; }
        /// <summary>
        /// The special price pair sits beside Specialstartdate and Specailenddate, plain DateTime
        /// values that stay at DateTime.MinValue when unset, and nothing here orders the start
        /// before the end.
        /// </summary>
        private decimal Specialpriceexcl { get; set; }
        private decimal Specialpriceincl { get; set; }
        private System.DateTime Specialstartdate { get; set; }
        private System.DateTime Specailenddate { get; set; }
        /// <summary>
        /// Newexcl and Newincl repeat the same ten-slot shape as Sellexcl and Sellincl, so slot 03
        /// of one series lines up with slot 03 of the other.
        /// </summary>
        private decimal Newexcl01 { get; set; }
        private decimal Newexcl02 { get; set; }
        private decimal Newexcl03 { get; set; }
        private decimal Newexcl04 { get; set; }
        private decimal Newexcl05 { get; set; }
        private decimal Newexcl06 { get; set; }
        private decimal Newexcl07 { get; set; }
        private decimal Newexcl08 { get; set; }
        private decimal Newexcl09 { get; set; }
        private decimal Newexcl10 { get; set; }
        private decimal Newincl01 { get; set; }
        private decimal Newincl02 { get; set; }
        private decimal Newincl03 { get; set; }
        private decimal Newincl04 { get; set; }
        private decimal Newincl05 { get; set; }
        private decimal Newincl06 { get; set; }
        private decimal Newincl07 { get; set; }
        private decimal Newincl08 { get; set; }
        private decimal Newincl09 { get; set; }
        private decimal Newincl10 { get; set; }
        /// <summary>
        /// Costthis, Qtybuythis, Qtyadjustthis, Qtysellthis and Amtsellthis each have thirteen
        /// numbered slots, three more than the price series, so a loop written for one shape cannot
        /// reuse the bounds of the other.
        /// </summary>
        private decimal Costthis01 { get; set; }
        private decimal Costthis02 { get; set; }
        private decimal Costthis03 { get; set; }
        private decimal Costthis04 { get; set; }
        private decimal Costthis05 { get; set; }
        private decimal Costthis06 { get; set; }
        private decimal Costthis07 { get; set; }
        private decimal Costthis08 { get; set; }
        private decimal Costthis09 { get; set; }
        private decimal Costthis10 { get; set; }
        private decimal Costthis11 { get; set; }
        private decimal Costthis12 { get; set; }
        private decimal Costthis13 { get; set; }
        private decimal Qtybuythis01 { get; set; }
        private decimal Qtybuythis02 { get; set; }
        private decimal Qtybuythis03 { get; set; }
        private decimal Qtybuythis04 { get; set; }
        private decimal Qtybuythis05 { get; set; }
        private decimal Qtybuythis06 { get; set; }
        private decimal Qtybuythis07 { get; set; }
        private decimal Qtybuythis08 { get; set; }
        private decimal Qtybuythis09 { get; set; }
        private decimal Qtybuythis10 { get; set; }
        private decimal Qtybuythis11 { get; set; }
        private decimal Qtybuythis12 { get; set; }
        private decimal Qtybuythis13 { get; set; }
        private decimal Qtyadjustthis01 { get; set; }
        private decimal Qtyadjustthis02 { get; set; }
        private decimal Qtyadjustthis03 { get; set; }
        private decimal Qtyadjustthis04 { get; set; }
        private decimal Qtyadjustthis05 { get; set; }
        private decimal Qtyadjustthis06 { get; set; }
        private decimal Qtyadjustthis07 { get; set; }
        private decimal Qtyadjustthis08 { get; set; }
        private decimal Qtyadjustthis09 { get; set; }
        private decimal Qtyadjustthis10 { get; set; }
        private decimal Qtyadjustthis11 { get; set; }
        private decimal Qtyadjustthis12 { get; set; }
        private decimal Qtyadjustthis13 { get; set; }
        private decimal Qtysellthis01 { get; set; }
        private decimal Qtysellthis02 { get; set; }
        private decimal Qtysellthis03 { get; set; }
        private decimal Qtysellthis04 { get; set; }
        private decimal Qtysellthis05 { get; set; }
        private decimal Qtysellthis06 { get; set; }
        private decimal Qtysellthis07 { get; set; }
        private decimal Qtysellthis08 { get; set; }
        private decimal Qtysellthis09 { get; set; }
        private decimal Qtysellthis10 { get; set; }
        private decimal Qtysellthis11 { get; set; }
        private decimal Qtysellthis12 { get; set; }
        private decimal Qtysellthis13 { get; set; }
        private decimal Amtsellthis01 { get; set; }
        private decimal Amtsellthis02 { get; set; }
        private decimal Amtsellthis03 { get; set; }
        private decimal Amtsellthis04 { get; set; }
        private decimal Amtsellthis05 { get; set; }
        private decimal Amtsellthis06 { get; set; }
        private decimal Amtsellthis07 { get; set; }
        private decimal Amtsellthis08 { get; set; }
        private decimal Amtsellthis09 { get; set; }
        private decimal Amtsellthis10 { get; set; }
        private decimal Amtsellthis11 { get; set; }
        private decimal Amtsellthis12 { get; set; }
        private decimal Amtsellthis13 { get; set; }
        /// <summary>
        /// Costlast, Qtybuylast, Qtyadjustlast, Qtyselllast and Amtselllast give one single value
        /// for each of the five thirteen-slot series above, in the same order.
        /// </summary>
        private decimal Costlast { get; set; }
        private decimal Qtybuylast { get; set; }
        private decimal Qtyadjustlast { get; set; }
        private decimal Qtyselllast { get; set; }
        private decimal Amtselllast { get; set; }
    }
}
