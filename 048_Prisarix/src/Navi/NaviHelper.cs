/*
 * Parses an OpenPrisarix tag out of an argument string into a group ID and an optional person ID,
 * then opens that group's detail view from the main window. If no group ID can be read, an
 * exclamation dialog is shown instead. Both entry methods hand off to ShowGroupDetailOnID.
 */
using System;
using System.Text.RegularExpressions;
using System.Data.Entity;
using System.Windows;

namespace Prisarix.Navi
{
    public class NaviHelper
    {
        public static void CTIOpenPrisarix_DELETE(string arg)
        {
            // Reads only the digits between "G:" and "/>" inside the first OpenPrisarix tag; no
            // match leaves G empty.
            var G = Regex.Match(Regex.Match(arg, "<OpenPrisarix(.*?)/>").Value, "G:(\\d*)/>").Value.Replace("G:", "").Replace("/>", "");
            int? id = null;

            if (!string.IsNullOrEmpty(G))
            {
                id = Convert.ToInt32(G);
            }

            if (id == null)
            {
                MessageEx.ShowDialog("家団体のIDがないため、表示できませんでした。", MessageBoxButton.OK, MessageBoxImage.Exclamation, (Window)null);
                return;
            }

            ShowGroupDetailOnID(id, null);
        }

        public static void CTIOpenPrisarix(string arg)
        {
            // <OpenPrisarix:G00000059P147429143>
            Match m = Regex.Match(arg, "<OpenPrisarix:G(\\d*?)P(\\d*?)>");
            // For "<OpenPrisarix:G00000059P147429143>", m.Value yields ":G00000059P", which
            // becomes "00000059" and parses to 59. P yields 147429143 the same way.
            var G = Regex.Match(m.Value, ":G(\\d*)P").Value.Replace(":G", "").Replace("P", "");
            var P = Regex.Match(m.Value, "P(\\d*)>").Value.Replace("P", "").Replace(">", "");
            int? id1 = null;
            if (!string.IsNullOrEmpty(G))
            {
                // Digit runs beyond the Int32 range make Convert.ToInt32 throw instead of leaving
                // the ID null.
                id1 = Convert.ToInt32(G);
            }
            int? id2 = null;
            if (!string.IsNullOrEmpty(P))
            {
                id2 = Convert.ToInt32(P);
            }

            if (id1 == null)
            {
                MessageEx.ShowDialog("家団体のIDがないため、表示できませんでした。", MessageBoxButton.OK, MessageBoxImage.Exclamation, (Window)null);
                return;
            }

            ShowGroupDetailOnID(id1, id2);
        }

        public static void ShowGroupDetailOnID(int? GrpID, int? PersonID)
        {
            if (GrpID != null)
            {
                // Only when the frame currently shows a GroupList are its focus cleared and its
                // pre-move check run, before the page switch.
                var p = MainWindow.StaticMainWindow.contentFrame1.Content as GroupList;
                if (p != null)
                {
                    p.ClearFocus();
                    p.移動前登録確認();
                }

                MainWindow.StaticMainWindow.Show団体リストPage();
                Utils.ShowGroupRecordDetail(GrpID.Value, MainWindow.StaticMainWindow);
            }
        }
    }
}
