/*
 * Holds a user's account identifier and email, keyed by UserGuid.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SelmeVia.Models
{
    [ComVisibleAttribute(false)]
    public class tblYodleeUser
    {
        public System.Guid UserGuid { get; set; }
        public string AccountID { get; set; }
        public string Email { get; set; }
    }
}
