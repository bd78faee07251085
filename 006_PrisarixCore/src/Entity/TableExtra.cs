/*
 * Defines TableExtra, the per-table settings object held in Table.Ex, and the setting classes
 * nested inside it. Each section field starts as a new instance, so a new TableExtra never has
 * null sections, and with System.Text.Json a section missing from the stored JSON keeps that
 * default. References to other tables and terms are stored only as integer ids. The matching
 * object properties are marked JsonIgnore and resolve the id when read, through Globals.TableDict
 * for tables and TermMain.Instance.TermListFixed for terms.
 */
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Setting;
using System.Collections.ObjectModel;

namespace Prisarix.Core.Entity;

//jsonbで登録するので、propertyの名前は変更しづらいことに注意

public class TableExtra : NotifyBase
{
    private GeneralTableSetting _generalTableSetting = new();
    public GeneralTableSetting GeneralTableSetting
    {
        get => _generalTableSetting;
        set => SetField(ref _generalTableSetting, value);
    }

    /// <summary>
    /// OneRelationTableList keeps a table id with an InfoType and a OneZeroType for each entry,
    /// while OneToOneRelationTableList holds only InfoTypes values and no table id.
    /// </summary>
    public List<OneRelationTable> OneRelationTableList { get; set; } = new();
    public List<InfoTypes> OneToOneRelationTableList { get; set; } = new();

    /// <summary>
    /// The three lists share RelationTableWithDisplay, so each entry carries its own order and its
    /// own switches. All of them start empty rather than null.
    /// </summary>
    public List<RelationTableWithDisplay> ManyRelationTableList { get; set; } = new();
    public List<RelationTableWithDisplay> ManyManyRelationTableList { get; set; } = new();
    public List<RelationTableWithDisplay> PManyManyRelationTableList { get; set; } = new();

    /// <summary>
    /// Each section below follows one pattern: a backing field initialized with a new instance, and
    /// a setter through SetField. Replacing a whole section therefore also goes through SetField.
    /// </summary>
    private OrderPropertySet _orderPropertySet = new OrderPropertySet();
    public OrderPropertySet OrderPropertySet
    {
        get => _orderPropertySet;
        set => SetField(ref _orderPropertySet, value);
    }

    private FilterSetting _filterSetting = new FilterSetting();
    public FilterSetting FilterSetting
    {
        get => _filterSetting;
        set => SetField(ref _filterSetting, value);
    }

    private NotationSetting _notationSetting = new NotationSetting();
    public NotationSetting NotationSetting
    {
        get => _notationSetting;
        set => SetField(ref _notationSetting, value);
    }

    private UserFolderSetting _userFolderSetting = new UserFolderSetting();
    public UserFolderSetting UserFolderSetting
    {
        get => _userFolderSetting;
        set => SetField(ref _userFolderSetting, value);
    }

    private MoveDuplicateSetting _moveDuplicateSetting = new MoveDuplicateSetting();
    public MoveDuplicateSetting MoveDuplicateSetting
    {
        get => _moveDuplicateSetting;
        set => SetField(ref _moveDuplicateSetting, value);
    }

    private ExportSetting _exportSetting = new ExportSetting();
    public ExportSetting ExportSetting
    {
        get => _exportSetting;
        set => SetField(ref _exportSetting, value);
    }

    private TextCopySetting _textCopySetting = new TextCopySetting();
    public TextCopySetting TextCopySetting
    {
        get => _textCopySetting;
        set => SetField(ref _textCopySetting, value);
    }

    private AutoNumberSetting _autoNumberSetting = new AutoNumberSetting();
    public AutoNumberSetting AutoNumberSetting
    {
        get => _autoNumberSetting;
        set => SetField(ref _autoNumberSetting, value);
    }

    private AutoInputSetting _autoInputSetting = new AutoInputSetting();
    public AutoInputSetting AutoInputSetting
    {
        get => _autoInputSetting;
        set => SetField(ref _autoInputSetting, value);
    }

    private InputSetting _inputSetting = new InputSetting();
    public InputSetting InputSetting
    {
        get => _inputSetting;
        set => SetField(ref _inputSetting, value);
    }

    private OverlappingSetting _overlappingSetting = new OverlappingSetting();
    public OverlappingSetting OverlappingSetting
    {
        get => _overlappingSetting;
        set => SetField(ref _overlappingSetting, value);
    }

    private CTISetting _ctiSetting = new CTISetting();
    public CTISetting CTISetting
    {
        get => _ctiSetting;
        set => SetField(ref _ctiSetting, value);
    }
}

