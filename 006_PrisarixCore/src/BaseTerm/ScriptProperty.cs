/*
 * Holds one nullable ClosedId, null on creation, whose setter goes through SetField from
 * NotifyBase.
 */
namespace Prisarix.Core.BaseTerm;

public class ScriptProperty : NotifyBase
{
    public ScriptProperty()
    { }

    public ScriptProperty(Boolean setDefault)
    { }

    private int? _closedId = null;
    public int? ClosedId
    {
        get => _closedId;
        set => SetField(ref _closedId, value);
    }
}
