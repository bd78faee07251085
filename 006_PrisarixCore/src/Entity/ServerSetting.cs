/*
 * Holds the server-wide folder paths, a portal start flag and the ordered list of ServerItem
 * entries, and compares two such settings by value through EqualsValue.
 */
using System.Collections.ObjectModel;

namespace Prisarix.Core.Entity;

public class ServerSetting : NotifyBase
{
    private string _psFolderPath;
    private string _psBinFolderPath;
    private bool _isStartPrisarixPortal;

    public string PsFolderPath
    {
        get => _psFolderPath;
        set => SetField(ref _psFolderPath, value);
    }

    public string PsBinFolderPath
    {
        get => _psBinFolderPath;
        set => SetField(ref _psBinFolderPath, value);
    }

    public bool IsStartPrisarixPortal
    {
        get => _isStartPrisarixPortal;
        set => SetField(ref _isStartPrisarixPortal, value);
    }

    public bool EqualsValue(ServerSetting? other)
    {
        if (other == null)
        {
            return false;
        }

        if (this == other)
        {
            return true;
        }

        if (other.GetType() != GetType())
        {
            return false;
        }

        if (PsFolderPath != other.PsFolderPath)
        {
            return false;
        }

        if (PsBinFolderPath != other.PsBinFolderPath)
        {
            return false;
        }

        if (IsStartPrisarixPortal != other.IsStartPrisarixPortal)
        {
            return false;
        }

        // The count check keeps the indexed loop below from reading past the end of other's list.
        // The loop then compares entries pairwise by position, so the same items in a different
        // order make the settings unequal: [A, B] against [B, A] fails at i = 0.
        if (ServerItemList.Count != other.ServerItemList.Count)
        {
            return false;
        }

        for (var i = 0; i < ServerItemList.Count; i++)
        {
            if (!ServerItemList[i].EqualsValue(other.ServerItemList[i]))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Starts as an empty collection, so two newly built settings whose three scalar properties
    /// match compare equal.
    /// </summary>
    public ObservableCollection<ServerItem> ServerItemList { get; set; } = new();
}
