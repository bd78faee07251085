/*
 * Wraps one UserSetting in a change-notifying container. The constructor fills it with a new
 * default instance, so the property is non-null until something assigns null.
 */
namespace Prisarix.Core.Setting
{
    public class UserSettingMain : NotifyBase
    {
        #region プロパティ

        private UserSetting _userSetting;
        public UserSetting UserSetting
        {
            get { return _userSetting; }
            set { SetField(ref _userSetting, value); }
        }
        #endregion プロパティ

        #region コンストラクタ
        public UserSettingMain()
        {
            UserSetting = new UserSetting();
        }
        #endregion
    }
}
