/*
 * Supplies the user-visible texts for the search screen, its settings dialog, the export step and
 * the error messages. Each text is a settable property preset to an English default, so a caller
 * only has to replace the strings it translates. COM clients reach the class only through
 * ISearchLanguage, and it holds no logic beyond these defaults.
 */
using System;
using System.Runtime.InteropServices;


namespace Sage.Pastel.Partner.Shared
{
    #region Interface1
    [Guid("A1C677E2-984D-4F86-8793-D7418D8DF5F9")]
    [ComSourceInterfaces(typeof(Shared.ISearchLanguage))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SearchLaguage:
        ISearchLanguage
    {
        /// <summary>
        /// ErrorLiteral is the only text without a readable default; it holds this marker until a
        /// caller assigns it.
        /// </summary>
        private const string UndefinedLiteral = "@Not Defined@";

        public string SettingsFormCaption { get; set; } = "Search Settings";
        public string SettingsGridCaption { get; set; } = "Show/Search Columns";
        public string SettingsFieldNameColumnCaption { get; set; } = "Column";
        public string SettingsShowColumnCaption { get; set; } = "Show";
        public string SettingsSearchColumnCaption { get; set; } = "Search";
        /// <summary>
        /// Only the message lives here. This class does not check the rule it states (at least two
        /// shown columns and one searched).
        /// </summary>
        public string SettingsColumnsErrorMessage { get; set; } = "You must Show at least 2 columns and Search on at least 1.";
        public string SettingsSearchTypeCaption { get; set; } = "Type of Search";
        public string SettingsMinSearchLengthCaption { get; set; } = "Auto Search Length";
        public string SettingsAllowGroupingCaption { get; set; } = "Allow Grouping";
        public string SettingsUseZoomCaption { get; set; } = "Stop using Enhanced Search and revert to standard Zoom screen.";
        public string SettingsConfirmZoomText { get; set; } = "Enhanced Search has been deactivated. You can switch it back on under Setup...Users/Passwords...Users...User Preferences";
        /// <summary>
        /// These two captions name the search types wildcard and left to right. SearchCriteria
        /// defaults to enmSearchMethods.smWildcard.
        /// </summary>
        public string SettingsSearchTypeCaption1 { get; set; } = "Wildcard";
        public string SettingsSearchTypeCaption2 { get; set; } = "Left to Right";


        public string FormCaption { get; set; } = "Search";
        public string GroupPanelText { get; set; } = "Drag a column header here to group by that column.";
        public string QueryingDatabaseText { get; set; } = "Querying Database";
        public string PleaseWaitText { get; set; } = "Please wait ...";
        public string TopNText { get; set; } = "Initial number of Rows";
        public string EnquiryButtonCaption { get; set; } = "Enquire";
        public string AddButtonCaption { get; set; } = "Add";
        public string ModifyButtonCaption { get; set; } = "Modify";
        public string ExpandButtonCaption { get; set; } = "Expand";
        public string CollapseButtonCaption { get; set; } = "Collapse";
        public string CollapseAllButtonCaption { get; set; } = "Collapse All";
        public string SearchLabelCaption { get; set; } = "Search for :";
        public string SearchActionGroupCaption { get; set; } = "Actions";
        public string SearchOptionsGroupCaption { get; set; } = "Options";
        public string SearchGridActionGroupCaption { get; set; } = "Grid Actions";
        public string SearchStandardActionsGroupCaption { get; set; } = "Selection";
        public string SettingsButtonCaption { get; set; } = "Settings";
        public string ExportButtonCaption { get; set; } = "Export";
        public string SelectButtonCaption { get; set; } = "Select";
        public string RestoreButtonCaption { get; set; } = "Restore Grid Layout";
        public string ExitButtonCaption { get; set; } = "Cancel";
        public string ShowAllButtonCaption { get; set; } = "Display All Records";
        public string ExpandAllGroupsButtonCaption { get; set; } = "Expand All Groups";
        public string CollapseAllGroupsButtonCaption { get; set; } = "Collapse All Groups";
        /// <summary>
        /// Uses the SaveFileDialog filter format, where the description and the pattern are
        /// separated by "|". Helper.ExportGrid hands its filter argument straight to the dialog and
        /// sets the default extension to "Xlsx".
        /// </summary>
        public string ExportFilter { get; set; } = "Excel Workbook (*.Xlsx)|*.Xlsx";
        public string ExportTitle { get; set; } = "Save Current Grid data to Excel Workbook";
        /// <summary>
        /// "{0}" is replaced with the number of rows shown.
        /// </summary>
        public string ShowingRecordsText { get; set; } = "Showing {0} records.";
        /// <summary>
        /// Helper.ExportGrid shows this text as a Yes/No question, where Yes opens the saved file,
        /// so a translation should still read as that question.
        /// </summary>
        public string ExportSuccessText { get; set; } = "Data exported successfully. Would you like to view the file now?";
        public string ErrorLiteral { get; set; } = UndefinedLiteral;
        public string NothingSelectedText { get; set; } = "No item was selected.";
        public string ExportSuccessCaption { get; set; } = "Export Successful";
        /// <summary>
        /// Helper.ExportGrid replaces the literal token "{0}" with the file path and "{1}" with the
        /// exception message; any other placeholder is left as typed.
        /// </summary>
        public string UnableToOpenFileText { get; set; } = "Unable to open file {0}. The error message was {1}.";
        public string SettingsRestoreDefaults { get; set; } = "Restore Defaults";
        public string SettingsOK { get; set; } = "Ok";
        public string SettingsCancel { get; set; } = "Cancel";
    }

    #endregion
}
