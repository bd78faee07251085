namespace Prisarix.Config.TableConfig;

/// <summary>
/// Marks the model's properties that the table settings view binds through the view model. A
/// plain marker: the properties stay auto-properties.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class PropertyAttribute : Attribute
{
}
