/*
 * Defines one stored term: its identity and type, display title, and system and enabled flags. It
 * also holds three optional hooks named for new, set and get. Each hook can be an expression or a
 * script, with an enable flag and source text in columns, plus a compiled form marked NotMapped
 * that lives only in memory. Column attributes number the stored columns 0 to 22 in declaration
 * order, and Ex holds extra settings as jsonb. Order, InfoType, TermType, the NotMapped members,
 * Totals, Ex and Version are plain auto-properties; the rest set through SetField.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.Entity;
using Microsoft.CodeAnalysis.Scripting;

namespace Prisarix.Core.BaseTerm
{
    public class Term : NotifyBase
    {
        [Column("id", Order = 0)]
        public int Id
        {
            get => _id;
            set => SetField(ref _id, value);
        }
        private int _id;


        [Column("order", Order = 1)]
        public Int32 Order { get; set; }


        /// <summary>
        /// The property InfoType maps to the column "type", not to "info_type" as in DisplayTerm.
        /// </summary>
        [Column("type", Order = 2)]
        public InfoTypes InfoType { get; set; }


        [Column("term_type", Order = 3)]
        public TermTypes TermType { get; set; }


        [Column("name", Order = 4)]
        public TermNames Name
        {
            get => _name;
            set => SetField(ref _name, value);
        }
        private TermNames _name;


        /// <summary>
        /// Stored flag; this class does not tie it to the Totals list.
        /// </summary>
        [Column("is_enabled_total", Order = 5)]
        public Boolean IsEnabledTotal
        {
            get => _isEnabledTotal;
            set => SetField(ref _isEnabledTotal, value);
        }
        private Boolean _isEnabledTotal;


        [Column("title", Order = 6)]
        public String Title
        {
            get => _title;
            set => SetField(ref _title, value);
        }
        private String _title;


        [Column("is_system", Order = 7)]
        public Boolean IsSystem
        {
            get => _isSystem;
            set => SetField(ref _isSystem, value);
        }
        private Boolean _isSystem;


        /// <summary>
        /// IsSystem and IsEnabled are stored flags only; nothing in this class acts on them.
        /// </summary>
        [Column("is_enabled", Order = 8)]
        public Boolean IsEnabled
        {
            get => _isEnabled;
            set => SetField(ref _isEnabled, value);
        }
        private Boolean _isEnabled;

        /// <summary>
        /// In-memory flags for the get and set hooks; NotMapped, so they are never stored, and this
        /// class sets no value on them.
        /// </summary>
        [NotMapped]
        public Boolean IsExpressionOrScriptOrOtherOfGet { get; set; }

        [NotMapped]
        public Boolean IsExpressionOrScriptOrOtherOfSet { get; set; }


        /// <summary>
        /// Hook for new values: the enable flag and the expression text are stored, while
        /// CompiledExpressionOnNew is NotMapped, so only the text survives a save and load.
        /// </summary>
        [Column("is_enabled_expression_new", Order = 9)]
        public Boolean IsEnabledExpressionOnNew
        {
            get => _isEnabledExpressionOnNew;
            set => SetField(ref _isEnabledExpressionOnNew, value);
        }
        private Boolean _isEnabledExpressionOnNew;


        [Column("expression_new", Order = 10)]
        public String ExpressionOnNew
        {
            get => _expressionOnNew;
            set => SetField(ref _expressionOnNew, value);
        }
        private String _expressionOnNew;

        [NotMapped]
        public CompiledExpression CompiledExpressionOnNew { get; set; }


        /// <summary>
        /// The set and get hooks repeat the same trio as the new hook: flag, stored text and
        /// NotMapped compiled form.
        /// </summary>
        [Column("is_enabled_expression_set", Order = 11)]
        public Boolean IsEnabledExpressionOfSet
        {
            get => _isEnabledExpressionOfSet;
            set => SetField(ref _isEnabledExpressionOfSet, value);
        }
        private Boolean _isEnabledExpressionOfSet;


        [Column("expression_set", Order = 12)]
        public String ExpressionOfSet
        {
            get => _expressionOfSet;
            set => SetField(ref _expressionOfSet, value);
        }
        private String _expressionOfSet;

        [NotMapped]
        public CompiledExpression CompiledExpressionOfSet { get; set; }


        [Column("is_enabled_expression_get", Order = 13)]
        public Boolean IsEnabledExpressionOfGet
        {
            get => _isEnabledExpressionOfGet;
            set => SetField(ref _isEnabledExpressionOfGet, value);
        }
        private Boolean _isEnabledExpressionOfGet;


        [Column("expression_get", Order = 14)]
        public String ExpressionOfGet
        {
            get => _expressionOfGet;
            set => SetField(ref _expressionOfGet, value);
        }
        private String _expressionOfGet;

        [NotMapped]
        public CompiledExpression CompiledExpressionOfGet { get; set; }


        /// <summary>
        /// Script variants of the three hooks use Roslyn Script objects from
        /// Microsoft.CodeAnalysis.Scripting for the compiled form. As with expressions, only the
        /// flag and the source text are columns.
        /// </summary>
        [Column("is_enabled_script_new", Order = 15)]
        public Boolean IsEnabledScriptOnNew
        {
            get => _isEnabledScriptOnNew;
            set => SetField(ref _isEnabledScriptOnNew, value);
        }
        private Boolean _isEnabledScriptOnNew;


        [Column("script_new", Order = 16)]
        public String ScriptOnNew
        {
            get => _scriptOnNew;
            set => SetField(ref _scriptOnNew, value);
        }
        private String _scriptOnNew;

        [NotMapped]
        public Script CompiledScriptOnNew { get; set; }


        [Column("is_enabled_script_set", Order = 17)]
        public Boolean IsEnabledScriptOfSet
        {
            get => _isEnabledScriptOfSet;
            set => SetField(ref _isEnabledScriptOfSet, value);
        }
        private Boolean _isEnabledScriptOfSet;


        [Column("script_set", Order = 18)]
        public String ScriptOfSet
        {
            get => _scriptOfSet;
            set => SetField(ref _scriptOfSet, value);
        }
        private String _scriptOfSet;

        [NotMapped]
        public Script CompiledScriptOfSet { get; set; }


        [Column("is_enabled_script_get", Order = 19)]
        public Boolean IsEnabledScriptOfGet
        {
            get => _isEnabledScriptOfGet;
            set => SetField(ref _isEnabledScriptOfGet, value);
        }
        private Boolean _isEnabledScriptOfGet;


        [Column("script_get", Order = 20)]
        public String ScriptOfGet
        {
            get => _scriptOfGet;
            set => SetField(ref _scriptOfGet, value);
        }
        private String _scriptOfGet;

        [NotMapped]
        public Script CompiledScriptOfGet { get; set; }


        /// <summary>
        /// Nullable, so a term may have no category set; null is also the initial value.
        /// </summary>
        [Column("cate_set_id", Order = 21)]
        public int? CategorySetId
        {
            get => _categorySetId;
            set => SetField(ref _categorySetId, value);
        }
        private int? _categorySetId = null;

        /// <summary>
        /// NotMapped, so this navigation is not tied to CategorySetId by the mapping and is neither
        /// loaded nor saved with the row.
        /// </summary>
        [NotMapped]
        public virtual CategorySet CategorySet { get; set; }

        /// <summary>
        /// The totals on this term, loaded by TermMain together with the terms.
        /// </summary>
        public virtual List<Total> Totals { get; set; }


        /// <summary>
        /// 타입: Jsonb 
        /// </summary>
        [Column("ex", TypeName = "jsonb", Order = 22)]
        public TermExtra Ex { get; set; }


        /// <summary>
        /// Row-version token for concurrency checks on update, set through [Timestamp].
        /// </summary>
        [Timestamp] public UInt32 Version { get; set; }
    }
}
