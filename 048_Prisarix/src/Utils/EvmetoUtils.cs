/*
 * Holds a static SelectEra method taking a combination main, an info record and an era target.
 */
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;

namespace Prisarix.Utils
{
    public static class EvmetoUtils
    {
        public static void SelectEra(ICombinationMain combinationMain, InfoInterface infoB, string eraTgt) {
        }
    }
}
