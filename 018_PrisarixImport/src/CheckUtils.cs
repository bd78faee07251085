/*
 * Checks imported cell text against target types and category sets. Each method gets the row
 * number, a shared StringBuilder and the text. On failure it appends a message that starts with
 * the row number and ends in CRLF, then returns Check as false, so every problem in a file can be
 * gathered before anything is reported. Blank text counts as valid and gives null, or false for
 * the boolean check.
 */
using System.Text;
using Prisarix.Core.Cate;
using Prisarix.Core.Entity;

namespace Prisarix.Import
{
	public static class CheckUtils
	{
		/// <summary>
		/// bool型へ変換可能か？
		/// </summary>
		/// <param name="rowNo"></param>
		/// <param name="resultMessage"></param>
		/// <param name="tgt"></param>
		/// <param name="tgtName"></param>
		/// <returns></returns>
		public static (bool Check, bool Value) CheckBool(int rowNo, StringBuilder resultMessage, string tgt, string tgtName)
		{
			if (tgt == "")
			{
				return (true, false);
			}
			// "はい" and "1" are accepted as true, and "いいえ" and "0" as false, before any other
			// parsing is tried.
			if (tgt == "はい" || tgt == "1")
			{
				return (true, true);
			}

			if (tgt == "いいえ" || tgt == "0")
			{
				return (true, false);
			}

			bool cnv;
			// Any other text goes to bool.TryParse, so "true" or "false" in any letter case is
			// accepted. Anything else fails and Value stays false.
			if (!(bool.TryParse(tgt.ToLower(), out cnv)))
			{
				resultMessage.Append($"{rowNo}行：{tgtName}の「{tgt}」は、チェック有り(True)・チェック無し(False)に変換できません。\r\n");
				return (false, false);
			}

			return (true, cnv);
		}

		/// <summary>
		/// 日付型へ変換可能か？
		/// </summary>
		/// <param name="rowNo"></param>
		/// <param name="resultMessage"></param>
		/// <param name="tgt"></param>
		/// <param name="tgtName"></param>
		/// <returns></returns>
		public static (bool Check, DateTime? value) CheckDateTime(int rowNo, StringBuilder resultMessage, string tgt, string tgtName)
		{
			if (tgt == "")
			{
				return (true, null);
			}

			DateTime cnv;
			// TryParse without a culture argument uses the current culture's date formats, so the
			// same text can pass or fail depending on system settings.
			if (!(DateTime.TryParse(tgt, out cnv)))
			{
				resultMessage.Append($"{rowNo}行：{tgtName}の、「{tgt}」は、日付に変換できません。\r\n");
				return (false, null);
			}

			return (true, cnv);
		}

        /// <summary>
        /// 時間型へ変換可能か？
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="resultMessage"></param>
        /// <param name="tgt"></param>
        /// <param name="tgtName"></param>
        /// <returns></returns>
        public static (bool Check, TimeSpan? value) CheckTimeSpan(int rowNo, StringBuilder resultMessage, string tgt, string tgtName)
        {
            if (tgt == "")
            {
                return (true, null);
            }

            TimeSpan cnv;
            // Uses the current culture's time formats in the same way. A plain number such as "5"
            // is read as a number of days.
            if (!(TimeSpan.TryParse(tgt, out cnv)))
            {
                resultMessage.Append($"{rowNo}行：{tgtName}の、「{tgt}」は、時間に変換できません。\r\n");
                return (false, null);
            }

            return (true, cnv);
        }
        /// <summary>
        /// int型へ変換可能か？
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="resultMessage"></param>
        /// <param name="tgt"></param>
        /// <param name="tgtName"></param>
        /// <returns></returns>
        public static (bool Check, int? value) CheckInt(int rowNo, StringBuilder resultMessage, string tgt, string tgtName)
		{
			// Unlike the other checks, null is also treated as blank here.
			if (string.IsNullOrEmpty(tgt))
			{
				return (true, null);
			}

			int cnv;
			// Numbers outside the int range fail in the same way as non-numeric text.
			if (!(int.TryParse(tgt, out cnv)))
			{
				resultMessage.Append($"{rowNo}行：{tgtName}の、「{tgt}」は、整数に変換できません。\r\n");
				return (false, null);
			}

			return (true, cnv);
		}

		/// <summary>
		/// decimal型へ変換可能か？
		/// </summary>
		/// <param name="rowNo"></param>
		/// <param name="resultMessage"></param>
		/// <param name="tgt"></param>
		/// <param name="tgtName"></param>
		/// <returns></returns>
		public static (bool Check, decimal? value) CheckDecimal(int rowNo, StringBuilder resultMessage, string tgt, string tgtName)
		{
			if (tgt == "")
			{
				return (true, null);
			}

			decimal cnv;
			// Parsed with the current culture's decimal and group separators.
			if (!(decimal.TryParse(tgt, out cnv)))
			{
				resultMessage.Append($"{rowNo}行：{tgtName}の、「{tgt}」は、数値に変換できません。\r\n");
				return (false, null);
			}

			return (true, cnv);
		}

		/// <summary>
		/// 分類セットへ存在するか？
		/// </summary>
		/// <param name="rowNo"></param>
		/// <param name="resultMessage"></param>
		/// <param name="categoryUnregistered"></param>
		/// <param name="item"></param>
		/// <param name="tgt"></param>
		/// <returns></returns>
		public static (bool Check, int? value) CheckCategory(int rowNo, StringBuilder resultMessage, List<CategoryUnregistered> categoryUnregistered, TextParseItem item, string tgt)
		{
			if (tgt == "")
			{
				return (true, null);
			}

			// The set is looked up by the key InfoType × 20 + category-name value. For example,
			// info type 2 with name value 3 gives key 43. The dictionary indexer throws if the key
			// is absent.
			CategoryNames categoryNames = CategoryUtils.ConvertToCategoryName(item.Term.Name);
			int key = (int)item.Term.InfoType * 20 + (int)categoryNames;
			CategorySet? categorySet = CategoryMain.Instance.CategorySetDict[key];

			// Titles must match exactly, and the first match wins. Its Id is the value stored on
			// the record.
			Category? tgtCate = categorySet?.Categorys.Where(x => x.Title == tgt).FirstOrDefault();
			if (tgtCate == null) {
				resultMessage.Append($"{rowNo}行：用語「{item.Term.Title}」にインポートしようとする「{tgt}」は、分類セット「{categorySet?.Title}」にありません。\r\n");
				// Each miss adds a new entry with the term and set, so a title that fails on
				// several rows appears several times in the list.
				categoryUnregistered.Add(new CategoryUnregistered { InfoType = item.Term.InfoType, CategoryNameType = categoryNames, Term = item.Term, CategorySet = categorySet, UnregisteredTitle = tgt});
				return (false, null);
			}

			return (true, tgtCate.Id);
		}

		/// <summary>
		/// 制限文字数を超えているか？
		/// </summary>
		public static void CheckLength(int rowNo, StringBuilder resultMessage, string tgt, string tgtName, int MaxLength)
		{
			// Only adds a message and returns nothing, so callers can see the violation only
			// through resultMessage.
			if (tgt.Length > MaxLength)
			{
				resultMessage.Append($"{rowNo}行：{tgtName}の、「{tgt}」は、制限文字数{MaxLength}を超えています。\r\n");
			}
		}
	}
}
