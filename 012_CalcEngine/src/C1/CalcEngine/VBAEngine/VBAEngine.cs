/*
 * Expression engine that binds identifiers to fields of a data source through a
 * BindingPathResolver. The constructor loads VBA semantics into Syntax. Changing DataSource
 * re-registers fields and reparses any current expression. Identifiers the base parser does not
 * recognize are split on dots and resolved into property paths, which later evaluation reads for
 * each item.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using C1.CalcEngine.ExpressionEngine;
using System.Linq;

namespace C1.CalcEngine.VBAEngine
{
	public class VBAEngine 
        : ExpressionEngine.ExpressionEngine
        , IEngine
        , ISupportVariables
	{
		readonly BindingPathResolver resolver;
		public VBAEngine()
		{
			var dictionary = new VBASemanticDictionary();
			dictionary.Load(Syntax);
			resolver = new BindingPathResolver();
		}

		public void AddVariable(string variable, object value)
		{
			// Cleared first so the next evaluation reparses with the new variable.
			ClearCachedExpression();
			Syntax.RegisterVariable(variable, value);
		}

		#region Overrides ExpressionEngine members

		public override object DataSource
		{
			get
			{
				return resolver.DataSource;
			}
			set
			{
				if (resolver.DataSource != value)
				{
					resolver.DataSource = value;
					Syntax.RegisterFields();
					if (!string.IsNullOrEmpty(Expression))
					Parse();
				}
			}
		}

		public override int CurrentIndex
		{
			get
			{
				return resolver.CurrentIndex;
			}
			set
			{
				resolver.CurrentIndex = value;
			}
		}

		public override IEnumerable<string> GetFieldNames()
		{
            return resolver.GetFieldNames();
		}
	
		public override int GetItemsCount(IExpression expression)
		{
            return resolver.GetItemsCount();
		}
	
		public override object GetValue(IEnumerable<object> bindingPath)
		{
			return resolver.GetValueAtPath(bindingPath.Cast<PropertyInfo>());
		}
    
		protected override IExpression ParseIdentifier(string id)
		{
			var expression = base.ParseIdentifier(id);
			if (expression == null)
			{
        var names = Syntax.GetFieldName(id).Split(new[] { '.' });
				var path = resolver.ResolvePropertyPath(names);
				// Without a data source the unknown identifier stays unresolved and null is
				// returned.
				if (DataSource != null)
					return GetBindingExpression(path, names);
			}
			return expression;
		}
		#endregion Overrides ExpressionEngine members
	}
}
