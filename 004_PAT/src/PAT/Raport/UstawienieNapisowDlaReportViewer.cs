/*
 * Keeps one editable string for each of the 48 texts defined by the IReportViewerMessages
 * interface of the Microsoft Reporting WinForms library, and serves them back through that
 * interface. The constructor is the only way in: it passes its argument to InitializeMessages,
 * which reads every property of that source once and stores each value in the matching private
 * field. After that, each public property just returns or replaces its own field. Callers can
 * change single texts without touching the source object, and nothing here reads the source again.
 */
using Microsoft.Reporting.WinForms;

namespace PAT.Raport
{
    /// <summary>
    /// Implements the interface implicitly: each public property below matches an interface member
    /// by name and type, so an instance can be passed wherever an IReportViewerMessages is
    /// expected. There is no parameterless constructor, so a source object or an explicit null must
    /// always be supplied.
    /// </summary>
    public class UstawienieNapisowDlaReportViewer: IReportViewerMessages
    {
        #region IReportViewerMessages Members

        /// <summary>
        /// Copies the source's texts field by field, in the same alphabetical order as the
        /// properties below. A new property needs its field, its property and its assignment here
        /// added together, or its text stays null. The copy is a snapshot, so later changes made on
        /// the source object are not seen here.
        /// </summary>
        private void InitializeMessages(IReportViewerMessages reportViewerMessages)
        {
            // With a null source nothing is assigned, so every field keeps its default of null and
            // every getter returns null until its setter is used.
            if (reportViewerMessages != null)
            {
                // Each line calls one source getter exactly once. If any getter throws, the
                // exception leaves the constructor and no instance is created, so no half-filled
                // object can be observed.
                backButtonToolTip = reportViewerMessages.BackButtonToolTip;
                backMenuItemText = reportViewerMessages.BackMenuItemText;
                changeCredentialsText = reportViewerMessages.ChangeCredentialsText;
                currentPageTextBoxToolTip = reportViewerMessages.CurrentPageTextBoxToolTip;
                documentMapButtonToolTip = reportViewerMessages.DocumentMapButtonToolTip;
                documentMapMenuItemText = reportViewerMessages.DocumentMapMenuItemText;
                exportButtonToolTip = reportViewerMessages.ExportButtonToolTip;
                exportMenuItemText = reportViewerMessages.ExportMenuItemText;
                falseValueText = reportViewerMessages.FalseValueText;
                findButtonText = reportViewerMessages.FindButtonText;
                findButtonToolTip = reportViewerMessages.FindButtonToolTip;
                findNextButtonText = reportViewerMessages.FindNextButtonText;
                findNextButtonToolTip = reportViewerMessages.FindNextButtonToolTip;
                firstPageButtonToolTip = reportViewerMessages.FirstPageButtonToolTip;
                lastPageButtonToolTip = reportViewerMessages.LastPageButtonToolTip;
                nextPageButtonToolTip = reportViewerMessages.NextPageButtonToolTip;
                noMoreMatches = reportViewerMessages.NoMoreMatches;
                nullCheckBoxText = reportViewerMessages.NullCheckBoxText;
                nullCheckBoxToolTip = reportViewerMessages.NullCheckBoxToolTip;
                nullValueText = reportViewerMessages.NullValueText;
                // No formatting, trimming or placeholder check is applied to PageOf or to any
                // other copied string, so whatever the source returns is passed on unchanged.
                pageOf = reportViewerMessages.PageOf;
                pageSetupButtonToolTip = reportViewerMessages.PageSetupButtonToolTip;
                pageSetupMenuItemText = reportViewerMessages.PageSetupMenuItemText;
                parameterAreaButtonToolTip = reportViewerMessages.ParameterAreaButtonToolTip;
                passwordPrompt = reportViewerMessages.PasswordPrompt;
                previousPageButtonToolTip = reportViewerMessages.PreviousPageButtonToolTip;
                printButtonToolTip = reportViewerMessages.PrintButtonToolTip;
                printLayoutButtonToolTip = reportViewerMessages.PrintLayoutButtonToolTip;
                printLayoutMenuItemText = reportViewerMessages.PrintLayoutMenuItemText;
                printMenuItemText = reportViewerMessages.PrintMenuItemText;
                progressText = reportViewerMessages.ProgressText;
                refreshButtonToolTip = reportViewerMessages.RefreshButtonToolTip;
                refreshMenuItemText = reportViewerMessages.RefreshMenuItemText;
                searchTextBoxToolTip = reportViewerMessages.SearchTextBoxToolTip;
                selectAll = reportViewerMessages.SelectAll;
                selectAValue = reportViewerMessages.SelectAValue;
                stopButtonToolTip = reportViewerMessages.StopButtonToolTip;
                stopMenuItemText = reportViewerMessages.StopMenuItemText;
                textNotFound = reportViewerMessages.TextNotFound;
                totalPagesToolTip = reportViewerMessages.TotalPagesToolTip;
                trueValueText = reportViewerMessages.TrueValueText;
                userNamePrompt = reportViewerMessages.UserNamePrompt;
                viewReportButtonText = reportViewerMessages.ViewReportButtonText;
                viewReportButtonToolTip = reportViewerMessages.ViewReportButtonToolTip;
                zoomControlToolTip = reportViewerMessages.ZoomControlToolTip;
                zoomMenuItemText = reportViewerMessages.ZoomMenuItemText;
                zoomToPageWidth = reportViewerMessages.ZoomToPageWidth;
                zoomToWholePage = reportViewerMessages.ZoomToWholePage;
            }
        }

