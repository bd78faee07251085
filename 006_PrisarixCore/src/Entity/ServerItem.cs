/*
 * Holds one server connection entry: title, host, port, database, user name, passwords, an
 * appended string and a description, plus its Id, Order and IsCurrent flag. Every property setter
 * goes through NotifyBase.SetField. EqualsValue compares two entries field by field, and
 * ServerSetting.EqualsValue applies it to each entry of its list.
 */
namespace Prisarix.Core.Entity;

public class ServerItem : NotifyBase
{
    private int _id;
    private int _order;
    private bool _isCurrent;
    private string _psTitle;
    private string _psHost;
    private int _psPort;
    private string _psDatabase;
    private string _psUserName;
    private string _psPassword;
    private string _paAppendedString;
    private string _psPostgresPassword;
    private string _description;
    public int Id
    {
        get => _id;
        set => SetField(ref _id, value);
    }
    public int Order
    {
        get => _order;
        set => SetField(ref _order, value);
    }

    public bool IsCurrent
    {
        get => _isCurrent;
        set => SetField(ref _isCurrent, value);
    }
    public string PsTitle
    {
        get => _psTitle;
        set => SetField(ref _psTitle, value);
    }
    public string PsHost
    {
        get => _psHost;
        set => SetField(ref _psHost, value);
    }
    public int PsPort
    {
        get => _psPort;
        set => SetField(ref _psPort, value);
    }
    public string PsDatabase
    {
        get => _psDatabase;
        set => SetField(ref _psDatabase, value);
    }
    public string PsUserName
    {
        get => _psUserName;
        set => SetField(ref _psUserName, value);
    }
    public string PsPassword
    {
        get => _psPassword;
        set => SetField(ref _psPassword, value);
    }
    public string PsAppendedString
    {
        get => _paAppendedString;
        set => SetField(ref _paAppendedString, value);
    }
    public string PsPostgresPassword
    {
        get => _psPostgresPassword;
        set => SetField(ref _psPostgresPassword, value);
    }

    public string Description
    {
        get => _description;
        set => SetField(ref _description, value);
    }

    /// <summary>
    /// The checks run cheapest first. Null gives false and the same reference gives true. A
    /// different runtime type gives false even when every field matches, so an instance of a
    /// subclass never equals a plain ServerItem. After that, each of the twelve properties is
    /// compared in turn, and the first mismatch returns false.
    /// </summary>
    public bool EqualsValue(ServerItem? other)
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

        if (Id != other.Id)
        {
            return false;
        }
        if (Order != other.Order)
        {
            return false;
        }
        if (IsCurrent != other.IsCurrent)
        {
            return false;
        }
        // String properties use the string == operator, which compares content ordinally and
        // case-sensitively. Two nulls count as equal, but null and "" do not, so PsHost "db1"
        // against "DB1" returns false here.
        if (PsTitle != other.PsTitle)
        {
            return false;
        }
        if (PsHost != other.PsHost)
        {
            return false;
        }
        if (PsPort != other.PsPort)
        {
            return false;
        }
        if (PsDatabase != other.PsDatabase)
        {
            return false;
        }
        if (PsUserName != other.PsUserName)
        {
            return false;
        }
        if (PsPassword != other.PsPassword)
        {
            return false;
        }
        if (PsAppendedString != other.PsAppendedString)
        {
            return false;
        }
        if (PsPostgresPassword != other.PsPostgresPassword)
        {
            return false;
        }
        if (Description != other.Description)
        {
            return false;
        }

        return true;
    }
}
