/*
 * Loads term and screen definitions from the PrisarixEntities database into one process-wide
 * object and prepares them for use. SetTermDict reads the Tables and Terms sets and builds
 * TermListFixed as 300-slot blocks, one per InfoTypes value. Unless Globals.IsSafeMode is set, it
 * also compiles expressions and registers term scripts with UserScriptsMain. It then converts the
 * display properties of totals, registers script totals, and fills the per-type dictionaries
 * through its private overload. LoadDisplaySetDict caches the enabled DisplaySet rows with their
 * DisplayTerms and registers their scripts. The constructor runs both loaders and then builds the
 * fixed layout list; ReloadTermMain repeats only the two loaders, each of which clears and refills
 * the same collections in place.
 */
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using Microsoft.EntityFrameworkCore;
using System.Reflection;
using System.Windows;
using System.Windows.Media;

namespace Prisarix.Core.BaseTerm
{
    /// <summary>
    /// Sealed with a private constructor, so the static Instance is the only object of this type,
    /// and the first touch of TermMain triggers the database loads in the constructor.
    /// </summary>
    public sealed class TermMain : NotifyBase
    {
        /// <summary>
        /// Built by the static field initializer, so the constructor's database reads run once, on
        /// first use of the type. An exception thrown there surfaces as a
        /// TypeInitializationException on that access and on every later one.
        /// </summary>
        private static readonly TermMain instance = new TermMain();

        #region プロパティ

        public static TermMain Instance
        {
            get
            {
                return instance;
            }
        }
        /// <summary>
        /// Holds every term of each enabled info type, disabled terms included, laid out as
        /// 300-slot blocks in Enum.GetValues order. Unused slots hold null, and an info type with
        /// no Tables row contributes a block of 300 nulls. Safe mode fills it the same way.
        /// </summary>
        public List<Term> TermListFixed { get; set; } = new List<Term>();


        /// <summary>
        /// Keyed by the int value of each enabled info type. Each list holds only terms with
        /// IsEnabled set, ordered by Order; a type with no enabled terms maps to an empty list.
        /// </summary>
        public Dictionary<int, List<Term>> TermListOfEnabledTypeDict
        {
            get; set;
        } = new Dictionary<int, List<Term>>();


        /// <summary>
        /// Keyed like TermListOfEnabledTypeDict. Each value flags which of the numbered Text, Num,
        /// Int, Check, Date, Time and Category terms are enabled for that info type.
        /// </summary>
        public Dictionary<int, TermsEnabledOfInfoType> TermsOfInfoTypeDict
        {
            get; set;
        } = new Dictionary<int, TermsEnabledOfInfoType>();

        /// <summary>
        /// Enabled display sets keyed by their Id, each with its DisplayTerms eagerly loaded.
        /// </summary>
        public Dictionary<int, DisplaySet> DisplaySetDict { get; set; } = new Dictionary<int, DisplaySet>();

        /// <summary>
        /// Filled once by the constructor with five fixed layout choices.
        /// </summary>
        public List<CombLayoutSet> CombLayoutSetList { get; set; } = new List<CombLayoutSet>();

        #endregion


        /// <summary>
        /// ターム・画面定義
        /// </summary>
        private TermMain()
        {
            SetTermDict();
            LoadDisplaySetDict();
            // SetCombLayoutSetList only appends, so it runs here once; ReloadTermMain leaves it
            // out, which keeps the layout list from gaining a second copy of each entry.
            SetCombLayoutSetList();
        }


        /// <summary>
        /// Re-reads terms and then display sets from the database, in the same order as the
        /// constructor. CombLayoutSetList is kept as built.
        /// </summary>
        public void ReloadTermMain()
        {
            SetTermDict();
            LoadDisplaySetDict();
        }


