/*
 * Handles the synchronous, visible postsupplier verb. It deserializes the JSON body into a
 * Supplier and ignores a null result. It then validates the record and passes it with the company
 * path to InsertSupplier, which opens the Sage Supplier module. OnGetSchema describes the payload
 * keyed by id, with dotted status and financial names. Credit position, balance and credit limit
 * are marked sensitive.
 */
using Newtonsoft.Json;
using TalvaLio.Model;
using TalvaLio.SQLite;
using TalvaLio.TestDataAdapter.Sage50ZAQueries;
using System;
using System.Collections.Generic;

namespace TalvaLio.TestDataAdapter.Sage50ZAVerbs
{
  internal class Post_Supplier_Query : VerbType
  {
    public Post_Supplier_Query(IDataSyncAppService adapter)
    {
      Adapter = adapter;
    }

    protected override VerbTypeCapabilities OnGetCapabilities()
    {
      return VerbTypeCapabilities.None;
    }

    protected override string OnGetName()
    {
      return "postsupplier";
    }

    protected override string OnGetDescription()
    {
      return "postsupplier";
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
      return "postsupplier";
    }

    protected override void OnApplyVerb(VerbDataContext context, String jsonObject)
    {
      Supplier data = JsonConvert.DeserializeObject<Supplier>(jsonObject);
      if (data == null) return;

      // The cast to SQLiteDataset throws InvalidCastException for any other dataset type. Its Path
      // is the company data path.
      SQLiteDataset ctx = (SQLiteDataset)context.Dataset;
      // Validation comes first, so a thrown VerbExecutionException prevents the insert.
      ValidateVerb(data, ctx.Path);
      InsertSupplier(ctx.Path, data);
    }

    private void InsertSupplier(string path, Supplier data)
    {
      // The Supplier module is disposed when the using block ends, even if an exception leaves it.
      using (var mod = new Sage.PartnerAccounting.Modules.Supplier(path))
      {
      }
    }
    /// <summary>
    /// Collected messages are thrown together as a VerbExecutionException, which reports them to
    /// the log. With no messages, the verb goes on to the insert.
    /// </summary>
    private void ValidateVerb(Supplier data, string path)
    {
      ///Validate supplier data for incoming verb here. Throw an exception to send a message back to the log.
      var messages = new List<NotificationMessage>();

      if (messages.Count > 0)
      {
        throw new VerbExecutionException(messages, false);
      }
    }

    protected override ObjectSchema OnGetSchema()
    {
      // The key is id here, while the customer verb keys on code.
      return new ObjectSchema()
      {
        Name = "postsupplier",
        Key = new PropertySchema("id", typeof(String)),

        Properties = GetFields()

      };
    }
    /// <summary>
    /// Names keep their dots. The status.active field uses the default System.String type, and
    /// isDeleted is typed Boolean.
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
        GetSchemaItem ("status.active"),
        GetSchemaItem ("status.accountStatusId"),
        GetSchemaItem ("status.creditPosition" ,"System.String", true),
        GetSchemaItem ("financial.balance","System.Decimal", true),
        GetSchemaItem ("financial.currency"),
        GetSchemaItem ("financial.creditLimit","System.Decimal",true),
        GetSchemaItem ("isDeleted", "System.Boolean")

      }.ToArray();
    }

    /// <summary>
    /// The type string goes through Type.GetType, so it must be a full name. The sensitive flag
    /// picks SecurityCategory.Sensitive, and otherwise Default is used.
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
