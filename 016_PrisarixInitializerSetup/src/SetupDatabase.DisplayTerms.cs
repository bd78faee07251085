/*
 * Seeds a PrisarixEntities context with default display terms and display sets, which describe how
 * fields appear in detail views, lists and windows. Field-bound terms come from GetDisplayTerm and
 * layout-only elements come from GetDisplayTermXAML. Both helpers take Id and Order from the
 * shared counter newDisplayTermNo, so the order of calls fixes each term's number. Each term is
 * added to context.DisplayTerms and then placed in a DisplaySet's DisplayTerms list, so both reach
 * the same instance. There is no SaveChanges call here, so everything added stays pending in the
 * context.
 */
using C1.WPF.DateTimeEditors;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix.Initializer.Setup
{
	public partial class SetupDatabase : InterfaceLibrary.ISetupDatabase {


		#region デフォルト表示項目のセットアップ
		/// <summary>
		/// Builds the default configuration: one Text1 term for InfoType A, a group display set (Id
		/// 1, InfoType A) that shows it, and a personal display set (Id 2, InfoType B) with no
		/// terms. The Terms seeding must already have run on this same context, because the A/Text1
		/// Term is looked up among tracked entities.
		/// </summary>
		private static void SetupDisplayTerms_DisplaySets(PrisarixEntities context)
		{

			// The term is sortable and groupable, with a list column width of 80 and a detail
			// field width of 120. DetailFieldHeight is set to NaN here, while the sample method
			// leaves it at its default.
			var common1 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 80, DetailFieldWidth = 120, DetailFieldHeight = double.NaN };
			var detailProperty1 = new UIDisplayTerm
			{
				TextBlockProperty = new TextBlockProperty(true) { BackgroundS = "#FFFFFF" },
				CheckBoxProperty = new CheckBoxProperty(true),
				DatePickerProperty = new DatePickerProperty(true),
			};
			// This is the first term built, so it gets Id and Order equal to the counter plus one;
			// a counter at 0 gives Id 1 and Order 1. The string format is an empty string here,
			// whereas the sample method passes null for most terms.
			var detailTerm1 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.A, TermTypes.Text, TermNames.Text1, false, FieldSizeTypes.Large,
				"テキスト1", true, true, true, DisplayTypes.Both, "Text1", "", IMETypes.Off, common1, detailProperty1);
			// The term is registered with the context before display set 1 is built, so the set
			// links to an entity that is already added.
			context.DisplayTerms.AddRange(new DisplayTerm[] { detailTerm1
			});
			// Terms.Local holds only entities this context already tracks. If no Term for A/Text1
			// was added earlier, First throws InvalidOperationException. Setting IsEnabled on the
			// tracked entity is enough for the change to be included in the next save.
			context.Terms.Local.Where(x => x.InfoType == InfoTypes.A && x.Name == TermNames.Text1).First().IsEnabled = true;//リスト表示を許可する。

			// list1 holds the terms shown by display set 1, and list2 stays empty so display set 2
			// starts with no terms.
			var list1 = new List<DisplayTerm>() { detailTerm1
			};
			var list2 = new List<DisplayTerm>() { };

			// Id and Order are fixed literals, not taken from the term counter. Set 2 differs from
			// this one by leaving out IsEnabledAddInfo, using the OnlyDetail layout and using
			// another button colour.
			var displaySet1 = new DisplaySet
			{
				Id = 1,
				Order = 1,
				Title = "グループ表示セット",
				InfoType = InfoTypes.A,
				Description = "",
				IsEnabled = true,
				CombLayoutType = CombLayoutTypes.RightList,
				Ex = new DisplaySetExtra() { SelectButtonForegroundS = "#FF689F38", IsEnabledTotalOnListOfMain = true, IsEnabledTotalOnListOfComb = true, IsEnabledMain = true, IsEnabledAddInfo = true, },
				UIEx = new UIDisplaySet()
				{
					DisplayProperty = new DetailProperty(true),
					WindowProperty = new WindowProperty(true),
					DetailGridProperty = new CombinationGridProperty(true),
				},
			};
			// Links the same term instance that was already added to context.DisplayTerms.
			displaySet1.DisplayTerms.AddRange(list1);

			var displaySet2 = new DisplaySet
			{
				Id = 2,
				Order = 2,
				Title = "個人表示セット",
				InfoType = InfoTypes.B,
				Description = "",
				IsEnabled = true,
				CombLayoutType = CombLayoutTypes.OnlyDetail,
				Ex = new DisplaySetExtra() { SelectButtonForegroundS = "#FF455A64", IsEnabledTotalOnListOfMain = true, IsEnabledTotalOnListOfComb = true, IsEnabledMain = true, },
				UIEx = new UIDisplaySet()
				{
					DisplayProperty = new DetailProperty(true),
					WindowProperty = new WindowProperty(true),
					DetailGridProperty = new CombinationGridProperty(true),
				},
			};
			// Adding an empty list leaves displaySet2 with no terms.
			displaySet2.DisplayTerms.AddRange(list2);

			// Both sets are added only after their term lists are filled, so the context receives
			// them fully built.
			context.DisplaySets.Add(displaySet1);
			context.DisplaySets.Add(displaySet2);
		}
		#endregion
		#region サンプル用
		/// <summary>
		/// Builds a sample configuration of 19 terms in two sets: 17 for the InfoType A set and 2
		/// for the InfoType B set. It mixes plain fields, relation-indexed fields and layout
		/// elements (border, new line, expander, bare XAML and button). Unlike the default method
		/// it does not change context.Terms.
		/// </summary>
		private static void SetupDisplayTerms_DisplaySets_DELETE(PrisarixEntities context)
		{

			var common1 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 80, DetailFieldWidth = 120, };
			var detailProperty1 = new UIDisplayTerm
			{
				TextBlockProperty = new TextBlockProperty(true) { BackgroundS = "#FFFFFF" },
				CheckBoxProperty = new CheckBoxProperty(true),
				DatePickerProperty = new DatePickerProperty(true),
			};
			// The composite format "{0:C2}" shows the integer as currency with two decimals, so
			// 1234 becomes 1,234.00 with the current culture's currency symbol.
			var detailTerm1 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.A, TermTypes.Int, TermNames.Int1, false, FieldSizeTypes.Small,
				"整数1", true, true, true, DisplayTypes.Both, "Int1", "{0:C2}", IMETypes.Off, common1, detailProperty1);

			var detailProperty2 = new UIDisplayTerm
			{
				BorderWithTitleProperty = new BorderWithTitleProperty(true) { ColorS = "Red" },
			};
			// Layout elements take no InfoType, TermType or path. With DisplayXAML null, this
			// element is set apart only by its XAMLControlType, its title and its red
			// BorderWithTitleProperty.
			var detailTerm2 = GetDisplayTermXAML(XAMLControlTypes.BorderWithLabel, "ボーダータイトル", null, detailProperty2);

			var common3 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 160, DetailFieldWidth = 340, };
			var detailProperty3 = new UIDisplayTerm
			{
				TextBlockProperty = new TextBlockProperty(true) { FontSize = 14, ForegroundS = "#FF506365", TextAlignment = System.Windows.TextAlignment.Left, BackgroundS = "#FFd6d4c1", Padding = new System.Windows.Thickness(10, 0, 0, 0), },
			};
			var detailTerm3 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.A, TermTypes.Text, TermNames.Text1, false, FieldSizeTypes.Large,
				"テキスト1", true, true, true, DisplayTypes.DetailOnly, "Text1", null, IMETypes.Off, common3, detailProperty3);

			var common4 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 160, DetailFieldWidth = 340, };
			var detailTerm4 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.B, TermTypes.Text, TermNames.Text1, false, FieldSizeTypes.Large,
				"ManyBs[0]", true, true, true, DisplayTypes.Both, "Base.ManyBs[0].Text1", null, IMETypes.Off, common4,
				null);
			// RelationType and RelationIndex are assigned after construction because
			// GetDisplayTerm takes no relation arguments. The index matches the bracket in Path,
			// so "Base.ManyBs[0].Text1" gets 0; the later terms follow the same rule, with
			// ManyBs[1] giving 1 and ManyBs[2] giving 2.
			detailTerm4.RelationType = RelationTypes.Many;
			detailTerm4.RelationIndex = 0;

			var detailProperty5 = new UIDisplayTerm
			{
				TextBlockProperty = new TextBlockProperty(true) { FontSize = 14, ForegroundS = "#FF506365", TextAlignment = System.Windows.TextAlignment.Left, BackgroundS = "#FFd6d4c1", Padding = new System.Windows.Thickness(10, 0, 0, 0), },
			};
			// A NewLine element takes no title and no XAML. It carries only the TextBlock styling
			// that detailTerm3 and detailTerm8 also use.
			var detailTerm5 = GetDisplayTermXAML(XAMLControlTypes.NewLine, null, null, detailProperty5);

			var common6 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 120, DetailFieldWidth = 120, };
			var detailProperty6 = new UIDisplayTerm
			{
				DatePickerProperty = new DatePickerProperty(true)
				{ FirstDayOfWeek = DayOfWeek.Sunday, CustomDateFormat = "yyyy/MM/dd", EditMode = C1DateTimePickerEditMode.DateTime },
			};
			// The list format "{0:yyyy.MM.dd}" separates a four-digit year and two-digit month and
			// day with dots. The picker edits with "yyyy/MM/dd", uses slashes instead, and starts
			// weeks on Sunday.
			var detailTerm6 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.A, TermTypes.Date, TermNames.Date1, false, FieldSizeTypes.Small,
				"日付1", true, true, true, DisplayTypes.Both, "Date1", "{0:yyyy.MM.dd}", IMETypes.Off, common6, detailProperty6);

			var common7 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 120, DetailFieldWidth = 120, };
			var detailProperty7 = new UIDisplayTerm
			{
				TimeEditorProperty = new TimeEditorProperty(true)
				{
					IsAvailableConverter = true,
					ConverterParameter = "'{SumHours}時間 'mm'分 'ss'秒'",
				},
				TextBoxProperty = new TextBoxProperty(true) { Width = 150 },
			};
			// The ConverterParameter string is passed through unchanged, with IsAvailableConverter
			// switched on. The TextBox width of 150 is separate from the column and detail widths
			// of 120 set in common7.
			var detailTerm7 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.A, TermTypes.Time, TermNames.Time1, false, FieldSizeTypes.Large,
				"時間1", true, true, true, DisplayTypes.Both, "Time1", null, IMETypes.Off, common7, detailProperty7);

			var detailProperty8 = new UIDisplayTerm
			{
				TextBlockProperty = new TextBlockProperty(true) { FontSize = 14, ForegroundS = "#FF506365", TextAlignment = System.Windows.TextAlignment.Left, BackgroundS = "#FFd6d4c1", Padding = new System.Windows.Thickness(10, 0, 0, 0), },
			};
			var detailTerm8 = GetDisplayTermXAML(XAMLControlTypes.Expander, "エクスパンダー", null, detailProperty8);

			var common14 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 120, DetailFieldWidth = 120, };
			var detailTerm14 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.B, TermTypes.Date, TermNames.Date1, false, FieldSizeTypes.Large,
				"ManyBs[0].Date1", true, true, true, DisplayTypes.Both, "Base.ManyBs[0].Date1", null, IMETypes.Off, common14,
				null);
			detailTerm14.RelationType = RelationTypes.Many;
			detailTerm14.RelationIndex = 0;

			var common15 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 120, DetailFieldWidth = 120, };
			var detailTerm15 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.B, TermTypes.Date, TermNames.Date1, false, FieldSizeTypes.Large,
				"ManyBs[1].Date1", true, true, true, DisplayTypes.Both, "Base.ManyBs[1].Date1", null, IMETypes.Off, common15,
				null);
			detailTerm15.RelationType = RelationTypes.Many;
			detailTerm15.RelationIndex = 1;

			// With null title, XAML and UI properties, this bare element sets only Id, Order, the
			// XAMLControlType and TermWrapType None.
			var detailTerm16 = GetDisplayTermXAML(XAMLControlTypes.XAMLOnly, null, null, null);

			var common17 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 120, DetailFieldWidth = 120, };
			var detailTerm17 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.B, TermTypes.Date, TermNames.Date1, false, FieldSizeTypes.Large,
				"ManyBs[2].Date1", true, true, true, DisplayTypes.Both, "Base.ManyBs[2].Date1", null, IMETypes.Off, common17,
				null);
			detailTerm17.RelationType = RelationTypes.Many;
			detailTerm17.RelationIndex = 2;

			var common18 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 120, DetailFieldWidth = 120, };
			var detailTerm18 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.B, TermTypes.Date, TermNames.Date1, false, FieldSizeTypes.Large,
				"Base.ManyManyBs[0].Date1", true, true, true, DisplayTypes.Both, "Base.ManyManyBs[0].Date1", null, IMETypes.Off, common18,
				null);
			// ManyMany relations follow the same index rule on the ManyManyBs paths. detailTerm21
			// below applies it to InfoType A's ManyManyAs.
			detailTerm18.RelationType = RelationTypes.ManyMany;
			detailTerm18.RelationIndex = 0;

			var common19 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 120, DetailFieldWidth = 120, };
			var detailTerm19 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.B, TermTypes.Date, TermNames.Date1, false, FieldSizeTypes.Large,
				"Base.ManyManyBs[1].Date1", true, true, true, DisplayTypes.Both, "Base.ManyManyBs[1].Date1", null, IMETypes.Off, common19,
				null);
			detailTerm19.RelationType = RelationTypes.ManyMany;
			detailTerm19.RelationIndex = 1;

			var detailProperty20 = new UIDisplayTerm
			{
				ButtonProperty = new ButtonProperty(true),
			};
			var detailTerm20 = GetDisplayTermXAML(XAMLControlTypes.Button, "ボタン", null, detailProperty20);

			var common21 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 120, DetailFieldWidth = 120, };
			var detailTerm21 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.A, TermTypes.Date, TermNames.Date1, false, FieldSizeTypes.Large,
				"Base.ManyManyAs[0].Date1", true, true, true, DisplayTypes.Both, "Base.ManyManyAs[0].Date1", null, IMETypes.Off, common21,
				null);
			detailTerm21.RelationType = RelationTypes.ManyMany;
			detailTerm21.RelationIndex = 0;

			// The list column and detail widths are both 30, while the check box's own Width is
			// set to 40.
			var common22 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 30, DetailFieldWidth = 30, };
			var detailProperty22 = new UIDisplayTerm
			{
				CheckBoxProperty = new CheckBoxProperty(true)
				{ Width = 40 },
			};
			var detailTerm22 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.A, TermTypes.Check, TermNames.Check1, false, FieldSizeTypes.Small,
				"チェック1", true, true, true, DisplayTypes.Both, "Check1", null, IMETypes.Off, common22, detailProperty22);
			// Normal with index 0 is set explicitly here. Other terms built without these two
			// assignments keep the defaults that DisplayTerm gives them.
			detailTerm22.RelationType = RelationTypes.Normal;
			detailTerm22.RelationIndex = 0;

			var common24 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 160, DetailFieldWidth = 340, };
			var detailTerm24 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.B, TermTypes.Text, TermNames.Text1, true, FieldSizeTypes.Small,//isEnableTotal
				"Text1", true, true, true, DisplayTypes.Both, "Text1", null, IMETypes.Off, common24,
				null);

			var common25 = new CommonProperty { TermWrapType = TermWrapTypes.StackPanel, AllowSorting = true, AllowGrouping = true, ColumnWidth = 80, DetailFieldWidth = 120, };
			var detailTerm25 = GetDisplayTerm(DisplayTermTypes.Term, XAMLControlTypes.None, InfoTypes.B, TermTypes.Int, TermNames.Int1, false, FieldSizeTypes.Small,
				"整数1", true, true, true, DisplayTypes.Both, "Int1", null, IMETypes.Off, common25,
				null);

			// The numbers in the variable names skip values, but Ids follow the order of calls.
			// detailTerm14 is the ninth term built, so it gets the counter plus 9, not plus 14.
			context.DisplayTerms.AddRange(new DisplayTerm[] { detailTerm1, detailTerm2, detailTerm3, detailTerm4, detailTerm5, detailTerm6, detailTerm7, detailTerm8, detailTerm14, detailTerm15,
				detailTerm16, detailTerm17, detailTerm18, detailTerm19, detailTerm20, detailTerm21, detailTerm22,
			});
			context.DisplayTerms.AddRange(new DisplayTerm[] { detailTerm24, detailTerm25, });

			// list1 repeats exactly the 17 terms of the first AddRange, and list2 repeats the 2
			// terms of the second. So every term added in this method belongs to exactly one
			// display set.
			var list1 = new List<DisplayTerm>() { detailTerm1, detailTerm2, detailTerm3, detailTerm4, detailTerm5, detailTerm6, detailTerm7, detailTerm8, detailTerm14, detailTerm15,
				detailTerm16, detailTerm17, detailTerm18, detailTerm19, detailTerm20, detailTerm21, detailTerm22,
			};
			var list2 = new List<DisplayTerm>() { detailTerm24, detailTerm25, };

			// One converter produces all the grid strings. ConvertToString gives "*" for one star,
			// "2*" for two stars and "Auto" for GridLength.Auto, so each set stores its rows as
			// "*", "2*", "Auto" and its three columns as "*".
			var gridLengthConverter = new GridLengthConverter();
			var displaySet1 = new DisplaySet
			{
				Id = 1,
				Order = 1,
				Title = "ListA用",
				InfoType = InfoTypes.A,
				Description = "ListA用向け表示セット",
				IsEnabled = true,
				CombLayoutType = CombLayoutTypes.RightList,
				Ex = new DisplaySetExtra() { SelectButtonForegroundS = "#FFFF00", IsEnabledTotalOnListOfMain = true, IsEnabledTotalOnListOfComb = true, },
				UIEx = new UIDisplaySet()
				{
					DisplayProperty = new DetailProperty(true) { BackgroundS = "AliceBlue", FontSize = 14, Padding = new System.Windows.Thickness(10, 10, 5, 10), Width = 520, },
					WindowProperty = new WindowProperty(true) { Width = 1200, Height = 800, BackgroundS = "#FFFFFF", Margin = new Thickness(20, 20, 20, 20), },
					DetailGridProperty = new CombinationGridProperty(true)
					{
						Row0HeightString = gridLengthConverter.ConvertToString(new GridLength(1, GridUnitType.Star)),
						Row1HeightString = gridLengthConverter.ConvertToString(new GridLength(2, GridUnitType.Star)),
						Row2HeightString = gridLengthConverter.ConvertToString(GridLength.Auto),
						Column0WidthString = gridLengthConverter.ConvertToString(new GridLength(1, GridUnitType.Star)),
						Column1WidthString = gridLengthConverter.ConvertToString(new GridLength(1, GridUnitType.Star)),
						Column2WidthString = gridLengthConverter.ConvertToString(new GridLength(1, GridUnitType.Star)),
						Color00S = "#FFfff9e9",
					},

				},
			};
			// The set refers to the same instances already passed to
			// context.DisplayTerms.AddRange.
			displaySet1.DisplayTerms.AddRange(list1);

			// Compared with set 1, this set uses the BottomList layout, adds Color10S for a second
			// grid cell, and leaves WindowProperty.BackgroundS unset.
			var displaySet2 = new DisplaySet
			{
				Id = 2,
				Order = 2,
				Title = "ListB用",
				InfoType = InfoTypes.B,
				Description = "ListB用向け表示セット",
				IsEnabled = true,
				CombLayoutType = CombLayoutTypes.BottomList,
				Ex = new DisplaySetExtra() { SelectButtonForegroundS = "#00FFFF", IsEnabledTotalOnListOfMain = true, IsEnabledTotalOnListOfComb = true, },
				UIEx = new UIDisplaySet()
				{
					DisplayProperty = new DetailProperty(true) { BackgroundS = "NavajoWhite", FontSize = 12, Padding = new System.Windows.Thickness(10, 10, 5, 10), Width = 400, },
					WindowProperty = new WindowProperty(true) { Width = 1300, Height = 600, Margin = new Thickness(20, 20, 20, 20), },
					DetailGridProperty = new CombinationGridProperty(true)
					{
						Row0HeightString = gridLengthConverter.ConvertToString(new GridLength(1, GridUnitType.Star)),
						Row1HeightString = gridLengthConverter.ConvertToString(new GridLength(2, GridUnitType.Star)),
						Row2HeightString = gridLengthConverter.ConvertToString(GridLength.Auto),
						Column0WidthString = gridLengthConverter.ConvertToString(new GridLength(1, GridUnitType.Star)),
						Column1WidthString = gridLengthConverter.ConvertToString(new GridLength(1, GridUnitType.Star)),
						Column2WidthString = gridLengthConverter.ConvertToString(new GridLength(1, GridUnitType.Star)),
						Color00S = "#FFfff9e9",
						Color10S = "#ddFFdd",
					},

				},
			};
			displaySet2.DisplayTerms.AddRange(list2);

			context.DisplaySets.Add(displaySet1);
			context.DisplaySets.Add(displaySet2);

		}
		#endregion

		/// <summary>
		/// Builds a field-bound DisplayTerm from the arguments and returns the result of
		/// GetDisplayTermWithJson, which receives the new entity together with the UI property
		/// object. In every term built here Order equals Id and OrderOnList is 1.
		/// </summary>
		private static DisplayTerm GetDisplayTerm(DisplayTermTypes displayTermType, XAMLControlTypes xamlControlType, InfoTypes infoType, TermTypes termType, TermNames termName, bool isEnableTotal, FieldSizeTypes fieldSizeType, string title,
			bool isEnabledDetail, bool isEnabledList, bool isEnabledHistory, DisplayTypes displayType, string path, string stringFormat, IMETypes imeType, CommonProperty commonProperty, UIDisplayTerm uIElementProperty)
		{
			// The counter is increased before it is read, so a counter at n gives this term Id
			// n+1. It shares the counter with GetDisplayTermXAML, so both kinds of term fall into
			// one numbering in the order they are built.
			newDisplayTermNo++;
			return GetDisplayTermWithJson(new DisplayTerm
			{
				Id = newDisplayTermNo,
				Order = newDisplayTermNo,
				DisplayTermType = displayTermType,
				XAMLControlType = xamlControlType,
				InfoType = infoType,
				TermType = termType,
				TermName = termName,
				Title = title,
				IsEnabledDetail = isEnabledDetail,
				IsEnabledList = isEnabledList,
				OrderOnList = 1,
				IsEnabledHistory = isEnabledHistory,
				Path = path,
				StringFormat = stringFormat,
				IMEType = imeType,
				Common = commonProperty,
			}, uIElementProperty);
		}
		/// <summary>
		/// Builds a layout-only term with DisplayTermType XAML and TermWrapType None. InfoType,
		/// TermType, TermName, Path and the enable flags are left at their defaults. The title and
		/// DisplayXAML may be null, as several callers pass them.
		/// </summary>
		private static DisplayTerm GetDisplayTermXAML(XAMLControlTypes xamlControlType, string title, string displayXAMLstring, UIDisplayTerm uIElementProperty)
		{
			// Uses the same pre-increment as GetDisplayTerm, so a layout element takes the next
			// number in the shared sequence.
			newDisplayTermNo++;
			return GetDisplayTermWithJson(new DisplayTerm
			{
				Id = newDisplayTermNo,
				Order = newDisplayTermNo,
				DisplayTermType = DisplayTermTypes.XAML,
				XAMLControlType = xamlControlType,
				Title = title,
				DisplayXAML = displayXAMLstring,
				Common = new CommonProperty { TermWrapType = TermWrapTypes.None },
			}, uIElementProperty);
		}

	}
}
