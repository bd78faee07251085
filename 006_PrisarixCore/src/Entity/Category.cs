using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.Interface;

namespace Prisarix.Core.Entity;

/// <summary>
/// This is a category row whose scalar columns go through NotifyBase's SetField, so bound WPF views
/// follow edits. Id, Version and every navigation collection are plain auto-properties and raise
/// nothing when they change. The many InfoXn collections are inverse navigations, and each one
/// pairs with its own foreign key on the Info side. Renaming or removing one changes the model EF
/// Core builds.
/// </summary>
public class Category : NotifyBase, ISystemProperty
{
    /// <summary>
    /// EF Core takes a property named Id as the primary key by convention. For a generated int key,
    /// the value 0 marks an entity that has not been inserted yet, so code should not assign 0 to a
    /// saved row or assign a value to a new one.
    /// </summary>
    [Column("id")]
    public int Id { get; set; }
    
    private int _order;
    /// <summary>
    /// "order" is an SQL keyword. EF Core quotes the column name in the SQL it generates, but
    /// hand-written SQL against this table has to quote it too. This value only orders categories;
    /// CategorySetsList sorts by the sets' own Order, not by this one.
    /// </summary>
    [Column("order")]
    public int Order
    {
        get { return _order; }
        set
        {
            // Writes go through SetField instead of touching the field directly, so NotifyBase's
            // notification path runs. Assigning _order directly would bypass it. The other scalar
            // setters below follow the same rule.
            SetField(ref _order, value);
        }
    }
    
    private string? _title;
    /// <summary>
    /// The type is string?, so EF Core treats the column as optional, and null is accepted and
    /// stored as NULL. Nothing here trims or checks for empty text.
    /// </summary>
    [Column("title")]
    public string? Title
    {
        get { return _title; }
        set
        {
            SetField(ref _title, value);
        }
    }
    
    private string? _furigana;
    /// <summary>
    /// This is a nullable free-text reading stored as-is. An empty string and null are kept apart
    /// and saved as different values.
    /// </summary>
    [Column("furigana")]
    public string? Furigana
    {
        get { return _furigana; }
        set
        {
            SetField(ref _furigana, value);
        }
    }
    
    private string? _description;
    /// <summary>
    /// This is an optional column; null is stored as NULL, and length is not checked here.
    /// </summary>
    [Column("description")]
    public string? Description
    {
        get { return _description; }
        set
        {
            SetField(ref _description, value);
        }
    }
    
    /// <summary>
    /// Any string, including null or text that names no colour, is stored unchanged. Nothing in
    /// this class parses or validates it.
    /// </summary>
    private string? _color;
    /// <summary>
    /// 色名など文字列を想定
    /// </summary>
    [Column("color")]
    public string? Color
    {
        get { return _color; }
        set
        {
            SetField(ref _color, value);
        }
    }
    
    /// <summary>
    /// Under Npgsql's default DateTime mapping (timestamp with time zone), only DateTimeKind.Utc
    /// values can be written. Local or Unspecified values make SaveChanges throw. Nothing in this
    /// class fills this value; it keeps whatever the caller assigns.
    /// </summary>
    private DateTime _updatedAt;
    /// <summary>
    /// This is the audit time of the last change. Because the property goes through SetField, bound
    /// views update when the save code assigns it.
    /// </summary>
    [Column("updated_at")]
    public DateTime UpdatedAt
    {
        get { return _updatedAt; }
        set
        {
            SetField(ref _updatedAt, value);
        }
    }
    
    /// <summary>
    /// This is a non-nullable int, so EF Core makes the column required. A row saved without
    /// assigning it stores 0 rather than NULL.
    /// </summary>
    private int _updatedBy;
    [Column("updated_by")]
    public int UpdatedBy
    {
        get { return _updatedBy; }
        set
        {
            SetField(ref _updatedBy, value);
        }
    }
    
    /// <summary>
    /// The same DateTime rule as UpdatedAt applies here. This class never sets the creation time
    /// itself, so a new row keeps DateTime.MinValue unless the caller assigns a value before
    /// saving.
    /// </summary>
    private DateTime _createdAt;
    /// <summary>
    /// The creation time is meant to be written once, but nothing here stops later assignments from
    /// overwriting it.
    /// </summary>
    [Column("created_at")]
    public DateTime CreatedAt
    {
        get { return _createdAt; }
        set
        {
            SetField(ref _createdAt, value);
        }
    }
    
    /// <summary>
    /// Only the created_by setter writes this field. Like the other backing fields, it is left
    /// alone by the class otherwise.
    /// </summary>
    private int _createdBy;

    /// <summary>
    /// This is a required column like UpdatedBy; if it is never assigned, 0 is written on insert.
    /// </summary>
    [Column("created_by")]
    public int CreatedBy
    {
        get { return _createdBy; }
        set
        {
            SetField(ref _createdBy, value);
        }
    }
    

    #region DB型
    /// <summary>
    /// Npgsql maps a [Timestamp] uint property to PostgreSQL's xmin system column and uses it as
    /// the concurrency token. That is why this property has no [Column] attribute and must stay
    /// uint. EF Core adds the loaded value to the WHERE clause of each UPDATE and DELETE. If
    /// another writer changed the row since it was read, the statement matches zero rows and
    /// SaveChanges throws DbUpdateConcurrencyException. The database sets the value, so code should
    /// not assign it.
    /// </summary>
    [Timestamp]
    public uint Version { get; set; } // DB型
    #endregion DB型

    #region 参照系

    // Category ⇔  InfoA1
    public virtual ICollection<InfoA>? InfoA1s { get; set; } // 逆参照

    // Category ⇔  InfoA2
    public virtual ICollection<InfoA>? InfoA2s { get; set; } // 逆参照

    // Category ⇔  InfoA3
    public virtual ICollection<InfoA>? InfoA3s { get; set; } // 逆参照

    // Category ⇔  InfoA4
    public virtual ICollection<InfoA>? InfoA4s { get; set; } // 逆参照

    // Category ⇔  InfoA5
    public virtual ICollection<InfoA>? InfoA5s { get; set; } // 逆参照

    // Category ⇔  InfoA6
    public virtual ICollection<InfoA>? InfoA6s { get; set; } // 逆参照

    // Category ⇔  InfoA7
    public virtual ICollection<InfoA>? InfoA7s { get; set; } // 逆参照

    // Category ⇔  InfoA8
    public virtual ICollection<InfoA>? InfoA8s { get; set; } // 逆参照

    // Category ⇔  InfoA9
    public virtual ICollection<InfoA>? InfoA9s { get; set; } // 逆参照

    // Category ⇔  InfoA10
    public virtual ICollection<InfoA>? InfoA10s { get; set; } // 逆参照

    // Category ⇔  InfoA11
    public virtual ICollection<InfoA>? InfoA11s { get; set; } // 逆参照

    // Category ⇔  InfoA12
    public virtual ICollection<InfoA>? InfoA12s { get; set; } // 逆参照

    // Category ⇔  InfoA13
    public virtual ICollection<InfoA>? InfoA13s { get; set; } // 逆参照

    // Category ⇔  InfoA14
    public virtual ICollection<InfoA>? InfoA14s { get; set; } // 逆参照

    // Category ⇔  InfoA15
    public virtual ICollection<InfoA>? InfoA15s { get; set; } // 逆参照

    // Category ⇔  InfoA16
    public virtual ICollection<InfoA>? InfoA16s { get; set; } // 逆参照

    // Category ⇔  InfoA17
    public virtual ICollection<InfoA>? InfoA17s { get; set; } // 逆参照

    // Category ⇔  InfoA18
    public virtual ICollection<InfoA>? InfoA18s { get; set; } // 逆参照

    // Category ⇔  InfoA19
    public virtual ICollection<InfoA>? InfoA19s { get; set; } // 逆参照

    // Category ⇔  InfoA20
    public virtual ICollection<InfoA>? InfoA20s { get; set; } // 逆参照

    // Category ⇔  InfoB1
    public virtual ICollection<InfoB>? InfoB1s { get; set; } // 逆参照

    // Category ⇔  InfoB2
    public virtual ICollection<InfoB>? InfoB2s { get; set; } // 逆参照

    // Category ⇔  InfoB3
    public virtual ICollection<InfoB>? InfoB3s { get; set; } // 逆参照

    // Category ⇔  InfoB4
    public virtual ICollection<InfoB>? InfoB4s { get; set; } // 逆参照

    // Category ⇔  InfoB5
    public virtual ICollection<InfoB>? InfoB5s { get; set; } // 逆参照

    // Category ⇔  InfoB6
    public virtual ICollection<InfoB>? InfoB6s { get; set; } // 逆参照

    // Category ⇔  InfoB7
    public virtual ICollection<InfoB>? InfoB7s { get; set; } // 逆参照

    // Category ⇔  InfoB8
    public virtual ICollection<InfoB>? InfoB8s { get; set; } // 逆参照

    // Category ⇔  InfoB9
    public virtual ICollection<InfoB>? InfoB9s { get; set; } // 逆参照

