using System;
using System.Collections.Generic;
using System.Reflection;
using C1.Report.ScriptEngine;

namespace C1.Report
{
  namespace ScriptEngine
  {
    /// <summary>
    /// Represents expression that can be used in runtime.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class ExpressionInfo
    {
      private Expression _expression;
      private bool _dependOnTwoPassIdentifiers;

      /// <summary>
      /// Initializes a new instance of the <see cref="ExpressionInfo"/> class.
      /// </summary>
      /// <param name="expression">Parsed expression.</param>
      /// <param name="dependOnTwoPassIdentifiers"><c>true</c> if expression uses identifiers that expects parsing in second pass, <c>false</c> otherwise.</param>
      public ExpressionInfo(Expression expression, bool dependOnTwoPassIdentifiers)
      {
        _expression = expression;
        _dependOnTwoPassIdentifiers = dependOnTwoPassIdentifiers;
      }

      /// <summary>
      /// Gets parsed expression.
      /// </summary>
      public Expression Expression
      {
        get { return _expression; }
      }

      /// <summary>
      /// Gets value of flag that indicates that expression uses identifiers that expects parsing in second pass.
      /// </summary>
      public bool DependOnTwoPassIdentifiers
      {
        get { return _dependOnTwoPassIdentifiers; }
      }
    }