        /// <summary>
        /// Rebuilds TermListFixed, both per-type dictionaries, compiled expressions, and term and
        /// total script registrations in one pass. An info type counts as enabled when at least one
        /// Tables row carries it, and only Terms of those types are loaded.
        /// </summary>
        public void SetTermDict()
        {
            // The context is disposed when the method returns, but the loaded Term and Total
            // entities stay reachable through the lists filled here.
            using var db = new PrisarixEntities();

            //---渡し用有効区分リスト---

            var isEnabledInfoTypeList = db.Tables.OrderBy(x => x.Order).Select(x => x.InfoType).Distinct().ToList();

            // The Contains call on the in-memory list becomes a filter on InfoType in the query.
            // Totals are loaded eagerly because the total loop further down reads table.Totals
            // after this single query.
            var tablesWithInfoTypeList = db.Terms.Include(x => x.Totals).Where(x => isEnabledInfoTypeList.Contains(x.InfoType)).ToList();

            // Cleared before refilling, so a reload replaces the earlier blocks instead of
            // appending after them.
            TermListFixed.Clear();

            // Runs before any SetTermScripts or SetTotalScripts call of this pass, so the reset
            // cannot drop a registration made by the pass.
            Prisarix.Core.Entity.UserScriptsMain.Instance.ResetTermTotalVariables();

            //---有効区分ごとにTermを設定
            foreach (InfoTypes value in Enum.GetValues(typeof(InfoTypes)))
            {
                // Every InfoTypes value gets a block whether enabled or not, so a block's start
                // depends on the value's position in Enum.GetValues order, as long as each type
                // has at most 300 terms.
                if (isEnabledInfoTypeList.Contains(value))
                {
                    int k = 0;
                    // k counts terms of this type in the order the query returned them, since the
                    // query has no OrderBy. It is both the slot within the block and part of the
                    // script key below.
                    foreach (var term in tablesWithInfoTypeList.Where(x => x.InfoType == value).ToList())
                    {
                        // In safe mode terms are still placed in TermListFixed, but no mask flags,
                        // compiled expressions or scripts are set up for them.
                        if (!Globals.IsSafeMode)
                        {
                            // Script key base is the numeric info type times 300 plus the slot.
                            // For example, type value 2 and slot 5 give 605, and the scripts below
                            // register under 6051, 6052 and 6053.
                            int keyName = ((int)value) * 300 + k;

                            //---マスク機能用にプロパティ設定---
                            term.IsExpressionOrScriptOrOtherOfGet =
                                term.IsEnabledExpressionOfGet || term.IsEnabledScriptOfGet;

                            term.IsExpressionOrScriptOrOtherOfSet =
                                term.IsEnabledExpressionOfSet || term.IsEnabledScriptOfSet;

                            //---式設定---
                            if (term.IsEnabledExpressionOnNew)
                            {
                                // Each compiled expression is assigned only when its matching
                                // IsEnabledExpression flag is set; otherwise this code leaves that
                                // property unassigned.
                                term.CompiledExpressionOnNew =
                                    Core.Entity.CalcExpression.GetCompiledExpression(term.ExpressionOnNew);
                            }

                            if (term.IsEnabledExpressionOfSet)
                            {
                                term.CompiledExpressionOfSet =
                                    Core.Entity.CalcExpression.GetCompiledExpression(term.ExpressionOfSet);
                            }

                            if (term.IsEnabledExpressionOfGet)
                            {
                                term.CompiledExpressionOfGet =
                                    Core.Entity.CalcExpression.GetCompiledExpression(term.ExpressionOfGet);
                            }

                            //---スクリプト設定---
                            if (term.IsEnabledScriptOnNew)
                            {
                                // The final digit 1, 2 or 3 separates the on-new, set and get
                                // scripts, so the three scripts of one term never share a key.
                                Core.Entity.UserScriptsMain.Instance.SetTermScripts(keyName * 10 + 1, term.ScriptOnNew);
                            }

                            if (term.IsEnabledScriptOfSet)
                            {
                                Core.Entity.UserScriptsMain.Instance.SetTermScripts(keyName * 10 + 2, term.ScriptOfSet);
                            }

                            if (term.IsEnabledScriptOfGet)
                            {
                                Core.Entity.UserScriptsMain.Instance.SetTermScripts(keyName * 10 + 3, term.ScriptOfGet);
                            }
                        }

                        // Added whether or not the term is enabled, so slot positions follow the
                        // type's full term list rather than only its enabled terms.
                        TermListFixed.Add(term);
                        k++;
                    }

                    // Pads the block with nulls up to 300 slots. With 300 or more terms of this
                    // type the loop runs zero times, and the block is as long as the term count.
                    for (int i = k; i < 300; i++)
                    {
                        TermListFixed.Add(null);
                    }
                }
                else
                {
                    // An info type absent from Tables still gets a full block of 300 nulls, which
                    // keeps the blocks that follow at their positions.
                    for (int i = 0; i < 300; i++)
                    {
                        TermListFixed.Add(null);
                    }
                }
            }

            //---合計の設定---
            List<Term> IsEnabledTablesWithInfoTypeList = new List<Term>();

            // Only enabled terms take part in totals and in the dictionaries built at the end of
            // this method.
            IsEnabledTablesWithInfoTypeList = tablesWithInfoTypeList
                .Where(x => x.IsEnabled).ToList();

            // Totals that belong to disabled terms are neither converted nor registered.
            foreach (var table in IsEnabledTablesWithInfoTypeList)
            {
                foreach (var total in table.Totals)
                {
                    // UIEx may be null. The null-conditional check lets a total without UIEx skip
                    // the conversion, so its TotalLabelProperty and TotalTextBoxProperty are not
                    // assigned here.
                    if (total.UIEx?.LabelProperty != null)
                    {
                        total.TotalLabelProperty = ConvertTotalProperty(total.UIEx.LabelProperty);
                    }
                    if (total.UIEx?.TextBoxProperty != null)
                    {
                        total.TotalTextBoxProperty = ConvertTotalProperty(total.UIEx.TextBoxProperty);
                    }

                    // Only script totals get a Script object and a registration. They are keyed by
                    // the total's Id, not by the term key scheme used above.
                    if (total.TotalType == TotalTypes.Script)
                    {
                        // WithImports replaces the default import list with System, and the
                        // AddImports calls append the rest, so script text can use these
                        // namespaces without qualification.
                        var scriptOptions = ScriptOptions.Default
                            .WithImports("System")
                            .AddImports("System.Linq")
                            .AddImports("System.Collections.Generic")
                            .AddImports("Prisarix.Core")
                            .AddImports("Prisarix.Core.Entity")
                            .AddImports("Microsoft.EntityFrameworkCore")
                            .AddImports("Microsoft.EntityFrameworkCore.Migrations")
                            ;

                        // Referencing the assembly that contains PrisarixEntities lets script code
                        // resolve the entity types.
                        scriptOptions = scriptOptions
                            .AddReferences(typeof(PrisarixEntities).Assembly)
                            ;

                        //---ロード時点でコンパイルしておく
                        total.CompiledScript = CSharpScript.Create(total.Script, scriptOptions, typeof(GlobalParamsInfoGrid));

                        // Besides the Script object built above, whose globals type
                        // GlobalParamsInfoGrid lets script text use that type's members as
                        // top-level names, the same text is registered with UserScriptsMain under
                        // the total's Id.
                        Core.Entity.UserScriptsMain.Instance.SetTotalScripts(total.Id, total.Script);
                    }
                }
            }

            // Builds the per-type lookups from the enabled terms and the enabled type list read
            // above.
            SetTermDict(IsEnabledTablesWithInfoTypeList, isEnabledInfoTypeList);
        }


