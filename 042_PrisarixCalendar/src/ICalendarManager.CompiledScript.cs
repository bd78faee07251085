using Microsoft.CodeAnalysis.Scripting;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace Prisarix.Calendar
{
    /// <summary>
    ///     カレンダーに描画するためのアイテムのリストを作成するクラス
    /// </summary>
    public interface ICalendarManager
    {
        /// <summary>コンパイル済みのC#式</summary>
        public Script CompiledScript { get; set; }

        /// <summary>指定した日付のレコードのリストを返す</summary>
        /// <param name="date">データを取得する対象の日付</param>
        /// <returns>取得したデータを入れたリスト</returns>
        List<CalendarDataItem> GetRecordOfDate(DateTime date);

        /// <summary>レコードのリストを更新する</summary>
        void Refresh();
    }
}
