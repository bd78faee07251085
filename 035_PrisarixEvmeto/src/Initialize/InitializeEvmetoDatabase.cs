/*
 * Seeds the database with 中陰 and 年忌 type rows read from CSV files embedded in the assembly that
 * holds ReferenceOnly. Both public overloads open a PrisarixEntities context, one from a given
 * connection string and one with the parameterless constructor. Each runs SetTyuuinType and then
 * SetNenkiType on that context and disposes it on return. Each loader takes the first Table of its
 * InfoType from TableMainInstance.TableOrderedList and adds one entity per CSV record through
 * EntityAddRemove.AddAndWithoutSave. It copies the record's columns onto that entity and saves
 * once. SetWareki follows the same pattern for a CSV read from an application pack resource,
 * mapping columns to generic slots and saving after every row.
 */
using System.IO;
using CsvHelper;
using System.Linq;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.Utilities;
using Prisarix.InterfaceLibrary;
using Prisarix.Evmeto.Resource;
using System.Windows;
using System;
using System.Collections.Generic;
using DryIoc;
using Prisarix.Core.Service;
using Microsoft.EntityFrameworkCore;
using System.Globalization;
using CsvHelper.Configuration;
namespace Prisarix.Evmeto.Initialize
{
	/// <summary>
	/// Prisarix.Goenデータベースに初期データを作成するクラス
	/// </summary>
	public class InitializeEvmetoDatabase : IInitializeEvmetoDatabase
	{
		/// <summary>
		/// データベースの管理をするオブジェクト
		/// </summary>
		public TableMain TableMainInstance { get; } = ContainerLocator.Container.Resolve<TableMain>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public InitializeEvmetoDatabase()
		{
		}

		/// <summary>
		/// データをGangesEntitiesに保存する。
		/// </summary>
		/// <param name="connectionString"></param>
		public void SetDataToEvmetoDatabaseFromCSV(string connectionString)
		{

            //DB接続
            using PrisarixEntities context = new(connectionString);
            // Each loader saves its own rows, so if SetNenkiType fails the 中陰 rows are already
            // stored. Running this again adds both sets again, because no existing rows are looked
            // up here.
            SetTyuuinType(context);
            SetNenkiType(context);
        }

        /// <summary>
        /// データをGangesEntitiesに保存する。
        /// </summary>
        public void SetDataToEvmetoDatabaseFromCSV()
        {

            //DB接続
            using PrisarixEntities context = new();
            // Same order and behaviour as the overload above, on a context built with the
            // parameterless constructor.
            SetTyuuinType(context);
            SetNenkiType(context);
        }

        /// <summary>
        /// 中陰タイプデータ追加
        /// </summary>
        /// <param name="context"></param>
        private void SetTyuuinType(PrisarixEntities context)
        {
            // With InvariantCulture and a header row, columns bind by header name to
            // TyuuinTypeItem. The Japanese property names must therefore match the CSV header
            // text, and empty cells in the int? columns become null.
            var csvConfiguration = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = true,
            };

