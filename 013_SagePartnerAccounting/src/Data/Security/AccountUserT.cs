/*
 * Holds a user's account settings as a flat set of private auto-properties: password, id,
 * description and access text, a last date, nine eleven-slot setting series, two-slot pairs, and
 * assorted single settings, most stored as strings or ints. Every property is private and there is
 * no constructor, so code that fills or reads these values has to sit inside this class or use
 * reflection.
 */
using System;

namespace Sage.PartnerAccounting.Data.Security
{
	public class AccountUserT
	{
		/// <summary>
		/// ID is an int, while Password, Description and AccessTable are strings.
		/// </summary>
		private string Password { get; set; }
		private int ID { get; set; }
		private string Description { get; set; }
		private string AccessTable { get; set; }
		private DateTime LastDate { get; set; }
		/// <summary>
		/// UseNavigator is a string here but a bool named Usenavigator on UserGroupsT, so mapping
		/// between the two needs a conversion.
		/// </summary>
		private string UseNavigator { get; set; }
		/// <summary>
		/// Nine series follow, each with eleven slots suffixed 01 to 11: Nextnumber, Prmethod,
		/// Paperstyle, Copies, Online, Codemethod, Periodinuse, Useuserdef and Quickmode, so
		/// Copies04 and Paperstyle04, for example, share a slot number.
		/// </summary>
		private string Nextnumber01 { get; set; }
		private string Nextnumber02 { get; set; }
		private string Nextnumber03 { get; set; }
		private string Nextnumber04 { get; set; }
		private string Nextnumber05 { get; set; }
		private string Nextnumber06 { get; set; }
		private string Nextnumber07 { get; set; }
		private string Nextnumber08 { get; set; }
		private string Nextnumber09 { get; set; }
		private string Nextnumber10 { get; set; }
		private string Nextnumber11 { get; set; }
		/// <summary>
		/// Prmethod through Periodinuse are int series; Nextnumber before them is a string series.
		/// </summary>
		private int Prmethod01 { get; set; }
		private int Prmethod02 { get; set; }
		private int Prmethod03 { get; set; }
		private int Prmethod04 { get; set; }
		private int Prmethod05 { get; set; }
		private int Prmethod06 { get; set; }
		private int Prmethod07 { get; set; }
		private int Prmethod08 { get; set; }
		private int Prmethod09 { get; set; }
		private int Prmethod10 { get; set; }
		private int Prmethod11 { get; set; }
		private int Paperstyle01 { get; set; }
		private int Paperstyle02 { get; set; }
		private int Paperstyle03 { get; set; }
		private int Paperstyle04 { get; set; }
		private int Paperstyle05 { get; set; }
		private int Paperstyle06 { get; set; }
		private int Paperstyle07 { get; set; }
		private int Paperstyle08 { get; set; }
		private int Paperstyle09 { get; set; }
		private int Paperstyle10 { get; set; }
		private int Paperstyle11 { get; set; }
		private int Copies01 { get; set; }
		private int Copies02 { get; set; }
		private int Copies03 { get; set; }
		private int Copies04 { get; set; }
		private int Copies05 { get; set; }
		private int Copies06 { get; set; }
		private int Copies07 { get; set; }
		private int Copies08 { get; set; }
		private int Copies09 { get; set; }
		private int Copies10 { get; set; }
		private int Copies11 { get; set; }
		private int Online01 { get; set; }
		private int Online02 { get; set; }
		private int Online03 { get; set; }
		private int Online04 { get; set; }
		private int Online05 { get; set; }
		private int Online06 { get; set; }
		private int Online07 { get; set; }
		private int Online08 { get; set; }
		private int Online09 { get; set; }
		private int Online10 { get; set; }
		private int Online11 { get; set; }
		private int Codemethod01 { get; set; }
		private int Codemethod02 { get; set; }
		private int Codemethod03 { get; set; }
		private int Codemethod04 { get; set; }
		private int Codemethod05 { get; set; }
		private int Codemethod06 { get; set; }
		private int Codemethod07 { get; set; }
		private int Codemethod08 { get; set; }
		private int Codemethod09 { get; set; }
		private int Codemethod10 { get; set; }
		private int Codemethod11 { get; set; }
		private int Periodinuse01 { get; set; }
		private int Periodinuse02 { get; set; }
		private int Periodinuse03 { get; set; }
		private int Periodinuse04 { get; set; }
		private int Periodinuse05 { get; set; }
		private int Periodinuse06 { get; set; }
		private int Periodinuse07 { get; set; }
		private int Periodinuse08 { get; set; }
		private int Periodinuse09 { get; set; }
		private int Periodinuse10 { get; set; }
		private int Periodinuse11 { get; set; }
		/// <summary>
		/// The last two eleven-slot series, Useuserdef and Quickmode, are strings again.
		/// </summary>
		private string Useuserdef01 { get; set; }
		private string Useuserdef02 { get; set; }
		private string Useuserdef03 { get; set; }
		private string Useuserdef04 { get; set; }
		private string Useuserdef05 { get; set; }
		private string Useuserdef06 { get; set; }
		private string Useuserdef07 { get; set; }
		private string Useuserdef08 { get; set; }
		private string Useuserdef09 { get; set; }
		private string Useuserdef10 { get; set; }
		private string Useuserdef11 { get; set; }
		private string Quickmode01 { get; set; }
		private string Quickmode02 { get; set; }
		private string Quickmode03 { get; set; }
		private string Quickmode04 { get; set; }
		private string Quickmode05 { get; set; }
		private string Quickmode06 { get; set; }
		private string Quickmode07 { get; set; }
		private string Quickmode08 { get; set; }
		private string Quickmode09 { get; set; }
		private string Quickmode10 { get; set; }
		private string Quickmode11 { get; set; }
		/// <summary>
		/// Typeofuser is an int; the single settings after it, Useenter, Possupervisor and
		/// Autoinvoke, are strings, and Autoinvoke is a bool on UserGroupsT.
		/// </summary>
		private int Typeofuser { get; set; }
		private string Useenter { get; set; }
		private string Possupervisor { get; set; }
		private string Autoinvoke { get; set; }
		/// <summary>
		/// Cdtot is the only decimal property in the class.
		/// </summary>
		private decimal Cdtot { get; set; }
		private int Shiftstatus { get; set; }
		/// <summary>
		/// Eight two-slot pairs follow, suffixed 01 and 02: Cdrawer, Parser, Portnumber, Sendchars,
		/// Baudrate, Parity, Databits and Stopbits. Sendchars and Parity are strings, and the other
		/// six pairs are ints.
		/// </summary>
		private int Cdrawer01 { get; set; }
		private int Cdrawer02 { get; set; }
		private int Parser01 { get; set; }
		private int Parser02 { get; set; }
		private int Portnumber01 { get; set; }
		private int Portnumber02 { get; set; }
		private string Sendchars01 { get; set; }
		private string Sendchars02 { get; set; }
		private int Baudrate01 { get; set; }
		private int Baudrate02 { get; set; }
		private string Parity01 { get; set; }
		private string Parity02 { get; set; }
		private int Databits01 { get; set; }
		private int Databits02 { get; set; }
		private int Stopbits01 { get; set; }
		private int Stopbits02 { get; set; }
		/// <summary>
		/// Three int settings, Odcheque, Odcreditcard and Odvouchers, come before the remaining
		/// string settings.
		/// </summary>
		private int Odcheque { get; set; }
		private int Odcreditcard { get; set; }
		private int Odvouchers { get; set; }
		private string Showmorelines { get; set; }
		/// <summary>
		/// Poledisplaydescs has only four slots, 01 to 04, unlike the eleven-slot and two-slot
		/// series above.
		/// </summary>
		private string Poledisplaydescs01 { get; set; }
		private string Poledisplaydescs02 { get; set; }
		private string Poledisplaydescs03 { get; set; }
		private string Poledisplaydescs04 { get; set; }
		private string Showdesc { get; set; }
		private string Nexttimesheetno { get; set; }
		private string Defaultstorecode { get; set; }
		private string Emailaddress { get; set; }
		/// <summary>
		/// In expressions inside this class, a bare System name binds to this property before the
		/// namespace, so framework members would have to be reached through global::System.
		/// </summary>
		private string System { get; set; }
		private string Allowonhold { get; set; }
		/// <summary>
		/// Autorefreshexplorer is a string here, while UserGroupsT has a bool spelled
		/// Autorefreshexplore, so matching the two by name fails.
		/// </summary>
		private string Autorefreshexplorer { get; set; }
	}
}
