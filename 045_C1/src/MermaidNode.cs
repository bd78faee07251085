/// <summary>
/// Stores a node's id, label, Stage shape and tag; ToString gives "id: label" followed by the
/// shape's string form in parentheses, leaving the tag out.
/// </summary>
class MermaidNode
{
    private string _id;
    private string _label;
    private Stage _shape;
    private string _tag;

    public string Id { get => _id; set => _id = value; }
    public string Label { get => _label; set => _label = value; }
    public Stage Shape { get => _shape; set => _shape = value; }
    public string Tag { get => _tag; set => _tag = value; }

    public override string ToString()
    {
        return $"{Id}: {Label} ({Shape})";
    }

}
