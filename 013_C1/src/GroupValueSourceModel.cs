using System;
using C1.Report;
using C1.Report.ScriptEngine;

/// <summary>
/// Base class for script functions that return a value computed from the group node of the current
/// or of a specified group data scope.
/// </summary>
internal abstract class GroupNodeValueBase
{
  private ReportScriptContextBase _scriptContext;

  protected abstract object SelectValue(GroupNode groupNode);

  public GroupNodeValueBase(ReportScriptContextBase scriptContext)
  {
    _scriptContext = scriptContext;
  }

  /// <summary>
  /// A string parameter is matched case-insensitively against scope names. Any other value is
  /// matched by reference against the Source of each scope, walking outward through the parents. If
  /// nothing matches, an exception is thrown.
  /// </summary>
  DataScope TryGetDataScopeByParameter(DataScope dataScope, object parameter)
  {
    if (parameter == null)
      return dataScope;

    DataScope tmp;
    var name = parameter as string;
    if (name != null)
    {
      tmp = dataScope;
      while (tmp != null && String.Compare(tmp.Name, name, StringComparison.OrdinalIgnoreCase) != 0)
        tmp = tmp.Parent;
    }
    else
    {
      tmp = dataScope;
      while (tmp != null && tmp.Source != parameter)
        tmp = tmp.Parent;
    }

    if (tmp == null)
      throw new ScriptSyntaxException(Strings.ScriptEngineDataScopeNotFound, parameter);
    return tmp;
  }

  protected object GetGroupNodeValue(ReportScriptContextBase scriptContext, Expression parameter)
  {
    // A null parameter expression means the current scope. If the chosen scope is not a group
    // scope, an exception is thrown.
    var dataScope = scriptContext.DataScope;
    if (parameter != null)
      dataScope = TryGetDataScopeByParameter(dataScope, parameter.Evaluate());

    var groupScope = dataScope as GroupDataScope;
    if (groupScope == null)
      throw new ScriptSyntaxException(Strings.ScriptEngineNotGroupDataScope, dataScope);
    return SelectValue(groupScope.GroupNode);
  }

  public object Value()
  {
    return GetGroupNodeValue(_scriptContext, null);
  }

  public object Value(Expression arg)
  {
    return GetGroupNodeValue(_scriptContext, arg);
  }
}

/// <summary>
/// Script function that returns value of the group node.
/// </summary>
internal class GroupNodeValue : GroupNodeValueBase
{
  public GroupNodeValue(ReportScriptContextBase scriptContext)
    : base(scriptContext)
  {
  }

  protected override object SelectValue(GroupNode groupNode)
  {
    return groupNode.Value;
  }
}

/// <summary>
/// Script function that returns one-based position of the group node among its siblings.
/// </summary>
internal class GroupNodeIndex : GroupNodeValueBase
{
  public GroupNodeIndex(ReportScriptContextBase scriptContext)
    : base(scriptContext)
  {
  }

  protected override object SelectValue(GroupNode groupNode)
  {
    // IndexOf is zero-based, so the first sibling gives 1.
    return groupNode.ParentList.IndexOf(groupNode) + 1;
  }
}

/// <summary>
/// Script function that returns count of the group node and its siblings.
/// </summary>
internal class GroupNodeCount : GroupNodeValueBase
{
  public GroupNodeCount(ReportScriptContextBase scriptContext)
    : base(scriptContext)
  {
  }

  protected override object SelectValue(GroupNode groupNode)
  {
    return groupNode.ParentList.Count;
  }
}