        /// <summary>
        /// Clears and rebuilds both per-type dictionaries. For each enabled info type, it stores
        /// the enabled terms sorted by Order and a TermsEnabledOfInfoType flag set. Dictionary.Add
        /// throws on a repeated type, which the Distinct in the caller's query rules out.
        /// </summary>
        private void SetTermDict(
            List<Term> infoTermList,
            List<InfoTypes> isEnabledInfoTypeList
            )
        {
            TermListOfEnabledTypeDict.Clear();
            TermsOfInfoTypeDict.Clear();

            //---渡し用有効区分リスト---
            foreach (var item in isEnabledInfoTypeList)
            {
                // Sorted ascending by Order. A type with no enabled terms still gets an empty list
                // and a flag object with none of the assignments below made.
                var termList = infoTermList.Where(x => x.InfoType == item && x.IsEnabled)
                    .OrderBy(x => x.Order)
                    .ToList();

                TermListOfEnabledTypeDict.Add((int)item, termList);

                //---区分のタームリスト---
                TermsEnabledOfInfoType termsEnabledOf = new();
                foreach (var term in termList)
                {
                    // Only the names Text, Num, Int, Check, Date and Time 1 to 10, and Category 1
                    // to 20, set a flag. A name matching no case leaves the flags untouched.
                    switch (term.Name)
                    {
                        case TermNames.Text1: termsEnabledOf.IsEnabledText1 = true; break;

                        case TermNames.Text2: termsEnabledOf.IsEnabledText2 = true; break;

                        case TermNames.Text3: termsEnabledOf.IsEnabledText3 = true; break;

                        case TermNames.Text4: termsEnabledOf.IsEnabledText4 = true; break;

                        case TermNames.Text5: termsEnabledOf.IsEnabledText5 = true; break;

                        case TermNames.Text6: termsEnabledOf.IsEnabledText6 = true; break;

                        case TermNames.Text7: termsEnabledOf.IsEnabledText7 = true; break;

                        case TermNames.Text8: termsEnabledOf.IsEnabledText8 = true; break;

                        case TermNames.Text9: termsEnabledOf.IsEnabledText9 = true; break;

                        case TermNames.Text10: termsEnabledOf.IsEnabledText10 = true; break;

                        case TermNames.Num1: termsEnabledOf.IsEnabledNum1 = true; break;

                        case TermNames.Num2: termsEnabledOf.IsEnabledNum2 = true; break;

                        case TermNames.Num3: termsEnabledOf.IsEnabledNum3 = true; break;

                        case TermNames.Num4: termsEnabledOf.IsEnabledNum4 = true; break;

                        case TermNames.Num5: termsEnabledOf.IsEnabledNum5 = true; break;

                        case TermNames.Num6: termsEnabledOf.IsEnabledNum6 = true; break;

                        case TermNames.Num7: termsEnabledOf.IsEnabledNum7 = true; break;

                        case TermNames.Num8: termsEnabledOf.IsEnabledNum8 = true; break;

                        case TermNames.Num9: termsEnabledOf.IsEnabledNum9 = true; break;

                        case TermNames.Num10: termsEnabledOf.IsEnabledNum10 = true; break;

                        case TermNames.Int1: termsEnabledOf.IsEnabledInt1 = true; break;

                        case TermNames.Int2: termsEnabledOf.IsEnabledInt2 = true; break;

                        case TermNames.Int3: termsEnabledOf.IsEnabledInt3 = true; break;

                        case TermNames.Int4: termsEnabledOf.IsEnabledInt4 = true; break;

                        case TermNames.Int5: termsEnabledOf.IsEnabledInt5 = true; break;

                        case TermNames.Int6: termsEnabledOf.IsEnabledInt6 = true; break;

                        case TermNames.Int7: termsEnabledOf.IsEnabledInt7 = true; break;

                        case TermNames.Int8: termsEnabledOf.IsEnabledInt8 = true; break;

                        case TermNames.Int9: termsEnabledOf.IsEnabledInt9 = true; break;

                        case TermNames.Int10: termsEnabledOf.IsEnabledInt10 = true; break;

                        case TermNames.Check1: termsEnabledOf.IsEnabledCheck1 = true; break;

                        case TermNames.Check2: termsEnabledOf.IsEnabledCheck2 = true; break;

                        case TermNames.Check3: termsEnabledOf.IsEnabledCheck3 = true; break;

                        case TermNames.Check4: termsEnabledOf.IsEnabledCheck4 = true; break;

                        case TermNames.Check5: termsEnabledOf.IsEnabledCheck5 = true; break;

                        case TermNames.Check6: termsEnabledOf.IsEnabledCheck6 = true; break;

                        case TermNames.Check7: termsEnabledOf.IsEnabledCheck7 = true; break;

                        case TermNames.Check8: termsEnabledOf.IsEnabledCheck8 = true; break;

                        case TermNames.Check9: termsEnabledOf.IsEnabledCheck9 = true; break;

                        case TermNames.Check10: termsEnabledOf.IsEnabledCheck10 = true; break;

                        case TermNames.Date1: termsEnabledOf.IsEnabledDate1 = true; break;

                        case TermNames.Date2: termsEnabledOf.IsEnabledDate2 = true; break;

                        case TermNames.Date3: termsEnabledOf.IsEnabledDate3 = true; break;

                        case TermNames.Date4: termsEnabledOf.IsEnabledDate4 = true; break;

                        case TermNames.Date5: termsEnabledOf.IsEnabledDate5 = true; break;

                        case TermNames.Date6: termsEnabledOf.IsEnabledDate6 = true; break;

                        case TermNames.Date7: termsEnabledOf.IsEnabledDate7 = true; break;

                        case TermNames.Date8: termsEnabledOf.IsEnabledDate8 = true; break;

                        case TermNames.Date9: termsEnabledOf.IsEnabledDate9 = true; break;

                        case TermNames.Date10: termsEnabledOf.IsEnabledDate10 = true; break;

                        case TermNames.Time1: termsEnabledOf.IsEnabledTime1 = true; break;

                        case TermNames.Time2: termsEnabledOf.IsEnabledTime2 = true; break;

                        case TermNames.Time3: termsEnabledOf.IsEnabledTime3 = true; break;

                        case TermNames.Time4: termsEnabledOf.IsEnabledTime4 = true; break;

                        case TermNames.Time5: termsEnabledOf.IsEnabledTime5 = true; break;

                        case TermNames.Time6: termsEnabledOf.IsEnabledTime6 = true; break;

                        case TermNames.Time7: termsEnabledOf.IsEnabledTime7 = true; break;

                        case TermNames.Time8: termsEnabledOf.IsEnabledTime8 = true; break;

                        case TermNames.Time9: termsEnabledOf.IsEnabledTime9 = true; break;

                        case TermNames.Time10: termsEnabledOf.IsEnabledTime10 = true; break;

                        case TermNames.Category1: termsEnabledOf.IsEnabledCategory1 = true; break;

                        case TermNames.Category2: termsEnabledOf.IsEnabledCategory2 = true; break;

                        case TermNames.Category3: termsEnabledOf.IsEnabledCategory3 = true; break;

                        case TermNames.Category4: termsEnabledOf.IsEnabledCategory4 = true; break;

                        case TermNames.Category5: termsEnabledOf.IsEnabledCategory5 = true; break;

                        case TermNames.Category6: termsEnabledOf.IsEnabledCategory6 = true; break;

                        case TermNames.Category7: termsEnabledOf.IsEnabledCategory7 = true; break;

                        case TermNames.Category8: termsEnabledOf.IsEnabledCategory8 = true; break;

                        case TermNames.Category9: termsEnabledOf.IsEnabledCategory9 = true; break;

                        case TermNames.Category10: termsEnabledOf.IsEnabledCategory10 = true; break;

                        case TermNames.Category11: termsEnabledOf.IsEnabledCategory11 = true; break;

                        case TermNames.Category12: termsEnabledOf.IsEnabledCategory12 = true; break;

                        case TermNames.Category13: termsEnabledOf.IsEnabledCategory13 = true; break;

                        case TermNames.Category14: termsEnabledOf.IsEnabledCategory14 = true; break;

                        case TermNames.Category15: termsEnabledOf.IsEnabledCategory15 = true; break;

                        case TermNames.Category16: termsEnabledOf.IsEnabledCategory16 = true; break;

                        case TermNames.Category17: termsEnabledOf.IsEnabledCategory17 = true; break;

                        case TermNames.Category18: termsEnabledOf.IsEnabledCategory18 = true; break;

                        case TermNames.Category19: termsEnabledOf.IsEnabledCategory19 = true; break;

                        case TermNames.Category20: termsEnabledOf.IsEnabledCategory20 = true; break;

                        // Names from 11 up, Period1, the created and updated fields, Ex and the
                        // Base ids are listed only to set no flag.
                        case TermNames.Num11: break;

                        case TermNames.Num12: break;

                        case TermNames.Num13: break;

                        case TermNames.Num14: break;

                        case TermNames.Num15: break;

                        case TermNames.Num16: break;

                        case TermNames.Num17: break;

                        case TermNames.Num18: break;

                        case TermNames.Num19: break;

                        case TermNames.Num20: break;

                        case TermNames.Int11: break;

                        case TermNames.Int12: break;

                        case TermNames.Int13: break;

                        case TermNames.Int14: break;

                        case TermNames.Int15: break;

                        case TermNames.Int16: break;

                        case TermNames.Int17: break;

                        case TermNames.Int18: break;

                        case TermNames.Int19: break;

                        case TermNames.Int20: break;

                        case TermNames.Check11: break;

                        case TermNames.Check12: break;

                        case TermNames.Check13: break;

                        case TermNames.Check14: break;

                        case TermNames.Check15: break;

                        case TermNames.Check16: break;

                        case TermNames.Check17: break;

                        case TermNames.Check18: break;

                        case TermNames.Check19: break;

                        case TermNames.Check20: break;

                        case TermNames.Date11: break;

                        case TermNames.Date12: break;

                        case TermNames.Date13: break;

                        case TermNames.Date14: break;

                        case TermNames.Date15: break;

                        case TermNames.Date16: break;

                        case TermNames.Date17: break;

                        case TermNames.Date18: break;

                        case TermNames.Date19: break;

                        case TermNames.Date20: break;

                        case TermNames.Time11: break;

                        case TermNames.Time12: break;

                        case TermNames.Time13: break;

                        case TermNames.Time14: break;

                        case TermNames.Time15: break;

                        case TermNames.Time16: break;

                        case TermNames.Time17: break;

                        case TermNames.Time18: break;

                        case TermNames.Time19: break;

                        case TermNames.Time20: break;

                        case TermNames.Period1: break;

                        case TermNames.UpdatedAt: break;

                        case TermNames.UpdatedBy: break;

                        case TermNames.CreatedAt: break;

                        case TermNames.CreatedBy: break;

                        case TermNames.Ex: break;

                        case TermNames.BaseId: break;

                        case TermNames.BaseManyId: break;

                        case TermNames.BaseOneId: break;
                    }
                }
                // Stored after the loop, so the flags reflect every enabled term of the type.
                TermsOfInfoTypeDict.Add((int)item, termsEnabledOf);
            }
        }