        /// <summary>
        /// Sole entry point for the initial values. The source may be another instance of this
        /// class, which yields an independent copy whose strings can then be edited without
        /// affecting the first.
        /// </summary>
        public UstawienieNapisowDlaReportViewer(IReportViewerMessages reportViewerMessages)
        {
            InitializeMessages(reportViewerMessages);
        }


        /// <summary>
        /// Each backing field starts as null and is written only by InitializeMessages or by its
        /// own setter; no property validates or changes what it is given.
        /// </summary>
        string backButtonToolTip;
        /// <summary>
        /// The getter returns the stored field. The setter lets code replace this one text after
        /// construction, for example a translated tool tip, while every other copied string stays
        /// as it was.
        /// </summary>
        public string BackButtonToolTip
        {
            get { return backButtonToolTip; }
            set { backButtonToolTip = value; }
        }

        string backMenuItemText;
        public string BackMenuItemText
        {
            get { return backMenuItemText; }
            set { backMenuItemText = value; }
        }

        string changeCredentialsText;
        public string ChangeCredentialsText
        {
            get { return changeCredentialsText; }
            set { changeCredentialsText = value; }
        }

        string currentPageTextBoxToolTip;
        public string CurrentPageTextBoxToolTip
        {
            get { return currentPageTextBoxToolTip; }
            set { currentPageTextBoxToolTip = value; }
        }

        string documentMapButtonToolTip;
        public string DocumentMapButtonToolTip
        {
            get { return documentMapButtonToolTip; }
            set { documentMapButtonToolTip = value; }
        }

        string documentMapMenuItemText;
        public string DocumentMapMenuItemText
        {
            get { return documentMapMenuItemText; }
            set { documentMapMenuItemText = value; }
        }

        string exportButtonToolTip;
        public string ExportButtonToolTip
        {
            get { return exportButtonToolTip; }
            set { exportButtonToolTip = value; }
        }

        string exportMenuItemText;
        public string ExportMenuItemText
        {
            get { return exportMenuItemText; }
            set { exportMenuItemText = value; }
        }

        /// <summary>
        /// FalseValueText, NullValueText and TrueValueText are separate stored strings; nothing
        /// links them, so changing one leaves the others as copied from the source.
        /// </summary>
        string falseValueText;
        public string FalseValueText
        {
            get { return falseValueText; }
            set { falseValueText = value; }
        }

        string findButtonText;
        public string FindButtonText
        {
            get { return findButtonText; }
            set { findButtonText = value; }
        }

        string findButtonToolTip;
        public string FindButtonToolTip
        {
            get { return findButtonToolTip; }
            set { findButtonToolTip = value; }
        }

        string findNextButtonText;
        public string FindNextButtonText
        {
            get { return findNextButtonText; }
            set { findNextButtonText = value; }
        }

        string findNextButtonToolTip;
        public string FindNextButtonToolTip
        {
            get { return findNextButtonToolTip; }
            set { findNextButtonToolTip = value; }
        }

        string firstPageButtonToolTip;
        public string FirstPageButtonToolTip
        {
            get { return firstPageButtonToolTip; }
            set { firstPageButtonToolTip = value; }
        }

        string lastPageButtonToolTip;
        public string LastPageButtonToolTip
        {
            get { return lastPageButtonToolTip; }
            set { lastPageButtonToolTip = value; }
        }

        string nextPageButtonToolTip;
        public string NextPageButtonToolTip
        {
            get { return nextPageButtonToolTip; }
            set { nextPageButtonToolTip = value; }
        }

        /// <summary>
        /// NoMoreMatches and TextNotFound are likewise independent fields, each filled once from
        /// the source and then changed only through its own setter.
        /// </summary>
        string noMoreMatches;
        public string NoMoreMatches
        {
            get { return noMoreMatches; }
            set { noMoreMatches = value; }
        }

        string nullCheckBoxText;
        public string NullCheckBoxText
        {
            get { return nullCheckBoxText; }
            set { nullCheckBoxText = value; }
        }

        string nullCheckBoxToolTip;
        public string NullCheckBoxToolTip
        {
            get { return nullCheckBoxToolTip; }
            set { nullCheckBoxToolTip = value; }
        }

        string nullValueText;
        public string NullValueText
        {
            get { return nullValueText; }
            set { nullValueText = value; }
        }

        string pageOf;
        public string PageOf
        {
            get { return pageOf; }
            set { pageOf = value; }
        }

