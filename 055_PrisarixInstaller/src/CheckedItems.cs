/*
 * Holds the CheckProcess result: which Prisarix processes are running, plus the message to show.
 */
namespace PrisarixInstaller
{
    public class CheckedItems
    {
        public bool IsPrisarixOpend { get; set; }

        public bool IsPrisarixCTIOpend { get; set; }

        public bool IsPrisarixPortalOpend { get; set; }

        public string Message { get; set; }
    }
}