    /// <summary>
    /// Base class for all report scripting contexts.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public abstract class ReportScriptContextBase : ScriptEngineContext
    {
      internal const string ReportNameKey = "report";
      internal const string ParametersNameKey = "parameters";

      private DataScope _dataScope;
      private Dictionary<string, object> _cache = new Dictionary<string, object>();
      private bool _hasDataReaderFields;

      /// <summary>
      /// Gets report associated with script context.
      /// </summary>
      public abstract FlexReport Report { get; }

      /// <summary>
      /// Errors are raised unless this report and every parent report ignore script errors. A
      /// single report in the chain that does not ignore them makes the result true, and the loop
      /// stops at that point.
      /// </summary>
      bool GetIgnoreScriptErrorsFlag()
      {
        for (var report = Report; report != null; report = report.ParentReport)
        {
          if (!report.IgnoreScriptErrors)
            return true;
        }
        return false;
      }

      /// <summary>
      /// Called by script engine to get object that is bound to specified identifier.
      /// </summary>
      /// <param name="name">Name of object that should be provided by engine.</param>
      /// <returns>Found object or <c>null</c> if there is no any bounded object with specified name.</returns>
      protected virtual object InternalGetObjectByName(string name)
      {
        // Fixed names are checked in this order: report, parameters, the aggregate function names,
        // and then the report's own script objects. The first match wins.
        if (C1.Report.ScriptEngine.ScriptEngine.CompareIdent(name, ReportNameKey) == 0)
          return Report;

        if (C1.Report.ScriptEngine.ScriptEngine.CompareIdent(name, ParametersNameKey) == 0)
          return Report.Parameters;

        foreach (var descriptor in AggregateDescriptor.All)
        {
          if (C1.Report.ScriptEngine.ScriptEngine.CompareIdent(descriptor.Name, name) == 0)
            return descriptor.Factory((ReportScriptContextBase)ScriptEngine.Context);
        }

        var field = Report.FindScriptObject(name);
        if (field != null)
          return field;

        return null;
      }

      /// <summary>
      /// Associates script context with specified <paramref name="dataScope"/> instance.
      /// </summary>
      /// <param name="dataScope">Data scope to associate with script context.</param>
      public void PushDataScope(DataScope dataScope)
      {
        // Scopes form a stack through Parent. Every push must be matched by a PopDataScope, or the
        // parent links are left dangling.
        dataScope.Parent = _dataScope;
        _dataScope = dataScope;
      }

      /// <summary>
      /// Removes association of script context with <see cref="DataScope"/>
      /// instance that was previously associated using <see cref="PushDataScope"/>.
      /// </summary>
      public void PopDataScope()
      {
        var deassociate = _dataScope.Parent;
        // The link is cleared so that the popped scope no longer reaches into the stack if it is
        // pushed again later.
        _dataScope.Parent = null;
        _dataScope = deassociate;
      }

      /// <summary>
      /// Associates script context with specified <paramref name="dataScope"/>
      /// instance, overriding previously associated one.
      /// </summary>
      /// <param name="dataScope">Data scope to associate with script context.</param>
      /// <returns>Previously associated <see cref="DataScope"/> or <c>null</c> if there is no any one.</returns>
      public DataScope SetDataScope(DataScope dataScope)
      {
        // This replaces the current scope without linking parents. The caller is expected to
        // restore the returned scope.
        var scope = _dataScope;
        _dataScope = dataScope;
        return scope;
      }

      /// <summary>
      /// Resets state of script context.
      /// </summary>
      /// <remarks>
      /// This method should be called before each pass of report rendering.
      /// </remarks>
      public virtual void Reset()
      {
        // Cached name lookups are dropped because objects resolved in one pass may not be valid in
        // the next one.
        _cache.Clear();
        _dataScope = null;
      }

      /// <summary>
      /// Parses string expressions that can be used in runtime.
      /// </summary>
      /// <param name="expression">Expression string to parse.</param>
      /// <returns><see cref="ExpressionInfo"/> that represents parsed expression or <c>null</c> if expression is empty or error occurs.</returns>
      public ExpressionInfo Parse(string expression)
      {
        if (string.IsNullOrEmpty(expression))
          return null;

        // The engine context is shared state. It is swapped to this context and always restored in
        // finally, so nested or foreign contexts keep working.
        var oldContext = ScriptEngine.Context;
        try
        {
          ScriptEngine.Context = this;
          // The flag is reset before parsing. GetObjectByName sets it whenever a resolved name is
          // an IValueSource, which marks the expression as needing a second pass.
          _hasDataReaderFields = false;
          return new ExpressionInfo(ScriptEngine.ParseExpression(new Script(expression)), _hasDataReaderFields);
        }
        catch (Exception ex)
        {
          // Reflection-based calls wrap script failures. The inner exception is reported so that
          // the message names the real cause.
          if (ex is TargetInvocationException && ex.InnerException != null)
            ex = ex.InnerException;
          Report.DoOnError(new ArgumentException(string.Format(
            Strings.ScriptEngineExceptionParseExpression, expression, ex.Message), ex), GetIgnoreScriptErrorsFlag());
        }
        finally
        {
          ScriptEngine.Context = oldContext;
        }

        return null;
      }

      /// <summary>
      /// Calculates values, all possible optimizations using evaluated values that depends on first pass data and prepare all stuff for second pass.
      /// </summary>
      /// <param name="expression"><see cref="Expression"/> to calculate and prepare for second pass.</param>
      /// <param name="firstPassData">Data that was generated during first pass rendering.</param>
      /// <param name="secondPassEngine">Script engine used for second pass.</param>
      /// <param name="tagsString">Evaluated 'Tags:' string.</param>
      /// <returns><c>true</c> if preparation succeeds, <c>false</c> otherwise.</returns>
      public bool PrepareForSecondPass(Expression expression, object firstPassData, ScriptEngine secondPassEngine, out string tagsString)
      {
        tagsString = null;
        var oldContext = ScriptEngine.Context;
        try
        {
          ScriptEngine.Context = this;

          // Optimization to speed up running (NeedsPageDelay):
          // evaluate only 'Tags:' partial expression string
          var evaluateTags = ScriptEngine.EvaluateTags;
          // A failure here is ignored on purpose, leaving tagsString null. Preparation for the
          // second pass still goes ahead.
          try
          {
            ScriptEngine.EvaluateTags = true;
            tagsString = ValueToString(expression.Evaluate());
          }
          catch { }
          finally { ScriptEngine.EvaluateTags = evaluateTags; }

          expression.PrepareForSecondPass(firstPassData, secondPassEngine);
          return true;
        }
        catch (Exception ex)
        {
          if (ex is TargetInvocationException && ex.InnerException != null)
            ex = ex.InnerException;
          Report.DoOnError(new ArgumentException(string.Format(
            Strings.ScriptEngineExceptionEvaluateExpression, expression.Text, ex.Message), ex), GetIgnoreScriptErrorsFlag());
        }
        finally
        {
          ScriptEngine.Context = oldContext;
        }

        return false;
      }

      /// <summary>
      /// Called by report parts to evaluate already parsed expression.
      /// </summary>
      /// <param name="expression">Parsed <see cref="Expression"/> that should be evaluated.</param>
      /// <param name="onError">Object that should be returned as evaluation value if error occurs while evaluation.</param>
      /// <param name="value">Evaluated value.</param>
      /// <returns>Returns <c>true</c> if evaluation success, <c>false</c> otherwise.</returns>
      public bool Evaluate(Expression expression, object onError, out object value)
      {
        var oldContext = ScriptEngine.Context;
        try
        {
          ScriptEngine.Context = this;
          value = expression.Evaluate();
          return true;
        }
        catch (Exception ex)
        {
          if (ex is TargetInvocationException && ex.InnerException != null)
            ex = ex.InnerException;
          Report.DoOnError(new ArgumentException(string.Format(
            Strings.ScriptEngineExceptionEvaluateExpression, expression.Text, ex.Message), ex), GetIgnoreScriptErrorsFlag());
        }
        finally
        {
          ScriptEngine.Context = oldContext;
        }

        value = onError;
        return false;
      }

      /// <summary>
      /// Called by report parts to evaluate already parsed expression as <see cref="bool"/>.
      /// </summary>
      /// <param name="expression">Parsed <see cref="Expression"/> that should be evaluated.</param>
      /// <param name="defValue">Evaluation result that should be used as result if evaluation fails.</param>
      /// <returns>Evaluated value as <see cref="bool"/>.</returns>
      public bool Evaluate(Expression expression, bool defValue)
      {
        object value;
        // Both an evaluation error and a result that cannot be read as a boolean yield defValue.
        if (!Evaluate(expression, defValue, out value))
          return defValue;

        bool result;
        if (!TryAsBool(value, out result))
          return defValue;

        return result;
      }

      /// <summary>
      /// Called by report parts to evaluate expression.
      /// </summary>
      /// <param name="expression">Expression that should be evaluated.</param>
      /// <param name="onError">Object that should be returned as evaluation value if error occurs while evaluation.</param>
      /// <param name="value">Evaluated value.</param>
      /// <returns>Returns <c>true</c> if evaluation success, <c>false</c> otherwise.</returns>
      public bool Evaluate(string expression, object onError, out object value)
      {
        // An empty expression counts as a successful evaluation and gives null, not onError.
        if (string.IsNullOrEmpty(expression))
        {
          value = null;
          return true;
        }

        var oldContext = ScriptEngine.Context;
        try
        {
          ScriptEngine.Context = this;
          value = ScriptEngine.Evaluate(expression);
          return true;
        }
        catch (Exception ex)
        {
          if (ex is TargetInvocationException && ex.InnerException != null)
            ex = ex.InnerException;
          Report.DoOnError(new ArgumentException(string.Format(
            Strings.ScriptEngineExceptionExpression, expression, ex.Message), ex), GetIgnoreScriptErrorsFlag());
        }
        finally
        {
          ScriptEngine.Context = oldContext;
        }

        value = onError;
        return false;
      }

      /// <summary>
      /// Parses script and returns <see cref="Statement"/> instance.
      /// </summary>
      /// <param name="script">Script to parse.</param>
      /// <returns><see cref="Statement"/> instance.</returns>
      public Statement ParseStatement(Script script)
      {
        var oldContext = ScriptEngine.Context;
        try
        {
          ScriptEngine.Context = this;
          return ScriptEngine.ParseStatement(script, false);
        }
        finally
        {
          ScriptEngine.Context = oldContext;
        }
      }

      /// <summary>
      /// Executes script in scripting context.
      /// </summary>
      /// <param name="script">Script to execute.</param>
      /// <param name="fireOnError">Flag that represents state of "won't fire OnError event" property of <see cref="FlexReport"/> object.</param>
      public void Execute(Script script, bool fireOnError)
      {
        if (string.IsNullOrEmpty(script.Expression))
          return;

        var oldContext = ScriptEngine.Context;
        try
        {
          ScriptEngine.Context = this;
          ScriptEngine.Execute(script);
          return;
        }
        catch (Exception ex)
        {
          // When fireOnError is false, exceptions are swallowed silently and nothing is reported.
          if (fireOnError)
          {
            if (ex is TargetInvocationException && ex.InnerException != null)
              ex = ex.InnerException;

            string message;
            if (string.IsNullOrEmpty(script.ModuleName))
              message = string.Format(Strings.ScriptEngineUnnamedScriptFailedToExecute, ex.Message);
            else
              message = string.Format(Strings.ScriptEngineScriptFailedToExecute, script.ModuleName, ex.Message);
            Report.DoOnError(new ArgumentException(message, ex), GetIgnoreScriptErrorsFlag());
          }
        }
        finally
        {
          ScriptEngine.Context = oldContext;
        }
      }

      /// <summary>
      /// Executes script in scripting context.
      /// </summary>
      /// <param name="script">Script to execute.</param>
      /// <param name="scriptName">Name of script to execute.</param>
      /// <param name="fireOnError">Flag that represents state of "won't fire OnError event" property of <see cref="FlexReport"/> object.</param>
      public void Execute(string script, string scriptName, bool fireOnError)
      {
        if (string.IsNullOrEmpty(script))
          return;

        var oldContext = ScriptEngine.Context;
        try
        {
          ScriptEngine.Context = this;
          ScriptEngine.Execute(script);
          return;
        }
        catch (Exception ex)
        {
          if (fireOnError)
          {
            if (ex is TargetInvocationException && ex.InnerException != null)
              ex = ex.InnerException;
            string message;
            if (string.IsNullOrEmpty(scriptName))
              message = string.Format(Strings.ScriptEngineUnnamedScriptFailedToExecute, ex.Message);
            else
              message = string.Format(Strings.ScriptEngineScriptFailedToExecute, scriptName, ex.Message);
            Report.DoOnError(new ArgumentException(message, ex), GetIgnoreScriptErrorsFlag());
          }
        }
        finally
        {
          ScriptEngine.Context = oldContext;
        }
      }

      /// <summary>
      /// Method that is called by script engine to get objects from context using their identifiers.
      /// </summary>
      /// <param name="name">Identifier of object to get.</param>
      /// <returns>Object with specified identifier or <c>null</c> if specified identifier can't be resolved.</returns>
      public override object GetObjectByName(string name)
      {
        object retVal;
        DataField dataField;
        // Data fields of the current scope are checked before the cache and before object model
        // names. This way a column wins over a property with the same name. Fields are never
        // cached, because the scope changes.
        if (_dataScope != null && _dataScope.DataHandler.Fields.fieldsByName.TryGetValue(name, out dataField))
        {
          // all column names in the current scope should take precedence
          // over object model property with the same name;
          // unfortunately there are more such properties (e.g. WeekOfMonth),
          // so test field first here
          return dataField;
        }

        if (!_cache.TryGetValue(name, out retVal))
        {
          retVal = InternalGetObjectByName(name);

          // Only non-null results are cached, so names that were not found get resolved again on
          // every call.
          if (retVal != null)
          {
            _cache.Add(name, retVal);
          }
          else if (retVal == null)
          {
            // see if parent report has exposed object with such name
            for (var parent = Report.ParentReport; parent != null; parent = parent.ParentReport)
            {
              if (parent.ExposeScriptObjects)
              {
                var parentObj = parent.ScriptContext.GetObjectByName(name);
                if (parentObj != null)
                  return parentObj;
              }
            }
          }
        }
        // Cached values also set the flag, so a reparse marks the dependency again.
        if (retVal is IValueSource)
          _hasDataReaderFields = true;
        return retVal;
      }

      /// <summary>
      /// Parses script at runtime and binds its content to current runtime.
      /// </summary>
      public void ParseGlobalScripts()
      {
        ParseStatement(new Script(Report.GlobalScripts, $"{nameof(Report)}.{nameof(Report.GlobalScripts)}", true));
      }

      /// <summary>
      /// Gets <see cref="FlexReport.DataScope"/> associated with script context.
      /// </summary>
      public DataScope DataScope
      {
        get { return _dataScope; }
      }

      /// <summary>
      /// Gets <see cref="ScriptEngine"/> object associated with script context.
      /// </summary>
      public ScriptEngine ScriptEngine
      {
        get { return Report.ScriptEngineInstance; }
      }

      /// <summary>
      /// Gets culture that should be used to evaluate any expressions at runtime.
      /// </summary>
      public override System.Globalization.CultureInfo Culture
      {
        get
        {
          return Report.ActualCulture;
        }
      }

      /// <summary>
      /// Gets cache of objects resolved by name.
      /// </summary>
      public Dictionary<string, object> Cache
      {
        get
        {
          return _cache;
        }
      }
    }
  }
}
