/*
 * Creates and seeds the database behind the given PrisarixEntities context when it does not yet
 * exist. Configure returns true at once if the database is present; otherwise it shows a progress
 * DialogWindow, creates the database, closes that window, then shows a second one while seven
 * initializer classes run in a fixed sequence. A failure in either stage shows an error box owned
 * by the open progress window and rethrows, so the caller sees an exception rather than a false
 * result.
 */
using System;
using System.Windows;
using System.Data.Entity;

namespace Prisarix
{
    public class DatabaseBootstrapper
    {
        private readonly PrisarixEntities context;

        public DatabaseBootstrapper(PrisarixEntities context)
        {
            this.context = context;
        }

        /// <summary>
        /// Returns true on both the existing and the newly created path and never returns false;
        /// every failure leaves as an exception.
        /// </summary>
        public bool Configure()
        {
            if (context.Database.Exists()) return true;
      
            //データベースがない場合
            // Window式でメッセージを使用するとエラー中のDBに接続しようとする
            // ので自作MessageBoxではなく、新規ウインドウを表示する


            DialogWindow w = new DialogWindow();
            w.tbMessage.Text = "新しいデータベースを作成しています。";
            w.Title = "処理中";
            w.Show();

            //データベース作成
            try
            {
                context.Database.Create();
            }
            catch (Exception ex)
            {
                new MessageBoxEx() { Message = $"新しいデータベースの作成に失敗しました。\r\n\r\nエラー内容:\r\n{ex.Message}", Button = MessageBoxButton.OK, Image = MessageBoxImage.Error, Owner = w, WindowStartupLocation = WindowStartupLocation.CenterOwner }.ShowDialog();
                // Rethrowing here means the finally below still closes the progress window and the
                // initialization stage is never reached after a failed create.
                throw;
            }
            finally
            {
                w.Close();
            }

            //DB初期化

            DialogWindow ww = new DialogWindow();

            ww.tbMessage.Text = "データベースを初期化中です。";
            ww.Title = "処理中";
            ww.Show();


            try
            {
                // The initializers run in this order, and an exception from any one of them skips
                // all that follow it.
                InitilizeAccount init_account = new InitilizeAccount();
                init_account.InitilizeAccounts();

                InitilizeEvmetoTerms init_terms = new InitilizeEvmetoTerms();
                init_terms.InitilizeTerms();

                InitilizeEvmetoDBRecord init_evmeto = new InitilizeEvmetoDBRecord();
                init_evmeto.InitilizeEvmetoCategories();

                InitilizePeriodType init_period = new InitilizePeriodType();
                init_period.InitilizePeriods();

                InitilizeConfig init_conf = new InitilizeConfig();
                init_conf.InitilizeConfigs();

                InitilizeDocResource init_resource = new InitilizeDocResource();
                init_resource.InitilizeDocResources();

                InitilizeRecord init_record = new InitilizeRecord();
                init_record.InitilizeRecords();
            }
            catch (Exception ex)
            {
                new MessageBoxEx() { Message = $"データベースの初期化に失敗しました。\r\n\r\nエラー内容:\r\n{ex.Message}", Button = MessageBoxButton.OK, Image = MessageBoxImage.Error, Owner = ww, WindowStartupLocation = WindowStartupLocation.CenterOwner }.ShowDialog();
                throw;
            }
            finally
            {
                ww.Close();
            }

            return true;

        }
    }
}
