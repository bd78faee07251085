/*
 * Turns parsed text fields into Info records and writes them to the database. SetImportList sorts
 * the TextParseItem list and groups it into ParseImportItem entries. It fills each group's new
 * Info instance through InfoInterfaceFromContent, which converts values with CheckUtils and
 * collects errors in the shared StringBuilder. ExecuteImport walks such a list inside one
 * transaction: a Normal entry creates or finds the parent record, and each following One, Many or
 * ManyMany entry is attached to the latest parent. Lookups go through FindInfo, which builds and
 * runs a C# script query.
 */
using System.Text;
using System.Windows.Input;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Cate;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.Import.TextParse;
using Prisarix.Utilities;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using Microsoft.CodeAnalysis.Scripting.Hosting;
using Microsoft.EntityFrameworkCore.Storage;
using DbTerm = Prisarix.Core.BaseTerm.Term;
namespace Prisarix.Import
{
    public class ParseImport
    {
        public bool IsReplace { get; set; }
		public bool IsCollationAnd { get; set; }
        public List<ParseImportItem> ParseImportItemList { get; set; } = new List<ParseImportItem>();
		public List<TextParseItem> TextParseItemList { get; set; } = new List<TextParseItem>();
		/// <summary>
		/// Resolved from the container when the instance is created. It supplies the table and
		/// relation titles used for output labels.
		/// </summary>
		private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

		public ParseImport(List<ParseImportItem> parseImportItemList, List<TextParseItem> textParseItemList, bool isReplace, bool isCollationAnd) {
			ParseImportItemList = parseImportItemList;
			TextParseItemList = textParseItemList;
			IsReplace = isReplace;
			IsCollationAnd = isCollationAnd;
		}

		/// <summary>
		/// Sorting by relation type, term number, info type and term id puts the fields of one
		/// record next to each other. Each run with equal InfoType, RelationType and TermNo becomes
		/// one ParseImportItem. A group is stored only when the next one starts, so the last group
		/// is added after the loop. First() throws if TextParseItemList is empty.
		/// </summary>
		public void SetImportList(int rowNo, StringBuilder resultMessage, List<CategoryUnregistered> categoryUnregistered, ref List<TextParseOutputItem> textParseOutputList)
		{
			StringBuilder parseLogData = new StringBuilder();

			var nowDt = OtherUtils.GetDateTimeNowShort();

			List<TextParseItem> textParseItemListSort = TextParseItemList.OrderBy(x => x.RelationType).ThenBy(x => x.TermNo).ThenBy(x => x.Term.InfoType).ThenBy(x => x.Term.Id).ToList();
			InfoTypes preInfoType = textParseItemListSort.First().Term.InfoType;
			RelationTypes preRelationType = textParseItemListSort.First().RelationType;
			int preTermNo = textParseItemListSort.First().TermNo;
			InfoInterface preInfoAZ = GetInfoAZ(preInfoType);
			List<DbTerm?> collationList = new List<DbTerm?>();
            // Numbering starts at 2 because a header is written only when the group changes, so
            // the first group never gets one.
            int num = 2;
            // Header width. For num 2 the header is CRLF, the mark, "2", five label characters and
            // 40 dashes, so cutting at 30 keeps 21 dashes. Once num reaches 10, one fewer dash is
            // kept.
            int num2 = 30;

            foreach (var item in textParseItemListSort)
			{
				if (item.Term.InfoType != preInfoType || item.RelationType != preRelationType || item.TermNo != preTermNo)
				{
					// 列が変わる場合
					//ImportItemに前の分を格納
					ParseImportItemList.Add(new ParseImportItem { RelationType = preRelationType, InfoAZ = preInfoAZ, CollationList = collationList });

					//Infoの値を初期化
					preInfoAZ = GetInfoAZ(item.Term.InfoType);

					preInfoType = item.Term.InfoType;
					preRelationType = item.RelationType;
					preTermNo = item.TermNo;

					// A fresh list is needed because the previous one now belongs to the stored
					// ParseImportItem, and clearing it would empty that item's list.
					collationList = new List<DbTerm?>();

                    {
                        string sRelation = item.RelationType == RelationTypes.Normal ? "" : "(" + _tableMain.RelationTypeDic[item.RelationType] + "）";
                        textParseOutputList.Add(new TextParseOutputItem { Content = "", Name = $"■{num}番目の記録{sRelation}" });

                        parseLogData.Append($"\r\n■{num}番目の記録----------------------------------------".Substring(0, num2) + "\r\n");
                        num++;
                    }

                }

				// Every field writes into the current group's Info instance, so one instance
				// collects all the fields of a record.
				InfoInterfaceFromContent(item, preInfoAZ, rowNo, resultMessage, categoryUnregistered);

				if (item.IsCollation) {
					collationList.Add(item.Term);
				}

				// The label is the title of the table for the term's info type, followed by the
				// term title.
				string sContent = _tableMain.TableOrderedList.Where(x => x.InfoType == item.Term.InfoType).FirstOrDefault().Title + " " + item.Term.Title;

				parseLogData.Append(sContent + "\t" + item.Content + "\r\n");

				textParseOutputList.Add(new TextParseOutputItem { Content = item.Content, Name = sContent });
			}
			ParseImportItemList.Add(new ParseImportItem { RelationType = preRelationType, InfoAZ = preInfoAZ, CollationList = collationList });
		}

