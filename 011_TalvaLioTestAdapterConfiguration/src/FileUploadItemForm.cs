/*
 * Collects where one local file goes in an upload queue. The constructor fills defaults: Company,
 * Document, Replace, and the file's own name. The caller reads LinkType, LinkId, Type,
 * StoreFilename, ConflictMode and LocalPath after the dialog returns. btnOK_Click closes with OK
 * only when all four text parts are non-blank after trimming. The counter in the header lets a
 * caller step through several files, with one form each.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TalvaLio.TestAdapter.Configuration
{
  /// <summary>
  /// Asks, for one of the files chosen for upload, where it goes in the store: the record it is
  /// linked to (link type and id), the kind of document, the name it is stored under and what to
  /// do when the store already holds that file.
  /// </summary>
  public class FileUploadItemForm : Form
  {
    internal Label lblFile = new Label { AutoSize = true, Location = new Point(12, 12) };
    /// <summary>
    /// Link type and document type use the default editable style. The listed values are
    /// suggestions, and any typed text is accepted.
    /// </summary>
    internal ComboBox cboLinkType = new ComboBox();
    internal TextBox txtLinkId = new TextBox();
    internal ComboBox cboType = new ComboBox();
    internal TextBox txtStoreFilename = new TextBox();
    /// <summary>
    /// DropDownList limits the conflict mode to the three listed values.
    /// </summary>
    internal ComboBox cboConflictMode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
    internal Button btnOK = new Button { Text = "OK", Size = new Size(90, 30) };
    internal Button btnCancel = new Button { Text = "Cancel", Size = new Size(90, 30), DialogResult = DialogResult.Cancel };

    public FileUploadItemForm(string filename, int count, int index)
    {
      LocalPath = filename;
      Text = "Add File to Upload Queue";
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = MinimizeBox = false;
      StartPosition = FormStartPosition.CenterParent;
      ClientSize = new Size(480, 250);

      // index is zero-based, so index 0 with count 3 shows "File 1 of 3".
      lblFile.Text = string.Format("File {0} of {1}: {2}", index + 1, count, filename);
      Controls.Add(lblFile);
      cboLinkType.Items.AddRange(new object[] { "Company", "Customer", "Supplier" });
      cboType.Items.AddRange(new object[] { "Document", "Invoice", "Statement" });
      cboConflictMode.Items.AddRange(new object[] { "Replace", "Rename", "Skip" });
      int y = 40;
      AddRow("Link type", cboLinkType, ref y);
      AddRow("Link id", txtLinkId, ref y);
      AddRow("Document type", cboType, ref y);
      AddRow("Store as", txtStoreFilename, ref y);
      AddRow("If the file exists", cboConflictMode, ref y);
      cboLinkType.Text = "Company";
      cboType.Text = "Document";
      cboConflictMode.SelectedIndex = 0;
      // The default store name is the file name without its folder.
      txtStoreFilename.Text = Path.GetFileName(filename);

      btnOK.Location = new Point(ClientSize.Width - 204, ClientSize.Height - 42);
      btnCancel.Location = new Point(ClientSize.Width - 102, ClientSize.Height - 42);
      btnOK.Click += btnOK_Click;
      Controls.Add(btnOK);
      Controls.Add(btnCancel);
      AcceptButton = btnOK;
      CancelButton = btnCancel;
    }

    /// <summary>
    /// Puts the caption at x 12 and the field at x 140, 320 wide, with a y step of 32. The five
    /// rows start at y 40, 72, 104, 136 and 168.
    /// </summary>
    private void AddRow(string caption, Control field, ref int y)
    {
      Controls.Add(new Label { Text = caption, Location = new Point(12, y + 3), AutoSize = true });
      field.Location = new Point(140, y);
      field.Width = 320;
      Controls.Add(field);
      y += 32;
    }

    /// <summary>
    /// These getters read the controls live and trimmed. They return whatever the boxes hold when
    /// read, even after Cancel.
    /// </summary>
    public string LinkId => txtLinkId.Text.Trim();
    public string LinkType => cboLinkType.Text.Trim();
    public string Type => cboType.Text.Trim();
    public string StoreFilename => txtStoreFilename.Text.Trim();
    public string LocalPath { get; private set; }
    /// <summary>
    /// ConflictMode is not trimmed, since it can only be one of the listed values.
    /// </summary>
    public string ConflictMode => cboConflictMode.Text;

    private void btnOK_Click(object sender, EventArgs e)
    {
      // The store path is LinkType/LinkId/Type/StoreFilename, so none of them may be empty.
      if (LinkType.Length == 0 || LinkId.Length == 0 || Type.Length == 0 || StoreFilename.Length == 0)
      {
        MessageBox.Show(this, "Please fill in the link type, link id, document type and file name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      // If a field is missing, the method returns without setting DialogResult, so the dialog
      // stays open for correction.
      DialogResult = DialogResult.OK;
    }
  }
}
