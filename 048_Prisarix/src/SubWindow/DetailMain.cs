/*
 * Builds the per-record context of a detail screen: the shown record, its display set taken from
 * TermMain's dictionary by the table's CombDisplaySetId, and the entity context. With these it
 * runs display-term button scripts and opens the category selector. The three constructors differ
 * in where the table comes from and in whether a missing display-set id is reported with a
 * readable message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Utils;

namespace Prisarix.SubWindow
{
    /// <summary>
    /// 詳細のメイン
    /// </summary>
    public class DetailMain : NotifyBase, IDisposable
    {
        public PrisarixEntities Context { get; set; }
        public InfoInterface InfoAZ { get; }
        public DisplaySet DisplaySet { get; }

        /// <summary>
        /// 関連
        /// </summary>
        public ObservableCollection<TabItem> Tabs { get; set; } = new ObservableCollection<TabItem>();

        /// <summary>
        /// Passed on to button scripts; Dispose clears it.
        /// </summary>
        public CombinationMain CombinationMain { get; set; } = null;

        public DetailMain(InfoInterface infoAZ, IInfoGridModel parentInfoGridModel, Table table, PrisarixEntities context)
        {
            this.InfoAZ = infoAZ;

            // Checked first so that a missing id gives a message naming the table and the id
            // instead of a bare dictionary error.
            if (!TermMain.Instance.DisplaySetDict.ContainsKey(table.CombDisplaySetId))
            {
                throw new KeyNotFoundException($"{table.Title}の詳細を表示しようとしましたが、表示セットの設定が不正です。表示セットで、「利用する」にチェックが入っているか確認して下さい。キーに無い表示セットId：" + table.CombDisplaySetId);
            }
            this.DisplaySet = TermMain.Instance.DisplaySetDict[table.CombDisplaySetId];

            Context = context;
        }
        public DetailMain(InfoInterface infoAZ, Table table, PrisarixEntities context)
        {
            this.InfoAZ = infoAZ;

            // The dictionary indexer throws KeyNotFoundException if the id is absent.
            this.DisplaySet = TermMain.Instance.DisplaySetDict[table.CombDisplaySetId];

            Context = context;
        }
        public DetailMain(InfoInterface infoAZ, PrisarixEntities context)
        {
            this.InfoAZ = infoAZ;

            // The table is read from the record itself instead of being passed in.
            var table = InfoAZ.Base.Table;
            this.DisplaySet = TermMain.Instance.DisplaySetDict[table.CombDisplaySetId];

            Context = context;
        }

        /// <summary>
        /// スクリプトボタンを押下によるスクリプトの実行（副作用のあるスクリプトを実行する）
        /// </summary>
        public void XAMLButtonClick(object commandParameter)
        {
            var parentInfo = (InfoInterface)this.InfoAZ;

            // The id arrives as a string: "12" gives 12, while a null or non-numeric value returns
            // quietly.
            bool isNum = int.TryParse((string)commandParameter, out int displayTermId);
            if (!isNum) return;

            // The term is looked up again by DisplaySet.Id, so it comes from whatever set the
            // dictionary holds for that id at click time.
            var displayTerm = TermMain.Instance.DisplaySetDict[this.DisplaySet.Id].DisplayTerms.Find(x => x.Id == displayTermId);
            if (displayTerm == null) return;
            // Scripts run only for terms that exist and have scripts enabled.
            if (!displayTerm.IsEnabledScript) return;

            UserScripts.RunDetail(
                displayTerm.CompiledScript, parentInfo, displayTerm.Id,
                Core.Entity.ScriptTimingTypes.DisplayTerm, "", null, Context,
                combinationMain: this.CombinationMain, infoGridModel: null);
        }

        /// <summary>
        /// 分類を選ぶ
        /// </summary>
        public void SelectCategory(InfoInterface info, int displayTermId)
        {
            ViewController.Instance.ShowCategorySelectorView(info, displayTermId, Context);
        }

        #region refere: https://docs.microsoft.com/ja-jp/dotnet/standard/garbage-collection/implementing-dispose

        // To detect redundant calls
        private bool disposedValue;

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Managed cleanup only drops the CombinationMain reference.
                    this.CombinationMain = null;
                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 「Dispose(bool disposing)」 above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }

}
