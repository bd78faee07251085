using C1.Document;
using C1.Report;
using Strings = C1.Report.Strings;
using C1.Report.ScriptEngine;

/// <summary>
/// Base class for script functions that return page information of a group area.
/// The group area can be selected by a <see cref="Group"/> object, by group name or by group index.
/// </summary>
internal abstract class GroupPageFunctionBase : IValueProvider, IValueSource
{
  private FlexReport _report;

  protected abstract object CreateEvaluator(RenderFragment cell, GroupAreaNode node);

  public GroupPageFunctionBase(FlexReport report)
  {
    _report = report;
  }

  /// <summary>
  /// Resolves the group area a page function refers to, searching from the caller's area. A Group
  /// object and a name are looked up directly, and a number is read as an index into the report's
  /// Groups collection. Any other type is rejected.
  /// </summary>
  private GroupAreaNode TryGetScopeById(ScriptEngine engine, GroupAreaNode currentScope, object scopeId)
  {
    var asGroup = scopeId as Group;
    if (asGroup != null)
    {
      var group = currentScope.FindByGroup(asGroup);
      if (group == null)
        throw new ScriptSyntaxException(string.Format(Strings.ScriptEngineGroupNotFoundForGroupPageValue, asGroup.Name));
      return group;
    }
    var asString = scopeId as string;
    if (asString != null)
    {
      var group = currentScope.FindByName(asString);
      if (group == null)
        throw new ScriptSyntaxException(string.Format(Strings.ScriptEngineGroupNotFoundForGroupPageValue, scopeId));
      return group;
    }

    double data;
    // The number is converted with the engine culture, so a string holding a number is taken as an
    // index too. The value is truncated toward zero by the cast, so 1.9 selects group 1.
    if (ScriptEngine.TryToDbl(scopeId, engine.Culture, true, out data))
    {
      asGroup = _report.Groups[(int)data];
      var group = currentScope.FindByGroup(asGroup);
      if (group == null)
        throw new ScriptSyntaxException(string.Format(Strings.ScriptEngineGroupNotFoundForGroupPageValue, asGroup.Name));
      return group;
    }
    throw new ScriptSyntaxException(string.Format(Strings.ScriptEngineInvalidGroupIdentifierUsedInGroupPageValue, scopeId));
  }

  public object EmptyValue()
  {
    return string.Empty;
  }

  /// <summary>
  /// The caller passes a GroupPageCall as the second argument; any other type fails the cast.
  /// Without a scope argument, or with a null one, the caller's own group area is used.
  /// </summary>
  public object EvaluateGroupPage(ScriptEngine engine, object that, params object[] args)
  {
    var self = (GroupPageCall)that;
    if (self.Owner == null)
      throw new ScriptSyntaxException(Strings.ScriptEngineInvalidUsingOfGroupPageValue);

    var scope = self.Owner;
    if (args != null && args.Length > 0)
    {
      var scopeId = args[0];
      if (scopeId != null)
        scope = TryGetScopeById(engine, scope, scopeId);
    }

    // Returns a deferred evaluator rather than a number, because the page count is read only when
    // GetValue is called on it.
    return CreateEvaluator(self.Fragment, scope);
  }

  /// <summary>
  /// Both Value and GetValue return the constant 1. The real result comes from EvaluateGroupPage.
  /// </summary>
  public object Value(Expression arg)
  {
    return 1;
  }

  public object GetValue()
  {
    return 1;
  }
}

/// <summary>
/// Script function that returns count of pages from the start of the group area.
/// </summary>
internal class PageValueFunction : GroupPageFunctionBase
{
  public PageValueFunction(FlexReport report)
    : base(report)
  {
  }

  protected override object CreateEvaluator(RenderFragment cell, GroupAreaNode node)
  {
    return new PageValueItem { Fragment = cell, Owner = node };
  }

  /// <summary>
  /// Holds the fragment and the area so that the page number is computed at the time of reading
  /// rather than when the call is made.
  /// </summary>
  private class PageValueItem : IValueProvider
  {
    public RenderFragment Fragment;
    public GroupAreaNode Owner;

    public object GetValue()
    {
      return Owner.PagesFromStart(Fragment);
    }
  }
}

/// <summary>
/// Script function that returns count of pages of the group area.
/// </summary>
internal class GroupValueFunction : GroupPageFunctionBase
{
  public GroupValueFunction(FlexReport report)
    : base(report)
  {
  }

  protected override object CreateEvaluator(RenderFragment cell, GroupAreaNode node)
  {
    return new GroupValueItem { Fragment = cell, Owner = node };
  }

  /// <summary>
  /// Same deferral as PageValueItem, but it reports the total page count of the area.
  /// </summary>
  private class GroupValueItem : IValueProvider
  {
    public RenderFragment Fragment;
    public GroupAreaNode Owner;

    public object GetValue()
    {
      return Owner.PageCount(Fragment);
    }
  }
}

/// <summary>
/// Holds the render fragment and the group area node a group page function is called for.
/// </summary>
internal class GroupPageCall
{
  public RenderFragment Fragment;
  public GroupAreaNode Owner;

  public GroupPageCall(RenderFragment fragment, GroupAreaNode owner)
  {
    Fragment = fragment;
    Owner = owner;
  }
}
