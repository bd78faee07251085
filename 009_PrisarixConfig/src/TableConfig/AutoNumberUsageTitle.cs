/*
 * Pairs an automatic-number usage choice with the title shown for it in a list.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;

namespace Prisarix.Config.TableConfig {
    public class AutoNumberUsageTitle {
        public AutoNumberUsageTypes AutoNumberUsageType { get; set; }
        public string Title { get; set; }
    }
}
