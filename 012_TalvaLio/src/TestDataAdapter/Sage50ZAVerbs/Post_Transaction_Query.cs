/*
 * Handles the asynchronous posttransaction verb. It turns the incoming JSON into a Transaction and
 * downloads the linked image into a folder under the company's images\Office365 directory. It then
 * writes a Sage capture approval row that points at that image. OnApplyVerb stores the dataset,
 * verb id and user id in fields that InsertTransaction and GetPhoto read later, so it must run
 * before them. The target folder is checked against the images root before any folder is created.
 * A failed check or a failed download ends the verb before the row is written.
 */
using Newtonsoft.Json;
using TalvaLio.Engine;
using TalvaLio.GraphExcelAPI;
using TalvaLio.Model;
using TalvaLio.SQLite;
using TalvaLio.TestDataAdapter.Sage50ZAQueries;
using Sage.PartnerAccounting.Modules;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TalvaLio.TestDataAdapter.Sage50ZAVerbs
{
  internal class Post_Transaction_Query : VerbType
  {
    /// <summary>
    /// Set by each OnApplyVerb call and read by GetPhoto for the download. Until the first call it
    /// is null.
    /// </summary>
    SQLiteDataset _context;
    /// <summary>
    /// Copied from the verb context. It becomes the approval row's GUID and the id attached to
    /// every error message.
    /// </summary>
    Guid _verbId;
    string _userID;
    /// <summary>
    /// Template whose bracketed placeholders BuildLocalPath replaces with the company path and the
    /// image sub-path.
    /// </summary>
    private const string localFolderPath = "[CompanyFolderPath]\\images\\Office365\\[OneDrivePath]";

    public Post_Transaction_Query(IDataSyncAppService adapter)
    {
      Adapter = adapter;
    }

    protected override VerbTypeCapabilities OnGetCapabilities()
    {
      return VerbTypeCapabilities.None;
    }

    protected override string OnGetName()
    {
      return "posttransaction";
    }

    protected override string OnGetDescription()
    {
      return "posttransaction";
    }

    protected override VerbExecutionMode OnGetExecutionMode()
    {
      return VerbExecutionMode.Asynchronous;
    }

    protected override Boolean OnGetHidden()
    {
      return false;
    }

    protected override string OnGetVerb()
    {
      return "posttransaction";
    }

    protected override void OnApplyVerb(VerbDataContext context, String jsonObject)
    {
      // JsonCommon.UnflattenJson is applied with taxAmounts named. The result replaces the
      // original text before deserialization.
      jsonObject = JsonCommon.UnflattenJson(jsonObject, new List<String> { "taxAmounts" });

      Transaction data = JsonConvert.DeserializeObject<Transaction>(jsonObject);
      if (data == null) return;

      // These three fields must be set before InsertTransaction, because it and GetPhoto read them
      // instead of taking parameters.
      _context = (SQLiteDataset)context.Dataset;
      _verbId = context.VerbId;
      _userID = context.UserId;
      ValidateVerb(data, _context.Path);

      InsertTransaction(_context.Path, data);
    }

    private void InsertTransaction(string path, Transaction data)
    {
      // The format writes hours and minutes with a hyphen, which keeps colons out of the file
      // name. The reference is appended after a space, followed by .jpg.
      string filename = $"{data.created:yyyy-MM-dd HH-mm} {data.reference}.jpg";
      // Built from the link type, link id and transaction type. For example, customer, C001 and
      // invoice give customer/C001/invoice.
      var remoteImageLocation = data.linkType + "/" + data.linkId + "/" + data.type;

      // With the example above, LocalImageLocation becomes customer\C001\invoice\ followed by the
      // file name, and RemoteImageLocation keeps the forward slashes.
      var newRow = new ApprovalRow()
      {
        UserId = 0, //This is because of the sp cant say if they are using single users or multi-users
        GUID = _verbId.ToString(),// IMPORTANT THIS IS OUR KEY -- Usually a Guid.ToString()
        TrnType = enmSageCaptureTransactionType.AccountsTransaction,
        UploadDate = data.created, //transaction createdDate
        TrnDate = data.date,  //transaction date 
        SenderEmail = _userID, //Sending user (Future Implementation)
        BankAccount = new SageCaptureAccount() //this always goes in here regardless of Customer or Supplier
        {
          AccountNumber = data.linkId,
          AccountType = AccountType.Customer
        },
        OtherAccount = new SageCaptureAccount() //this is the account that you transaction is using
        {
          AccountNumber = data.accountId,
          AccountType = AccountType.Customer
        },
        Reference = data.reference,
        Description = data.description,
        TaxType = int.Parse(data.taxAmounts?.FirstOrDefault()?.taxId ?? "0"), //Codes Map to TaxTypeT.Type in the Tax Code field as string
        Amount = (double)data.netAmount,
        TaxAmount = (double)(data.taxAmounts?.FirstOrDefault()?.amount ?? 0.0M),
        JobCode = data.projectId,  //The job code (project) if this is transaction has a job code.  
        LocalImageLocation = remoteImageLocation.Replace('/', '\\') + "\\" + filename,
        RemoteImageLocation = remoteImageLocation + "/" + filename
      };

      // For company path C:\Co and the example sub-path, this gives
      // C:\Co\images\Office365\customer\C001\invoice. An empty sub-path gives the images root
      // itself.
      string fullLocalPath = BuildLocalPath(path, remoteImageLocation);
      string imagesRoot = BuildLocalPath(path, string.Empty);
      // The folder and the file are both checked, because the link values or the reference could
      // contain .. segments. Such segments make the path resolve outside the images root.
      if (!IsWithinFolder(imagesRoot, fullLocalPath) || !IsWithinFolder(imagesRoot, fullLocalPath + "/" + filename))
      {
        throw new VerbExecutionException(new List<NotificationMessage> { new NotificationMessage("Invalid image location for transaction.", _verbId.ToString()) }, false);
      }
      // Runs only after both checks pass, so no folder outside the root is created.
      MakeFoldersIfNotExist(fullLocalPath);
      GetPhoto(data.linkType, data.linkId, data.type, filename, fullLocalPath);

      // The approval row is inserted after GetPhoto returns, once the download has finished.
      var capDal = new SageCaptureDAL(path, String.Empty);
      // If GetPhoto throws, this line is never reached, so no approval row exists without its
      // image.
      capDal.InsertApprovalRow(newRow);
    }

    private string BuildLocalPath(string companyPath, string remoteImageLocation)
    {
      // The placeholders are plain text replacements, and forward slashes in the sub-path are
      // turned into backslashes.
      string results = localFolderPath.Replace("[CompanyFolderPath]", companyPath);
      results = results.Replace("[OneDrivePath]", remoteImageLocation.Replace("/", "\\"));
      return results;
    }

    /// <summary>
    /// Both paths are made absolute and given exactly one trailing separator before the prefix
    /// test. This stops a sibling such as Office365x from matching Office365. The comparison
    /// ignores case, and a candidate equal to the root passes.
    /// </summary>
    private static bool IsWithinFolder(string baseFolder, string candidate)
    {
      string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
      string full = Path.GetFullPath(candidate).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
      return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Walks the backslash-separated parts from the drive down. For example, C:\Co\images checks
    /// C:\, then C:\Co\, then C:\Co\images\, creating each one that is missing.
    /// </summary>
    private void MakeFoldersIfNotExist(string path)
    {
      string[] directoriesInPath = path.Split('\\');
      string constructedPath = string.Empty;
      foreach (string directory in directoriesInPath)
      {
        constructedPath = constructedPath + directory + "\\";
        if (!Directory.Exists(constructedPath))
        {
          Directory.CreateDirectory(constructedPath);
        }
      }
    }

    /// <summary>
    /// Messages gathered here are thrown in one VerbExecutionException for the log. With none,
    /// InsertTransaction proceeds.
    /// </summary>
    private void ValidateVerb(Transaction data, string path)
    {
      ///Validate transaction data for incoming verb here. Throw an exception to send a message back to the log.
      var messages = new List<NotificationMessage>();

      if (messages.Count > 0)
      {
        throw new VerbExecutionException(messages, false);
      }
    }

    private void GetPhoto(string linkType, string linkId, string type, string filename, string localImageLocation)
    {
      try
      {
        FileResourceService fileResource = new FileResourceService(Adapter.AppAdapter);
        var resourceSpec = new ArtefactResourceSpecificationWithFilename(linkType, linkId, type, filename);

        // An existing file with the same name is deleted first, so the download always writes a
        // fresh copy.
        var FullPathFileName = localImageLocation + "/" + filename;
        if (File.Exists(FullPathFileName))
        {
          File.Delete(FullPathFileName);
        }

        // The asynchronous download is waited on synchronously, so the verb does not continue
        // until the file is written or the download fails.
        fileResource.DownloadArtefactAsync((IDataset)_context, resourceSpec, FullPathFileName).GetAwaiter().GetResult();
      }
      catch (Exception ex)
      {
        // Any failure here, including the delete, is rethrown as a VerbExecutionException. It
        // carries the exception message and the verb id, and passes true where the other throws in
        // this file pass false.
        throw new VerbExecutionException(new NotificationMessage(ex.Message, _verbId.ToString()), true, ex.InnerException);
      }
    }

    protected override ObjectSchema OnGetSchema()
    {
      // The schema is keyed by id and lists taxAmounts as a single string field.
      return new ObjectSchema()
      {
        Name = "posttransaction",
        Key = new PropertySchema("id", typeof(String)),

        Properties = GetFields()

      };
    }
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

        GetSchemaItem ("accountId"),
        GetSchemaItem ("divisionId"),
        GetSchemaItem ("projectId"),
        GetSchemaItem ("costId"),

        GetSchemaItem ("reference"),
        GetSchemaItem ("description"),

        GetSchemaItem ("date", "System.DateTime"),
        GetSchemaItem ("currency"),
        GetSchemaItem ("type"),
        GetSchemaItem ("dueDate", "System.DateTime"),

        GetSchemaItem ("netAmount", "System.Decimal"),
        GetSchemaItem ("taxAmounts" ,"System.String"),
        GetSchemaItem ("outstandingBalance" ,"System.String"),
        GetSchemaItem ("lastPaymentDate", "System.DateTime"),
        GetSchemaItem ("originatorType"),
        GetSchemaItem ("originatorId"),
        GetSchemaItem ("status"),
        GetSchemaItem ("supplierId"),
        GetSchemaItem ("chequeNo"),
      }.ToArray();
    }
    /// <summary>
    /// Type.GetType needs a full name such as System.Decimal. None of these fields is marked
    /// sensitive, so all use SecurityCategory.Default.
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
