using Prisarix.Core.Entity;

namespace Prisarix.Core.Setting {
    /// <summary>
    /// The server setting in use and its current entry, shared through the container
    /// (ServerUtils.InitializeConnectionString fills both).
    /// </summary>
    public class ServerMain : NotifyBase, IServerMain {
        private ServerItem _serverItem;
        public ServerItem ServerItem
        {
            get { return _serverItem; }
            set { SetField(ref _serverItem, value); }
        }

        private ServerSetting _serverSetting;
        public ServerSetting ServerSetting
        {
            get { return _serverSetting; }
            set { SetField(ref _serverSetting, value); }
        }
    }
}
