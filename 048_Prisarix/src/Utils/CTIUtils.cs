/*
 * Registers a new record for an incoming call and opens its combo view. The static CTIUtils facade
 * must be configured with a container first; it resolves one CTIUtils2 on first use and forwards
 * the call to it. CTIUtils2 picks the first table for the info type, inserts and saves a record,
 * stores the phone number under a term chosen from the number's prefix, saves again and shows the
 * combo view.
 */
using System;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.Remote;
using Prisarix.Utils;
using Microsoft.EntityFrameworkCore;

namespace Prisarix.Utils
{
    public static class CTIUtils
    {
        /// <summary>
        /// This stays null until Configure runs, and calling AddInfoAndShowCombo before that throws
        /// InvalidOperationException.
        /// </summary>
        private static Lazy<CTIUtils2>? _ctiUtils2;

        /// <summary>
        /// サービスを設定するメソッド
        /// </summary>
        public static void Configure(IContainer container)
        {
            // Resolution is deferred until the first call; calling Configure again replaces the
            // lazy holder.
            _ctiUtils2 = new Lazy<CTIUtils2>(() => container.Resolve<CTIUtils2>());
        }

        /// <summary>
        /// CTIUtils2 サービスを取得するプロパティ
        /// </summary>
        private static CTIUtils2 CTIUtils2Service
        {
            get
            {
                var service = _ctiUtils2?.Value;
                if (service == null)
                {
                    throw new InvalidOperationException("CTIUtils is not configured.");
                }
                return service;
            }
        }

        /// <summary>
        /// CTI情報の情報を登録し、コンボを表示するメソッド
        /// </summary>
        /// <param name="infoType"></param>
        /// <param name="termName"></param>
        /// <param name="termName2"></param>
        /// <param name="tel"></param>
        public static void AddInfoAndShowCombo(InfoTypes infoType, string termName, string termName2, string tel)
        {
            CTIUtils2Service.AddInfoAndShowCombo(infoType, termName, termName2, tel);
        }
    }

    public class CTIUtils2
    {
        private readonly TableMain _tableMain= ContainerLocator.Container.Resolve<TableMain>();

        public void AddInfoAndShowCombo(InfoTypes infoType, string termName, string termName2, string tel)
        {
            // First throws when no table matches the info type.
            Mouse.OverrideCursor = Cursors.Wait;

            //テーブルを取得
            Table tableData = _tableMain.TableOrderedList
                .Where(x => x.InfoType == infoType)
                .First();

            using (var db = new PrisarixEntities())
            {
                //情報新規作成後、保存
                InfoInterface insertedEntity = (new EntityAddRemove(db).AddAndSave(tableData));
                insertedEntity.Base.Table = tableData;

                //電番から物件種別を判別
                TermNames termName3;
                // A number that starts with any of the four listed prefixes uses termName2 as the
                // target term; any other number uses termName.
                if (tel.StartsWith("070") || tel.StartsWith("080") || tel.StartsWith("090") || tel.StartsWith("060"))
                {
                    termName3 = EntityUtils.ConvertStringToTermShortName(termName2);
                }
                else
                {
                    termName3 = EntityUtils.ConvertStringToTermShortName(termName);
                }

                EntityUtils.SetContentObjectFromShortName(insertedEntity, termName3, tel);

                // Errors from modifying or saving are swallowed, so the combo view still opens for
                // the record that AddAndSave already inserted.
                try
                {
                    //更新後、保存
                    EntityUtils.ModifyEntities(db);
                    db.SaveChanges();
                }
                catch (Exception)
                {
                }

                //コンボ表示
                ViewController.Instance.ShowCombOnBaseIdFromCalendar(insertedEntity.BaseId, tableData.Id);

                Mouse.OverrideCursor = null;
            }
        }
    }
}
