/*
 * Holds one serial number's current item, store, status and user, the previous store, status and
 * user beside them, and a parent serial number with its item code.
 */
namespace Sage.PartnerAccounting.Data
{
    public class SerialMaster
    {
        public string Serialnumber { get; set; }
        public string Itemcode { get; set; }
        public string Storecode { get; set; }
        public int Status { get; set; }
        public int Userid { get; set; }
        /// <summary>
        /// Nothing in this class copies Storecode, Status or Userid into their Prev counterparts.
        /// Callers fill both sets themselves.
        /// </summary>
        public string Prevstorecode { get; set; }
        public int Prevstatus { get; set; }
        public int Prevuserid { get; set; }
        public string Parentserialnumber { get; set; }
        public string Parentitemcode { get; set; }
    }
}
