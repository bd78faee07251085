/*
 * Persists a display set as a database row, with each property bound to a named column and each
 * setter going through SetField inherited from NotifyBase. UIEx and Ex are stored whole as
 * PostgreSQL jsonb documents, and UIDisplaySet is the object graph kept in UIEx. The Table and
 * DisplayTerm lists are relationships that are not columns of this row. Version is the EF Core
 * concurrency token, so an update whose Version no longer matches the stored row fails instead of
 * overwriting it.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Entity;

namespace Prisarix.Core.BaseTerm;

public class DisplaySet : NotifyBase
{
    private int _id;
    private int _order;
    private InfoTypes _infoType;
    private string _title;
    private string _description;
    private bool _isEnabled;
    private CombLayoutTypes _combLayoutType;
    private UIDisplaySet _uiEx;
    private DisplaySetExtra _ex;

    [Column("id")]
    public int Id
    {
        get { return _id; }
        set { SetField(ref _id, value); }
    }
    
    [Column("order")]
    public int Order { get => _order; set { SetField(ref _order, value); } }
    
    [Column("info_type")]
    public InfoTypes InfoType { get => _infoType; set { SetField(ref _infoType, value); } }
    

    [Column("title")]
    public string Title { get => _title; set { SetField(ref _title, value); } }
    
    [Column("description")]
    public string Description { get => _description; set { SetField(ref _description, value); } }
    
    [Column("is_enabled")]
    public bool IsEnabled { get => _isEnabled; set { SetField(ref _isEnabled, value); } }
    
    [Column("comb_layout_type")]
    public CombLayoutTypes CombLayoutType { get => _combLayoutType; set { SetField(ref _combLayoutType, value); } }

    /// <summary>
    /// The whole UIDisplaySet graph, with its five property objects, is serialized into this single
    /// jsonb column instead of being spread over separate columns.
    /// </summary>
    [Column("ui_ex", TypeName = "jsonb")]
    public UIDisplaySet UIEx { get => _uiEx; set { SetField(ref _uiEx, value); } }
    
    [Column("ex", TypeName = "jsonb")]
    public DisplaySetExtra Ex { get => _ex; set { SetField(ref _ex, value); } } // マスタスキーマ更新に必要
    
    /// <summary>
    /// NotMapped keeps this string out of the table, so it is neither saved nor loaded and is only
    /// set by code at runtime.
    /// </summary>
    [NotMapped]
    public string JsonForCheck { get; set; }
    
    /// <summary>
    /// These three lists hold the same entity type in separate roles and start as null until loaded
    /// or assigned.
    /// </summary>
    public virtual List<Table> TablesForGrid { get; set; }
    
    public virtual List<Table> TablesForHistory { get; set; }
        
    public virtual List<Table> TablesForComb { get; set; }

    /// <summary>
    /// Unlike the Table lists, this starts as an empty list, so a new instance can be added to at
    /// once.
    /// </summary>
    public virtual List<DisplayTerm> DisplayTerms { get; set; } = [];
    
    // https://ef.readthedocs.io/en/latest/saving/concurrency.html
    [System.ComponentModel.DataAnnotations.Timestamp]
    public uint Version {get; set;}  // xmin システム列とマッピングするデータベース・プロバイダのコードを強制します。
}

/// <summary>
/// The property types differ from the names: DetailGridProperty holds a CombinationGridProperty and
/// DisplayProperty holds a DetailProperty.
/// </summary>
public class UIDisplaySet : NotifyBase
{
    private WindowProperty _windowProperty;
    private CombinationGridProperty _detailGridProperty;
    private DetailProperty _displayProperty;
    private FlexGridProperty _gridProperty;
    private ScriptProperty _scriptProperty;

    public WindowProperty WindowProperty
    {
        get { return _windowProperty; }
        set { SetField(ref _windowProperty, value); }
    }

    public CombinationGridProperty DetailGridProperty
    {
        get { return _detailGridProperty; }
        set { SetField(ref _detailGridProperty, value); }
    }

    public DetailProperty DisplayProperty
    {
        get { return _displayProperty; }
        set { SetField(ref _displayProperty, value); }
    }

    public FlexGridProperty GridProperty
    {
        get { return _gridProperty; }
        set { SetField(ref _gridProperty, value); }
    }

    public ScriptProperty ScriptProperty
    {
        get { return _scriptProperty; }
        set { SetField(ref _scriptProperty, value); }
    }
}
