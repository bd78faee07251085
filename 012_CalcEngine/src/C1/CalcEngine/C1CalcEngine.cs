/*
 * Public facade that forwards expression work to an inner engine, defaulting to a VBAEngine. Core
 * members (data source, current index, expression, culture, evaluation and errors) pass straight
 * through. Optional abilities (expression items, custom functions, aliases and variables) are
 * found by casting the inner engine to the matching interface, and a NotImplementedException is
 * thrown when it lacks one. Setting Engine also refreshes EngineExtended and ensures a culture is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
namespace C1.CalcEngine
{
    public class C1CalcEngine : IEngine, IEngineExtended, IEngineExpressionItems, ISupportAliases, ISupportCustomFunctions, ISupportVariables
	{
		private IEngine innerEngine;

		public C1CalcEngine()
			: this(new VBAEngine.VBAEngine())
		{
		}

		public C1CalcEngine(IEngine engine)
		{
			// A null engine is not an error here; it falls back to the same default as the
			// parameterless constructor.
			if (engine == null)
				engine = new VBAEngine.VBAEngine();
			Engine = engine;
		}

		#region IEngine
		public IEngine Engine
		{
			get
			{
				return innerEngine;
			}
			set
			{
				// Unlike the constructor, the setter rejects null.
				if (value == null)
					throw new Exception(ResourceStrings.p_b);
				if (value != innerEngine)
				{
					innerEngine = value;
					// Null when the new engine does not implement IEngineExtended.
					EngineExtended = value as IEngineExtended;
					// CultureInfo reads from the new engine, so only an engine with no culture
					// gets the invariant one; an existing culture is kept.
					if (CultureInfo == null)
						CultureInfo = System.Globalization.CultureInfo.InvariantCulture;
				}
			}
		}

		/// <summary>
		/// All state lives in the inner engine, so replacing Engine leaves behind the data source,
		/// index and expression set through this wrapper.
		/// </summary>
		public object DataSource
		{
			get
			{
				return innerEngine.DataSource;
			}
			set
			{
				innerEngine.DataSource = value;
			}
		}

		public int CurrentIndex
		{
			get
			{
				return innerEngine.CurrentIndex;
			}
			set
			{
				innerEngine.CurrentIndex = value;
			}
		}

		public string Expression
		{
			get
			{
				return innerEngine.Expression;
			}
			set
			{
				innerEngine.Expression = value;
			}
		}

		public CultureInfo CultureInfo
		{
			get
			{
				return innerEngine.CultureInfo;
			}
			set
			{
				innerEngine.CultureInfo = value;
			}
		}

		public object Evaluate()
		{
			return innerEngine.Evaluate();
		}

		public bool TryEvaluate(out object result)
		{
			return innerEngine.TryEvaluate(out result);
		}

		public bool IsValid
		{
			get
			{
				return innerEngine.IsValid;
			}
		}

		public IEnumerable<ErrorInfo> GetErrors()
		{
			return innerEngine.GetErrors();
		}

		public IEngineExtended EngineExtended { get; private set; }
		#endregion IEngine

		#region ISupportExpressionItems
		public IEnumerable<ExpressionItem> GetExpressionItems()
		{
			var itemsEngine = innerEngine as IEngineExpressionItems;
			if (itemsEngine != null)
			{
				return itemsEngine.GetExpressionItems();
			}

			throw new NotImplementedException(string.Format(ResourceStrings.p_d, "IEngineExpressionItems"));
		}
		#endregion ISupportExpressionItems

		#region ISupportCustomFunctions
		public void AddFunction(List<ExpressionItem> items, Func<List<object>, object> function, int minArgsCount, int maxArgsCount)
		{
            var functionsEngine = innerEngine as ISupportCustomFunctions;
            if (functionsEngine != null)
            {
                functionsEngine.AddFunction(items, function, minArgsCount, maxArgsCount);
                return;
            }

			throw new NotImplementedException(string.Format(ResourceStrings.p_d, "ISupportCustomFunctions"));
		}
		#endregion ISupportCustomFunctions

		#region ISupportAliases
		public void AddAlias(string field, string alias)
		{
            var aliasesEngine = innerEngine as ISupportAliases;
            if (aliasesEngine != null)
            {
                aliasesEngine.AddAlias(field, alias);
                return;
            }

			throw new NotImplementedException(string.Format(ResourceStrings.p_d, "ISupportAliases"));
		}

		/// <summary>
		/// Returns the inner engine's result, but a missing ISupportAliases still throws rather
		/// than returning false.
		/// </summary>
		public bool TryAddAlias(string field, string alias)
		{
            var aliasesEngine = innerEngine as ISupportAliases;
            if (aliasesEngine != null)
            {
                return aliasesEngine.TryAddAlias(field, alias);
            }

			throw new NotImplementedException(string.Format(ResourceStrings.p_d, "ISupportAliases"));
		}
		#endregion ISupportAliases

		public void AddVariable(string variable, object value)
		{
			var variablesEngine = innerEngine as ISupportVariables;
			if (variablesEngine != null)
			{
				variablesEngine.AddVariable(variable, value);
				return;
			}

			throw new NotImplementedException(string.Format(ResourceStrings.p_d, "ISupportVariables"));
		}
    }
}