    // Category ⇔  InfoB10
    public virtual ICollection<InfoB>? InfoB10s { get; set; } // 逆参照

    // Category ⇔  InfoB11
    public virtual ICollection<InfoB>? InfoB11s { get; set; } // 逆参照

    // Category ⇔  InfoB12
    public virtual ICollection<InfoB>? InfoB12s { get; set; } // 逆参照

    // Category ⇔  InfoB13
    public virtual ICollection<InfoB>? InfoB13s { get; set; } // 逆参照

    // Category ⇔  InfoB14
    public virtual ICollection<InfoB>? InfoB14s { get; set; } // 逆参照

    // Category ⇔  InfoB15
    public virtual ICollection<InfoB>? InfoB15s { get; set; } // 逆参照

    // Category ⇔  InfoB16
    public virtual ICollection<InfoB>? InfoB16s { get; set; } // 逆参照

    // Category ⇔  InfoB17
    public virtual ICollection<InfoB>? InfoB17s { get; set; } // 逆参照

    // Category ⇔  InfoB18
    public virtual ICollection<InfoB>? InfoB18s { get; set; } // 逆参照

    // Category ⇔  InfoB19
    public virtual ICollection<InfoB>? InfoB19s { get; set; } // 逆参照

    // Category ⇔  InfoB20
    public virtual ICollection<InfoB>? InfoB20s { get; set; } // 逆参照

    // Category ⇔  InfoC1
    public virtual ICollection<InfoC>? InfoC1s { get; set; } // 逆参照

    // Category ⇔  InfoC2
    public virtual ICollection<InfoC>? InfoC2s { get; set; } // 逆参照

    // Category ⇔  InfoC3
    public virtual ICollection<InfoC>? InfoC3s { get; set; } // 逆参照

    // Category ⇔  InfoC4
    public virtual ICollection<InfoC>? InfoC4s { get; set; } // 逆参照

    // Category ⇔  InfoC5
    public virtual ICollection<InfoC>? InfoC5s { get; set; } // 逆参照

    // Category ⇔  InfoC6
    public virtual ICollection<InfoC>? InfoC6s { get; set; } // 逆参照

    // Category ⇔  InfoC7
    public virtual ICollection<InfoC>? InfoC7s { get; set; } // 逆参照

    // Category ⇔  InfoC8
    public virtual ICollection<InfoC>? InfoC8s { get; set; } // 逆参照

    // Category ⇔  InfoC9
    public virtual ICollection<InfoC>? InfoC9s { get; set; } // 逆参照

    // Category ⇔  InfoC10
    public virtual ICollection<InfoC>? InfoC10s { get; set; } // 逆参照

    // Category ⇔  InfoC11
    public virtual ICollection<InfoC>? InfoC11s { get; set; } // 逆参照

    // Category ⇔  InfoC12
    public virtual ICollection<InfoC>? InfoC12s { get; set; } // 逆参照

    // Category ⇔  InfoC13
    public virtual ICollection<InfoC>? InfoC13s { get; set; } // 逆参照

    // Category ⇔  InfoC14
    public virtual ICollection<InfoC>? InfoC14s { get; set; } // 逆参照

    // Category ⇔  InfoC15
    public virtual ICollection<InfoC>? InfoC15s { get; set; } // 逆参照

    // Category ⇔  InfoC16
    public virtual ICollection<InfoC>? InfoC16s { get; set; } // 逆参照

    // Category ⇔  InfoC17
    public virtual ICollection<InfoC>? InfoC17s { get; set; } // 逆参照

    // Category ⇔  InfoC18
    public virtual ICollection<InfoC>? InfoC18s { get; set; } // 逆参照

    // Category ⇔  InfoC19
    public virtual ICollection<InfoC>? InfoC19s { get; set; } // 逆参照

    // Category ⇔  InfoC20
    public virtual ICollection<InfoC>? InfoC20s { get; set; } // 逆参照

    // Category ⇔  InfoD1
    public virtual ICollection<InfoD>? InfoD1s { get; set; } // 逆参照

    // Category ⇔  InfoD2
    public virtual ICollection<InfoD>? InfoD2s { get; set; } // 逆参照

    // Category ⇔  InfoD3
    public virtual ICollection<InfoD>? InfoD3s { get; set; } // 逆参照

    // Category ⇔  InfoD4
    public virtual ICollection<InfoD>? InfoD4s { get; set; } // 逆参照

    // Category ⇔  InfoD5
    public virtual ICollection<InfoD>? InfoD5s { get; set; } // 逆参照

    // Category ⇔  InfoD6
    public virtual ICollection<InfoD>? InfoD6s { get; set; } // 逆参照

    // Category ⇔  InfoD7
    public virtual ICollection<InfoD>? InfoD7s { get; set; } // 逆参照

    // Category ⇔  InfoD8
    public virtual ICollection<InfoD>? InfoD8s { get; set; } // 逆参照

    // Category ⇔  InfoD9
    public virtual ICollection<InfoD>? InfoD9s { get; set; } // 逆参照

    // Category ⇔  InfoD10
    public virtual ICollection<InfoD>? InfoD10s { get; set; } // 逆参照

    // Category ⇔  InfoD11
    public virtual ICollection<InfoD>? InfoD11s { get; set; } // 逆参照

    // Category ⇔  InfoD12
    public virtual ICollection<InfoD>? InfoD12s { get; set; } // 逆参照

    // Category ⇔  InfoD13
    public virtual ICollection<InfoD>? InfoD13s { get; set; } // 逆参照

    // Category ⇔  InfoD14
    public virtual ICollection<InfoD>? InfoD14s { get; set; } // 逆参照

    // Category ⇔  InfoD15
    public virtual ICollection<InfoD>? InfoD15s { get; set; } // 逆参照

    // Category ⇔  InfoD16
    public virtual ICollection<InfoD>? InfoD16s { get; set; } // 逆参照

    // Category ⇔  InfoD17
    public virtual ICollection<InfoD>? InfoD17s { get; set; } // 逆参照

    // Category ⇔  InfoD18
    public virtual ICollection<InfoD>? InfoD18s { get; set; } // 逆参照

    // Category ⇔  InfoD19
    public virtual ICollection<InfoD>? InfoD19s { get; set; } // 逆参照

    // Category ⇔  InfoD20
    public virtual ICollection<InfoD>? InfoD20s { get; set; } // 逆参照

    // Category ⇔  InfoE1
    public virtual ICollection<InfoE>? InfoE1s { get; set; } // 逆参照

    // Category ⇔  InfoE2
    public virtual ICollection<InfoE>? InfoE2s { get; set; } // 逆参照

    // Category ⇔  InfoE3
    public virtual ICollection<InfoE>? InfoE3s { get; set; } // 逆参照

    // Category ⇔  InfoE4
    public virtual ICollection<InfoE>? InfoE4s { get; set; } // 逆参照

    // Category ⇔  InfoE5
    public virtual ICollection<InfoE>? InfoE5s { get; set; } // 逆参照

    // Category ⇔  InfoE6
    public virtual ICollection<InfoE>? InfoE6s { get; set; } // 逆参照

    // Category ⇔  InfoE7
    public virtual ICollection<InfoE>? InfoE7s { get; set; } // 逆参照

    // Category ⇔  InfoE8
    public virtual ICollection<InfoE>? InfoE8s { get; set; } // 逆参照

    // Category ⇔  InfoE9
    public virtual ICollection<InfoE>? InfoE9s { get; set; } // 逆参照

    // Category ⇔  InfoE10
    public virtual ICollection<InfoE>? InfoE10s { get; set; } // 逆参照

    // Category ⇔  InfoE11
    public virtual ICollection<InfoE>? InfoE11s { get; set; } // 逆参照

    // Category ⇔  InfoE12
    public virtual ICollection<InfoE>? InfoE12s { get; set; } // 逆参照

    // Category ⇔  InfoE13
    public virtual ICollection<InfoE>? InfoE13s { get; set; } // 逆参照

    // Category ⇔  InfoE14
    public virtual ICollection<InfoE>? InfoE14s { get; set; } // 逆参照

    // Category ⇔  InfoE15
    public virtual ICollection<InfoE>? InfoE15s { get; set; } // 逆参照

    // Category ⇔  InfoE16
    public virtual ICollection<InfoE>? InfoE16s { get; set; } // 逆参照

    // Category ⇔  InfoE17
    public virtual ICollection<InfoE>? InfoE17s { get; set; } // 逆参照

    // Category ⇔  InfoE18
    public virtual ICollection<InfoE>? InfoE18s { get; set; } // 逆参照

    // Category ⇔  InfoE19
    public virtual ICollection<InfoE>? InfoE19s { get; set; } // 逆参照

    // Category ⇔  InfoE20
    public virtual ICollection<InfoE>? InfoE20s { get; set; } // 逆参照

    // Category ⇔  InfoF1
    public virtual ICollection<InfoF>? InfoF1s { get; set; } // 逆参照

    // Category ⇔  InfoF2
    public virtual ICollection<InfoF>? InfoF2s { get; set; } // 逆参照