            //CSVの読み込み
            string resourcePath = "Prisarix.Evmeto.Resource.Files.中陰タイプ.csv";
            // A resource name that matches nothing gives a null stream, and the StreamReader
            // constructor then throws.
            using var stream = typeof(ReferenceOnly).Assembly.GetManifestResourceStream(resourcePath);
            using StreamReader streamReader = new StreamReader(stream);
            using CsvReader csvReader = new(streamReader, csvConfiguration);
            // GetRecords is lazy: records are parsed as the loop below runs, so the readers must
            // stay open until the loop ends.
            IEnumerable<TyuuinTypeItem> TyuuinTypes = csvReader.GetRecords<TyuuinTypeItem>();
            // First throws when no Table has InfoType H, before any row is added.
            Table table = TableMainInstance.TableOrderedList.Where(x => x.InfoType == InfoTypes.H).First();
            //解析した情報を更新する。
            foreach (TyuuinTypeItem item in TyuuinTypes)
            {
                // The new row is added to the context through EntityAddRemove and only wrapped
                // here; tyuuinType is not read again, and the added entity is what gets saved.
                TyuuinType tyuuinType = new(new EntityAddRemove(context).AddAndWithoutSave(table, InfoTypes.H))
                {
                    順番 = item.順番,
                    名称 = item.名称,
                    ふりがな = item.ふりがな,
                    別名 = item.別名,
                    別名ふりがな = item.別名ふりがな,
                    計算日数 = item.計算日数,
                    解説 = item.解説,
                    利用 = item.利用,
                    逮夜利用 = item.逮夜利用,
                    ロック = item.ロック,
                    中陰タイプ名 = item.中陰タイプ名,
                    出力用名称 = item.出力用名称
                };
            }
            // ModifyEntities and SaveChanges run once after the loop, so all 中陰 rows are written
            // together. A parse error part-way through exits before this point, and this call then
            // saves none of them.
            EntityUtils.ModifyEntities(context);
            context.SaveChanges();
        }

        /// <summary>
        /// 年忌タイプデータ追加
        /// </summary>
        /// <param name="context"></param>
        private void SetNenkiType(PrisarixEntities context)
        {
            var csvConfiguration = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = true,
            };

