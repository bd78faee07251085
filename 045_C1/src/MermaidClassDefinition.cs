/// <summary>
/// Pairs a name string with a value string; neither is checked or defaulted.
/// </summary>
class MermaidClassDefinition
{
    private string _name;
    private string _value;

    public string Name { get => _name; set => _name = value; }
    public string Value { get => _value; set => _value = value; }
}
