// Stand-in for the Word interop assembly's interfaces and the enums their callers pass: the
// members that 027 ExportWord calls, nothing more. Word itself runs as a COM server that can't be
// had here; the program obtains it from its class id at run time.
namespace Microsoft.Office.Interop.Word
{
    public enum WdFindWrap
    {
        wdFindStop = 0,
        wdFindContinue = 1,
        wdFindAsk = 2,
    }

    public enum WdCollapseDirection
    {
        wdCollapseEnd = 0,
        wdCollapseStart = 1,
    }

    public enum WdUnits
    {
        wdCharacter = 1,
    }

    public interface Application
    {
        bool Visible { get; set; }
        bool ScreenUpdating { get; set; }
        Documents Documents { get; }
        Selection Selection { get; }
        void Activate();
    }

    public interface Documents
    {
        Document Open(ref object FileName);
        Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform);
    }

    public interface Document
    {
        MailMerge MailMerge { get; }
        void Activate();
        void Save();
        void Close();
    }

    public interface MailMerge
    {
        int ViewMailMergeFieldCodes { get; set; }
        /// <summary>
        /// The interop assembly's OpenDataSource takes many more optional arguments after ReadOnly;
        /// this stub accepts only these four.
        /// </summary>
        void OpenDataSource(string Name, object Format = null, object ConfirmConversions = null, object ReadOnly = null);
    }

    public interface Selection
    {
        Find Find { get; }
        string Text { get; set; }
        void Collapse(WdCollapseDirection Direction);
        int Delete(WdUnits Unit, int Count);
    }

    public interface Find
    {
        string Text { get; set; }
        Replacement Replacement { get; }
        bool Forward { get; set; }
        WdFindWrap Wrap { get; set; }
        bool Format { get; set; }
        bool MatchCase { get; set; }
        bool MatchWholeWord { get; set; }
        bool MatchByte { get; set; }
        bool MatchAllWordForms { get; set; }
        bool MatchSoundsLike { get; set; }
        bool MatchFuzzy { get; set; }
        bool MatchWildcards { get; set; }
        bool Found { get; }
        void ClearFormatting();
        /// <summary>
        /// Execute takes no arguments here, while the interop assembly's Execute takes its search
        /// options as optional arguments.
        /// </summary>
        bool Execute();
    }

    public interface Replacement
    {
        string Text { get; set; }
    }
}