/// <summary>
/// Only InfoType, OneZeroType and TableId reach the JSON; Table is derived from TableId.
/// </summary>
public class OneRelationTable
{
    public InfoTypes InfoType { get; set; }
    public OneZeroTypes OneZeroType { get; set; }
    public int TableId { get; set; }
    /// <summary>
    /// Reads Globals.TableDict on every access with no existence check, unlike Table's
    /// Get*DisplaySet lookups, which return null for a missing id. Nothing is cached, so the result
    /// follows any replacement of the dictionary entry.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public Table Table => Globals.TableDict[TableId];
}

/// <summary>
/// Unlike the relation classes, InfoGridTable holds its Table object directly instead of an id, and
/// since it does not derive NotifyBase, its setters do not go through SetField.
/// </summary>
public class InfoGridTable
{
    public int DisplaySetID { get; set; }
    public Table Table { get; set; }
}

/// <summary>
/// Defaults: the three IsEnabled switches start true, MaxNumber starts at -1, DuplicateLevel and
/// OneNoteLevel start at 1, and IsQueryInclude starts false. These initializers also apply to
/// stored entries whose JSON omits a property.
/// </summary>
public class RelationTableWithDisplay : NotifyBase
{
    private int _order;
    public int Order
    {
        get => _order;
        set => SetField(ref _order, value);
    }

    public InfoTypes InfoType { get; set; }
    public int TableId { get; set; }
    /// <summary>
    /// Same lookup as OneRelationTable.Table: the JSON keeps only TableId, and the object is
    /// fetched from Globals.TableDict on every read.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public Table Table => Globals.TableDict[TableId];
    private bool _isEnabledAddRemove = true;
    public bool IsEnabledAddRemove
    {
        get => _isEnabledAddRemove;
        set => SetField(ref _isEnabledAddRemove, value);
    }

    private bool _isEnabledShowList = true;
    public bool IsEnabledShowList
    {
        get => _isEnabledShowList;
        set => SetField(ref _isEnabledShowList, value);
    }

    private bool _isEnabledHistory = true;
    public bool IsEnabledHistory
    {
        get => _isEnabledHistory;
        set => SetField(ref _isEnabledHistory, value);
    }

    private int _maxNumber = -1;
    public int MaxNumber
    {
        get => _maxNumber;
        set => SetField(ref _maxNumber, value);
    }

    private int _duplicateLevel = 1;
    public int DuplicateLevel
    {
        get => _duplicateLevel;
        set => SetField(ref _duplicateLevel, value);
    }

    private int _oneNoteLevel = 1;
    public int OneNoteLevel
    {
        get => _oneNoteLevel;
        set => SetField(ref _oneNoteLevel, value);
    }
    private bool _isQueryInclude;
    public bool IsQueryInclude
    {
        get => _isQueryInclude;
        set => SetField(ref _isQueryInclude, value);
    }
}

/// <summary>
/// Having no properties, this section serializes as an empty JSON object.
/// </summary>
public class GeneralTableSetting : NotifyBase
{
}

public class FilterSetting : NotifyBase
{
    private string? _filterExpression;
    public string? FilterExpression
    {
        get => _filterExpression;
        set => SetField(ref _filterExpression, value);
    }
}

public class NotationSetting : NotifyBase
{
    private string? _notationExpression;
    public string? NotationExpression
    {
        get => _notationExpression;
        set => SetField(ref _notationExpression, value);
    }

    /// <summary>
    /// The compiled forms are not tied to the text: TableMain.ReloadTables compiles them from
    /// NotationExpression and NotationExpression2 on each load of the tables.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public CompiledExpression? CompiledNotationExpression { get; set; } = null;

    private string? _notationExpression2;
    public string? NotationExpression2
    {
        get => _notationExpression2;
        set => SetField(ref _notationExpression2, value);
    }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public CompiledExpression? CompiledNotationExpression2 { get; set; } = null;
}

public class UserFolderSetting : NotifyBase
{
    private bool _isEnabledUserFolder;
    public bool IsEnabledUserFolder
    {
        get => _isEnabledUserFolder;
        set => SetField(ref _isEnabledUserFolder, value);
    }

    private bool _isEnabledShortcutOpen;
    public bool IsEnabledShortcutOpen
    {
        get => _isEnabledShortcutOpen;
        set => SetField(ref _isEnabledShortcutOpen, value);
    }

    private bool _isEnabledFileCount;
    public bool IsEnabledFileCount
    {
        get => _isEnabledFileCount;
        set => SetField(ref _isEnabledFileCount, value);
    }

