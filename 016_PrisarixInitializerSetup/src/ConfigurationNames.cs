namespace Prisarix.Initializer.Setup;

/// <summary>
/// Names of the Configuration rows that the seeding writes (the readers look them up by these
/// names: GeneralMain, the calendar).
/// </summary>
public enum ConfigurationNames
{
    GeneralSetting,
    CalendarItem,
    CalendarGeneral,
}
