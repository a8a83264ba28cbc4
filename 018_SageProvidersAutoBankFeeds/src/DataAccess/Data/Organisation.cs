/*
 * Stores one cloud API token per organisation in the CloudOrganisation table, and reads or removes
 * it. Every method opens a new connection through the CreateNewConn extension and binds the
 * organisation ID as an @-prefixed parameter. The parser uses SaveToken as its token-change
 * handler and GetToken to fill in a missing token.
 */
using System;
using System.Data.Common;
using DataUtil.DataLayer;
using DataUtil.DataUtils;
using Sage.Providers.AutoBankFeeds.DataAccess.Extentions;

namespace Sage.Providers.AutoBankFeeds.DataAccess.Data
{
    public class Organisation
    {
        /// <summary>
        /// Works as an upsert: a scalar lookup of the existing token decides between INSERT and
        /// UPDATE, and TokenModifiedDate records the local time of the write.
        /// </summary>
        public static void SaveToken(string OrganisationID, string Token)
        {
            DbConnection conn = SQLUtility.NewInstance.CreateNewConn();

            DbParameter[] keyParameters = SQLUtility.GetDbParameters<DbParameter>(new OrderedTable
            {
                ["OrganisationID"] = OrganisationID ?? string.Empty
            }, SQLUtility.DefaultProvider.DBProviderFactory, "@");
            // A null result is taken to mean no row matched and leads to the INSERT branch; any
            // other result leads to UPDATE.
            Object res = SQLUtility.ExecuteCommandScaler(conn, "SELECT Token FROM CloudOrganisation WHERE OrganisationID = @OrganisationID", keyParameters, true);
            
            // The lookup above swaps a null ID for an empty string, but these write parameters
            // pass OrganisationID unchanged.
            DbParameter[] parameters = SQLUtility.GetDbParameters<DbParameter>(new OrderedTable
            {
                ["OrganisationID"] = OrganisationID,
                ["Token"] = Token,
                ["TokenModifiedDate"] = DateTime.Now
            }, SQLUtility.DefaultProvider.DBProviderFactory, "@");

            if (res == null)
            {
                SQLUtility.ExecuteCommand(conn, "INSERT INTO CloudOrganisation(OrganisationID, Token, TokenModifiedDate) VALUES(@OrganisationID, @Token, @TokenModifiedDate)", parameters, true);                     
            }
            else
            {
                SQLUtility.ExecuteCommand(conn, "UPDATE CloudOrganisation SET Token = @Token, TokenModifiedDate = @TokenModifiedDate WHERE OrganisationID = @OrganisationID", parameters, true);                        
            }            
        }

        /// <summary>
        /// Returns null when the lookup yields null, and otherwise the string form of the scalar.
        /// </summary>
        public static string GetToken(string OrganisationID)
        {
            DbConnection conn = SQLUtility.NewInstance.CreateNewConn();
            DbParameter[] keyParameters = SQLUtility.GetDbParameters<DbParameter>(new OrderedTable
            {
                ["OrganisationID"] = OrganisationID ?? string.Empty
            }, SQLUtility.DefaultProvider.DBProviderFactory, "@");
            Object res = SQLUtility.ExecuteCommandScaler(conn, "SELECT Token FROM CloudOrganisation WHERE OrganisationID = @OrganisationID", keyParameters, true);
            if (res == null)
            {
                return null;
            }
            else
            {
                return res.ToString();
            }
        }

        /// <summary>
        /// Removes the organisation's row; with a null ID the filter matches an empty-string ID
        /// instead.
        /// </summary>
        public static void DeleteToken(string OrganisationID)
        {
            DbConnection conn = SQLUtility.NewInstance.CreateNewConn();
            DbParameter[] keyParameters = SQLUtility.GetDbParameters<DbParameter>(new OrderedTable
            {
                ["OrganisationID"] = OrganisationID ?? string.Empty
            }, SQLUtility.DefaultProvider.DBProviderFactory, "@");
            SQLUtility.ExecuteCommand(conn, "DELETE FROM CloudOrganisation WHERE OrganisationID = @OrganisationID", keyParameters, true);
        }
    }
}
