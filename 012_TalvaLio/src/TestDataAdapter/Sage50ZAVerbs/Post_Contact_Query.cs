/*
 * Handles the synchronous postcontact verb. It deserializes the JSON into a Contact and validates
 * it. It then reads the prefix of the contact id to choose between the Sage Customer and Supplier
 * modules on the company path. A null payload, an id with fewer than two non-empty dash-separated
 * parts, or an unknown prefix ends the call without writing anything. OnGetSchema describes the
 * payload, keyed by linkId, with dotted address fields. None of its fields is marked sensitive.
 */
using Newtonsoft.Json;
using TalvaLio.Model;
using TalvaLio.SQLite;
using TalvaLio.TestDataAdapter.Sage50ZAQueries;
using System;
using System.Collections.Generic;

namespace TalvaLio.TestDataAdapter.Sage50ZAVerbs
{
  internal class Post_Contact_Query : VerbType
  {
    public Post_Contact_Query(IDataSyncAppService adapter)
    {
      Adapter = adapter;
    }

    protected override VerbTypeCapabilities OnGetCapabilities()
    {
      return VerbTypeCapabilities.None;
    }

    protected override string OnGetName()
    {
      return "postcontact";
    }

    protected override string OnGetDescription()
    {
      return "postcontact";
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
      return "postcontact";
    }

    /// <summary>
    /// Validation runs before the id is inspected, so validation errors are reported even for
    /// contacts whose id is later ignored.
    /// </summary>
    protected override void OnApplyVerb(VerbDataContext context, String jsonObject)
    {
      Contact data = JsonConvert.DeserializeObject<Contact>(jsonObject);
      if (data == null) return;

      SQLiteDataset ctx = (SQLiteDataset)context.Dataset;
      ValidateVerb(data, ctx.Path);

      // Empty pieces are dropped. For example, C-1001 gives C and 1001, while --C gives only C and
      // so returns at the next check.
      var dataType = data.id.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);

      if (dataType.Length < 2) return;

      // Only the first piece decides the target: C goes to customers and S goes to suppliers. The
      // prefix match is case-sensitive, and any other prefix falls through with no action.
      switch (dataType[0])
      {
        case "C":
          InsertCustomer(ctx.Path, data);
          break;
        case "S":
          InsertSupplier(ctx.Path, data);
          break;
      }
    }

    private void InsertCustomer(string path, Contact data)
    {
      // The module is opened inside using, so it is disposed when the block ends.
      using (var mod = new Sage.PartnerAccounting.Modules.Customer(path))
      {
      }
    }

    private void InsertSupplier(string path, Contact data)
    {
      using (var mod = new Sage.PartnerAccounting.Modules.Supplier(path))
      {
      }
    }

    /// <summary>
    /// Any NotificationMessage collected here is thrown as a VerbExecutionException so that it
    /// reaches the log. An empty list lets the verb continue.
    /// </summary>
    private void ValidateVerb(Contact data, string path)
    {
      ///Validate Contact data for incoming verb here. Throw an exception to send a message back to the log.
      var messages = new List<NotificationMessage>();

      if (messages.Count > 0)
      {
        throw new VerbExecutionException(messages, false);
      }
    }

    /// <summary>
    /// The key is linkId, not id, although id is also listed as a field.
    /// </summary>
    protected override ObjectSchema OnGetSchema()
    {
      return new ObjectSchema()
      {
        Name = "postcontact",
        Key = new PropertySchema("linkId", typeof(String)),

        Properties = GetFields()

      };
    }

    /// <summary>
    /// Dotted names such as address.city are kept as written. This GetSchemaItem does not change
    /// dots the way AccountQuery's does.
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
        GetSchemaItem ("linkType"),
        GetSchemaItem ("linkId"),
        GetSchemaItem ("name"),
        GetSchemaItem ("email"),
        GetSchemaItem ("jobRole"),
        GetSchemaItem ("type"),
        GetSchemaItem ("telephone"),
        GetSchemaItem ("mobilePhone"),
        GetSchemaItem ("otherTelephone"),
        GetSchemaItem ("address.street1"),
        GetSchemaItem ("address.street2"),
        GetSchemaItem ("address.street3"),
        GetSchemaItem ("address.city"),
        GetSchemaItem ("address.region"),
        GetSchemaItem ("address.postCode"),
        GetSchemaItem ("address.country"),
      }.ToArray();
    }

    /// <summary>
    /// The type name goes through Type.GetType, so it must be a full name such as System.DateTime.
    /// The sensitive flag maps to SecurityCategory.Sensitive, and otherwise Default is used.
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
