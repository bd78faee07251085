/*
 * Summarises an import for the user. It counts SuccessImportItem entries per info type and
 * relation type and writes one line for each non-zero pair, using the table and relation titles.
 * It then clears the wait cursor and shows an information or error dialog, returning the given
 * success flag unchanged.
 */
using System.Windows.Input;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Utilities;

namespace Prisarix.Import
{
    public class ParseImportUtils
    {
		private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

		public bool ShowImportMessage(bool isSuccessImport, List<SuccessImportItem> SuccesseImportInfo)
		{
			string infoMessage = "";

            // Looping over the enums keeps the summary lines in enum order, whatever order the
            // items were added in.
            foreach (InfoTypes item in Enum.GetValues(typeof(InfoTypes)))
			{
				var tbl = _tableMain.TableOrderedList.Where(x => x.InfoType == item).FirstOrDefault();
                foreach (RelationTypes itemRelationValue in Enum.GetValues(typeof(RelationTypes)))
                {
					string relationTitle = _tableMain.RelationTypeDic[itemRelationValue];
                    int cnt = SuccesseImportInfo.Where(x => x.InfoType == item && x.RelationType == itemRelationValue).Count();
					if (cnt > 0)
					{
                        infoMessage += $"{tbl.Title} {relationTitle} {cnt}件\r\n";
                    }
				}
			}

			if (isSuccessImport)
			{
				Mouse.OverrideCursor = null;
				MessageEx.ShowInformationDialog("インポートしました。\r\n" + infoMessage);
				return true;
			}
			else
			{
				Mouse.OverrideCursor = null;
				MessageEx.ShowErrorDialog("インポートに失敗しました。\r\nインポート成功済の件数\r\n" + infoMessage);
				return false;
			}
		}
    }
}
