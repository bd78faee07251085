/*
 * Works out paging values for the grid. GetItemsPerPage gives a page size from the user settings,
 * and GetPageIndex turns a move direction into a 1-based page number capped at pagination.MaxPage.
 * GetPageIndex hands back the result and also sets the ref outputs.
 */
using C1.WPF.Grid;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;

namespace Prisarix.InfoGrid
{
    public class InfoGridUtils
    {
        /// <summary>
        /// Resolved once when an instance is built, so the container must be ready before any
        /// InfoGridUtils is created.
        /// </summary>
        private readonly UserSettingMain _userSettingMain = ContainerLocator.Container.Resolve<UserSettingMain>();

        public int GetItemsPerPage()
        {
            int ret;
            // Writes the clamp back into the settings object, so other readers of it see the
            // change too; a PagerLimit of -5 becomes 1.
            if (1 > _userSettingMain.UserSetting.PagerLimit)
            {
                _userSettingMain.UserSetting.PagerLimit = 1;
            }

            if (_userSettingMain.UserSetting.IsEnabledPager)
            {
                ret = _userSettingMain.UserSetting.PagerLimit;
            }
            else
            {
                // With the pager off, a fixed large size replaces the limit, but a low limit has
                // still been raised to 1 above.
                ret = 1000000;
            }
            return ret;
        }

        /// <summary>
        /// 移動方向に応じて、新しいページ番号を返す。
        /// 現在ページ番号、最終ページ番号、対象レコード数は、結果を引数に返す。
        /// </summary>
        public int GetPageIndex(MoveDirections move, MyEFPagination pagination, int pageIndex, ref int 現在ページ番号, ref int 最終ページ番号, ref int 対象レコード数)
        {
            対象レコード数 = pagination.TotalItems;

            // A direction not listed here leaves pageIndex unchanged, and only the ref outputs are
            // refreshed.
            switch (move)
            {
                case MoveDirections.First:
                    pageIndex = 1;
                    break;

                case MoveDirections.Previous:
                    // Example: page 1 becomes 0, then 1; page 7 with MaxPage 5 becomes 6, then 5.
                    pageIndex--;
                    if (0 >= pageIndex)
                    {
                        pageIndex = 1;
                    }
                    if (pagination.MaxPage < pageIndex)
                    {
                        pageIndex = pagination.MaxPage;
                    }
                    break;

                case MoveDirections.Next:
                    pageIndex++;
                    // Only the upper bound is checked: page 5 with MaxPage 5 goes to 6 and back to
                    // 5.
                    if (pagination.MaxPage < pageIndex)
                    {
                        pageIndex = pagination.MaxPage;
                    }
                    break;

                case MoveDirections.Last:
                    pageIndex = pagination.MaxPage;
                    break;

                case MoveDirections.Reload:
                    // 最終ページ以上は、影響が大きくなるため、最終ページに移動する
                    if (pagination.MaxPage < pageIndex)
                    {
                        pageIndex = pagination.MaxPage;
                    }
                    break;
            }
            // The ref outputs are set only after the clamping, so they match the returned page.
            現在ページ番号 = pageIndex;
            最終ページ番号 = pagination.MaxPage;
            return pageIndex;
        }
    }
}
