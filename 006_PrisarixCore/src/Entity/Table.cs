/*
 * Maps one row of table definitions through EF Core column attributes: scalar columns, three
 * display-set ids with navigation properties, a condition root id, and a settings object stored in
 * a jsonb column. NotMapped members hold runtime-only values: a record count, totals, and
 * display-set lookups resolved from TermMain.Instance.DisplaySetDict instead of the navigation
 * properties.
 */
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Setting;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity;

public class Table : NotifyBase
{
    public Table()
    {
    }

    /// <summary>
    /// Id, InfoType, GridDisplaySetId and CombTableId are plain auto-properties, so unlike the
    /// other columns their setters bypass SetField.
    /// </summary>
    [Column("id")]
    public int Id { get; set; }

    private int _order;
    [Column("order")]
    public int Order
    {
        get => _order;
        set => SetField(ref _order, value);
    }

    [Column("type")]
    public InfoTypes InfoType { get; set; }

    private string? _title;
    [Column("title")]
    public string? Title
    {
        get => _title;
        set => SetField(ref _title, value);
    }

    private string? _description;
    [Column("description")]
    public string? Description
    {
        get => _description;
        set => SetField(ref _description, value);
    }

    [Column("grid_display_set_id")]
    public int GridDisplaySetId { get; set; }
    public virtual DisplaySet? GridDisplaySet { get; set; } = null!;

    /// <summary>
    /// Looks the id up in DisplaySetDict on every read and returns null when the id is absent, so
    /// it does not depend on EF having loaded GridDisplaySet. The history and comb variants below
    /// work the same way.
    /// </summary>
    [NotMapped]
    public DisplaySet? GetGridDisplaySet => TermMain.Instance.DisplaySetDict.ContainsKey(GridDisplaySetId) ?
        TermMain.Instance.DisplaySetDict[GridDisplaySetId] : null;

    private int _historyDisplaySetId;
    [Column("history_display_set_id")]
    public int HistoryDisplaySetId
    {
        get => _historyDisplaySetId;
        set => SetField(ref _historyDisplaySetId, value);
    }
    public virtual DisplaySet? HistoryDisplaySet { get; set; } = null!;

    [NotMapped]
    public DisplaySet? GetHistoryDisplaySet => TermMain.Instance.DisplaySetDict.ContainsKey(HistoryDisplaySetId) ?
        TermMain.Instance.DisplaySetDict[HistoryDisplaySetId] : null;

    [Column("comb_table_id")]
    public int CombTableId { get; set; }
    private int _combDisplaySetId;
    [Column("comb_display_set_id")]
    public int CombDisplaySetId
    {
        get => _combDisplaySetId;
        set => SetField(ref _combDisplaySetId, value);
    }
    public virtual DisplaySet? CombDisplaySet { get; set; } = null!;

    [NotMapped]
    public DisplaySet? GetCombDisplaySet => TermMain.Instance.DisplaySetDict.ContainsKey(CombDisplaySetId) ?
        TermMain.Instance.DisplaySetDict[CombDisplaySetId] : null;

    private int _conditionRootId = 0;
    [Column("condition_root_id")]
    public int ConditionRootId {
        get => _conditionRootId;
        set => SetField(ref _conditionRootId, value);
    }

    private int _recordCount;
    [NotMapped]
    public int RecordCount
    {
        get => _recordCount;
        set => SetField(ref _recordCount, value);
    }

    [NotMapped]
    public virtual List<Total>? Totals { get; set; }
    public virtual AutoNumber AutoNumber { get; set; } = null!;

    private TableExtra _ex;
    /// <summary>
    /// With TypeName jsonb, the whole TableExtra object goes into one PostgreSQL jsonb column, and
    /// its property names become the JSON keys.
    /// </summary>
    [Column("ex", TypeName = "jsonb")]
    public TableExtra Ex
    {
        get => _ex;
        set => SetField(ref _ex, value);
    }

    /// <summary>
    /// As a [Timestamp] concurrency token, EF Core adds Version to the WHERE clause of updates and
    /// deletes. Saving a row that changed since it was loaded therefore raises a concurrency
    /// exception instead of overwriting the row.
    /// </summary>
    [Timestamp]
    public uint Version { get; set; }
}