        /// <summary>
        /// 表示用プロパティへの変換
        /// </summary>
        private TotalProperty ConvertTotalProperty(LabelProperty property)
        {
            // Maps a stored LabelProperty onto the TotalProperty used to show a total. Empty or
            // invalid values fall back to defaults: an empty background gives Transparent, an
            // empty foreground gives Black, and an empty font family gives the system message font
            // family. NaN height, width and opacity leave TotalProperty's own values in place.
            TotalProperty totalProperty = new();
            // A null input yields a TotalProperty with only its own defaults; both callers already
            // skip null.
            if (property == null) { return totalProperty; }

            // Border and opacity mask go through CoreUtil.GetBrushFromString without an
            // empty-string default. Background and foreground instead use
            // Globals.GetSolidColorBrush with explicit fallbacks.
            totalProperty.BorderBrush = Utils.CoreUtil.GetBrushFromString(property.BorderBrushS);
            totalProperty.BorderThickness = property.BorderThickness;
            totalProperty.Background = (string.IsNullOrEmpty(property.BackgroundS)) ? Brushes.Transparent : Globals.GetSolidColorBrush(property.BackgroundS);
            totalProperty.Foreground = (string.IsNullOrEmpty(property.ForegroundS)) ? Brushes.Black : Globals.GetSolidColorBrush(property.ForegroundS);
            if (!Double.IsNaN(property.Height)) { totalProperty.Height = property.Height; }
            if (!Double.IsNaN(property.Width)) { totalProperty.Width = property.Width; }
            // A font size that is NaN or not positive gives SystemFonts.MessageFontSize. For
            // example, 0 falls back to the system size, while 14 is kept.
            if (!Double.IsNaN(property.FontSize) && property.FontSize > 0) { totalProperty.FontSize = property.FontSize; }
            else { totalProperty.FontSize = SystemFonts.MessageFontSize; }
            totalProperty.Margin = property.Margin;
            if (!Double.IsNaN(property.Opacity)) { totalProperty.Opacity = property.Opacity; }
            totalProperty.OpacityMask = Utils.CoreUtil.GetBrushFromString(property.OpacityMaskS);
            totalProperty.Padding = property.Padding;
            totalProperty.FontWeight = Utils.CoreUtil.ConvertExFontWeight(property.FontWeight);
            totalProperty.FontStretch = Utils.CoreUtil.ConvertExFontStretch(property.FontStretch);
            // FontFamilyConverter parses the stored name. The as cast yields null if the converter
            // returns something other than a FontFamily.
            totalProperty.FontFamily = (string.IsNullOrEmpty(property.FontFamily)) ? SystemFonts.MessageFontFamily : new FontFamilyConverter().ConvertFromString(property.FontFamily) as FontFamily;

            totalProperty.HorizontalAlignment = property.HorizontalAlignment;
            totalProperty.HorizontalContentAlignment = property.HorizontalContentAlignment;
            totalProperty.VerticalAlignment = property.VerticalAlignment;
            totalProperty.VerticalContentAlignment = property.VerticalContentAlignment;
            // A null or empty tooltip becomes an empty string, so this conversion never stores
            // null.
            totalProperty.ToolTip = (string.IsNullOrEmpty(property.ToolTip)) ? "" : property.ToolTip;

            return totalProperty;
        }

