/// <summary>
/// Stores an edge as source and target strings plus a label and an integer weight; ToString renders
/// them as, e.g., "A --[yes]--&gt; B 2", with empty brackets when the label is null.
/// </summary>
class MermaidEdge
{
    private string _source;
    private string _target;
    private string _label;
    private int _weight;

    public string Source { get => _source; set => _source = value; }
    public string Target { get => _target; set => _target = value; }
    public string Label { get => _label; set => _label = value; }
    public int Weight { get => _weight; set => _weight = value; }

    public override string ToString()
    {
        return $"{Source} --[{Label}]--> {Target} {Weight}";
    }
}
