// Stand-in for C1.WPF.Core's IAutomationProperties: a control whose UI automation can be turned
// on and off (the list view, the grid and the dock controls implement it).
namespace C1.WPF.Core
{
    public interface IAutomationProperties
    {
        bool? AutomationEnabled { get; set; }
    }
}
