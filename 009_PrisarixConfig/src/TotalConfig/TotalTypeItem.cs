/*
 * Pairs a TotalTypes value with the caption shown for it in selection lists.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;

namespace Prisarix.Config.TotalConfig
{
    public class TotalTypeItem
    {
        public TotalTypes TotalType
        {
            get; set;
        }

        public string Title
        {
            get; set;
        }
    }
}