        /// <summary>
        /// TextBox counterpart of the label conversion, with the same fallbacks. It additionally
        /// copies TextAlignment, but maps no border brush, border thickness or font stretch.
        /// </summary>
        private TotalProperty ConvertTotalProperty(TextBoxProperty property)
        {
            TotalProperty totalProperty = new();
            if (property == null) { return totalProperty; }

            totalProperty.Background = (string.IsNullOrEmpty(property.BackgroundS)) ? Brushes.Transparent : Globals.GetSolidColorBrush(property.BackgroundS);
            totalProperty.Foreground = (string.IsNullOrEmpty(property.ForegroundS)) ? Brushes.Black : Globals.GetSolidColorBrush(property.ForegroundS);
            if (!Double.IsNaN(property.Height)) { totalProperty.Height = property.Height; }
            if (!Double.IsNaN(property.Width)) { totalProperty.Width = property.Width; }
            if (!Double.IsNaN(property.FontSize) && property.FontSize > 0) { totalProperty.FontSize = property.FontSize; }
            else { totalProperty.FontSize = SystemFonts.MessageFontSize; }
            totalProperty.Margin = property.Margin;
            if (!Double.IsNaN(property.Opacity)) { totalProperty.Opacity = property.Opacity; }
            totalProperty.OpacityMask = Utils.CoreUtil.GetBrushFromString(property.OpacityMaskS);
            totalProperty.Padding = property.Padding;
            totalProperty.FontWeight = Utils.CoreUtil.ConvertExFontWeight(property.FontWeight);
            totalProperty.FontFamily = (string.IsNullOrEmpty(property.FontFamily)) ? SystemFonts.MessageFontFamily : new FontFamilyConverter().ConvertFromString(property.FontFamily) as FontFamily;

            totalProperty.TextAlignment = property.TextAlignment;
            totalProperty.HorizontalAlignment = property.HorizontalAlignment;
            totalProperty.HorizontalContentAlignment = property.HorizontalContentAlignment;
            totalProperty.VerticalAlignment = property.VerticalAlignment;
            totalProperty.VerticalContentAlignment = property.VerticalContentAlignment;
            totalProperty.ToolTip = (string.IsNullOrEmpty(property.ToolTip)) ? "" : property.ToolTip;

            return totalProperty;
        }

