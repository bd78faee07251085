/*
 * Settings root holding a format version, defaulting to 1, and a list of condition roots.
 */
using System.Collections.Generic;

namespace Prisarix.Search {
    public class ConditionRootSetting {
        public int ConditionXMLSettingVersion { get; set; }= 1;
        public List<ConditionRoot> ConditionRootList { get; set; }= new List<ConditionRoot>();
    }
}
