/*
 * Holds bank-link data as plain COM-visible classes: a bank's site details, the login fields for
 * it, the accounts linked under it, a user's link to a bank, and multi-factor prompt fields. A
 * YUserBank ties a link identifier and a content identifier to a YBankDetail through its Detail
 * property. None of the classes has logic of its own. Because of ClassInterfaceType.None, no class
 * interface is generated, so COM clients reach each class through the interface it implements.
 * Most setters are internal, so code in this assembly fills the objects and outside callers read
 * them.
 */
using System.Runtime.InteropServices;


namespace SelmeVia.Kernal.Yodlee
{
    #region Supporting Objects

    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public partial class YBankDetail : IYBankDetail
    {
        #region Private Variables
        private string _YContentServiceID;
        private string _YSiteID;
        private string _OrganizationName;
        private string _SiteDisplayName;
        private string _HomeUrl;
        #endregion

        #region Public Variables

        /// <summary>
        /// Unlike the login field, linked account and user bank classes, every property here has a
        /// public setter, so code outside the assembly can build a bank detail itself.
        /// </summary>
        public string OrganizationName { get; set; }
        public string SiteDisplayName { get; set; }
        public string HomeUrl { get; set; }
        public string YContentServiceID { get; set; }
        public string YSiteID { get; set; }
        #endregion
    }

    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public partial class YBankLoginFields : IYBankLoginFields
    {
        #region Private Variables
        private string _DisplayName;
        private string _FieldType;
        private string _Value;
        private string _valueIdentifier;
        private int _maxlength;
        private string _fieldErrorMessage;
        private string _name;
        private int _size;
        private string _valueMask;
        private string _validationRules;
        private string _helpText;
        #endregion

        #region Public Variables
        public string DisplayName { get; internal set; }
        public string FieldType { get; internal set; }
        /// <summary>
        /// Value is the only login field member with a public setter. The field's metadata, such as
        /// type, mask, length and validation rules, can only be set inside the assembly, while any
        /// caller can write the entry for the field here.
        /// </summary>
        public string Value { get; set; }
        public string valueIdentifier { get; internal set; }
        /// <summary>
        /// maxlength and size are ints, so they read as 0 when never assigned.
        /// </summary>
        public int maxlength { get; internal set; }
        public string fieldErrorMessage { get; internal set; }
        public string name { get; internal set; }
        public int size { get; internal set; }
        public string valueMask { get; internal set; }
        public string validationRules { get; internal set; }
        public string helpText { get; internal set; }
        #endregion
    }

    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public partial class YLinkedUserBankAccountType : IYLinkedUserBankAccountType
    {
        #region Private Variables

        private string _AccountType;
        private string _BankName;
        private string _AccountNumber;
        private string _AccountName;
        private string _AccountDisplayName;
        private string _AccountHolderName;
        private string _AccountBalance;
        private string _BankLinkGuid;
        private string _BankAccGuid;
        private string _BankGuid;
        private string _CompanyGuid;
        private string _CashBookAccNum;

        #endregion

        #region Public Variables

        public string AccountType { get; internal set; }
        public string BankName { get; internal set; }
        public string AccountNumber { get; internal set; }
        public string AccountName { get; internal set; }
        public string AccountDisplayName { get; internal set; }
        public string AccountHolderName { get; internal set; }
        /// <summary>
        /// The balance is held as a string, so this class does no numeric parsing, rounding or
        /// formatting of it.
        /// </summary>
        public string AccountBalance { get; internal set; }
        public string BankLinkGuid { get; internal set; }
        public string BankAccGuid { get; internal set; }
        public string BankGuid { get; internal set; }
        public string CompanyGuid { get; internal set; }
        public string CashBookAccNum { get; internal set; }

        #endregion
    }

    #endregion Supporting Objects

    #region Primary Objects

    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public partial class YUserBank : IYUserBank
    {
        #region Private Variables

        private string _UserBankLinkGuid;
        private bool _Active;
        private string _YContentID;
        private YBankDetail _Detail;

        #endregion

        #region Public Variables

        public string UserBankLinkGuid { get; internal set; }
        public bool Active
        {
            get { return true; }
            internal set
            {

            }
        }
        public string YContentID { get; internal set; }
        /// <summary>
        /// Detail is a reference, so it stays null until assembly code assigns it, and readers of a
        /// YUserBank must allow for that.
        /// </summary>
        public YBankDetail Detail { get; internal set; }

        #endregion
    }

    /// <summary>
    /// Describes one multi-factor prompt field. It has the same field metadata as YBankLoginFields
    /// plus itemId and TimeOutSecs, and every setter is public, so any caller can build one or fill
    /// in its Value.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class YMFAFieldInfo : IYMFAFieldInfo
    {
        #region Private Variables

        private string _DisplayName;
        private string _FieldType;
        private string _valueIdentifier;
        private string _Value;
        private int _maxlength;
        private string _fieldErrorMessage;
        private string _name;
        private int _size;
        private string _valueMask;
        private string _validationRules;
        private string _helpText;
        private string _itemId;
        private int _TimeOutSecs;
        #endregion

        #region Public Variables
        public string DisplayName { get; set; }

        public string FieldType { get; set; }

        public string valueIdentifier { get; set; }

        public string Value { get; set; }

        public int maxlength { get; set; }

        public string fieldErrorMessage { get; set; }

        public string name { get; set; }

        public int size { get; set; }

        public string valueMask { get; set; }

        public string validationRules { get; set; }

        public string helpText { get; set; }

        public string itemId { get; set; }

        /// <summary>
        /// TimeOutSecs is an int and reads as 0 when never set.
        /// </summary>
        public int TimeOutSecs { get; set; }

        #endregion
    }

    #endregion
}