        /// <summary>
        /// Maps a name to TextAlignment by exact, case-sensitive match. Any other string, null
        /// included, falls back to Right; for example, "left" gives Right.
        /// </summary>
        private static TextAlignment TextAlignmentConvertFromString(string s)
        {
            return s switch
            {
                "Center" => TextAlignment.Center,
                "Justify" => TextAlignment.Justify,
                "Left" => TextAlignment.Left,
                "Right" => TextAlignment.Right,
                _ => TextAlignment.Right,//---代用---
            };
        }

        /// <summary>
        /// Same matching rule for HorizontalAlignment, but an unmatched or null string falls back
        /// to Left.
        /// </summary>
        private static HorizontalAlignment HorizontalAlignmentConvertFromString(string s)
        {
            return s switch
            {
                "Center" => HorizontalAlignment.Center,
                "Left" => HorizontalAlignment.Left,
                "Right" => HorizontalAlignment.Right,
                "Stretch" => HorizontalAlignment.Stretch,
                _ => HorizontalAlignment.Left,//---代用---
            };
        }

        /// <summary>
        /// Fills TermListOfEnabledTypeDict for the fixed types A, B and C from the given terms,
        /// keeping enabled ones sorted by Order, without reading Tables. It neither clears the
        /// dictionary nor fills TermsOfInfoTypeDict, so a key already present makes Add throw.
        /// </summary>
        private void SetTermDict_ForDebug(List<Term> infoTermList)
        {
            List<InfoTypes> isEnabledInfoTypeList = new List<InfoTypes>{
                InfoTypes.A,
                InfoTypes.B,
                InfoTypes.C
            };
            //---渡し用有効区分リスト---
            foreach (var item in isEnabledInfoTypeList)
            {
                var termList = infoTermList.Where(x => x.InfoType == item && x.IsEnabled)
                    .OrderBy(x => x.Order)
                    .ToList();
                TermListOfEnabledTypeDict.Add((int)item, termList);
            }
        }