    // Category ⇔  InfoF3
    public virtual ICollection<InfoF>? InfoF3s { get; set; } // 逆参照

    // Category ⇔  InfoF4
    public virtual ICollection<InfoF>? InfoF4s { get; set; } // 逆参照

    // Category ⇔  InfoF5
    public virtual ICollection<InfoF>? InfoF5s { get; set; } // 逆参照

    // Category ⇔  InfoF6
    public virtual ICollection<InfoF>? InfoF6s { get; set; } // 逆参照

    // Category ⇔  InfoF7
    public virtual ICollection<InfoF>? InfoF7s { get; set; } // 逆参照

    // Category ⇔  InfoF8
    public virtual ICollection<InfoF>? InfoF8s { get; set; } // 逆参照

    // Category ⇔  InfoF9
    public virtual ICollection<InfoF>? InfoF9s { get; set; } // 逆参照

    // Category ⇔  InfoF10
    public virtual ICollection<InfoF>? InfoF10s { get; set; } // 逆参照

    // Category ⇔  InfoF11
    public virtual ICollection<InfoF>? InfoF11s { get; set; } // 逆参照

    // Category ⇔  InfoF12
    public virtual ICollection<InfoF>? InfoF12s { get; set; } // 逆参照

    // Category ⇔  InfoF13
    public virtual ICollection<InfoF>? InfoF13s { get; set; } // 逆参照

    // Category ⇔  InfoF14
    public virtual ICollection<InfoF>? InfoF14s { get; set; } // 逆参照

    // Category ⇔  InfoF15
    public virtual ICollection<InfoF>? InfoF15s { get; set; } // 逆参照

    // Category ⇔  InfoF16
    public virtual ICollection<InfoF>? InfoF16s { get; set; } // 逆参照

    // Category ⇔  InfoF17
    public virtual ICollection<InfoF>? InfoF17s { get; set; } // 逆参照

    // Category ⇔  InfoF18
    public virtual ICollection<InfoF>? InfoF18s { get; set; } // 逆参照

    // Category ⇔  InfoF19
    public virtual ICollection<InfoF>? InfoF19s { get; set; } // 逆参照

    // Category ⇔  InfoF20
    public virtual ICollection<InfoF>? InfoF20s { get; set; } // 逆参照

    // Category ⇔  InfoG1
    public virtual ICollection<InfoG>? InfoG1s { get; set; } // 逆参照

    // Category ⇔  InfoG2
    public virtual ICollection<InfoG>? InfoG2s { get; set; } // 逆参照

    // Category ⇔  InfoG3
    public virtual ICollection<InfoG>? InfoG3s { get; set; } // 逆参照

    // Category ⇔  InfoG4
    public virtual ICollection<InfoG>? InfoG4s { get; set; } // 逆参照

    // Category ⇔  InfoG5
    public virtual ICollection<InfoG>? InfoG5s { get; set; } // 逆参照

    // Category ⇔  InfoG6
    public virtual ICollection<InfoG>? InfoG6s { get; set; } // 逆参照

    // Category ⇔  InfoG7
    public virtual ICollection<InfoG>? InfoG7s { get; set; } // 逆参照

    // Category ⇔  InfoG8
    public virtual ICollection<InfoG>? InfoG8s { get; set; } // 逆参照

    // Category ⇔  InfoG9
    public virtual ICollection<InfoG>? InfoG9s { get; set; } // 逆参照

    // Category ⇔  InfoG10
    public virtual ICollection<InfoG>? InfoG10s { get; set; } // 逆参照

    // Category ⇔  InfoG11
    public virtual ICollection<InfoG>? InfoG11s { get; set; } // 逆参照

    // Category ⇔  InfoG12
    public virtual ICollection<InfoG>? InfoG12s { get; set; } // 逆参照

    // Category ⇔  InfoG13
    public virtual ICollection<InfoG>? InfoG13s { get; set; } // 逆参照

    // Category ⇔  InfoG14
    public virtual ICollection<InfoG>? InfoG14s { get; set; } // 逆参照

    // Category ⇔  InfoG15
    public virtual ICollection<InfoG>? InfoG15s { get; set; } // 逆参照

    // Category ⇔  InfoG16
    public virtual ICollection<InfoG>? InfoG16s { get; set; } // 逆参照

    // Category ⇔  InfoG17
    public virtual ICollection<InfoG>? InfoG17s { get; set; } // 逆参照

    // Category ⇔  InfoG18
    public virtual ICollection<InfoG>? InfoG18s { get; set; } // 逆参照

    // Category ⇔  InfoG19
    public virtual ICollection<InfoG>? InfoG19s { get; set; } // 逆参照

    // Category ⇔  InfoG20
    public virtual ICollection<InfoG>? InfoG20s { get; set; } // 逆参照

    // Category ⇔  InfoH1
    public virtual ICollection<InfoH>? InfoH1s { get; set; } // 逆参照

    // Category ⇔  InfoH2
    public virtual ICollection<InfoH>? InfoH2s { get; set; } // 逆参照

    // Category ⇔  InfoH3
    public virtual ICollection<InfoH>? InfoH3s { get; set; } // 逆参照

    // Category ⇔  InfoH4
    public virtual ICollection<InfoH>? InfoH4s { get; set; } // 逆参照

    // Category ⇔  InfoH5
    public virtual ICollection<InfoH>? InfoH5s { get; set; } // 逆参照

    // Category ⇔  InfoH6
    public virtual ICollection<InfoH>? InfoH6s { get; set; } // 逆参照

    // Category ⇔  InfoH7
    public virtual ICollection<InfoH>? InfoH7s { get; set; } // 逆参照

    // Category ⇔  InfoH8
    public virtual ICollection<InfoH>? InfoH8s { get; set; } // 逆参照

    // Category ⇔  InfoH9
    public virtual ICollection<InfoH>? InfoH9s { get; set; } // 逆参照

    // Category ⇔  InfoH10
    public virtual ICollection<InfoH>? InfoH10s { get; set; } // 逆参照

    // Category ⇔  InfoH11
    public virtual ICollection<InfoH>? InfoH11s { get; set; } // 逆参照

    // Category ⇔  InfoH12
    public virtual ICollection<InfoH>? InfoH12s { get; set; } // 逆参照

    // Category ⇔  InfoH13
    public virtual ICollection<InfoH>? InfoH13s { get; set; } // 逆参照

    // Category ⇔  InfoH14
    public virtual ICollection<InfoH>? InfoH14s { get; set; } // 逆参照

    // Category ⇔  InfoH15
    public virtual ICollection<InfoH>? InfoH15s { get; set; } // 逆参照

    // Category ⇔  InfoH16
    public virtual ICollection<InfoH>? InfoH16s { get; set; } // 逆参照

    // Category ⇔  InfoH17
    public virtual ICollection<InfoH>? InfoH17s { get; set; } // 逆参照

    // Category ⇔  InfoH18
    public virtual ICollection<InfoH>? InfoH18s { get; set; } // 逆参照

    // Category ⇔  InfoH19
    public virtual ICollection<InfoH>? InfoH19s { get; set; } // 逆参照

    // Category ⇔  InfoH20
    public virtual ICollection<InfoH>? InfoH20s { get; set; } // 逆参照

    // Category ⇔  InfoI1
    public virtual ICollection<InfoI>? InfoI1s { get; set; } // 逆参照

    // Category ⇔  InfoI2
    public virtual ICollection<InfoI>? InfoI2s { get; set; } // 逆参照

    // Category ⇔  InfoI3
    public virtual ICollection<InfoI>? InfoI3s { get; set; } // 逆参照

    // Category ⇔  InfoI4
    public virtual ICollection<InfoI>? InfoI4s { get; set; } // 逆参照

    // Category ⇔  InfoI5
    public virtual ICollection<InfoI>? InfoI5s { get; set; } // 逆参照

    // Category ⇔  InfoI6
    public virtual ICollection<InfoI>? InfoI6s { get; set; } // 逆参照

    // Category ⇔  InfoI7
    public virtual ICollection<InfoI>? InfoI7s { get; set; } // 逆参照

    // Category ⇔  InfoI8
    public virtual ICollection<InfoI>? InfoI8s { get; set; } // 逆参照

    // Category ⇔  InfoI9
    public virtual ICollection<InfoI>? InfoI9s { get; set; } // 逆参照

    // Category ⇔  InfoI10
    public virtual ICollection<InfoI>? InfoI10s { get; set; } // 逆参照

    // Category ⇔  InfoI11
    public virtual ICollection<InfoI>? InfoI11s { get; set; } // 逆参照

    // Category ⇔  InfoI12
    public virtual ICollection<InfoI>? InfoI12s { get; set; } // 逆参照

    // Category ⇔  InfoI13
    public virtual ICollection<InfoI>? InfoI13s { get; set; } // 逆参照

    // Category ⇔  InfoI14
    public virtual ICollection<InfoI>? InfoI14s { get; set; } // 逆参照

