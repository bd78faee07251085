using System.Text.RegularExpressions;
using C1.WPF.Grid.Resources;

namespace C1.WPF.Grid
{
    /// <summary>
    /// GridAggregateFunction can be used to create definition of custom aggregate function.
    /// </summary>
    public class GridAggregateFunction
    {
        /// <summary>
        /// Gets or sets the aggregate.
        /// </summary>
        /// <value>
        /// Value of aggregate.
        /// </value>
        public GridAggregate Aggregate { get; set; } = GridAggregate.Custom;

        /// <summary>
        /// Gets or sets the caption used for display aggregate value.
        /// When null, then caption is based on aggregate type.
        /// </summary>
        /// <value>
        /// The caption.
        /// </value>
        public string Caption { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridAggregateFunction"/> class.
        /// </summary>
        public GridAggregateFunction()
        {
        }

        /// <summary>
        /// Matches a "{value}" or "{0}" placeholder with an optional ":format" made of word
        /// characters, so "Total {value:N2}" captures ":N2". The pattern has no unnamed groups, so
        /// the named groups are numbered 1 (name) and 2 (format).
        /// </summary>
        static readonly Regex regex = new Regex("{(?<name>value|0)(?<format>:\\w*)?\\}");

        /// <summary>
        /// Gets the aggregate <see cref="GridAggregate.Sum"/> function.
        /// </summary>
        /// <value>
        /// The sum function.
        /// </value>
        public static GridAggregateFunction Sum { get; } = new GridAggregateFunction { Aggregate = GridAggregate.Sum };

        /// <summary>
        /// Gets the aggregate <see cref="GridAggregate.Count"/> function.
        /// </summary>
        /// <value>
        /// The count function.
        /// </value>
        public static GridAggregateFunction Count { get; } = new GridAggregateFunction { Aggregate = GridAggregate.Count };

        /// <summary>
        /// Gets the aggregate <see cref="GridAggregate.Average"/> function.
        /// </summary>
        /// <value>
        /// The average function.
        /// </value>
        public static GridAggregateFunction Average { get; } = new GridAggregateFunction { Aggregate = GridAggregate.Average };

        /// <summary>
        /// Gets the aggregate <see cref="GridAggregate.Maximum"/> function.
        /// </summary>
        /// <value>
        /// The maximum function.
        /// </value>
        public static GridAggregateFunction Maximum { get; } = new GridAggregateFunction { Aggregate = GridAggregate.Maximum };

        /// <summary>
        /// Gets the aggregate <see cref="GridAggregate.Minimum"/> function.
        /// </summary>
        /// <value>
        /// The minimum function.
        /// </value>
        public static GridAggregateFunction Minimum { get; } = new GridAggregateFunction { Aggregate = GridAggregate.Minimum };

        /// <summary>
        /// Gets the aggregate <see cref="GridAggregate.Range"/> function.
        /// </summary>
        /// <value>
        /// The range function.
        /// </value>
        public static GridAggregateFunction Range { get; }=new GridAggregateFunction { Aggregate = GridAggregate.Range };

        /// <summary>
        /// Gets the aggregate <see cref="GridAggregate.Std"/> function.
        /// </summary>
        /// <value>
        /// The standard deviation function.
        /// </value>
        public static GridAggregateFunction Std { get; } = new GridAggregateFunction { Aggregate = GridAggregate.Std };

        /// <summary>
        /// Gets the aggregate <see cref="GridAggregate.Var"/> function.
        /// </summary>
        /// <value>
        /// The variance function.
        /// </value>
        public static GridAggregateFunction Var { get; } = new GridAggregateFunction { Aggregate = GridAggregate.Var };

        /// <summary>
        /// Gets the aggregate <see cref="GridAggregate.StdPop"/> function.
        /// </summary>
        /// <value>
        /// The population standard deviation function.
        /// </value>
        public static GridAggregateFunction StdPop { get; } = new GridAggregateFunction { Aggregate = GridAggregate.StdPop };

        /// <summary>
        /// Gets the aggregate <see cref="GridAggregate.VarPop"/> function.
        /// </summary>
        /// <value>
        /// The population variance function.
        /// </value>
        public static GridAggregateFunction VarPop { get; } = new GridAggregateFunction { Aggregate = GridAggregate.VarPop };

        /// <summary>
        /// Returns true if this aggregate function is numeric.
        /// </summary>
        /// <value>
        /// The boolean.
        /// </value>
        public virtual bool IsNumeric => Aggregate != GridAggregate.Count;

        /// <summary>
        /// Gets the value for a given set of data.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="rows">The rows.</param>
        /// <returns>
        /// aggregated value.
        /// </returns>
        public virtual object GetValue(GridColumn column, System.Collections.Generic.IEnumerable<GridRow> rows)
        {
            // Built-in kinds are computed by Tally. Custom has no case there, so it yields null
            // unless a subclass overrides this method.
            return Tally.GetValue(column, rows, Aggregate);
        }

        /// <summary>
        /// Turns the caption into a composite format string with one argument, then formats the
        /// aggregated value with it.
        /// </summary>
        internal string GetText(GridColumn column, System.Collections.Generic.IEnumerable<GridRow> rows)
        {
            var val = GetValue(column, rows);
            // Every placeholder becomes "{0...}". A format written in the caption wins over the
            // column Format. With column Format "C", "Sum {value}" becomes "Sum {0:C}", while "Sum
            // {value:N0}" becomes "Sum {0:N0}".
            var formatter = regex.Replace(GetCaption(), m =>
            {
                var format = string.IsNullOrWhiteSpace(column.Format) ? "" : ":" + column.Format;
                if (m.Groups[2].Success) format = m.Groups[2].Value;
                return "{0" + format + "}";
            });
            try
            {
                return string.Format(formatter, val);
            }
            catch (System.FormatException)
            {
                // A caption that is not a valid format string, such as one with an unmatched
                // brace, yields empty text instead of an exception.
                return string.Empty;
            }
        }

        private string GetCaption()
        {
            // Whitespace-only captions count as unset and fall back to the caption for the
            // aggregate kind.
            if (!string.IsNullOrWhiteSpace(Caption)) return Caption;

            switch (Aggregate)
            {
                // None shows no text at all, not even the value.
                case GridAggregate.None: return "";
                case GridAggregate.Sum: return Resources.Resources.SumCaption;
                case GridAggregate.Count: return Resources.Resources.CountCaption;
                case GridAggregate.Average: return Resources.Resources.AverageCaption;
                case GridAggregate.Maximum: return Resources.Resources.MaximumCaption;
                case GridAggregate.Minimum: return Resources.Resources.MinimumCaption;
                case GridAggregate.Range: return Resources.Resources.RangeCaption;
                case GridAggregate.Std: return Resources.Resources.StdCaption;
                case GridAggregate.Var: return Resources.Resources.VarCaption;
                case GridAggregate.StdPop: return Resources.Resources.StdPopCaption;
                case GridAggregate.VarPop: return Resources.Resources.VarPopCaption;
                // Custom and any other kind show only the value.
                default: return "{value}";
            }
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Built-in kinds hash by kind, which keeps this consistent with Equals: separate Sum
            // instances hash alike. Custom instances keep identity hashing.
            if (Aggregate != GridAggregate.Custom) return Aggregate.GetHashCode();
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            var func = obj as GridAggregateFunction;
            // Two functions with the same built-in kind are equal whatever their Caption. A Custom
            // function equals only itself.
            if (Aggregate != GridAggregate.Custom && func != null)
            {
                return func.Aggregate == Aggregate;
            }
            return base.Equals(obj);
        }
    }
}
