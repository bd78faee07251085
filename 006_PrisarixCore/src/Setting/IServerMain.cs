/*
 * Holds the current server item and its settings, both replaceable.
 */
using Prisarix.Core.Entity;

namespace Prisarix.Core.Setting {
    public interface IServerMain {
        ServerItem ServerItem { get; set; }
        ServerSetting ServerSetting { get; set; }
    }
}