    // Category ⇔  InfoI15
    public virtual ICollection<InfoI>? InfoI15s { get; set; } // 逆参照

    // Category ⇔  InfoI16
    public virtual ICollection<InfoI>? InfoI16s { get; set; } // 逆参照

    // Category ⇔  InfoI17
    public virtual ICollection<InfoI>? InfoI17s { get; set; } // 逆参照

    // Category ⇔  InfoI18
    public virtual ICollection<InfoI>? InfoI18s { get; set; } // 逆参照

    // Category ⇔  InfoI19
    public virtual ICollection<InfoI>? InfoI19s { get; set; } // 逆参照

    // Category ⇔  InfoI20
    public virtual ICollection<InfoI>? InfoI20s { get; set; } // 逆参照

    // Category ⇔  InfoJ1
    public virtual ICollection<InfoJ>? InfoJ1s { get; set; } // 逆参照

    // Category ⇔  InfoJ2
    public virtual ICollection<InfoJ>? InfoJ2s { get; set; } // 逆参照

    // Category ⇔  InfoJ3
    public virtual ICollection<InfoJ>? InfoJ3s { get; set; } // 逆参照

    // Category ⇔  InfoJ4
    public virtual ICollection<InfoJ>? InfoJ4s { get; set; } // 逆参照

    // Category ⇔  InfoJ5
    public virtual ICollection<InfoJ>? InfoJ5s { get; set; } // 逆参照

    // Category ⇔  InfoJ6
    public virtual ICollection<InfoJ>? InfoJ6s { get; set; } // 逆参照

    // Category ⇔  InfoJ7
    public virtual ICollection<InfoJ>? InfoJ7s { get; set; } // 逆参照

    // Category ⇔  InfoJ8
    public virtual ICollection<InfoJ>? InfoJ8s { get; set; } // 逆参照

    // Category ⇔  InfoJ9
    public virtual ICollection<InfoJ>? InfoJ9s { get; set; } // 逆参照

    // Category ⇔  InfoJ10
    public virtual ICollection<InfoJ>? InfoJ10s { get; set; } // 逆参照

    // Category ⇔  InfoJ11
    public virtual ICollection<InfoJ>? InfoJ11s { get; set; } // 逆参照

    // Category ⇔  InfoJ12
    public virtual ICollection<InfoJ>? InfoJ12s { get; set; } // 逆参照

    // Category ⇔  InfoJ13
    public virtual ICollection<InfoJ>? InfoJ13s { get; set; } // 逆参照

    // Category ⇔  InfoJ14
    public virtual ICollection<InfoJ>? InfoJ14s { get; set; } // 逆参照

    // Category ⇔  InfoJ15
    public virtual ICollection<InfoJ>? InfoJ15s { get; set; } // 逆参照

    // Category ⇔  InfoJ16
    public virtual ICollection<InfoJ>? InfoJ16s { get; set; } // 逆参照

    // Category ⇔  InfoJ17
    public virtual ICollection<InfoJ>? InfoJ17s { get; set; } // 逆参照

    // Category ⇔  InfoJ18
    public virtual ICollection<InfoJ>? InfoJ18s { get; set; } // 逆参照

    // Category ⇔  InfoJ19
    public virtual ICollection<InfoJ>? InfoJ19s { get; set; } // 逆参照

    // Category ⇔  InfoJ20
    public virtual ICollection<InfoJ>? InfoJ20s { get; set; } // 逆参照

    // Category ⇔  InfoK1
    public virtual ICollection<InfoK>? InfoK1s { get; set; } // 逆参照

    // Category ⇔  InfoK2
    public virtual ICollection<InfoK>? InfoK2s { get; set; } // 逆参照

    // Category ⇔  InfoK3
    public virtual ICollection<InfoK>? InfoK3s { get; set; } // 逆参照

    // Category ⇔  InfoK4
    public virtual ICollection<InfoK>? InfoK4s { get; set; } // 逆参照

    // Category ⇔  InfoK5
    public virtual ICollection<InfoK>? InfoK5s { get; set; } // 逆参照

    // Category ⇔  InfoK6
    public virtual ICollection<InfoK>? InfoK6s { get; set; } // 逆参照

    // Category ⇔  InfoK7
    public virtual ICollection<InfoK>? InfoK7s { get; set; } // 逆参照

    // Category ⇔  InfoK8
    public virtual ICollection<InfoK>? InfoK8s { get; set; } // 逆参照

    // Category ⇔  InfoK9
    public virtual ICollection<InfoK>? InfoK9s { get; set; } // 逆参照

    // Category ⇔  InfoK10
    public virtual ICollection<InfoK>? InfoK10s { get; set; } // 逆参照

    // Category ⇔  InfoK11
    public virtual ICollection<InfoK>? InfoK11s { get; set; } // 逆参照

    // Category ⇔  InfoK12
    public virtual ICollection<InfoK>? InfoK12s { get; set; } // 逆参照

    // Category ⇔  InfoK13
    public virtual ICollection<InfoK>? InfoK13s { get; set; } // 逆参照

    // Category ⇔  InfoK14
    public virtual ICollection<InfoK>? InfoK14s { get; set; } // 逆参照

    // Category ⇔  InfoK15
    public virtual ICollection<InfoK>? InfoK15s { get; set; } // 逆参照

    // Category ⇔  InfoK16
    public virtual ICollection<InfoK>? InfoK16s { get; set; } // 逆参照

    // Category ⇔  InfoK17
    public virtual ICollection<InfoK>? InfoK17s { get; set; } // 逆参照

    // Category ⇔  InfoK18
    public virtual ICollection<InfoK>? InfoK18s { get; set; } // 逆参照

    // Category ⇔  InfoK19
    public virtual ICollection<InfoK>? InfoK19s { get; set; } // 逆参照

    // Category ⇔  InfoK20
    public virtual ICollection<InfoK>? InfoK20s { get; set; } // 逆参照

    // Category ⇔  InfoL1
    public virtual ICollection<InfoL>? InfoL1s { get; set; } // 逆参照

    // Category ⇔  InfoL2
    public virtual ICollection<InfoL>? InfoL2s { get; set; } // 逆参照

    // Category ⇔  InfoL3
    public virtual ICollection<InfoL>? InfoL3s { get; set; } // 逆参照

    // Category ⇔  InfoL4
    public virtual ICollection<InfoL>? InfoL4s { get; set; } // 逆参照

    // Category ⇔  InfoL5
    public virtual ICollection<InfoL>? InfoL5s { get; set; } // 逆参照

    // Category ⇔  InfoL6
    public virtual ICollection<InfoL>? InfoL6s { get; set; } // 逆参照

    // Category ⇔  InfoL7
    public virtual ICollection<InfoL>? InfoL7s { get; set; } // 逆参照

    // Category ⇔  InfoL8
    public virtual ICollection<InfoL>? InfoL8s { get; set; } // 逆参照

    // Category ⇔  InfoL9
    public virtual ICollection<InfoL>? InfoL9s { get; set; } // 逆参照

    // Category ⇔  InfoL10
    public virtual ICollection<InfoL>? InfoL10s { get; set; } // 逆参照

    // Category ⇔  InfoL11
    public virtual ICollection<InfoL>? InfoL11s { get; set; } // 逆参照

    // Category ⇔  InfoL12
    public virtual ICollection<InfoL>? InfoL12s { get; set; } // 逆参照

    // Category ⇔  InfoL13
    public virtual ICollection<InfoL>? InfoL13s { get; set; } // 逆参照

    // Category ⇔  InfoL14
    public virtual ICollection<InfoL>? InfoL14s { get; set; } // 逆参照

    // Category ⇔  InfoL15
    public virtual ICollection<InfoL>? InfoL15s { get; set; } // 逆参照

    // Category ⇔  InfoL16
    public virtual ICollection<InfoL>? InfoL16s { get; set; } // 逆参照

    // Category ⇔  InfoL17
    public virtual ICollection<InfoL>? InfoL17s { get; set; } // 逆参照

    // Category ⇔  InfoL18
    public virtual ICollection<InfoL>? InfoL18s { get; set; } // 逆参照

    // Category ⇔  InfoL19
    public virtual ICollection<InfoL>? InfoL19s { get; set; } // 逆参照

    // Category ⇔  InfoL20
    public virtual ICollection<InfoL>? InfoL20s { get; set; } // 逆参照

    // Category ⇔  InfoM1
    public virtual ICollection<InfoM>? InfoM1s { get; set; } // 逆参照

    // Category ⇔  InfoM2
    public virtual ICollection<InfoM>? InfoM2s { get; set; } // 逆参照

    // Category ⇔  InfoM3
    public virtual ICollection<InfoM>? InfoM3s { get; set; } // 逆参照

    // Category ⇔  InfoM4
    public virtual ICollection<InfoM>? InfoM4s { get; set; } // 逆参照

    // Category ⇔  InfoM5
    public virtual ICollection<InfoM>? InfoM5s { get; set; } // 逆参照

    // Category ⇔  InfoM6
    public virtual ICollection<InfoM>? InfoM6s { get; set; } // 逆参照