    private string? _excludeFolderNames;
    public string? ExcludeFolderNames
    {
        get => _excludeFolderNames;
        // The list is rebuilt before SetField stores the text, so it is already current by the
        // time SetField runs. The split uses Environment.NewLine with StringSplitOptions.None. On
        // Windows, "bin\r\nobj" gives ["bin", "obj"], "bin\r\n\r\nobj" gives ["bin", "", "obj"],
        // and a trailing newline adds a final empty entry.
        set
        {
            if (value != null)
            {
                ExcludeFolderNamesList = value.Split(new string[] { Environment.NewLine }, StringSplitOptions.None).ToList();
            }
            else
            {
                // A null value empties the existing list in place, while a non-null value replaces
                // it with a new list. Code holding the old list reference therefore sees the
                // change only in the null case.
                ExcludeFolderNamesList.Clear();
            }
            SetField(ref _excludeFolderNames, value);
        }
    }
    /// <summary>
    /// Kept out of the JSON. It is rebuilt from ExcludeFolderNames whenever that property is
    /// assigned, including when deserialization sets it through the setter above.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public List<string> ExcludeFolderNamesList { get; set; } = new();

    private string? _userFolderPath;
    public string? UserFolderPath
    {
        get => _userFolderPath;
        set => SetField(ref _userFolderPath, value);
    }

    private string? _userFolderPathExpression;
    public string? UserFolderPathExpression
    {
        get => _userFolderPathExpression;
        set => SetField(ref _userFolderPathExpression, value);
    }
}

public class TextCopySetting : NotifyBase
{
    private bool _isEnabledTextCopy;
    public bool IsEnabledTextCopy
    {
        get => _isEnabledTextCopy;
        set => SetField(ref _isEnabledTextCopy, value);
    }

    private string? _textCopyExpression;
    public string? TextCopyExpression
    {
        get => _textCopyExpression;
        set => SetField(ref _textCopyExpression, value);
    }
}

public class MoveDuplicateSetting : NotifyBase
{
    private bool _isEnabledMove = true;
    public bool IsEnabledMove
    {
        get => _isEnabledMove;
        set => SetField(ref _isEnabledMove, value);
    }

    private bool _isEnabledDuplicate = true;
    public bool IsEnabledDuplicate
    {
        get => _isEnabledDuplicate;
        set => SetField(ref _isEnabledDuplicate, value);
    }

    private bool _isEnabledDuplicateAfter1Level = true;
    public bool IsEnabledDuplicateAfter1Level
    {
        get => _isEnabledDuplicateAfter1Level;
        set => SetField(ref _isEnabledDuplicateAfter1Level, value);
    }

    private bool _isEnabledDisplayParentInfo = true;
    public bool IsEnabledDisplayParentInfo
    {
        get => _isEnabledDisplayParentInfo;
        set => SetField(ref _isEnabledDisplayParentInfo, value);
    }

    private bool _isEnabledCloseOriginalInfo;
    public bool IsEnabledCloseOriginalInfo
    {
        get => _isEnabledCloseOriginalInfo;
        set => SetField(ref _isEnabledCloseOriginalInfo, value);
    }
}
public class ExportSetting : NotifyBase
{
    private bool _isEnabledExportOneNote = true;
    public bool IsEnabledExportOneNote
    {
        get => _isEnabledExportOneNote;
        set => SetField(ref _isEnabledExportOneNote, value);
    }

    private bool _isEnabledExportOneNoteOnInfoGrid = true;
    public bool IsEnabledExportOneNoteOnInfoGrid
    {
        get => _isEnabledExportOneNoteOnInfoGrid;
        set => SetField(ref _isEnabledExportOneNoteOnInfoGrid, value);
    }

    private bool _isEnabledExportOneNoteAfter1Level = true;
    public bool IsEnabledExportOneNoteAfter1Level
    {
        get => _isEnabledExportOneNoteAfter1Level;
        set => SetField(ref _isEnabledExportOneNoteAfter1Level, value);
    }
}

public class AutoNumberSetting : NotifyBase
{
    private AutoNumberUsageTypes _autoNumberUsageType;
    public AutoNumberUsageTypes AutoNumberUsageType
    {
        get => _autoNumberUsageType;
        set => SetField(ref _autoNumberUsageType, value);
    }

    private string? _autoNumberPrefix;
    public string? AutoNumberPrefix
    {
        get => _autoNumberPrefix;
        set => SetField(ref _autoNumberPrefix, value);
    }

    private string? _autoNumberSuffix;
    public string? AutoNumberSuffix
    {
        get => _autoNumberSuffix;
        set => SetField(ref _autoNumberSuffix, value);
    }

    private int _autoNumberDigit;
    public int AutoNumberDigit
    {
        get => _autoNumberDigit;
        set => SetField(ref _autoNumberDigit, value);
    }

