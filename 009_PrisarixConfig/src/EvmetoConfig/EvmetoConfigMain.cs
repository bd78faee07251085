/*
 * Holds the data context and dialog service for the Evmeto settings screen and resolves its
 * services from the container when it is built. Save commits the context's pending changes and
 * reports any failure in an error dialog. InsertTyuuinTypeNenkiType imports data from CSV only
 * when both InfoHs and InfoIs are empty. Every public operation is marked Conditional("EVMETO"),
 * so calls to them are compiled away unless the caller defines that symbol. Dispose clears the
 * window-top action and disposes the context once, and the view model calls it when it is
 * disposed.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.InterfaceLibrary;
using System;
using System.Diagnostics;
using System.Linq;

namespace Prisarix.Config.EvmetoConfig
{
    /// <summary>
    /// 御縁システム設定のコード
    /// </summary>
    public class EvmetoConfigMain : NotifyBase, IDisposable
    {
        /// <summary>
        /// コンテキスト
        /// </summary>
        public PrisarixEntities Context { get; set; }

        /// <summary>
        /// 御縁初期データベースを初期化に使用するために、取得
        /// </summary>
        private readonly IInitializeEvmetoDatabase _initializeEvmetoDatabase = ContainerLocator.Container.Resolve<IInitializeEvmetoDatabase>();

        /// <summary>
        /// プロパティのウインドウのTOPを変更するアクション
        /// </summary>
        public Action SetWindowTopAction { get; set; }

        /// <summary>
        /// ダイアログの管理クラス
        /// </summary>
        public IDialogService DialogService { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EvmetoConfigMain()
        {
            // The dialog service is resolved once here and reused by every operation that reports
            // errors or warnings.
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            // This instance owns the context it creates here, and it is released only in
            // Dispose(bool).
            Context = new PrisarixEntities();
        }

        /// <summary>
        /// 設定ファイルを読み込む
        /// </summary>
        [Conditional("EVMETO")]
        public void LoadSetting()
        {
        }

        /// <summary>
        /// 読み込んだ設定ファイル保存の前処理
        /// </summary>
        [Conditional("EVMETO")]
        public void PreSave()
        {
        }

        /// <summary>
        /// Commits every change the context is tracking as one SaveChanges call.
        /// </summary>
        [Conditional("EVMETO")]
        public void Save()
        {
            try
            {
                // With EVMETO undefined, calls to this method are removed at compile time, so
                // nothing is ever written to the database.
                Context.SaveChanges();
            }
            catch (Exception ex)
            {
                // Only the exception message is shown and the exception is not rethrown, so
                // callers cannot tell a failed save from a successful one.
                DialogService.ShowErrorDialogOnWindow("保存しようとしましたが、エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// すでに情報がないのであれば、中陰タイプ、年忌タイプをCSVから取り込む
        /// </summary>
        [Conditional("EVMETO")]
        public void InsertTyuuinTypeNenkiType()
        {
            // Both tables must be empty for the import to run. If either one holds even one row,
            // nothing is imported and only a warning is shown, so a partly filled pair is never
            // topped up.
            if (Context.InfoHs.Any() || Context.InfoIs.Any())
            {
                DialogService.ShowWarningDialogOnWindow("中陰タイプ、年忌タイプは、すでにデータが存在するため、追加できません。");
            }
            else
            {
                // The seeding work itself is done by the service that was resolved in the field
                // initializer.
                _initializeEvmetoDatabase.SetDataToEvmetoDatabaseFromCSV();
            }
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        [Conditional("EVMETO")]
        public void Closing()
        {
        }

        #region IDisposable Support

        /// <summary>
        /// 重複する呼び出しを検出するには
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// クラスの終了処理
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // This guard makes every call after the first a no-op, so the context is disposed at
            // most once.
            if (disposedValue) return;

            if (disposing)
            {
                // Clearing the delegate drops this object's reference to whatever the delegate
                // captured.
                SetWindowTopAction = null;
                // Once the context is disposed, Save and InsertTyuuinTypeNenkiType can no longer
                // use it on this instance.
                Context.Dispose();
            }
            disposedValue = true;
        }

        /// <summary>
        /// クラスの終了処理
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