    // Category ⇔  InfoM7
    public virtual ICollection<InfoM>? InfoM7s { get; set; } // 逆参照

    // Category ⇔  InfoM8
    public virtual ICollection<InfoM>? InfoM8s { get; set; } // 逆参照

    // Category ⇔  InfoM9
    public virtual ICollection<InfoM>? InfoM9s { get; set; } // 逆参照

    // Category ⇔  InfoM10
    public virtual ICollection<InfoM>? InfoM10s { get; set; } // 逆参照

    // Category ⇔  InfoM11
    public virtual ICollection<InfoM>? InfoM11s { get; set; } // 逆参照

    // Category ⇔  InfoM12
    public virtual ICollection<InfoM>? InfoM12s { get; set; } // 逆参照

    // Category ⇔  InfoM13
    public virtual ICollection<InfoM>? InfoM13s { get; set; } // 逆参照

    // Category ⇔  InfoM14
    public virtual ICollection<InfoM>? InfoM14s { get; set; } // 逆参照

    // Category ⇔  InfoM15
    public virtual ICollection<InfoM>? InfoM15s { get; set; } // 逆参照

    // Category ⇔  InfoM16
    public virtual ICollection<InfoM>? InfoM16s { get; set; } // 逆参照

    // Category ⇔  InfoM17
    public virtual ICollection<InfoM>? InfoM17s { get; set; } // 逆参照

    // Category ⇔  InfoM18
    public virtual ICollection<InfoM>? InfoM18s { get; set; } // 逆参照

    // Category ⇔  InfoM19
    public virtual ICollection<InfoM>? InfoM19s { get; set; } // 逆参照

    // Category ⇔  InfoM20
    public virtual ICollection<InfoM>? InfoM20s { get; set; } // 逆参照

    // Category ⇔  InfoN1
    public virtual ICollection<InfoN>? InfoN1s { get; set; } // 逆参照

    // Category ⇔  InfoN2
    public virtual ICollection<InfoN>? InfoN2s { get; set; } // 逆参照

    // Category ⇔  InfoN3
    public virtual ICollection<InfoN>? InfoN3s { get; set; } // 逆参照

    // Category ⇔  InfoN4
    public virtual ICollection<InfoN>? InfoN4s { get; set; } // 逆参照

    // Category ⇔  InfoN5
    public virtual ICollection<InfoN>? InfoN5s { get; set; } // 逆参照

    // Category ⇔  InfoN6
    public virtual ICollection<InfoN>? InfoN6s { get; set; } // 逆参照

    // Category ⇔  InfoN7
    public virtual ICollection<InfoN>? InfoN7s { get; set; } // 逆参照

    // Category ⇔  InfoN8
    public virtual ICollection<InfoN>? InfoN8s { get; set; } // 逆参照

    // Category ⇔  InfoN9
    public virtual ICollection<InfoN>? InfoN9s { get; set; } // 逆参照

    // Category ⇔  InfoN10
    public virtual ICollection<InfoN>? InfoN10s { get; set; } // 逆参照

    // Category ⇔  InfoN11
    public virtual ICollection<InfoN>? InfoN11s { get; set; } // 逆参照

    // Category ⇔  InfoN12
    public virtual ICollection<InfoN>? InfoN12s { get; set; } // 逆参照

    // Category ⇔  InfoN13
    public virtual ICollection<InfoN>? InfoN13s { get; set; } // 逆参照

    // Category ⇔  InfoN14
    public virtual ICollection<InfoN>? InfoN14s { get; set; } // 逆参照

    // Category ⇔  InfoN15
    public virtual ICollection<InfoN>? InfoN15s { get; set; } // 逆参照

    // Category ⇔  InfoN16
    public virtual ICollection<InfoN>? InfoN16s { get; set; } // 逆参照

    // Category ⇔  InfoN17
    public virtual ICollection<InfoN>? InfoN17s { get; set; } // 逆参照

    // Category ⇔  InfoN18
    public virtual ICollection<InfoN>? InfoN18s { get; set; } // 逆参照

    // Category ⇔  InfoN19
    public virtual ICollection<InfoN>? InfoN19s { get; set; } // 逆参照

    // Category ⇔  InfoN20
    public virtual ICollection<InfoN>? InfoN20s { get; set; } // 逆参照

    // Category ⇔  InfoO1
    public virtual ICollection<InfoO>? InfoO1s { get; set; } // 逆参照

    // Category ⇔  InfoO2
    public virtual ICollection<InfoO>? InfoO2s { get; set; } // 逆参照

    // Category ⇔  InfoO3
    public virtual ICollection<InfoO>? InfoO3s { get; set; } // 逆参照

    // Category ⇔  InfoO4
    public virtual ICollection<InfoO>? InfoO4s { get; set; } // 逆参照

    // Category ⇔  InfoO5
    public virtual ICollection<InfoO>? InfoO5s { get; set; } // 逆参照

    // Category ⇔  InfoO6
    public virtual ICollection<InfoO>? InfoO6s { get; set; } // 逆参照

    // Category ⇔  InfoO7
    public virtual ICollection<InfoO>? InfoO7s { get; set; } // 逆参照

    // Category ⇔  InfoO8
    public virtual ICollection<InfoO>? InfoO8s { get; set; } // 逆参照

    // Category ⇔  InfoO9
    public virtual ICollection<InfoO>? InfoO9s { get; set; } // 逆参照

    // Category ⇔  InfoO10
    public virtual ICollection<InfoO>? InfoO10s { get; set; } // 逆参照

    // Category ⇔  InfoO11
    public virtual ICollection<InfoO>? InfoO11s { get; set; } // 逆参照

    // Category ⇔  InfoO12
    public virtual ICollection<InfoO>? InfoO12s { get; set; } // 逆参照

    // Category ⇔  InfoO13
    public virtual ICollection<InfoO>? InfoO13s { get; set; } // 逆参照

    // Category ⇔  InfoO14
    public virtual ICollection<InfoO>? InfoO14s { get; set; } // 逆参照

    // Category ⇔  InfoO15
    public virtual ICollection<InfoO>? InfoO15s { get; set; } // 逆参照

    // Category ⇔  InfoO16
    public virtual ICollection<InfoO>? InfoO16s { get; set; } // 逆参照

    // Category ⇔  InfoO17
    public virtual ICollection<InfoO>? InfoO17s { get; set; } // 逆参照

    // Category ⇔  InfoO18
    public virtual ICollection<InfoO>? InfoO18s { get; set; } // 逆参照

    // Category ⇔  InfoO19
    public virtual ICollection<InfoO>? InfoO19s { get; set; } // 逆参照

    // Category ⇔  InfoO20
    public virtual ICollection<InfoO>? InfoO20s { get; set; } // 逆参照

    // Category ⇔  InfoP1
    public virtual ICollection<InfoP>? InfoP1s { get; set; } // 逆参照

    // Category ⇔  InfoP2
    public virtual ICollection<InfoP>? InfoP2s { get; set; } // 逆参照

    // Category ⇔  InfoP3
    public virtual ICollection<InfoP>? InfoP3s { get; set; } // 逆参照

    // Category ⇔  InfoP4
    public virtual ICollection<InfoP>? InfoP4s { get; set; } // 逆参照

    // Category ⇔  InfoP5
    public virtual ICollection<InfoP>? InfoP5s { get; set; } // 逆参照

    // Category ⇔  InfoP6
    public virtual ICollection<InfoP>? InfoP6s { get; set; } // 逆参照

    // Category ⇔  InfoP7
    public virtual ICollection<InfoP>? InfoP7s { get; set; } // 逆参照

    // Category ⇔  InfoP8
    public virtual ICollection<InfoP>? InfoP8s { get; set; } // 逆参照

    // Category ⇔  InfoP9
    public virtual ICollection<InfoP>? InfoP9s { get; set; } // 逆参照

    // Category ⇔  InfoP10
    public virtual ICollection<InfoP>? InfoP10s { get; set; } // 逆参照

    // Category ⇔  InfoP11
    public virtual ICollection<InfoP>? InfoP11s { get; set; } // 逆参照

    // Category ⇔  InfoP12
    public virtual ICollection<InfoP>? InfoP12s { get; set; } // 逆参照

    // Category ⇔  InfoP13
    public virtual ICollection<InfoP>? InfoP13s { get; set; } // 逆参照

    // Category ⇔  InfoP14
    public virtual ICollection<InfoP>? InfoP14s { get; set; } // 逆参照

    // Category ⇔  InfoP15
    public virtual ICollection<InfoP>? InfoP15s { get; set; } // 逆参照

    // Category ⇔  InfoP16
    public virtual ICollection<InfoP>? InfoP16s { get; set; } // 逆参照

    // Category ⇔  InfoP17
    public virtual ICollection<InfoP>? InfoP17s { get; set; } // 逆参照

    // Category ⇔  InfoP18
    public virtual ICollection<InfoP>? InfoP18s { get; set; } // 逆参照

    // Category ⇔  InfoP19
    public virtual ICollection<InfoP>? InfoP19s { get; set; } // 逆参照

