/*
 * Describes entries an expression editor can list: constants, operators, functions and fields,
 * each with a name, syntax, description and arguments. The short constructor picks a localized
 * description by item type, keyed by name for constants and operators and by syntax for function
 * groups. Fields get none. Definition builds the signature shown to users, and items sort by name,
 * then by argument count.
 */
using System;
using System.Collections.Generic; 
namespace C1.CalcEngine
{
    public class ExpressionItem : IComparable
	{
        public ExpressionItem(string name, string syntax, ItemType type)
        {
            Name = name;
            Syntax = syntax;
            ItemType = type;
            Arguments = new List<Argument>();

            switch (ItemType)
            {
                case ItemType.Constant:
                    Description = ResourceStrings.m_b(Name);
                    break;
                case ItemType.Operator:
                    Description = ResourceStrings.m_c(Name);
                    break;
                case ItemType.AggregateFuncs:
                case ItemType.TextFuncs:
                case ItemType.DateTimeFuncs:
                case ItemType.LogicalFuncs:
                case ItemType.MathFuncs:
                case ItemType.ConvertFuncs:
                    Description = ResourceStrings.m_d(Syntax);
                    break;
                // Fields keep a null Description.
                case ItemType.Field:
                    break;
            }
        }

		public ExpressionItem(string name, string syntax, string description, ItemType type)
		{
			Name = name;
			Syntax = syntax;
			ItemType = type;
			Arguments = new List<Argument>();

			Description = description;
		}

        public string Name { get; set; }

        public string Syntax { get; set; }

        public string Description { get; set; }

        public List<Argument> Arguments { get; set; }

		public bool IsMultiArguments { get; set; }

	    public ItemType ItemType { get; set; }

        public string Definition
        {
            get
            {
                // Depends on ItemType's declared order: values after ConvertFuncs get an argument
                // list, and earlier ones show only Name.
                if (ItemType > ItemType.ConvertFuncs)
                {
                    var text = string.Empty;

                    var arguments = Arguments;
                    var count = arguments.Count;
                    for (var i = 0; i < count; i++)
                    {
                        var argument = arguments[i];
                        text += argument.Name;

                        if (i != count - 1)
                            text += ", ";
                    }

                    // Example: arguments value1 and value2 with IsMultiArguments give Name(value1,
                    // value2...value2N); this indexes the last argument, so at least one must
                    // exist.
                    if (IsMultiArguments)
                    {
                        text = text + "..." + arguments[count - 1].Name + "N";
                    }
                    return Name + "(" + text + ")";
                }
                return Name;
            }
        }

		int System.IComparable.CompareTo(object obj)
		{
			// The cast throws for objects that are not ExpressionItem; null passes through and
			// sorts this item after it.
			var other = (ExpressionItem)obj;
			if (other == null)
				return 1;
			// Ordinal comparison, so case and culture are not folded; items with the same name are
			// ordered by argument count.
			var result = string.Compare(Name, other.Name, StringComparison.Ordinal);
			if (result != 0)
				return result;
			return Arguments.Count.CompareTo(other.Arguments.Count);
		}
    }

    public class Argument
    {
		readonly string qualifiedName;
        public Argument(string name, Type[] availableTypes)
        {
			this.qualifiedName = name; // Use original name as a global unique key
			var index = this.qualifiedName.LastIndexOf('.'); // Only show name without type path
			Name = (index < 0) ? this.qualifiedName : this.qualifiedName.Substring(index + 1);
            Types = availableTypes;
			// Descriptions are looked up by the qualified name, so arguments that share a short
			// name can still differ.
			Description = ResourceStrings.m_e(this.qualifiedName);
			IsShowDescription = true;
        }

        public Argument(string name, Type availableType)
			: this(name, new[] { availableType })
        { }

		internal string QualifiedName
		{
			get
			{
				return qualifiedName;
			}
		}

        public string Name { get; }

	    public string Description { get; set; }

        public bool IsShowDescription { get; set; }

	    public Type[] Types { get; }
    }
}