		/// <summary>
		/// Returns a new, empty Info instance of the class matching the type. Any value outside A
		/// to Z gives null.
		/// </summary>
		private static InfoInterface GetInfoAZ(InfoTypes infoType)
		{
			return infoType switch
			{
				InfoTypes.A => new InfoA(),
				InfoTypes.B => new InfoB(),
				InfoTypes.C => new InfoC(),
				InfoTypes.D => new InfoD(),
				InfoTypes.E => new InfoE(),
				InfoTypes.F => new InfoF(),
				InfoTypes.G => new InfoG(),
				InfoTypes.H => new InfoH(),
				InfoTypes.I => new InfoI(),
				InfoTypes.J => new InfoJ(),
				InfoTypes.K => new InfoK(),
				InfoTypes.L => new InfoL(),
				InfoTypes.M => new InfoM(),
				InfoTypes.N => new InfoN(),
				InfoTypes.O => new InfoO(),
				InfoTypes.P => new InfoP(),
				InfoTypes.Q => new InfoQ(),
				InfoTypes.R => new InfoR(),
				InfoTypes.S => new InfoS(),
				InfoTypes.T => new InfoT(),
				InfoTypes.U => new InfoU(),
				InfoTypes.V => new InfoV(),
				InfoTypes.W => new InfoW(),
				InfoTypes.X => new InfoX(),
				InfoTypes.Y => new InfoY(),
				InfoTypes.Z => new InfoZ(),
				_ => null,
			};
		}

		/// <summary>
		/// Finds the InfoInterface property by the term's Name. Names starting with "Category" get
		/// "Id" appended so the category's integer id is stored; for example, Category1 sets
		/// Category1Id. Text is assigned unchanged, and other types go through CheckUtils. When a
		/// check fails, the property keeps its previous value and only the message is added. Blank
		/// content passes the checks and sets null, or false for Check. If no property matches,
		/// GetProperty returns null and SetValue throws.
		/// </summary>
		public static void InfoInterfaceFromContent(TextParseItem item, InfoInterface info, int rowNo, StringBuilder resultMessage, List<CategoryUnregistered> categoryUnregistered)
		{
			string targetName = item.Term.Name.ToString();
			if (targetName.StartsWith("Category"))
			{
				targetName += "Id";
			}
			var targetProperty = typeof(InfoInterface).GetProperty(targetName);

			switch (item.Term.TermType)
			{
				case Prisarix.Core.BaseTerm.TermTypes.Text:
					targetProperty.SetValue(info, item.Content);
					break;
				case Prisarix.Core.BaseTerm.TermTypes.Int:
					var resultInt = CheckUtils.CheckInt(rowNo, resultMessage, item.Content, item.Term.Title);
					if (resultInt.Check)
					{
						targetProperty.SetValue(info, resultInt.value);
					}
					break;
				case Prisarix.Core.BaseTerm.TermTypes.Decimal:
					var resultDecimal = CheckUtils.CheckDecimal(rowNo, resultMessage, item.Content, item.Term.Title);
					if (resultDecimal.Check)
					{
						targetProperty.SetValue(info, resultDecimal.value);
					}
					break;
				case Prisarix.Core.BaseTerm.TermTypes.Check:
					var resultBool = CheckUtils.CheckBool(rowNo, resultMessage, item.Content, item.Term.Title);
					if (resultBool.Check)
					{
						targetProperty.SetValue(info, resultBool.Value);
					}
					break;
				case Prisarix.Core.BaseTerm.TermTypes.Category:
					var resultCate = CheckUtils.CheckCategory(rowNo, resultMessage, categoryUnregistered, item, item.Content);
					if (resultCate.Check)
					{
						targetProperty.SetValue(info, resultCate.value);
					}
					break;
				case Prisarix.Core.BaseTerm.TermTypes.Date:
					var resultDate = CheckUtils.CheckDateTime(rowNo, resultMessage, item.Content, item.Term.Title);
					if (resultDate.Check)
					{
						targetProperty.SetValue(info, resultDate.value);
					}
					break;
                case Prisarix.Core.BaseTerm.TermTypes.Time:
                    var resultTime = CheckUtils.CheckTimeSpan(rowNo, resultMessage, item.Content, item.Term.Title);
                    if (resultTime.Check)
                    {
                        targetProperty.SetValue(info, resultTime.value);
                    }
                    break;
                default:
					break;
			}
		}