        /// <summary>
        /// 画面定義
        /// </summary>
        public void LoadDisplaySetDict()
        {
            using var db = new PrisarixEntities();
            var list = db.DisplaySets.ToList();

            // The Include loads DisplayTerms with each enabled set, so their scripts can be read
            // after the query and after the context is disposed.
            var enabledDisplaySets = db.DisplaySets.Include(x => x.DisplayTerms).Where(x => x.IsEnabled).ToList();

            // Cleared before refilling, so sets turned off since the last load drop out of the
            // dictionary.
            DisplaySetDict.Clear();

            // Runs before any SetDisplayTermScripts call of this pass, so the reset cannot drop a
            // registration made by the pass.
            Prisarix.Core.Entity.UserScriptsMain.Instance.ResetDisplayTermsVariables();

            // Only DisplayTerms with IsEnabledScript register their script, keyed by the
            // DisplayTerm Id. The set itself is cached whether or not any of its terms has a
            // script.
            foreach (var item in enabledDisplaySets)
            {
                foreach (var displayTerm in item.DisplayTerms)
                {
                    if (displayTerm.IsEnabledScript)
                    {
                        Core.Entity.UserScriptsMain.Instance.SetDisplayTermScripts(displayTerm.Id, displayTerm.Script);
                    }
                }

                // Add throws ArgumentException if two enabled sets share an Id.
                DisplaySetDict.Add(item.Id, item);
            }
        }

