/*
 * Total is an entity whose stored fields map to snake_case columns, with a table and a term as
 * navigations and a jsonb column for UI extensions. Its NotMapped members hold runtime-only state:
 * a compiled script, a JSON snapshot for change checks, and the resolved label and text box
 * appearance. UITotal is the object stored in that jsonb column, and TotalProperty carries plain
 * WPF values for display.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.ControlProperties;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// Most stored fields go through SetField for change notification. Id, TermId and the
    /// navigations are plain properties.
    /// </summary>
    public class Total : NotifyBase
    {
        /// <summary>
        /// By EF Core convention a property named Id is the key.
        /// </summary>
        [Column("id")]
        public int Id { get; set; }

        private int _order;
        [Column("order")]
        public int Order { get => _order; set => SetField(ref _order, value); }

        //全体テーブル
        private int _tableId;
        [Column("table_id")]
        public int TableId { get => _tableId; set => SetField(ref _tableId, value); }
        /// <summary>
        /// Navigation for TableId. It is virtual, so lazy-loading proxies can fill it if they are
        /// enabled.
        /// </summary>
        public virtual Table? Table { get; set; }

        //計算式
        [Column("term_id")]
        public int TermId { get; set; }
        /// <summary>
        /// Navigation for TermId, which has no backing field and raises no notification.
        /// </summary>
        public virtual Term? Term { get; set; }

        /// <summary>
        /// Stored in total_type as the enum's value, unless a converter is configured elsewhere.
        /// </summary>
        private TotalTypes _totalType;
        [Column("total_type")]
        public TotalTypes TotalType { get => _totalType; set => SetField(ref _totalType, value); }

        private string? _title;
        [Column("title")]
        public string? Title { get => _title; set => SetField(ref _title, value); }

        private string? _description;
        [Column("description")]
        public string? Description { get => _description; set => SetField(ref _description, value); }

        //計算式
        private string? _script;
        /// <summary>
        /// The script text is stored. Its compiled form lives only in CompiledScript.
        /// </summary>
        [Column("script")]
        public string? Script { get => _script; set => SetField(ref _script, value); }

        //コンパイル済みスクリプト。新規などで固定値として表示するときに使用。
        [NotMapped]
        public Microsoft.CodeAnalysis.Scripting.Script? CompiledScript { get; set; }

        private string? _stringFormat;
        [Column("string_format")]
        public string? StringFormat { get => _stringFormat; set => SetField(ref _stringFormat, value); }
        private bool _isEnabled;
        [Column("is_enabled")]
        public bool IsEnabled { get => _isEnabled; set => SetField(ref _isEnabled, value); }

        private UITotal? _uiEx;
        /// <summary>
        /// The column type is jsonb, so the UITotal object is stored as JSON in that one column.
        /// </summary>
        [Column("ui_ex", TypeName = "jsonb")] //拡張プロパティ
        public UITotal? UIEx { get => _uiEx; set => SetField(ref _uiEx, value); }

        /// <summary>
        /// Runtime only. It is meant to hold a JSON snapshot that can be compared later to tell
        /// whether the JSON has changed.
        /// </summary>
        [NotMapped]
        public string? JsonForCheck { get; set; } //jsonが更新されてるかのチェック用

        private bool _isEnabledLabelProperty;
        /// <summary>
        /// The flag is stored, but the TotalProperty it enables is not mapped and must be built at
        /// runtime.
        /// </summary>
        [Column("isenabled_label_p")]
        public bool IsEnabledLabelProperty { get => _isEnabledLabelProperty; set => SetField(ref _isEnabledLabelProperty, value); }
        /// <summary>
        /// Runtime-only appearance values with no change notification. The property is null until
        /// assigned.
        /// </summary>
        [NotMapped]
        public TotalProperty TotalLabelProperty { get; set; }

        private bool _isEnabledTextBoxProperty;
        [Column("isenabled_textbox_p")]
        public bool IsEnabledTextBoxProperty { get => _isEnabledTextBoxProperty; set => SetField(ref _isEnabledTextBoxProperty, value); }
        [NotMapped]
        public TotalProperty TotalTextBoxProperty { get; set; }

        /// <summary>
        /// EF Core uses this as a concurrency token. It includes the value in the update condition
        /// and throws DbUpdateConcurrencyException when another write has already changed the row.
        /// </summary>
        [Timestamp]
        //ありえないけど、同じ計算式で表示していたときに書き込みをしたときにデータが重複する可能性がある
        public uint Version { get;set; }
    }

    //UIに関する拡張プロパティなど
    public class UITotal : NotifyBase
    {
        //Labelプロパティ
        private ControlProperties.LabelProperty? _labelProperty;
        /// <summary>
        /// Nested inside the ui_ex JSON, so it is saved along with the Total row.
        /// </summary>
        public ControlProperties.LabelProperty? LabelProperty { get => _labelProperty; set => SetField(ref _labelProperty, value); }

        //TextBoxプロパティ
        private ControlProperties.TextBoxProperty? _textBoxProperty;
        /// <summary>
        /// Stored the same way as LabelProperty, in the same JSON document.
        /// </summary>
        public ControlProperties.TextBoxProperty? TextBoxProperty { get => _textBoxProperty; set => SetField(ref _textBoxProperty, value); }
    }

    /// <summary>
    /// Plain auto-properties with no SetField, so bound views are not notified of changes. Numeric
    /// fields default to 0, so an unset Opacity is fully transparent and an unset Width or Height
    /// is zero rather than automatic.
    /// </summary>
    public class TotalProperty : NotifyBase
    {
        public System.Windows.Media.Brush? BorderBrush { get; set; }
        public System.Windows.Thickness BorderThickness { get; set; }
        public System.Windows.Thickness Margin { get; set; }
        public System.Windows.Thickness Padding { get; set; }
        public System.Windows.Media.Brush? Foreground { get; set; }
        public System.Windows.Media.Brush? Background { get; set; }
        public double FontSize { get; set; }
        public double Opacity { get; set; }
        public System.Windows.Media.Brush? OpacityMask { get; set; }
        public System.Windows.FontWeight FontWeight { get; set; }
        public System.Windows.FontStretch FontStretch { get; set; }
        public System.Windows.TextAlignment TextAlignment { get; set; }
        public System.Windows.HorizontalAlignment HorizontalAlignment { get; set; }
        public System.Windows.HorizontalAlignment HorizontalContentAlignment { get; set; }
        public System.Windows.VerticalAlignment VerticalAlignment { get; set; }
        public System.Windows.VerticalAlignment VerticalContentAlignment { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public System.Windows.Media.FontFamily? FontFamily { get; set; }
        public string? ToolTip { get; set; }
    }

}
