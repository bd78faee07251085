/*
 * Plain data classes that pair a typed value with a numeric ID and a display Name. They cover
 * target tables (which add a Term string), comparisons, date expressions and categories.
 * ExpressionItem instead pairs an ExpressionType with a LINQ expression tree.
 */
using System;
using System.Windows;
using System.Linq.Expressions;
using Prisarix.AddressSplitter;
using System.Xml.Serialization;

namespace Prisarix.Search {
	public class TargetTableTerm {
		public TargetTableType Type {
			get;
			set;
		}
		public int ID {
			get;
			set;
		}
		public string Name {
			get;
			set;
		}
		public string Term {
			get;
			set;
		}
	}

	public class ComparisonTerm {
		public ComparisonType Type {
			get;
			set;
		}
		public int ID {
			get;
			set;
		}
		public string Name {
			get;
			set;
		}
	}

	public class ExpressionDateTerm {
		public ExpressionDateType Type {
			get;
			set;
		}
		public int ID {
			get;
			set;
		}
		public string Name {
			get;
			set;
		}
	}

	class ExpressionItem {
		public ExpressionType type {
			get;
			set;
		}

		public System.Linq.Expressions.Expression item {
			get;
			set;
		}
	}

	/// <summary>
	/// 取得対象のカテゴリ用
	/// </summary>
	public class CategoryTerm {
		/// <summary>
		/// Excluded from XML serialization, so a saved CategoryTerm keeps only ID and Name, and
		/// Type is left unset after loading.
		/// </summary>
		[XmlIgnore]
		public Type Type {
			get;
			set;
		}
		public int ID {
			get;
			set;
		}
		public string Name {
			get;
			set;
		}
	}
}
