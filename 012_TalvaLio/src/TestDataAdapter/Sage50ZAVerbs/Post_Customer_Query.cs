/*
 * Handles the synchronous, visible postcustomer verb. OnApplyVerb deserializes the JSON body into
 * a Customer and returns quietly when the result is null. It then validates the record and passes
 * it with the company path to InsertCustomer, which opens the Sage Customer module. OnGetSchema
 * describes the payload keyed by code, using dotted names for the status and financial parts.
 * Credit position, balance and credit limit are marked sensitive.
 */
using Newtonsoft.Json;
using TalvaLio.Model;
using TalvaLio.SQLite;
using TalvaLio.TestDataAdapter.Sage50ZAQueries;
using System;
using System.Collections.Generic;

namespace TalvaLio.TestDataAdapter.Sage50ZAVerbs
{
  internal class Post_Customer_Query : VerbType
  {
    public Post_Customer_Query(IDataSyncAppService adapter)
    {
      Adapter = adapter;
    }

    protected override VerbTypeCapabilities OnGetCapabilities()
    {
      return VerbTypeCapabilities.None;
    }

    protected override string OnGetName()
    {
      return "postcustomer";
    }

    protected override string OnGetDescription()
    {
      return "postcustomer";
    }

    protected override VerbExecutionMode OnGetExecutionMode()
    {
      return VerbExecutionMode.Synchronous;
    }

    protected override Boolean OnGetHidden()
    {
      return false;
    }

    protected override string OnGetVerb()
    {
      return "postcustomer";
    }

    protected override void OnApplyVerb(VerbDataContext context, String jsonObject)
    {
      Customer data = JsonConvert.DeserializeObject<Customer>(jsonObject);
      if (data == null) return;

      // The cast throws InvalidCastException for any dataset that is not a SQLiteDataset. Its Path
      // is used for both validation and insert.
      SQLiteDataset ctx = (SQLiteDataset)context.Dataset;
      // Runs before the insert, so a thrown VerbExecutionException stops the insert from being
      // reached.
      ValidateVerb(data, ctx.Path);
      InsertCustomer(ctx.Path, data);
    }

    private void InsertCustomer(string path, Customer data)
    {
      // The using block disposes the Customer module when it ends, including when an exception
      // leaves the block.
      using (var mod = new Sage.PartnerAccounting.Modules.Customer(path))
      {
      }
    }

    /// <summary>
    /// Messages added to the list are thrown together in one VerbExecutionException, which sends
    /// them to the log. An empty list lets the verb continue.
    /// </summary>
    private void ValidateVerb(Customer data, string path)
    {
      ///Validate customer data for incoming verb here. Throw an exception to send a message back to the log.
      var messages = new List<NotificationMessage>();

      if (messages.Count > 0)
      {
        throw new VerbExecutionException(messages, false);
      }
    }

    protected override ObjectSchema OnGetSchema()
    {
      // The key is code rather than id, unlike the supplier and transaction verbs.
      return new ObjectSchema()
      {
        Name = "postcustomer",
        Key = new PropertySchema("code", typeof(String)),

        Properties = GetFields()

      };
    }
    /// <summary>
    /// Names are kept as written, dots included. The status.active and isDeleted fields are typed
    /// Boolean.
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

        GetSchemaItem ("status.active", "System.Boolean"),
        GetSchemaItem ("status.accountStatusId"),
        GetSchemaItem ("status.creditPosition" ,"System.String", true),
        GetSchemaItem ("financial.balance","System.Decimal", true),
        GetSchemaItem ("financial.currency"),
        GetSchemaItem ("financial.creditLimit","System.Decimal",true),

        GetSchemaItem ("isDeleted", "System.Boolean")
      }.ToArray();
    }

    /// <summary>
    /// Type.GetType needs a full type name such as System.Decimal. The sensitive flag selects
    /// SecurityCategory.Sensitive, and otherwise Default is used.
    /// </summary>
    PropertySchema GetSchemaItem(string name, string type = "System.String", Boolean sensitive = false)
    {
      return new PropertySchema(name, Type.GetType(type), NameNormalization.Decapitalize)
      {
        SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default
      };
    }
  }
}
