/*
 * ManyDict maps an integer join number to one joined info record, and BaseBase is one row of the
 * join-structure search table, linking a left and a right Base. For each side, BaseBase holds the
 * info type and the ID of an info that is not directly joined to that side. Its Version property
 * carries the Timestamp attribute, which marks it as a row-version concurrency token.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 各結合情報のデータを取得時にまとめて取得するためのクラス
    /// </summary>
    public class ManyDict
    {
        /// <summary>
        /// 各結合情報のデータを取得時にまとめて取得するためのインデクサ
        /// </summary>
        /// <param name="key">結合No</param>
        /// <returns>結合情報</returns>
        public InfoInterface? this[int key]
        {
            get
            {
                InfoInterface? info;
                // TryGetValue keeps the getter from throwing when the key is absent.
                if (Dictionary.TryGetValue(key, out info))
                {
                    return info;
                }

                // An unknown join number yields null rather than a KeyNotFoundException, so
                // reading [5] on an empty ManyDict simply returns null.
                return null;
            }
            // The setter adds a new key or overwrites an existing one, so assigning twice to the
            // same join number keeps only the last info.
            set => Dictionary[key] = value;
        }

        /// <summary>
        /// 各結合情報を格納するためのディクショナリ
        /// </summary>
        private Dictionary<int, InfoInterface> Dictionary { get; set; } = new ();
    }

    /// <summary>
    /// 結合構成検索テーブルのデータを扱うためのクラス
    /// </summary>
    public class BaseBase
    {
        /// <summary>
        /// 結合構成検索テーブルのデータの左辺のIDプロパティ
        /// </summary>
        [Column("bb_l_id", Order = 0)]
        public int BaseLId { get; set; }

        /// <summary>
        /// 結合構成検索テーブルのデータの左辺のナビゲーションプロパティ
        /// </summary>
        public virtual Base BaseL { get; set; }
        
        /// <summary>
        /// 結合構成検索テーブルのデータの左辺の結合の情報のタイプのプロパティ
        /// </summary>
        [Column("bb_l_type", Order = 1)]
        public InfoTypes BaseLType { get; set; }

        /// <summary>
        /// 結合構成検索テーブルのデータの左辺とは直接結合していない実体の情報IDプロパティ
        /// </summary>
        [Column("info_l_id", Order = 2)]
        public int InfoLId { get; set; }
        
        /// <summary>
        /// 結合構成検索テーブルのデータの右辺のIDプロパティ
        /// </summary>
        [Column("bb_r_id", Order = 3)]
        public int BaseRId { get; set; }

        /// <summary>
        /// 結合構成検索テーブルのデータの右辺のナビゲーションプロパティ
        /// </summary>
        public virtual Base BaseR { get; set; }

        /// <summary>
        /// 結合構成検索テーブルのデータの右辺の結合の情報のタイプのプロパティ
        /// </summary>
        [Column("bb_r_type", Order = 4)]
        public InfoTypes BaseRType { get; set; }

        /// <summary>
        /// 結合構成検索テーブルのデータの右辺とは直接結合していない実体の情報IDプロパティ
        /// </summary>
        [Column("info_r_id", Order = 5)]
        public int InfoRId { get; set; }
        
        /// <summary>
        /// 同時処理対応バージョンプロパティ
        /// </summary>
        [Timestamp]
        public uint Version { get; set; }
    }
}