        /// <summary>
        /// Appends five layout choices in the order they are offered. It does not clear the list
        /// first, so each call adds another five entries.
        /// </summary>
        private void SetCombLayoutSetList()
        {
            CombLayoutSetList.Add(new CombLayoutSet() { CombLayoutType = CombLayoutTypes.OnlyDetail, Title = "詳細のみ" });
            CombLayoutSetList.Add(new CombLayoutSet() { CombLayoutType = CombLayoutTypes.RightList, Title = "詳細+リスト右" });
            CombLayoutSetList.Add(new CombLayoutSet() { CombLayoutType = CombLayoutTypes.TopRightListBottomRightHistory, Title = "詳細+リスト右上+ヒストリー右下" });
            CombLayoutSetList.Add(new CombLayoutSet() { CombLayoutType = CombLayoutTypes.BottomList, Title = "詳細+リスト下" });
            CombLayoutSetList.Add(new CombLayoutSet() { CombLayoutType = CombLayoutTypes.BottomLeftListRightHistory, Title = "詳細+リスト左下+ヒストリー右" });
        }
    }

    /// <summary>
    /// Holds a list of display sets that starts empty rather than null.
    /// </summary>
    public class DisplayGridGroup
    {
        public List<DisplaySet> DisplaySetList { get; set; } = new List<DisplaySet>();
    }

    /// <summary>
    /// Groups display sets under an Id, an InfoTypes value and a title. The member list starts
    /// empty rather than null.
    /// </summary>
    public class DisplaySetGroup
    {
        public int Id { get; set; }

        public InfoTypes InfoType { get; set; }

        public string Title { get; set; }

        public List<DisplaySet> DisplaySetList { get; set; } = new List<DisplaySet>();
    }

    /// <summary>
    /// Layout choice with a title. Title raises change notification through SetField, while
    /// CombLayoutType is a plain auto-property that does not.
    /// </summary>
    public class CombLayoutSet : NotifyBase
    {
        private string _title;

        public string Title
        {
            get { return _title; }
            set { SetField(ref _title, value, nameof(Title)); }
        }

        public CombLayoutTypes CombLayoutType { get; set; }
    }
}
