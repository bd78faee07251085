/*
 * Describes one term as shown on a display set: which term it is, whether it appears in the
 * detail, list or history view, which XAML control renders it, and how its binding is formatted.
 * Column attributes name each stored column and number them 0 to 25 in declaration order. Members
 * marked NotMapped, namely CompiledScript, TotalEntities and JsonForCheck, exist only in memory.
 * Two nested settings objects, Common and UIEx, are stored as jsonb columns. Most setters go
 * through SetField from NotifyBase; Order, the three type fields, DisplaySetId and Version are
 * plain auto-properties.
 */
using Prisarix.Core.Entity;

using Microsoft.CodeAnalysis.Scripting;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.BaseTerm
{
    public class DisplayTerm : NotifyBase
    {
        [Column("id", Order = 0)]
        public int Id
        {
            get => _id;
            set => SetField(ref _id, value);
        }
        private int _id;

        [Column("order", Order = 1)]
        public int Order { get; set; }


        [Column("display_term_type", Order = 2)]
        public DisplayTermTypes DisplayTermType { get; set; }


        [Column("info_type", Order = 3)]
        public InfoTypes InfoType { get; set; }


        [Column("term_type", Order = 4)]
        public TermTypes TermType { get; set; }


        [Column("term_name", Order = 5)]
        public TermNames TermName
        {
            get => _termName;
            set => SetField(ref _termName, value);
        }
        private TermNames _termName;


        [Column("title", Order = 6)]
        public String Title
        {
            get => _title;
            set => SetField(ref _title, value);
        }
        private String _title;


        [Column("is_enabled_detail", Order = 7)]
        public Boolean IsEnabledDetail
        {
            get => _isEnabledDetail;
            set => SetField(ref _isEnabledDetail, value);
        }
        private Boolean _isEnabledDetail;


        [Column("is_enabled_list", Order = 8)]
        public Boolean IsEnabledList
        {
            get => _isEnabledList;
            set => SetField(ref _isEnabledList, value);
        }
        private Boolean _isEnabledList;


        /// <summary>
        /// List position, separate from Order, which is the column at index 1.
        /// </summary>
        [Column("order_list", Order = 9)]
        public Int32 OrderOnList
        {
            get => _orderOnList;
            set => SetField(ref _orderOnList, value);
        }
        private Int32 _orderOnList;


        [Column("is_enabled_history", Order = 10)]
        public Boolean IsEnabledHistory
        {
            get => _isEnabledHistory;
            set => SetField(ref _isEnabledHistory, value);
        }
        private Boolean _isEnabledHistory;


        [Column("xaml_control_type", Order = 11)]
        public XAMLControlTypes XAMLControlType
        {
            get => _xamlControlType;
            set => SetField(ref _xamlControlType, value);
        }
        private XAMLControlTypes _xamlControlType;


        /// <summary>
        /// Raw XAML text; this class keeps it unparsed.
        /// </summary>
        [Column("display_xaml", Order = 12)]
        public String DisplayXAML
        {
            get => _displayXAML;
            set => SetField(ref _displayXAML, value);
        }
        private String _displayXAML;


        [Column("is_enabled_script", Order = 13)]
        public Boolean IsEnabledScript
        {
            get => _isEnabledScript;
            set => SetField(ref _isEnabledScript, value);
        }
        private Boolean _isEnabledScript;


        /// <summary>
        /// Source text only. The runnable form sits in CompiledScript, which is NotMapped, so a
        /// stored row carries only this text and the enable flag.
        /// </summary>
        [Column("script", Order = 14)]
        public String Script
        {
            get => _script;
            set => SetField(ref _script, value);
        }
        private String _script;

        [NotMapped]
        public Script CompiledScript { get; set; }


        [Column("path", Order = 15)]
        public String Path
        {
            get => _path;
            set => SetField(ref _path, value);
        }
        private String _path;


        /// <summary>
        /// StringFormat, TargetNullValue and FallbackValue are kept as strings; this class does not
        /// check their format.
        /// </summary>
        [Column("string_format", Order = 16)]
        public String StringFormat
        {
            get => _stringFormat;
            set => SetField(ref _stringFormat, value);
        }
        private String _stringFormat;


        [Column("target_null_value", Order = 17)]
        public String TargetNullValue
        {
            get => _targetNullValue;
            set => SetField(ref _targetNullValue, value);
        }
        private String _targetNullValue;


        [Column("fallback_value", Order = 18)]
        public String FallbackValue
        {
            get => _fallbackValue;
            set => SetField(ref _fallbackValue, value);
        }
        private String _fallbackValue;

        /// <summary>
        /// In-memory list of totals; NotMapped, so it is neither saved with the row nor filled by
        /// the mapping.
        /// </summary>
        [NotMapped]
        public virtual List<Total> TotalEntities { get; set; }

        [Column("relation_type", Order = 19)]
        public RelationTypes RelationType
        {
            get => _relationType;
            set => SetField(ref _relationType, value);
        }
        private RelationTypes _relationType;


        [Column("relation_index", Order = 20)]
        public Int32 RelationIndex
        {
            get => _relationIndex;
            set => SetField(ref _relationIndex, value);
        }
        private Int32 _relationIndex;


        [Column("ime_type", Order = 21)]
        public IMETypes IMEType
        {
            get => _imeType;
            set => SetField(ref _imeType, value);
        }
        private IMETypes _imeType;


        [Column("description", Order = 22)]
        public String Description
        {
            get => _description;
            set => SetField(ref _description, value);
        }
        private String _description;


        /// <summary>
        /// Stored whole as a jsonb document rather than as separate columns. Replacing this object
        /// goes through SetField, but changing a value inside it leaves this property untouched.
        /// </summary>
        [Column("common", TypeName = "jsonb", Order = 23)]
        public CommonProperty Common
        {
            get => _common;
            set => SetField(ref _common, value);
        }
        private CommonProperty _common;

        /// <summary>
        /// NotMapped text kept beside the jsonb columns; nothing in this class fills or reads it.
        /// </summary>
        [NotMapped]
        public String JsonForCheck { get; set; }

        /// <summary>
        /// Per-control UI settings, also stored whole as jsonb.
        /// </summary>
        [Column("ui_ex", TypeName = "jsonb", Order = 24)]
        public UIDisplayTerm UIEx
        {
            get => _uiEx;
            set => SetField(ref _uiEx, value);
        }
        private UIDisplayTerm _uiEx;

        /// <summary>
        /// Column d_set_id; its name pairs with the DisplaySet navigation below.
        /// </summary>
        [Column("d_set_id", Order = 25)]
        public Int32 DisplaySetId { get; set; }


        public virtual DisplaySet DisplaySet { get; set; }

        /// <summary>
        /// [Timestamp] marks Version as the row-version token used for concurrency checks on
        /// update.
        /// </summary>
        [Timestamp] public UInt32 Version { get; set; }
    }
}
