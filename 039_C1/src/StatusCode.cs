/// <summary>
/// Status codes.
/// </summary>
internal enum StatusCode
{
    /// <summary>
    /// Zero is the no-status value. The other members are grouped by thousands, and each name
    /// carries its own numeric value, so casting to and from int needs no table.
    /// </summary>
    None = 0,
    Code1000 = 1000,
    Code1001 = 1001,
    Code1002 = 1002,
    Code1003 = 1003,
    Code1004 = 1004,
    Code1005 = 1005,
    Code1006 = 1006,
    Code1007 = 1007,
    Code1008 = 1008,
    Code1009 = 1009,

    Code2000 = 2000,
    Code2001 = 2001,
    Code2002 = 2002,
    Code2003 = 2003,
    Code2004 = 2004,

    Code3000 = 3000,
    Code3001 = 3001,
    Code3002 = 3002,
    Code3003 = 3003,
    Code3004 = 3004,

    Code4000 = 4000,
    Code4001 = 4001,
    Code4002 = 4002,
    Code4003 = 4003,
    Code4004 = 4004,

    Code5000 = 5000,
    Code5001 = 5001,
    Code5002 = 5002,

    Code6000 = 6000,
    Code6001 = 6001,
    Code6002 = 6002,
    Code6003 = 6003,
    Code6004 = 6004,

    Code7000 = 7000,
    Code7001 = 7001,
    Code7002 = 7002,
    Code7003 = 7003,
    Code7004 = 7004,
    Code7005 = 7005,
    Code7006 = 7006,

    /// <summary>
    /// The only member outside the thousand-based groups, and the largest value in the enum.
    /// </summary>
    Code65535 = 65535
}
