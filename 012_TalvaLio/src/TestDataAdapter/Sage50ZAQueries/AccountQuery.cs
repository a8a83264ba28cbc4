/*
 * Reads postable asset accounts from the Sage general ledger at the company path and returns them
 * as account rows. The constructor builds the schema, and building it also fills _fields with the
 * column names. OnRun later passes those column names to ObjectReader, so the reader and the
 * schema share one column list. Each ledger summary becomes an Account: both the id and the code
 * come from the ledger code, and the currency is the company's home currency. The balance, parent
 * and timestamps are set to fixed values rather than read from the ledger.
 */
using TalvaLio.Model;
using TalvaLio.SQLite;
using Sage.PartnerAccounting.Modules;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
  public class AccountQuery : DataQuery
  {
    /// <summary>
    /// Built once in the constructor and handed to every ZA50DataReader this query creates.
    /// </summary>
    ObjectSchema _schema = new ObjectSchema();
    /// <summary>
    /// Column names in schema order, with dots turned into underscores. GetSchemaItem adds them as
    /// a side effect of GetSchema.
    /// </summary>
    List<string> _fields = new List<string>();

    /// <summary>
    /// Constructor
    /// </summary>
    public AccountQuery(IDataSyncAppService adapter)
    {
      // GetSchema runs first, so _fields is complete before any OnRun call uses it.
      _schema = GetSchema();
      Adapter = adapter;
    }

    /// <summary>
    /// Gets the name of the query.
    /// </summary>
    protected override string OnGetName()
    {
      return "account";
    }

    /// <summary>
    /// Gets the name normalization strategy for the object schema (default null).
    /// </summary>
    protected virtual NameNormalization OnGetNameNormalization()
    {
      return NameNormalization.Decapitalize;
    }

    /// <summary>
    /// Called when an attempt is made to run this type of query
    /// </summary>
    /// <param name="stateBefore">(optional) The delta state before the query 
    /// execution</param>
    protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
    {
      // The cast throws InvalidCastException unless the context's dataset is a SQLiteDataset. Its
      // Path is the company data path that the Sage modules open.
      SQLiteDataset ctx = (SQLiteDataset)context.Dataset;
      System.Data.IDataReader reader = GetPartnerData(ctx.Path);
      return new ZA50DataReader(null, reader, context, stateBefore, _schema);
    }

    /// <summary>
    /// Looks up the home currency, reads the ledger inside using so the module is disposed even if
    /// mapping throws, and wraps the result in an IDataReader. An empty ledger list gives a reader
    /// with no rows.
    /// </summary>
    private System.Data.IDataReader GetPartnerData(string path)
    {
      List<Account> accounts = new List<Account>();
      var sysGenParm = new ZA50GenParm();
      var homeCurrency = sysGenParm.GetHomeCurrency(path);

      using (var mod = new GeneralLedger(path))
      {
        // Only accounts in the Assets_105 category that are postable are returned. Other
        // categories and non-postable accounts never reach the output.
        var dal = mod.GetAccountSummaryList(GeneralLedger.enmFinancialCategory.Assets_105, GeneralLedger.enmPostability.Postable);
        accounts = MapAndFixData(dal, homeCurrency);
      }

      // The reader's columns come from _fields, in the order GetFields listed them.
      return ObjectReader.Create(accounts, _fields.ToArray());
    }

    /// <summary>
    /// Copies each summary into a new Account, keeping the input order. For example, a summary with
    /// code 1000 and description Bank gives id 1000, code 1000, description Bank, the home
    /// currency, balance 0, and empty schema, extensionProperties and parentAccountId.
    /// </summary>
    private List<Account> MapAndFixData(List<Sage.PartnerAccounting.Data.GeneralLedger.GLAccountSummaryT> data, string homeCurrency)
    {
      List<Account> resultData = new List<Account>();

      foreach (var account in data)
      {
        // The created date is a fixed constant, and lastModified is the local time when the row is
        // mapped, so it differs on every run.
        Account item = new Account
        {
          id = account.Code,
          created = new DateTime(1990, 1, 1),
          lastModified = DateTime.Now,
          schema = string.Empty,
          extensionProperties = string.Empty,
          code = account.Code,
          description = account.Description,
          currency = homeCurrency,
          balance = 0,
          parentAccountId = string.Empty
        };

        resultData.Add(item);
      }

      return resultData;
    }

    #region Schema

    /// <summary>
    /// Get the object schema.
    /// </summary>
    ObjectSchema GetSchema()
    {
      return new ObjectSchema()
      {
        Name = "account",

        Key = new PropertySchema("id", typeof(string)),

        Properties = GetFields()

      };
    }

    /// <summary>
    /// Get the fields
    /// </summary>
    PropertySchema[] GetFields()
    {
      return new List<PropertySchema>()
    {
       GetSchemaItem ("id"),
			 GetSchemaItem ("created", "System.DateTime"),
			 GetSchemaItem ("lastModified", "System.DateTime"),
			 GetSchemaItem ("schema"),
			 GetSchemaItem ("extensionProperties"),
			 GetSchemaItem ("code"),
			 GetSchemaItem ("description"),
			 GetSchemaItem ("currency"),
			 GetSchemaItem ("balance", "System.Decimal", false),
			 GetSchemaItem ("parentAccountId")
    }.ToArray();
    }

    /// <summary>
    /// Resolves the type through Type.GetType, so it must be a full name such as System.Decimal.
    /// The sensitive flag selects SecurityCategory.Sensitive instead of Default.
    /// </summary>
    PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
    {
      var property = new PropertySchema(name, Type.GetType(type), NameNormalization.Decapitalize);

      property.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;

      // A dotted name such as a.b would be recorded as a_b. None of the names here contain dots.
      _fields.Add(name.Replace(".", "_"));

      return property;
    }
    #endregion
  }
}
