namespace C1.CalcEngine
{
  /// <summary>
  /// Inherit from this interface to support alias names for fields that are used for expression evaluating.
  /// </summary>
  public interface ISupportAliases
  {
    /// <summary>
    /// Adds alias to field.
    /// </summary>
    /// <param name="field">Field to add alias to.</param>
    /// <param name="alias">Alias name.</param>
    void AddAlias(string field, string alias);

    /// <summary>
    /// Tries to add alias to field.
    /// </summary>
    /// <param name="field">Field to add alias to.</param>
    /// <param name="alias">Alias name.</param>
    /// <returns>true if field's alias was successfully added;otherwise, false.</returns>
    bool TryAddAlias(string field, string alias);
  }
}
