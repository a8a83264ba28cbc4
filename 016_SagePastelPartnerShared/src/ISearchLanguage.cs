using System;
using System.Runtime.InteropServices;

namespace Sage.Pastel.Partner.Shared
{
    /// <summary>
    /// The fixed GUID and IDispatch kind are what COM clients bind to, so altering them breaks
    /// registered callers.
    /// </summary>
    [Guid("D5851326-C135-4EF3-A986-A1557FF25130")]
    [ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISearchLanguage
   {
      /// <summary>
      /// Carries the captions, labels and messages of the search form, its export step and its
      /// settings dialog as read/write strings. A COM client can set each piece of text by name.
      /// </summary>
      string FormCaption { get; set;}
      string EnquiryButtonCaption { get; set;}
      string AddButtonCaption { get; set;}
      string ModifyButtonCaption { get; set;}
      string ExpandButtonCaption { get; set;}
      string CollapseButtonCaption { get; set;}
      string CollapseAllButtonCaption { get; set;}
      string SearchLabelCaption { get; set;}
      string SearchActionGroupCaption { get; set;}
      string SearchGridActionGroupCaption { get; set;}
      string SearchOptionsGroupCaption { get; set;}
      string SearchStandardActionsGroupCaption { get; set;}
      string SettingsButtonCaption { get; set;}
      string ExportButtonCaption { get; set;}
      string SelectButtonCaption { get; set;}
      string ExitButtonCaption { get; set;}
      string GroupPanelText { get; set;}
      string QueryingDatabaseText { get; set;}
      string PleaseWaitText { get; set;}
      string TopNText { get; set;}
      string ShowAllButtonCaption { get; set;}
      string CollapseAllGroupsButtonCaption { get; set;}
      string ExpandAllGroupsButtonCaption { get; set;}
      /// <summary>
      /// ExportFilter and ExportTitle are plain strings. The interface places no format on the
      /// filter text.
      /// </summary>
      string ExportFilter { get; set;}
      string ExportTitle { get; set;}
      string ShowingRecordsText { get; set;}
      string RestoreButtonCaption { get; set;}
      /// <summary>
      /// These entries hold export outcome text: a success message and caption, the text for a file
      /// that cannot be opened, and a generic error word.
      /// </summary>
      string ExportSuccessText { get; set;}
      string ExportSuccessCaption { get; set;}
      string UnableToOpenFileText { get; set;}
      string ErrorLiteral { get; set;}
      string NothingSelectedText { get; set;}
      /// <summary>
      /// The members from here on carry the Settings prefix, grouping the text of the settings
      /// dialog apart from the main search form.
      /// </summary>
      string SettingsFormCaption { get; set;}
      string SettingsGridCaption { get; set;}
      string SettingsFieldNameColumnCaption { get; set;}
      string SettingsShowColumnCaption { get; set;}
      string SettingsSearchColumnCaption { get; set;}
      string SettingsColumnsErrorMessage { get; set;}
      string SettingsSearchTypeCaption { get; set;}
      string SettingsMinSearchLengthCaption { get; set;}
      string SettingsAllowGroupingCaption { get; set;}
      /// <summary>
      /// SettingsSearchTypeCaption1 and 2 are separate strings beside SettingsSearchTypeCaption.
      /// enmSearchMethods also has two members, but nothing in this interface ties the two
      /// together.
      /// </summary>
      string SettingsSearchTypeCaption1 { get; set;}
      string SettingsSearchTypeCaption2 { get; set;}
      string SettingsOK { get; set;}
      string SettingsCancel { get; set;}
      string SettingsRestoreDefaults { get; set;}
      /// <summary>
      /// These zoom strings match IInteropSearch.UseOldZoom only by name; no member here reads that
      /// flag.
      /// </summary>
      string SettingsUseZoomCaption { get; set; }
      string SettingsConfirmZoomText { get; set; }
   }
}
