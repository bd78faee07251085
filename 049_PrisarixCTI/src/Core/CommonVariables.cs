/*
 * Holds a single settable IsOnlyLogging flag and no logic.
 */
namespace Prisarix.CTI.Core
{
    public class CommonVariables
    {
        public bool IsOnlyLogging { get; set; }
    }
}
