/*
 * Holds one record of per-slot flags: a Reportid and Description, then a bool for each of 100 user
 * slots and 50 group slots. Every flag is a separate auto-property, so nothing in the class ties a
 * user flag to a group flag or keeps them consistent. A freshly created instance has every flag
 * false, Reportid zero and Description null until the caller sets them. Slots can only be added or
 * removed by adding or removing properties.
 */
namespace Sage.PartnerAccounting.Data
{
    public class BICUsers
    {
        /// <summary>
        /// Reportid is the only integer in the record and the only property that is not a flag
        /// apart from Description.
        /// </summary>
        public int Reportid {get;set;}
        public string Description {get;set;}
        /// <summary>
        /// User slots run from User00 to User99 with a two-digit, zero-padded suffix, 100
        /// properties in all. A property name built from a slot number must be padded, so slot 7 is
        /// User07 and slot 42 is User42; an unpadded name such as User7 matches no property here.
        /// </summary>
        public bool User00 {get;set;}
        public bool User01 {get;set;}
        public bool User02 {get;set;}
        public bool User03 {get;set;}
        public bool User04 {get;set;}
        public bool User05 {get;set;}
        public bool User06 {get;set;}
        public bool User07 {get;set;}
        public bool User08 {get;set;}
        public bool User09 {get;set;}
        public bool User10 {get;set;}
        public bool User11 {get;set;}
        public bool User12 {get;set;}
        public bool User13 {get;set;}
        public bool User14 {get;set;}
        public bool User15 {get;set;}
        public bool User16 {get;set;}
        public bool User17 {get;set;}
        public bool User18 {get;set;}
        public bool User19 {get;set;}
        public bool User20 {get;set;}
        public bool User21 {get;set;}
        public bool User22 {get;set;}
        public bool User23 {get;set;}
        public bool User24 {get;set;}
        public bool User25 {get;set;}
        public bool User26 {get;set;}
        public bool User27 {get;set;}
        public bool User28 {get;set;}
        public bool User29 {get;set;}
        public bool User30 {get;set;}
        public bool User31 {get;set;}
        public bool User32 {get;set;}
        public bool User33 {get;set;}
        public bool User34 {get;set;}
        public bool User35 {get;set;}
        public bool User36 {get;set;}
        public bool User37 {get;set;}
        public bool User38 {get;set;}
        public bool User39 {get;set;}
        public bool User40 {get;set;}
        public bool User41 {get;set;}
        public bool User42 {get;set;}
        public bool User43 {get;set;}
        public bool User44 {get;set;}
        public bool User45 {get;set;}
        public bool User46 {get;set;}
        public bool User47 {get;set;}
        public bool User48 {get;set;}
        public bool User49 {get;set;}
        public bool User50 {get;set;}
        public bool User51 {get;set;}
        public bool User52 {get;set;}
        public bool User53 {get;set;}
        public bool User54 {get;set;}
        public bool User55 {get;set;}
        public bool User56 {get;set;}
        public bool User57 {get;set;}
        public bool User58 {get;set;}
        public bool User59 {get;set;}
        public bool User60 {get;set;}
        public bool User61 {get;set;}
        public bool User62 {get;set;}
        public bool User63 {get;set;}
        public bool User64 {get;set;}
        public bool User65 {get;set;}
        public bool User66 {get;set;}
        public bool User67 {get;set;}
        public bool User68 {get;set;}
        public bool User69 {get;set;}
        public bool User70 {get;set;}
        public bool User71 {get;set;}
        public bool User72 {get;set;}
        public bool User73 {get;set;}
        public bool User74 {get;set;}
        public bool User75 {get;set;}
        public bool User76 {get;set;}
        public bool User77 {get;set;}
        public bool User78 {get;set;}
        public bool User79 {get;set;}
        public bool User80 {get;set;}
        public bool User81 {get;set;}
        public bool User82 {get;set;}
        public bool User83 {get;set;}
        public bool User84 {get;set;}
        public bool User85 {get;set;}
        public bool User86 {get;set;}
        public bool User87 {get;set;}
        public bool User88 {get;set;}
        public bool User89 {get;set;}
        public bool User90 {get;set;}
        public bool User91 {get;set;}
        public bool User92 {get;set;}
        public bool User93 {get;set;}
        public bool User94 {get;set;}
        public bool User95 {get;set;}
        public bool User96 {get;set;}
        public bool User97 {get;set;}
        public bool User98 {get;set;}
        /// <summary>
        /// User99 is the last user slot; the two-digit suffix leaves no room for a slot 100 without
        /// a new naming pattern.
        /// </summary>
        public bool User99 {get;set;}
        /// <summary>
        /// Group slots start at Group01, not 00 as the user slots do, and run to Group50, 50
        /// properties in all. A zero-based group number therefore has to be shifted by one, so
        /// group index 0 maps to Group01 and index 49 to Group50. There is no Group00 property.
        /// </summary>
        public bool Group01 {get;set;}
        public bool Group02 {get;set;}
        public bool Group03 {get;set;}
        public bool Group04 {get;set;}
        public bool Group05 {get;set;}
        public bool Group06 {get;set;}
        public bool Group07 {get;set;}
        public bool Group08 {get;set;}
        public bool Group09 {get;set;}
        public bool Group10 {get;set;}
        public bool Group11 {get;set;}
        public bool Group12 {get;set;}
        public bool Group13 {get;set;}
        public bool Group14 {get;set;}
        public bool Group15 {get;set;}
        public bool Group16 {get;set;}
        public bool Group17 {get;set;}
        public bool Group18 {get;set;}
        public bool Group19 {get;set;}
        public bool Group20 {get;set;}
        public bool Group21 {get;set;}
        public bool Group22 {get;set;}
        public bool Group23 {get;set;}
        public bool Group24 {get;set;}
        public bool Group25 {get;set;}
        public bool Group26 {get;set;}
        public bool Group27 {get;set;}
        public bool Group28 {get;set;}
        public bool Group29 {get;set;}
        public bool Group30 {get;set;}
        public bool Group31 {get;set;}
        public bool Group32 {get;set;}
        public bool Group33 {get;set;}
        public bool Group34 {get;set;}
        public bool Group35 {get;set;}
        public bool Group36 {get;set;}
        public bool Group37 {get;set;}
        public bool Group38 {get;set;}
        public bool Group39 {get;set;}
        public bool Group40 {get;set;}
        public bool Group41 {get;set;}
        public bool Group42 {get;set;}
        public bool Group43 {get;set;}
        public bool Group44 {get;set;}
        public bool Group45 {get;set;}
        public bool Group46 {get;set;}
        public bool Group47 {get;set;}
        public bool Group48 {get;set;}
        public bool Group49 {get;set;}
        /// <summary>
        /// Group50 is the last group slot; the bool properties end here and nothing follows them.
        /// </summary>
        public bool Group50 {get;set;}
    }
}
