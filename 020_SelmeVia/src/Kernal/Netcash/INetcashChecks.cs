/*
 * Declares two COM-visible checks: one takes an AccountStructure and returns an
 * AccountValidationResult, the other takes a CreditCheckStructure and returns a
 * CreditDataValidationResult.
 */
using System;
using VistaDB.DDA;
using VistaDB.Provider;
using VistaDB;

namespace SelmeVia.Kernal.Netcash
{
    /// <summary>
    /// The interface through which COM clients reach NetcashChecks.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface INetcashChecks
    {
        SelmeVia.Kernal.DataLayer.Netcash.AccountValidationResult ValidateVerifyBankAccountADV(SelmeVia.Kernal.DataLayer.Netcash.AccountStructure acc);
        SelmeVia.Kernal.DataLayer.Netcash.CreditDataValidationResult CreditCheckADV(SelmeVia.Kernal.DataLayer.Netcash.CreditCheckStructure cc);
    }
}
