using TalvaLio.Model;
using TalvaLio.SQLite;
using System;
using System.Collections.Generic;
using System.Data;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
  /// <summary>
  /// Exposes account groups as the "accountGroup" query. It currently yields the schema columns but
  /// no rows.
  /// </summary>
  public class AccountGroupQuery : DataQuery
  {
    ObjectSchema _schema = new ObjectSchema();
    List<string> _fields = new List<string>();

    /// <summary>
    /// Constructor
    /// </summary>
    public AccountGroupQuery(IDataSyncAppService adapter)
    {
      // GetSchema also fills _fields as a side effect, so it must run before GetPartnerData reads
      // _fields.
      _schema = GetSchema();
      Adapter = adapter;
    }

    /// <summary>
    /// Gets the name of the query.
    /// </summary>
    protected override string OnGetName()
    {
      return "accountGroup";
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
      // The dataset is assumed to be SQLite-backed; its Path is the company folder passed to the
      // data layer.
      SQLiteDataset ctx = (SQLiteDataset)context.Dataset;
      System.Data.IDataReader reader = GetPartnerData(ctx.Path);
      return new ZA50DataReader(null, reader, context, stateBefore, _schema);
    }

    private System.Data.IDataReader GetPartnerData(string path)
    {
      // An empty list gives a reader with the schema columns and zero rows.
      return ObjectReader.Create<AccountGroup>(new List<AccountGroup>(), _fields.ToArray());
    }

    private AccountGroup MapAndFixData(object data)
    {
      return new AccountGroup();
    }

    #region Schema

    /// <summary>
    /// Get the object schema.
    /// </summary>
    ObjectSchema GetSchema()
    {
      return new ObjectSchema()
      {
        Name = "accountGroup",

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
			 GetSchemaItem ("chartOfAccountsId"),
			 GetSchemaItem ("name"),
			 GetSchemaItem ("items"),
			 GetSchemaItem ("parentAccountGroupId")
    }.ToArray();
    }

    /// <summary>
    /// Builds one schema property and records its column name in _fields, in schema order.
    /// </summary>
    PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
    {
      var property = new PropertySchema(name, Type.GetType(type), NameNormalization.Decapitalize);

      property.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;

      // Dots become underscores, so "address.city" is read as column "address_city".
      _fields.Add(name.Replace(".", "_"));

      return property;
    }
    #endregion
  }

}