    /// <summary>
    /// Only TermId is serialized; the Term object is resolved from it.
    /// </summary>
    private Term? _term;
    [System.Text.Json.Serialization.JsonIgnore]
    public Term? Term
    {
        // Resolves lazily: a null _term triggers SetTerm on read. A lookup skipped while
        // Globals.IsCreatingDatabase was true is therefore retried on the first read after the
        // flag turns false.
        get
        {
            if (_term == null)
            {
                SetTerm();
            }
            return _term;
        }
        // Assigning Term directly leaves TermId unchanged, so the serialized id still reflects the
        // last TermId assignment.
        set => SetField(ref _term, value);
    }

    private int _termId;
    public int TermId
    {
        get => _termId;
        set
        {
            // SetTerm runs after the id is stored because it reads TermId.
            SetField(ref _termId, value);
            SetTerm();
        }
    }

    /// <summary>
    /// TermId is a one-based index into TermListFixed, so TermId 3 reads element 2. Zero clears
    /// Term. While Globals.IsCreatingDatabase is set, a nonzero id leaves Term as it was, which is
    /// null for a new object.
    /// </summary>
    private void SetTerm()
    {
        if (TermId == 0 || Globals.IsCreatingDatabase)
        {
            if (TermId == 0) Term = null;
            return;
        }
        Term = TermMain.Instance.TermListFixed[TermId - 1];
    }
}

public class AutoInputSetting : NotifyBase
{
    private bool _isAutoOrderManyOnCombination;
    public bool IsAutoOrderManyOnCombination
    {
        get => _isAutoOrderManyOnCombination;
        set => SetField(ref _isAutoOrderManyOnCombination, value);
    }

    private bool _isAutoOrderOnMainView;
    public bool IsAutoOrderOnMainView
    {
        get => _isAutoOrderOnMainView;
        set => SetField(ref _isAutoOrderOnMainView, value);
    }
}

public class InputSetting : NotifyBase
{
    private bool _isConfirmAddingOnMainView;
    public bool IsConfirmAddingOnMain
    {
        get => _isConfirmAddingOnMainView;
        set => SetField(ref _isConfirmAddingOnMainView, value);
    }

    private bool _isConfirmAddingChildOnCombView;
    public bool IsConfirmAddingChildOnCombView
    {
        get => _isConfirmAddingChildOnCombView;
        set => SetField(ref _isConfirmAddingChildOnCombView, value);
    }

    private bool _isShowCombViewOnAdding;
    public bool IsShowCombViewOnAdding
    {
        get => _isShowCombViewOnAdding;
        set => SetField(ref _isShowCombViewOnAdding, value);
    }

    private bool _isShowCombViewOnAddingChild;
    public bool IsShowCombViewOnAddingChild
    {
        get => _isShowCombViewOnAddingChild;
        set => SetField(ref _isShowCombViewOnAddingChild, value);
    }
}
/// <summary>
/// TermSetList groups terms into ordered sets. Each TermSet has a TermList of TermWithId entries,
/// and ObservableCollection lets bound views see additions and removals.
/// </summary>
public class OverlappingSetting : NotifyBase
{
    private bool _isEnabledOverlappingSave;
    public bool IsEnabledOverlappingOnSave
    {
        get => _isEnabledOverlappingSave;
        set => SetField(ref _isEnabledOverlappingSave, value);
    }

    public ObservableCollection<TermSet> TermSetList { get; set; } = new();
}

public class TermSet : NotifyBase
{
    private int _order;
    public int Order
    {
        get => _order;
        set => SetField(ref _order, value);
    }

    public ObservableCollection<TermWithId> TermList { get; set; } = new();
}

/// <summary>
/// Repeats AutoNumberSetting's id-to-term pattern: only TermId is serialized, and Term is resolved
/// on each TermId assignment, or on read while it is still null.
/// </summary>
public class TermWithId : NotifyBase
{
    private int _termId;
    public int TermId
    {
        get => _termId;
        set
        {
            SetField(ref _termId, value);
            SetTerm();
        }
    }
    private Term? _term;
    [System.Text.Json.Serialization.JsonIgnore]
    public Term? Term
    {
        get
        {
            if (_term == null)
            {
                SetTerm();
            }
            return _term;
        }
        set => SetField(ref _term, value);
    }

    /// <summary>
    /// Same rules as AutoNumberSetting.SetTerm: a one-based index into TermListFixed, zero clears
    /// Term, and no lookup happens while Globals.IsCreatingDatabase is true.
    /// </summary>
    private void SetTerm()
    {
        if (TermId == 0 || Globals.IsCreatingDatabase)
        {
            if (TermId == 0) Term = null;
            return;
        }
        Term = TermMain.Instance.TermListFixed[TermId - 1];
    }
}