		/// <summary>
		/// One context and one transaction cover the whole list, so either every record is saved or
		/// none is. Order matters: a Normal entry sets preInfo, and the One, Many and ManyMany
		/// entries after it attach to that parent. If no Normal entry comes earlier, they throw.
		/// With isOnlyCheck, every step runs, including lookups, and then the transaction is rolled
		/// back, making it a dry run. SuccesseImportInfo gets one entry per processed item, even in
		/// check mode and before saving.
		/// </summary>
		public void ExecuteImport(List<ParseImportItem> parseImportItemList, List<SuccessImportItem> SuccesseImportInfo, bool isOnlyCheck, int rowNumber, bool isSuppressionMessage = false)
		{
			using var context = new PrisarixEntities();
			using var trans = context.Database.BeginTransaction();

			InfoInterface preInfo = null;

			// Describes the parent for the error dialog. It is replaced once a Normal entry has
			// been handled.
			string preInfoInfo = "（親の記録はありません）";

			try
			{
				var nowDt = OtherUtils.GetDateTimeNowShort();

				var edit = new EntityAddRemove(context);

				foreach (var item in parseImportItemList)
				{
					InfoInterface info = item.InfoAZ;

					switch (item.RelationType)
					{
						case RelationTypes.Normal:
							// 親の記録
							if (item.CollationList.Any())
							{
								// The lookup uses the collation terms' values from the imported
								// row. If nothing matches, the whole import is aborted.
								preInfo = FindInfo(context, info, item.CollationList);
								if (preInfo == null)
								{
									throw new Exception($"{rowNumber}行：照合に一致する記録がありませんでした。");
								}
								// With IsReplace, the found record is overwritten except for its
								// collation terms. Without it, the record stays unchanged but
								// still becomes the parent.
								if (this.IsReplace)
								{
									CoreUtil.CopyInfoWithoutCollationTerms(info, item.CollationList, ref preInfo);
								}
							}
							else
							{
								// With no collation terms, a new record is added to the context
								// and then given the imported values.
								preInfo = edit.AddOnly(info.Type);
								CoreUtil.CopyInfo(info, ref preInfo);
							}

							preInfoInfo = "Text1:" + preInfo.Text1 + " Date1" + preInfo.Date1 + " Id" + preInfo.Id;

							break;
						case RelationTypes.One:
							if (preInfo == null)
							{
								throw new Exception("テーブル関係が「通常」に設定されている記録がありませんでした。");
							}
							var newInfo = edit.AddOneWithoutSave(info.Type, preInfo);
							CoreUtil.CopyInfo(info, ref newInfo);
							break;
						case RelationTypes.Many:
							if (preInfo == null)
							{
								throw new Exception("テーブル関係が「通常」に設定されている記録がありませんでした。");
							}
							var newInfoIM = edit.AddOnly(info.Type);
							CoreUtil.CopyInfo(info, ref newInfoIM);
							// Many entries are linked to the parent by setting BaseMany to the
							// parent's Base.
							newInfoIM.BaseMany = preInfo.Base;
							break;
						case RelationTypes.ManyMany:
							if (preInfo == null)
							{
								throw new Exception("テーブル関係が「通常」に設定されている記録がありませんでした。");
							}
							var newInfoMM = edit.AddManyManyItemWithoutSave(info.Type, preInfo);
							CoreUtil.CopyInfo(info, ref newInfoMM);
							break;
					}
					SuccesseImportInfo.Add(new SuccessImportItem { InfoType = info.Type, RelationType = item.RelationType});
				}

				// Changes are saved and committed only outside check mode.
				if (!isOnlyCheck)
				{
					context.SaveChanges();
					trans.Commit();
				}
				else
				{
					trans.Rollback();
				}
			}
			catch (Exception ex)
			{
				// Rolls back, restores the cursor, shows the error with the parent description,
				// and then rethrows so the caller also sees the failure.
				trans.Rollback();
				Mouse.OverrideCursor = null;
				MessageEx.ShowDialog(string.Format(preInfoInfo + "の記録か、あるいは、それに紐付く記録を、保存しようとしましたが、エラーが発生しました。"), ex.Message, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
				throw;
			}
		}

		/// <summary>
		/// Builds a where clause that compares each collation term between the stored record x and
		/// the parsed info. Terms are joined with &amp;&amp; when IsCollationAnd is set and with ||
		/// otherwise. For example, Text1 and Date1 under AND give "x.Text1 == info.Text1
		/// &amp;&amp;x.Date1 == info.Date1 &amp;&amp;". Left then keeps length minus 2 characters,
		/// dropping the trailing operator. Category terms compare their Id property, matching
		/// InfoInterfaceFromContent. The terms list must not be empty.
		/// </summary>
		public InfoInterface? FindInfo(PrisarixEntities context, InfoInterface info, List<DbTerm?> terms)
		{
			var sb = new StringBuilder();
			foreach (var term in terms)
			{
				string tgt;
				if (term.TermType == Prisarix.Core.BaseTerm.TermTypes.Category)
				{
					tgt = term.Name.ToString() + "Id";
				}
				else
				{
					tgt = term.Name.ToString();
				}
				if (IsCollationAnd)
				{
					sb.Append($"x.{tgt} == info.{tgt} &&");
				}
				else
				{
					sb.Append($"x.{tgt} == info.{tgt} ||");
				}
			}

			var where = sb.ToString().Left(sb.ToString().Length - 2);

			// The set name is built from the info type, so type A queries context.InfoAs. The
			// first match is returned as InfoInterface, or null if none matches.
			string code = $@"var foundInfo = context.Info{info.Type}s.Where(x => {where}).FirstOrDefault();
return (InfoInterface)foundInfo;";

			var options = ScriptOptions.Default
				.WithImports("System")
				.AddImports("System.Linq")
				.AddImports("System.Collections.Generic")
				.AddImports("Prisarix.Core")
				.AddImports("Prisarix.Core.Entity")
				.AddImports("Prisarix.Core.Cate")
				.AddImports("Prisarix.Import")
				.AddImports("Microsoft.EntityFrameworkCore");

			options = options.AddReferences(typeof(PrisarixEntities).Assembly);
			options = options.AddReferences(typeof(ParseImport).Assembly);

			// With GlobalParamsParseImportItem as the globals type, the script sees context and
			// info as plain variables. The script is compiled again on every call.
			var script = CSharpScript.Create(code, options, typeof(GlobalParamsParseImportItem));

			InfoInterface? find = null;
			var glb = new GlobalParamsParseImportItem { context = context, info = info };
			// Reading task.Result blocks until the script has finished running.
			var task = script.RunAsync(glb);
			if (task.Result != null && task.Result.ReturnValue != null)
			{
				find = (InfoInterface)task.Result.ReturnValue;
			}

			return find;
		}

		/// <summary>
		/// 数値の桁数を取得
		/// </summary>
		public static int Digit(int num)
		{
			int digit = 1;
			for (int n = num; n >= 10; n /= 10)
				digit++;
			return digit;
		}
	}
}
