/*
 * Base form for the app's DevExpress windows: building one applies process-wide DevExpress
 * settings (a registered skin assembly, skinned form borders, the "Sage 2017" skin and a default
 * font), so every form opened after the first shares that look. It also saves and restores a
 * grid's layout as XML. The file is named from an edit ID and a user ID, so each user keeps a
 * separate layout per grid. The path is relative, so files land in the process's current
 * directory.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Sage.Pastel.Partner.Shared
{
    public class BaseForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;

        internal BaseForm()
        {
            // Registering the skin assembly makes its skins available by name, which the SkinName
            // assignment below relies on.
            var assem = typeof(DevExpress.UserSkins.SkinProject8).Assembly;
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(assem);
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "Sage 2017";
            DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont = new Font("Segoe UI", 8F);

            // Only this form's font is set here; the 8-point DefaultFont above is global and
            // applies to DevExpress editors.
            Font = new Font("Segoe UI", 9F);

            InitializeComponent();
        }

        internal void LoadGridLayout(GridControl grid, string searchEditID, int userId)
        {
            // The cast assumes the grid's default view is a GridView; any other view type throws
            // InvalidCastException.
            GridView View = (GridView)grid.DefaultView;
            string Name = GetLayoutName(searchEditID, userId);
            // With no saved file yet, the grid keeps its designer layout.
            if (System.IO.File.Exists(Name))
            {
                View.RestoreLayoutFromXml(Name);
            }
        }

        internal void SaveGridLayout(GridControl grid, string searchEditID, int userId)
        {
            GridView View = (GridView)grid.DefaultView;
            string Name = GetLayoutName(searchEditID, userId);
            View.SaveLayoutToXml(Name);
        }

        private static string GetLayoutName(string searchEditID, int userId)
        {
            // For example, searchEditID "Customers" and userId 7 give "Customers.grd.7.xml".
            return searchEditID + ".grd." + userId.ToString() + ".xml";
        }

        protected override void Dispose(bool disposing)
        {            
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseForm));
            this.SuspendLayout();
            // 
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 261);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BaseForm";
            this.ShowIcon = false;
            this.Text = "BaseForm";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
