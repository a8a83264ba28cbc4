/*
 * Carries a full supplier record as public auto-properties with nothing computed or checked. It
 * covers identity and category, six blocks of thirteen numbered Double amounts, postal and
 * delivery addresses, terms, tax, currency, contact details, user-defined text, five ageing
 * amounts and banking details. Each numbered block is a set of separate properties, so a total
 * over a block has to name all thirteen members.
 */
using System;

namespace Sage.PartnerAccounting.Data.Suppliers
{
    public class SupplierMasterT
    {
        #region Public Properties
        /// <summary>
        /// Category is an int, the same type as SupplierCategoryT.Code, so the two compare as
        /// integers, and an unset Category reads 0.
        /// </summary>
        public int Category { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// BalanceThis, BalanceLast, SalesThis, SalesLast, CurrBalanceThis and CurrBalanceLast all
        /// use the suffixes 01 to 13, so slot n lines up by name across the six blocks. Doubles
        /// hold binary fractions, so a value such as 0.1 is stored only approximately, and sums
        /// over a block can carry small rounding differences.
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
        /// The postal address is five separate lines, and the delivery address further down has the
        /// same five-line shape.
        /// </summary>
        public string PostAddress01 { get; set; }
        public string PostAddress02 { get; set; }
        public string PostAddress03 { get; set; }
        public string PostAddress04 { get; set; }
        public string PostAddress05 { get; set; }
        /// <summary>
        /// TaxCode, SettlementTerms, PaymentTerms and OverrideTax are plain ints with no range, so
        /// 0 is both the default and a value that can be stored on purpose.
        /// </summary>
        public int TaxCode { get; set; }
        public string ExemptRef { get; set; }
        public int SettlementTerms { get; set; }
        public int PaymentTerms { get; set; }
        /// <summary>
        /// Until they are assigned, LastCrDate reads DateTime.MinValue and LastCrAmount reads 0, so
        /// an unset pair looks like a zero entry on the earliest possible date.
        /// </summary>
        public DateTime LastCrDate { get; set; }
        public Double LastCrAmount { get; set; }
        public bool Blocked { get; set; }
        public bool OpenItem { get; set; }
        public int OverrideTax { get; set; }
        public bool MonthOrDay { get; set; }
        public bool IncExc { get; set; }
        public string CountryCode { get; set; }
        public int CurrencyCode { get; set; }
        /// <summary>
        /// CreditLimit is an int, so only whole amounts fit, and a cast such as (int)1500.75
        /// truncates to 1500.
        /// </summary>
        public int CreditLimit { get; set; }
        public string Contact { get; set; }
        public string Telephone { get; set; }
        public string CellPhone { get; set; }
        public string Fax { get; set; }
        public string DelAddress01 { get; set; }
        public string DelAddress02 { get; set; }
        public string DelAddress03 { get; set; }
        public string DelAddress04 { get; set; }
        public string DelAddress05 { get; set; }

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
        /// Five UserDefined strings and five Ageing doubles follow, and they share the 01 to 05
        /// suffixes without anything linking them.
        /// </summary>
        public string UserDefined01 { get; set; }
        public string UserDefined02 { get; set; }
        public string UserDefined03 { get; set; }
        public string UserDefined04 { get; set; }
        public string UserDefined05 { get; set; }
        public Double Ageing01 { get; set; }
        public Double Ageing02 { get; set; }
        public Double Ageing03 { get; set; }
        public Double Ageing04 { get; set; }
        public Double Ageing05 { get; set; }
        /// <summary>
        /// UseAgedMessages, StatPrintOrEmail, DocPrintOrEmail and Link1099 are int rather than
        /// bool, so they accept any integer.
        /// </summary>
        public int UseAgedMessages { get; set; }
        public string Email { get; set; }
        public int StatPrintOrEmail { get; set; }
        public int DocPrintOrEmail { get; set; }
        public string Freight { get; set; }
        public string Ship { get; set; }
        public string Password { get; set; }
        public int Link1099 { get; set; }
        public string DefaultContraAccount { get; set; }
        /// <summary>
        /// UpdatedOn and CreateDate have no ordering check between them, so either one can hold the
        /// later value.
        /// </summary>
        public DateTime UpdatedOn { get; set; }
        public string Spare { get; set; }
        public DateTime CreateDate { get; set; }
        public bool SoleProprietor { get; set; }
        public string SupplierName { get; set; }
        public string SupplierSurname { get; set; }
        public string IdentityNumber { get; set; }
        public string BankName { get; set; }
        /// <summary>
        /// BankType and BankAccRelation are ints, while BankName, BankBranch and BankAccnumber are
        /// strings, so an account number keeps any leading zeros.
        /// </summary>
        public int BankType { get; set; }
        public string BankBranch { get; set; }
        public string BankAccnumber { get; set; }
        public string GUID { get; set; }
        public int BankAccRelation { get; set; }
        public string ThirdPartyId { get; set; }
        public string PassportNumber { get; set; }
        #endregion
    }
}
