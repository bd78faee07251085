namespace C1.CalcEngine
{
  /// <summary>
  /// Inherit from this interface if you need to add variables to expression.
  /// In other words if your expressions need to have some predefined values.
  /// </summary>
  public interface ISupportVariables
  {
    /// <summary>
    /// Adds new variable to expression.
    /// </summary>
    /// <param name="variable">Variable name.</param>
    /// <param name="value">Variable value.</param>
    void AddVariable(string variable, object value);
  }
}