            //CSVの読み込み
            string resourcePath = "Prisarix.Evmeto.Resource.Files.年忌タイプ.csv";
            using var stream = typeof(ReferenceOnly).Assembly.GetManifestResourceStream(resourcePath);
            using StreamReader streamReader = new(stream);
            using CsvReader csvReader = new(streamReader, csvConfiguration);
            IEnumerable<NenkiTypeItem> NenkiTypes = csvReader.GetRecords<NenkiTypeItem>();
            // Same lookup as for 中陰, but with InfoType I; First throws if no such Table exists.
            Table table = TableMainInstance.TableOrderedList.Where(x => x.InfoType == InfoTypes.I).First();
            //解析した情報を更新する。
            foreach (NenkiTypeItem item in NenkiTypes)
            {
                // As in SetTyuuinType, the NenkiType wraps the entity just added. Its assignments
                // are saved by the single SaveChanges after the loop.
                NenkiType nenkiType = new(new EntityAddRemove(context).AddAndWithoutSave(table, InfoTypes.I))
                {
                    順番 = item.順番,
                    名称 = item.名称,
                    ふりがな = item.ふりがな,
                    追加年数 = item.追加年数,
                    解説 = item.解説,
                    利用 = item.利用,
                    ロック = item.ロック,
                    年忌タイプ名 = item.年忌タイプ名,
                    出力用名称 = item.出力用名称
                };
            }
            // One save for all 年忌 rows, made after SetTyuuinType has already saved the 中陰 rows on
            // the same context.
            EntityUtils.ModifyEntities(context);
            context.SaveChanges();
        }

        /// <summary>
        /// 和暦データ追加
        /// </summary>
        /// <param name="context"></param>
        private void SetWareki(PrisarixEntities context)
        {
            var csvConfiguration = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = true,
            };

            //CSVの読み込み
            using StreamReader streamReader = new(Application.GetResourceStream(new Uri("pack://application:,,,/Prisarix.Evmeto;component/Resources/Wareki.csv", UriKind.Absolute)).Stream);
            using CsvReader csvReader = new(streamReader, csvConfiguration);
            // These records come from a pack URI in the application resources rather than a
            // manifest resource, and they bind to WarekiItem by header name.
            IEnumerable<WarekiItem> warekis = csvReader.GetRecords<WarekiItem>();
            // InfoType J selects the table; First throws if no such Table exists.
            Table table = TableMainInstance.TableOrderedList.Where(x => x.InfoType == InfoTypes.J).First();
            // A single EntityAddRemove is reused for every row in this loader.
            EntityAddRemove entityAddRemove = new(context);
            foreach (WarekiItem item in warekis)
            {
                InfoInterface warekiInfo = entityAddRemove.AddAndWithoutSave(table, InfoTypes.J);

                // The record's columns go into the generic Int, Text and Check slots of the added
                // entity. Code that reads these rows must use the same slot mapping.
                warekiInfo.Int1 = item.ユリウス日;
                warekiInfo.Int2 = item.グレゴリオ暦;
                warekiInfo.Int3 = item.計算用年;
                warekiInfo.Text1 = item.元号;
                warekiInfo.Int4 = item.元号年;
                warekiInfo.Check1 = item.閏月;
                warekiInfo.Int5 = item.月;
                warekiInfo.Int6 = item.日;
                warekiInfo.Check2 = item.月最終;
                warekiInfo.Text2 = item.南朝元号;
                warekiInfo.Int7 = item.南朝元号年;
                // ModifyEntities and SaveChanges run inside the loop, so each row is saved on its
                // own. Rows before a failing one stay stored.
                EntityUtils.ModifyEntities(context);
                context.SaveChanges();
            }
        }
    }

    /// <summary>
    /// CSVで読み込む際のサンプルとして使うクラス
    /// </summary>
    public class TyuuinTypeItem
    {
        /// <summary>
        /// 順番
        /// </summary>
        public int? 順番 { get; set; }
        /// <summary>
        /// 中陰タイプ名　例：その他
        /// </summary>
        public string 中陰タイプ名 { get; set; } = "";
        /// <summary>
        /// 名称 例：しち日
        /// </summary>
        public string 名称 { get; set; } = "";
        /// <summary>
        /// ふりがな 例：しちにち
        /// </summary>
        public string ふりがな { get; set; } = "";
        /// <summary>
        /// 別名 例：なし
        /// </summary>
        public string 別名 { get; set; } = "";
        /// <summary>
        /// 別名ふりがな 例：べつめい
        /// </summary>
        public string 別名ふりがな { get; set; } = "";
        /// <summary>
        /// 計算日数 例：49
        /// </summary>
        public int? 計算日数 { get; set; }
        /// <summary>
        /// 解説
        /// </summary>
        public string 解説 { get; set; } = "";
        /// <summary>
        /// 利用　例：☑
        /// </summary>
        public bool 利用 { get; set; }
        /// <summary>
        /// 逮夜利用　例：☐
        /// </summary>
        public bool 逮夜利用 { get; set; }
        /// <summary>
        /// ロック　例：☑
        /// </summary>
        public bool ロック { get; set; }
        /// <summary>
        /// 出力用名称　例：X月Y日、Z慰霊日
        /// </summary>
        public string 出力用名称 { get; set; } = "";
    }

    /// <summary>
    /// CSVで読み込む際のサンプルとして使うクラス
    /// </summary>
    public class NenkiTypeItem
    {
        /// <summary>
        /// 順番
        /// </summary>
        public int? 順番 { get; set; }
        /// <summary>
        /// 年忌タイプ名　例：その他
        /// </summary>
        public string 年忌タイプ名 { get; set; } = "";
        /// <summary>
        /// 名称 例：しち日
        /// </summary>
        public string 名称 { get; set; } = "";
        /// <summary>
        /// ふりがな 例：しちにち
        /// </summary>
        public string ふりがな { get; set; } = "";
        /// <summary>
        /// 追加年数 例：49
        /// </summary>
        public int? 追加年数 { get; set; }
        /// <summary>
        /// 解説
        /// </summary>
        public string 解説 { get; set; } = "";
        /// <summary>
        /// 利用　例：☑
        /// </summary>
        public bool 利用 { get; set; }
        /// <summary>
        /// ロック　例：☑
        /// </summary>
        public bool ロック { get; set; }
        /// <summary>
        /// 出力用名称　例：X年乗ずる日
        /// </summary>
        public string 出力用名称 { get; set; } = "";
    }
}