    // Category ⇔  InfoP20
    public virtual ICollection<InfoP>? InfoP20s { get; set; } // 逆参照

    // Category ⇔  InfoQ1
    public virtual ICollection<InfoQ>? InfoQ1s { get; set; } // 逆参照

    // Category ⇔  InfoQ2
    public virtual ICollection<InfoQ>? InfoQ2s { get; set; } // 逆参照

    // Category ⇔  InfoQ3
    public virtual ICollection<InfoQ>? InfoQ3s { get; set; } // 逆参照

    // Category ⇔  InfoQ4
    public virtual ICollection<InfoQ>? InfoQ4s { get; set; } // 逆参照

    // Category ⇔  InfoQ5
    public virtual ICollection<InfoQ>? InfoQ5s { get; set; } // 逆参照

    // Category ⇔  InfoQ6
    public virtual ICollection<InfoQ>? InfoQ6s { get; set; } // 逆参照

    // Category ⇔  InfoQ7
    public virtual ICollection<InfoQ>? InfoQ7s { get; set; } // 逆参照

    // Category ⇔  InfoQ8
    public virtual ICollection<InfoQ>? InfoQ8s { get; set; } // 逆参照

    // Category ⇔  InfoQ9
    public virtual ICollection<InfoQ>? InfoQ9s { get; set; } // 逆参照

    // Category ⇔  InfoQ10
    public virtual ICollection<InfoQ>? InfoQ10s { get; set; } // 逆参照

    // Category ⇔  InfoQ11
    public virtual ICollection<InfoQ>? InfoQ11s { get; set; } // 逆参照

    // Category ⇔  InfoQ12
    public virtual ICollection<InfoQ>? InfoQ12s { get; set; } // 逆参照

    // Category ⇔  InfoQ13
    public virtual ICollection<InfoQ>? InfoQ13s { get; set; } // 逆参照

    // Category ⇔  InfoQ14
    public virtual ICollection<InfoQ>? InfoQ14s { get; set; } // 逆参照

    // Category ⇔  InfoQ15
    public virtual ICollection<InfoQ>? InfoQ15s { get; set; } // 逆参照

    // Category ⇔  InfoQ16
    public virtual ICollection<InfoQ>? InfoQ16s { get; set; } // 逆参照

    // Category ⇔  InfoQ17
    public virtual ICollection<InfoQ>? InfoQ17s { get; set; } // 逆参照

    // Category ⇔  InfoQ18
    public virtual ICollection<InfoQ>? InfoQ18s { get; set; } // 逆参照

    // Category ⇔  InfoQ19
    public virtual ICollection<InfoQ>? InfoQ19s { get; set; } // 逆参照

    // Category ⇔  InfoQ20
    public virtual ICollection<InfoQ>? InfoQ20s { get; set; } // 逆参照

    // Category ⇔  InfoR1
    public virtual ICollection<InfoR>? InfoR1s { get; set; } // 逆参照

    // Category ⇔  InfoR2
    public virtual ICollection<InfoR>? InfoR2s { get; set; } // 逆参照

    // Category ⇔  InfoR3
    public virtual ICollection<InfoR>? InfoR3s { get; set; } // 逆参照

    // Category ⇔  InfoR4
    public virtual ICollection<InfoR>? InfoR4s { get; set; } // 逆参照

    // Category ⇔  InfoR5
    public virtual ICollection<InfoR>? InfoR5s { get; set; } // 逆参照

    // Category ⇔  InfoR6
    public virtual ICollection<InfoR>? InfoR6s { get; set; } // 逆参照

    // Category ⇔  InfoR7
    public virtual ICollection<InfoR>? InfoR7s { get; set; } // 逆参照

    // Category ⇔  InfoR8
    public virtual ICollection<InfoR>? InfoR8s { get; set; } // 逆参照

    // Category ⇔  InfoR9
    public virtual ICollection<InfoR>? InfoR9s { get; set; } // 逆参照

    // Category ⇔  InfoR10
    public virtual ICollection<InfoR>? InfoR10s { get; set; } // 逆参照

    // Category ⇔  InfoR11
    public virtual ICollection<InfoR>? InfoR11s { get; set; } // 逆参照

    // Category ⇔  InfoR12
    public virtual ICollection<InfoR>? InfoR12s { get; set; } // 逆参照

    // Category ⇔  InfoR13
    public virtual ICollection<InfoR>? InfoR13s { get; set; } // 逆参照

    // Category ⇔  InfoR14
    public virtual ICollection<InfoR>? InfoR14s { get; set; } // 逆参照

    // Category ⇔  InfoR15
    public virtual ICollection<InfoR>? InfoR15s { get; set; } // 逆参照

    // Category ⇔  InfoR16
    public virtual ICollection<InfoR>? InfoR16s { get; set; } // 逆参照

    // Category ⇔  InfoR17
    public virtual ICollection<InfoR>? InfoR17s { get; set; } // 逆参照

    // Category ⇔  InfoR18
    public virtual ICollection<InfoR>? InfoR18s { get; set; } // 逆参照

    // Category ⇔  InfoR19
    public virtual ICollection<InfoR>? InfoR19s { get; set; } // 逆参照

    // Category ⇔  InfoR20
    public virtual ICollection<InfoR>? InfoR20s { get; set; } // 逆参照

    // Category ⇔  InfoS1
    public virtual ICollection<InfoS>? InfoS1s { get; set; } // 逆参照

    // Category ⇔  InfoS2
    public virtual ICollection<InfoS>? InfoS2s { get; set; } // 逆参照

    // Category ⇔  InfoS3
    public virtual ICollection<InfoS>? InfoS3s { get; set; } // 逆参照

    // Category ⇔  InfoS4
    public virtual ICollection<InfoS>? InfoS4s { get; set; } // 逆参照

    // Category ⇔  InfoS5
    public virtual ICollection<InfoS>? InfoS5s { get; set; } // 逆参照

    // Category ⇔  InfoS6
    public virtual ICollection<InfoS>? InfoS6s { get; set; } // 逆参照

    // Category ⇔  InfoS7
    public virtual ICollection<InfoS>? InfoS7s { get; set; } // 逆参照

    // Category ⇔  InfoS8
    public virtual ICollection<InfoS>? InfoS8s { get; set; } // 逆参照

    // Category ⇔  InfoS9
    public virtual ICollection<InfoS>? InfoS9s { get; set; } // 逆参照

    // Category ⇔  InfoS10
    public virtual ICollection<InfoS>? InfoS10s { get; set; } // 逆参照

    // Category ⇔  InfoS11
    public virtual ICollection<InfoS>? InfoS11s { get; set; } // 逆参照

    // Category ⇔  InfoS12
    public virtual ICollection<InfoS>? InfoS12s { get; set; } // 逆参照

    // Category ⇔  InfoS13
    public virtual ICollection<InfoS>? InfoS13s { get; set; } // 逆参照

    // Category ⇔  InfoS14
    public virtual ICollection<InfoS>? InfoS14s { get; set; } // 逆参照

    // Category ⇔  InfoS15
    public virtual ICollection<InfoS>? InfoS15s { get; set; } // 逆参照

    // Category ⇔  InfoS16
    public virtual ICollection<InfoS>? InfoS16s { get; set; } // 逆参照

    // Category ⇔  InfoS17
    public virtual ICollection<InfoS>? InfoS17s { get; set; } // 逆参照

    // Category ⇔  InfoS18
    public virtual ICollection<InfoS>? InfoS18s { get; set; } // 逆参照

    // Category ⇔  InfoS19
    public virtual ICollection<InfoS>? InfoS19s { get; set; } // 逆参照

    // Category ⇔  InfoS20
    public virtual ICollection<InfoS>? InfoS20s { get; set; } // 逆参照

    // Category ⇔  InfoT1
    public virtual ICollection<InfoT>? InfoT1s { get; set; } // 逆参照

    // Category ⇔  InfoT2
    public virtual ICollection<InfoT>? InfoT2s { get; set; } // 逆参照

    // Category ⇔  InfoT3
    public virtual ICollection<InfoT>? InfoT3s { get; set; } // 逆参照

    // Category ⇔  InfoT4
    public virtual ICollection<InfoT>? InfoT4s { get; set; } // 逆参照

    // Category ⇔  InfoT5
    public virtual ICollection<InfoT>? InfoT5s { get; set; } // 逆参照

    // Category ⇔  InfoT6
    public virtual ICollection<InfoT>? InfoT6s { get; set; } // 逆参照

    // Category ⇔  InfoT7
    public virtual ICollection<InfoT>? InfoT7s { get; set; } // 逆参照

    // Category ⇔  InfoT8
    public virtual ICollection<InfoT>? InfoT8s { get; set; } // 逆参照

    // Category ⇔  InfoT9
    public virtual ICollection<InfoT>? InfoT9s { get; set; } // 逆参照

    // Category ⇔  InfoT10
    public virtual ICollection<InfoT>? InfoT10s { get; set; } // 逆参照