        string pageSetupButtonToolTip;
        public string PageSetupButtonToolTip
        {
            get { return pageSetupButtonToolTip; }
            set { pageSetupButtonToolTip = value; }
        }

        string pageSetupMenuItemText;
        public string PageSetupMenuItemText
        {
            get { return pageSetupMenuItemText; }
            set { pageSetupMenuItemText = value; }
        }

        string parameterAreaButtonToolTip;
        public string ParameterAreaButtonToolTip
        {
            get { return parameterAreaButtonToolTip; }
            set { parameterAreaButtonToolTip = value; }
        }

        /// <summary>
        /// PasswordPrompt and UserNamePrompt are separate fields as well; setting one does not
        /// touch the other.
        /// </summary>
        string passwordPrompt;
        public string PasswordPrompt
        {
            get { return passwordPrompt; }
            set { passwordPrompt = value; }
        }

        string previousPageButtonToolTip;
        public string PreviousPageButtonToolTip
        {
            get { return previousPageButtonToolTip; }
            set { previousPageButtonToolTip = value; }
        }

        string printButtonToolTip;
        public string PrintButtonToolTip
        {
            get { return printButtonToolTip; }
            set { printButtonToolTip = value; }
        }

        string printLayoutButtonToolTip;
        public string PrintLayoutButtonToolTip
        {
            get { return printLayoutButtonToolTip; }
            set { printLayoutButtonToolTip = value; }
        }

        string printLayoutMenuItemText;
        public string PrintLayoutMenuItemText
        {
            get { return printLayoutMenuItemText; }
            set { printLayoutMenuItemText = value; }
        }

        string printMenuItemText;
        public string PrintMenuItemText
        {
            get { return printMenuItemText; }
            set { printMenuItemText = value; }
        }

        string progressText;
        public string ProgressText
        {
            get { return progressText; }
            set { progressText = value; }
        }

        string refreshButtonToolTip;
        public string RefreshButtonToolTip
        {
            get { return refreshButtonToolTip; }
            set { refreshButtonToolTip = value; }
        }

        string refreshMenuItemText;
        public string RefreshMenuItemText
        {
            get { return refreshMenuItemText; }
            set { refreshMenuItemText = value; }
        }

        string searchTextBoxToolTip;
        public string SearchTextBoxToolTip
        {
            get { return searchTextBoxToolTip; }
            set { searchTextBoxToolTip = value; }
        }

        /// <summary>
        /// SelectAll and SelectAValue differ only in their last letters, so check which one is
        /// meant before editing either; each has its own field.
        /// </summary>
        string selectAll;
        public string SelectAll
        {
            get { return selectAll; }
            set { selectAll = value; }
        }

        string selectAValue;
        public string SelectAValue
        {
            get { return selectAValue; }
            set { selectAValue = value; }
        }

        string stopButtonToolTip;
        public string StopButtonToolTip
        {
            get { return stopButtonToolTip; }
            set { stopButtonToolTip = value; }
        }

        string stopMenuItemText;
        public string StopMenuItemText
        {
            get { return stopMenuItemText; }
            set { stopMenuItemText = value; }
        }

        string textNotFound;
        public string TextNotFound
        {
            get { return textNotFound; }
            set { textNotFound = value; }
        }

        string totalPagesToolTip;
        public string TotalPagesToolTip
        {
            get { return totalPagesToolTip; }
            set { totalPagesToolTip = value; }
        }

        string trueValueText;
        public string TrueValueText
        {
            get { return trueValueText; }
            set { trueValueText = value; }
        }

        string userNamePrompt;
        public string UserNamePrompt
        {
            get { return userNamePrompt; }
            set { userNamePrompt = value; }
        }

        string viewReportButtonText;
        public string ViewReportButtonText
        {
            get { return viewReportButtonText; }
            set { viewReportButtonText = value; }
        }

        string viewReportButtonToolTip;
        public string ViewReportButtonToolTip
        {
            get { return viewReportButtonToolTip; }
            set { viewReportButtonToolTip = value; }
        }

        string zoomControlToolTip;
        public string ZoomControlToolTip
        {
            get { return zoomControlToolTip; }
            set { zoomControlToolTip = value; }
        }

        string zoomMenuItemText;
        public string ZoomMenuItemText
        {
            get { return zoomMenuItemText; }
            set { zoomMenuItemText = value; }
        }

        string zoomToPageWidth;
        public string ZoomToPageWidth
        {
            get { return zoomToPageWidth; }
            set { zoomToPageWidth = value; }
        }

        /// <summary>
        /// ZoomToWholePage is the last of the 48 fields and matches the final assignment in
        /// InitializeMessages. Keeping both lists in the same order makes a missing field, property
        /// or assignment easy to spot.
        /// </summary>
        string zoomToWholePage;
        public string ZoomToWholePage
        {
            get { return zoomToWholePage; }
            set { zoomToWholePage = value; }
        }

        #endregion
    }
}