    // Category ⇔  InfoT11
    public virtual ICollection<InfoT>? InfoT11s { get; set; } // 逆参照

    // Category ⇔  InfoT12
    public virtual ICollection<InfoT>? InfoT12s { get; set; } // 逆参照

    // Category ⇔  InfoT13
    public virtual ICollection<InfoT>? InfoT13s { get; set; } // 逆参照

    // Category ⇔  InfoT14
    public virtual ICollection<InfoT>? InfoT14s { get; set; } // 逆参照

    // Category ⇔  InfoT15
    public virtual ICollection<InfoT>? InfoT15s { get; set; } // 逆参照

    // Category ⇔  InfoT16
    public virtual ICollection<InfoT>? InfoT16s { get; set; } // 逆参照

    // Category ⇔  InfoT17
    public virtual ICollection<InfoT>? InfoT17s { get; set; } // 逆参照

    // Category ⇔  InfoT18
    public virtual ICollection<InfoT>? InfoT18s { get; set; } // 逆参照

    // Category ⇔  InfoT19
    public virtual ICollection<InfoT>? InfoT19s { get; set; } // 逆参照

    // Category ⇔  InfoT20
    public virtual ICollection<InfoT>? InfoT20s { get; set; } // 逆参照

    // Category ⇔  InfoU1
    public virtual ICollection<InfoU>? InfoU1s { get; set; } // 逆参照

    // Category ⇔  InfoU2
    public virtual ICollection<InfoU>? InfoU2s { get; set; } // 逆参照

    // Category ⇔  InfoU3
    public virtual ICollection<InfoU>? InfoU3s { get; set; } // 逆参照

    // Category ⇔  InfoU4
    public virtual ICollection<InfoU>? InfoU4s { get; set; } // 逆参照

    // Category ⇔  InfoU5
    public virtual ICollection<InfoU>? InfoU5s { get; set; } // 逆参照

    // Category ⇔  InfoU6
    public virtual ICollection<InfoU>? InfoU6s { get; set; } // 逆参照

    // Category ⇔  InfoU7
    public virtual ICollection<InfoU>? InfoU7s { get; set; } // 逆参照

    // Category ⇔  InfoU8
    public virtual ICollection<InfoU>? InfoU8s { get; set; } // 逆参照

    // Category ⇔  InfoU9
    public virtual ICollection<InfoU>? InfoU9s { get; set; } // 逆参照

    // Category ⇔  InfoU10
    public virtual ICollection<InfoU>? InfoU10s { get; set; } // 逆参照

    // Category ⇔  InfoU11
    public virtual ICollection<InfoU>? InfoU11s { get; set; } // 逆参照

    // Category ⇔  InfoU12
    public virtual ICollection<InfoU>? InfoU12s { get; set; } // 逆参照

    // Category ⇔  InfoU13
    public virtual ICollection<InfoU>? InfoU13s { get; set; } // 逆参照

    // Category ⇔  InfoU14
    public virtual ICollection<InfoU>? InfoU14s { get; set; } // 逆参照

    // Category ⇔  InfoU15
    public virtual ICollection<InfoU>? InfoU15s { get; set; } // 逆参照

    // Category ⇔  InfoU16
    public virtual ICollection<InfoU>? InfoU16s { get; set; } // 逆参照

    // Category ⇔  InfoU17
    public virtual ICollection<InfoU>? InfoU17s { get; set; } // 逆参照

    // Category ⇔  InfoU18
    public virtual ICollection<InfoU>? InfoU18s { get; set; } // 逆参照

    // Category ⇔  InfoU19
    public virtual ICollection<InfoU>? InfoU19s { get; set; } // 逆参照

    // Category ⇔  InfoU20
    public virtual ICollection<InfoU>? InfoU20s { get; set; } // 逆参照

    // Category ⇔  InfoV1
    public virtual ICollection<InfoV>? InfoV1s { get; set; } // 逆参照

    // Category ⇔  InfoV2
    public virtual ICollection<InfoV>? InfoV2s { get; set; } // 逆参照

    // Category ⇔  InfoV3
    public virtual ICollection<InfoV>? InfoV3s { get; set; } // 逆参照

    // Category ⇔  InfoV4
    public virtual ICollection<InfoV>? InfoV4s { get; set; } // 逆参照

    // Category ⇔  InfoV5
    public virtual ICollection<InfoV>? InfoV5s { get; set; } // 逆参照

    // Category ⇔  InfoV6
    public virtual ICollection<InfoV>? InfoV6s { get; set; } // 逆参照

    // Category ⇔  InfoV7
    public virtual ICollection<InfoV>? InfoV7s { get; set; } // 逆参照

    // Category ⇔  InfoV8
    public virtual ICollection<InfoV>? InfoV8s { get; set; } // 逆参照

    // Category ⇔  InfoV9
    public virtual ICollection<InfoV>? InfoV9s { get; set; } // 逆参照

    // Category ⇔  InfoV10
    public virtual ICollection<InfoV>? InfoV10s { get; set; } // 逆参照

    // Category ⇔  InfoV11
    public virtual ICollection<InfoV>? InfoV11s { get; set; } // 逆参照

    // Category ⇔  InfoV12
    public virtual ICollection<InfoV>? InfoV12s { get; set; } // 逆参照

    // Category ⇔  InfoV13
    public virtual ICollection<InfoV>? InfoV13s { get; set; } // 逆参照

    // Category ⇔  InfoV14
    public virtual ICollection<InfoV>? InfoV14s { get; set; } // 逆参照

    // Category ⇔  InfoV15
    public virtual ICollection<InfoV>? InfoV15s { get; set; } // 逆参照

    // Category ⇔  InfoV16
    public virtual ICollection<InfoV>? InfoV16s { get; set; } // 逆参照

    // Category ⇔  InfoV17
    public virtual ICollection<InfoV>? InfoV17s { get; set; } // 逆参照

    // Category ⇔  InfoV18
    public virtual ICollection<InfoV>? InfoV18s { get; set; } // 逆参照

    // Category ⇔  InfoV19
    public virtual ICollection<InfoV>? InfoV19s { get; set; } // 逆参照

    // Category ⇔  InfoV20
    public virtual ICollection<InfoV>? InfoV20s { get; set; } // 逆参照

    // Category ⇔  InfoW1
    public virtual ICollection<InfoW>? InfoW1s { get; set; } // 逆参照

    // Category ⇔  InfoW2
    public virtual ICollection<InfoW>? InfoW2s { get; set; } // 逆参照

    // Category ⇔  InfoW3
    public virtual ICollection<InfoW>? InfoW3s { get; set; } // 逆参照

    // Category ⇔  InfoW4
    public virtual ICollection<InfoW>? InfoW4s { get; set; } // 逆参照

    // Category ⇔  InfoW5
    public virtual ICollection<InfoW>? InfoW5s { get; set; } // 逆参照

    // Category ⇔  InfoW6
    public virtual ICollection<InfoW>? InfoW6s { get; set; } // 逆参照

    // Category ⇔  InfoW7
    public virtual ICollection<InfoW>? InfoW7s { get; set; } // 逆参照

    // Category ⇔  InfoW8
    public virtual ICollection<InfoW>? InfoW8s { get; set; } // 逆参照

    // Category ⇔  InfoW9
    public virtual ICollection<InfoW>? InfoW9s { get; set; } // 逆参照

    // Category ⇔  InfoW10
    public virtual ICollection<InfoW>? InfoW10s { get; set; } // 逆参照

    // Category ⇔  InfoW11
    public virtual ICollection<InfoW>? InfoW11s { get; set; } // 逆参照

    // Category ⇔  InfoW12
    public virtual ICollection<InfoW>? InfoW12s { get; set; } // 逆参照

    // Category ⇔  InfoW13
    public virtual ICollection<InfoW>? InfoW13s { get; set; } // 逆参照

    // Category ⇔  InfoW14
    public virtual ICollection<InfoW>? InfoW14s { get; set; } // 逆参照

    // Category ⇔  InfoW15
    public virtual ICollection<InfoW>? InfoW15s { get; set; } // 逆参照

    // Category ⇔  InfoW16
    public virtual ICollection<InfoW>? InfoW16s { get; set; } // 逆参照

    // Category ⇔  InfoW17
    public virtual ICollection<InfoW>? InfoW17s { get; set; } // 逆参照

    // Category ⇔  InfoW18
    public virtual ICollection<InfoW>? InfoW18s { get; set; } // 逆参照

    // Category ⇔  InfoW19
    public virtual ICollection<InfoW>? InfoW19s { get; set; } // 逆参照

    // Category ⇔  InfoW20
    public virtual ICollection<InfoW>? InfoW20s { get; set; } // 逆参照

    // Category ⇔  InfoX1
    public virtual ICollection<InfoX>? InfoX1s { get; set; } // 逆参照

    // Category ⇔  InfoX2
    public virtual ICollection<InfoX>? InfoX2s { get; set; } // 逆参照

    // Category ⇔  InfoX3
    public virtual ICollection<InfoX>? InfoX3s { get; set; } // 逆参照

    // Category ⇔  InfoX4
    public virtual ICollection<InfoX>? InfoX4s { get; set; } // 逆参照

    // Category ⇔  InfoX5
    public virtual ICollection<InfoX>? InfoX5s { get; set; } // 逆参照

    // Category ⇔  InfoX6
    public virtual ICollection<InfoX>? InfoX6s { get; set; } // 逆参照

    // Category ⇔  InfoX7
    public virtual ICollection<InfoX>? InfoX7s { get; set; } // 逆参照

    // Category ⇔  InfoX8
    public virtual ICollection<InfoX>? InfoX8s { get; set; } // 逆参照

    // Category ⇔  InfoX9
    public virtual ICollection<InfoX>? InfoX9s { get; set; } // 逆参照

    // Category ⇔  InfoX10
    public virtual ICollection<InfoX>? InfoX10s { get; set; } // 逆参照

    // Category ⇔  InfoX11
    public virtual ICollection<InfoX>? InfoX11s { get; set; } // 逆参照

    // Category ⇔  InfoX12
    public virtual ICollection<InfoX>? InfoX12s { get; set; } // 逆参照

    // Category ⇔  InfoX13
    public virtual ICollection<InfoX>? InfoX13s { get; set; } // 逆参照

    // Category ⇔  InfoX14
    public virtual ICollection<InfoX>? InfoX14s { get; set; } // 逆参照

    // Category ⇔  InfoX15
    public virtual ICollection<InfoX>? InfoX15s { get; set; } // 逆参照

    // Category ⇔  InfoX16
    public virtual ICollection<InfoX>? InfoX16s { get; set; } // 逆参照

    // Category ⇔  InfoX17
    public virtual ICollection<InfoX>? InfoX17s { get; set; } // 逆参照

    // Category ⇔  InfoX18
    public virtual ICollection<InfoX>? InfoX18s { get; set; } // 逆参照

    // Category ⇔  InfoX19
    public virtual ICollection<InfoX>? InfoX19s { get; set; } // 逆参照

    // Category ⇔  InfoX20
    public virtual ICollection<InfoX>? InfoX20s { get; set; } // 逆参照

    // Category ⇔  InfoY1
    public virtual ICollection<InfoY>? InfoY1s { get; set; } // 逆参照

    // Category ⇔  InfoY2
    public virtual ICollection<InfoY>? InfoY2s { get; set; } // 逆参照

    // Category ⇔  InfoY3
    public virtual ICollection<InfoY>? InfoY3s { get; set; } // 逆参照

    // Category ⇔  InfoY4
    public virtual ICollection<InfoY>? InfoY4s { get; set; } // 逆参照

    // Category ⇔  InfoY5
    public virtual ICollection<InfoY>? InfoY5s { get; set; } // 逆参照

    // Category ⇔  InfoY6
    public virtual ICollection<InfoY>? InfoY6s { get; set; } // 逆参照

    // Category ⇔  InfoY7
    public virtual ICollection<InfoY>? InfoY7s { get; set; } // 逆参照

    // Category ⇔  InfoY8
    public virtual ICollection<InfoY>? InfoY8s { get; set; } // 逆参照

    // Category ⇔  InfoY9
    public virtual ICollection<InfoY>? InfoY9s { get; set; } // 逆参照

    // Category ⇔  InfoY10
    public virtual ICollection<InfoY>? InfoY10s { get; set; } // 逆参照

    // Category ⇔  InfoY11
    public virtual ICollection<InfoY>? InfoY11s { get; set; } // 逆参照

    // Category ⇔  InfoY12
    public virtual ICollection<InfoY>? InfoY12s { get; set; } // 逆参照

    // Category ⇔  InfoY13
    public virtual ICollection<InfoY>? InfoY13s { get; set; } // 逆参照

    // Category ⇔  InfoY14
    public virtual ICollection<InfoY>? InfoY14s { get; set; } // 逆参照

    // Category ⇔  InfoY15
    public virtual ICollection<InfoY>? InfoY15s { get; set; } // 逆参照

    // Category ⇔  InfoY16
    public virtual ICollection<InfoY>? InfoY16s { get; set; } // 逆参照

    // Category ⇔  InfoY17
    public virtual ICollection<InfoY>? InfoY17s { get; set; } // 逆参照

    // Category ⇔  InfoY18
    public virtual ICollection<InfoY>? InfoY18s { get; set; } // 逆参照

    // Category ⇔  InfoY19
    public virtual ICollection<InfoY>? InfoY19s { get; set; } // 逆参照

    // Category ⇔  InfoY20
    public virtual ICollection<InfoY>? InfoY20s { get; set; } // 逆参照

    // Category ⇔  InfoZ1
    public virtual ICollection<InfoZ>? InfoZ1s { get; set; } // 逆参照

    // Category ⇔  InfoZ2
    public virtual ICollection<InfoZ>? InfoZ2s { get; set; } // 逆参照

    // Category ⇔  InfoZ3
    public virtual ICollection<InfoZ>? InfoZ3s { get; set; } // 逆参照

    // Category ⇔  InfoZ4
    public virtual ICollection<InfoZ>? InfoZ4s { get; set; } // 逆参照

    // Category ⇔  InfoZ5
    public virtual ICollection<InfoZ>? InfoZ5s { get; set; } // 逆参照

    // Category ⇔  InfoZ6
    public virtual ICollection<InfoZ>? InfoZ6s { get; set; } // 逆参照

    // Category ⇔  InfoZ7
    public virtual ICollection<InfoZ>? InfoZ7s { get; set; } // 逆参照

    // Category ⇔  InfoZ8
    public virtual ICollection<InfoZ>? InfoZ8s { get; set; } // 逆参照

    // Category ⇔  InfoZ9
    public virtual ICollection<InfoZ>? InfoZ9s { get; set; } // 逆参照

    // Category ⇔  InfoZ10
    public virtual ICollection<InfoZ>? InfoZ10s { get; set; } // 逆参照

    // Category ⇔  InfoZ11
    public virtual ICollection<InfoZ>? InfoZ11s { get; set; } // 逆参照

    // Category ⇔  InfoZ12
    public virtual ICollection<InfoZ>? InfoZ12s { get; set; } // 逆参照

    // Category ⇔  InfoZ13
    public virtual ICollection<InfoZ>? InfoZ13s { get; set; } // 逆参照

    // Category ⇔  InfoZ14
    public virtual ICollection<InfoZ>? InfoZ14s { get; set; } // 逆参照

    // Category ⇔  InfoZ15
    public virtual ICollection<InfoZ>? InfoZ15s { get; set; } // 逆参照

    // Category ⇔  InfoZ16
    public virtual ICollection<InfoZ>? InfoZ16s { get; set; } // 逆参照

    // Category ⇔  InfoZ17
    public virtual ICollection<InfoZ>? InfoZ17s { get; set; } // 逆参照

    // Category ⇔  InfoZ18
    public virtual ICollection<InfoZ>? InfoZ18s { get; set; } // 逆参照

    // Category ⇔  InfoZ19
    public virtual ICollection<InfoZ>? InfoZ19s { get; set; } // 逆参照

    // Category ⇔  InfoZ20
    public virtual ICollection<InfoZ>? InfoZ20s { get; set; } // 逆参照

    // Category ⇔  CategorySets
    public virtual ICollection<CategorySet>? CategorySets { get; set; } // 逆参照

    // CategorySet ⇔  Category
    public virtual List<CateSetCate>? CateSetCates { get; set; } // 逆参照
    // 一覧表示用プロパティ（保存対象外）
    public virtual string? CategorySetsList { 
        // The getter is computed on every read and has no setter. EF Core maps only properties
        // with both a getter and a setter by convention, so this property gets no column, as the
        // existing note says. The getter does not go through SetField, so changing CategorySets
        // raises no change notification for this property.
        get
        {
            // CategorySets is null until EF Core fills the navigation or code assigns it. A
            // Category read without its sets therefore looks the same as one that has no sets.
            if (CategorySets != null)
            {
                // Sets are sorted by their own Order in ascending order before joining. OrderBy is
                // stable, so sets with equal Order keep the order in which the collection
                // enumerates them. For example, sets {Order 2, "B"}, {Order 1, "A"} and {Order 2,
                // "C"} give "A, B, C" if B comes before C in the collection. string.Join writes a
                // null Title as an empty segment, so a set with no title shows up as an empty
                // entry between separators. A null element in the collection makes the x.Order
                // access throw.
                return string.Join(", ", CategorySets.OrderBy(x => x.Order).Select(x => x.Title));
            }
            // The result is an empty string rather than null, so a bound cell shows blank. A null
            // navigation and an empty collection produce the same "" result.
            return "";
        } }

    // Category ⇔  DependercyCategoryItem
    public virtual ICollection<DependercyCategoryItem>? TargetCategoryItems { get; set; } // 逆参照

    // Category ⇔  DependercyCategoryItem
    public virtual ICollection<DependercyCategoryItem>? SourceCategoryItems { get; set; } // 逆参照

    #endregion

}
