/*
 * Seeds term definitions into a PrisarixEntities context in a fixed order: a Memo set of 229
 * terms, a User set built from the same calls, then one SetTerms call for each grid type from
 * Grid1 to Grid24. Each term comes from GetNewTerm, GetNewTermOfCategory or GetNewTermOfSystem,
 * and a few Memo and User terms receive totals from GetNewTotal before the sets go to
 * context.Terms.AddRange. The only state carried between blocks is newTermNo, which this static
 * method writes without qualification, so it has to be a static member reachable from
 * SetupDatabase. One Memo total carries a C# script built with Roslyn against GlobalParamsInfoGrid
 * globals.
 */
using Prisarix.Calendar.Entity;
using Prisarix.Core;
using Prisarix.Export.Entity;
using Prisarix.Import.Entity;
using Prisarix.InterfaceLibrary;
using Prisarix.Report.Entity;
using Prisarix.Report.XmlHelper;
using Prisarix.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.CodeAnalysis.Scripting;
using Prisarix.Config;
using Prisarix.Core.Entity;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.BaseTerm;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis;
using System.Reflection;



namespace Prisarix.Initializer.Setup
{
  public partial class SetupDatabase : ISetupDatabase
  {
    /// <summary>
    /// Seeds the term definitions for every record type in one pass: Memo first, then User, then
    /// Grid1 to Grid24. Each block is assigned its own range of newTermNo values, so the order of
    /// the blocks and the resets of newTermNo between them must stay as they are.
    /// </summary>
    private static void SetupTerms_DELETE(PrisarixEntities context)
    {
      // Every term and total in this method gets the same Kariyo value, so it is kept in a single
      // constant.
      const bool Kariyo = true;
      // Memo terms are numbered from whatever newTermNo holds on entry. Each GetNewTerm call takes
      // the next number, so moving a line changes the number given to every later term.
      var memoText1 = GetNewTerm(InfoTypes.Memo, Prisarix.Core.BaseTerm.TermTypes.String, TermNames.Text1, "テキスト1", Kariyo);
      // memoText2 continues a run of 100 String terms in which the variable, the TermNames member
      // and the caption テキスト all carry the same index, from 1 to 100. The compiler checks none of
      // that agreement. If memoText7 were built with TermNames.Text8, two Memo terms would share
      // TermNames.Text8, TermNames.Text7 would have no Memo term, and the build would still
      // succeed.
      var memoText2 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text2, "テキスト2", Kariyo);
      var memoText3 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text3, "テキスト3", Kariyo);
      var memoText4 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text4, "テキスト4", Kariyo);
      var memoText5 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text5, "テキスト5", Kariyo);
      var memoText6 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text6, "テキスト6", Kariyo);
      var memoText7 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text7, "テキスト7", Kariyo);
      var memoText8 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text8, "テキスト8", Kariyo);
      var memoText9 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text9, "テキスト9", Kariyo);
      // Call the value newTermNo holds on entry N. At one number per call, memoTextK is the K-th
      // call and gets N + K − 1, so memoText10 here gets N + 9 and memoText100 gets N + 99. The
      // same count carries on through the later groups, so each group's first term sits at a fixed
      // offset from N, as traced at the start of each group below.
      var memoText10 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text10, "テキスト10", Kariyo);
      var memoText11 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text11, "テキスト11", Kariyo);
      var memoText12 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text12, "テキスト12", Kariyo);
      var memoText13 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text13, "テキスト13", Kariyo);
      var memoText14 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text14, "テキスト14", Kariyo);
      var memoText15 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text15, "テキスト15", Kariyo);
      var memoText16 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text16, "テキスト16", Kariyo);
      var memoText17 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text17, "テキスト17", Kariyo);
      var memoText18 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text18, "テキスト18", Kariyo);
      var memoText19 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text19, "テキスト19", Kariyo);
      // The captions are string literals and none is built from the index. Editing one caption,
      // such as テキスト20 here, therefore changes neither the TermNames member nor the number the
      // term receives.
      var memoText20 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text20, "テキスト20", Kariyo);
      var memoText21 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text21, "テキスト21", Kariyo);
      var memoText22 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text22, "テキスト22", Kariyo);
      var memoText23 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text23, "テキスト23", Kariyo);
      var memoText24 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text24, "テキスト24", Kariyo);
      var memoText25 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text25, "テキスト25", Kariyo);
      var memoText26 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text26, "テキスト26", Kariyo);
      var memoText27 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text27, "テキスト27", Kariyo);
      var memoText28 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text28, "テキスト28", Kariyo);
      var memoText29 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text29, "テキスト29", Kariyo);
      var memoText30 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text30, "テキスト30", Kariyo);
      var memoText31 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text31, "テキスト31", Kariyo);
      // With 229 Memo terms at one number each, an entry value of 1 gives numbers 1 to 229 and
      // leaves 70 unused numbers, 230 to 299, before the reset to 300 that starts the User block.
      // More Memo terms stay clear of the User range only while the entry value plus the term
      // count is at most 300.
      var memoText32 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text32, "テキスト32", Kariyo);
      var memoText33 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text33, "テキスト33", Kariyo);
      var memoText34 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text34, "テキスト34", Kariyo);
      var memoText35 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text35, "テキスト35", Kariyo);
      var memoText36 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text36, "テキスト36", Kariyo);
      var memoText37 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text37, "テキスト37", Kariyo);
      var memoText38 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text38, "テキスト38", Kariyo);
      var memoText39 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text39, "テキスト39", Kariyo);
      var memoText40 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text40, "テキスト40", Kariyo);
      var memoText41 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text41, "テキスト41", Kariyo);
      var memoText42 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text42, "テキスト42", Kariyo);
      var memoText43 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text43, "テキスト43", Kariyo);
      var memoText44 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text44, "テキスト44", Kariyo);
      var memoText45 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text45, "テキスト45", Kariyo);
      var memoText46 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text46, "テキスト46", Kariyo);
      var memoText47 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text47, "テキスト47", Kariyo);
      var memoText48 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text48, "テキスト48", Kariyo);
      var memoText49 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text49, "テキスト49", Kariyo);
      // None of memoText2 to memoText100 is given a Totals list in this method. Among the String
      // terms only memoText1 receives one, a Count total assigned after all Memo terms exist. Each
      // term still needs its own local, because the AddRange call after the totals refers to every
      // Memo term by name.
      var memoText50 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text50, "テキスト50", Kariyo);
      var memoText51 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text51, "テキスト51", Kariyo);
      var memoText52 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text52, "テキスト52", Kariyo);
      var memoText53 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text53, "テキスト53", Kariyo);
      var memoText54 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text54, "テキスト54", Kariyo);
      var memoText55 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text55, "テキスト55", Kariyo);
      var memoText56 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text56, "テキスト56", Kariyo);
      var memoText57 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text57, "テキスト57", Kariyo);
      var memoText58 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text58, "テキスト58", Kariyo);
      var memoText59 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text59, "テキスト59", Kariyo);
      var memoText60 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text60, "テキスト60", Kariyo);
      var memoText61 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text61, "テキスト61", Kariyo);
      // The numbers follow the order of these lines, not the order of the AddRange list, which
      // names the same variables. Reordering lines here would change which term gets which number,
      // but not which terms are added.
      var memoText62 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text62, "テキスト62", Kariyo);
      var memoText63 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text63, "テキスト63", Kariyo);
      var memoText64 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text64, "テキスト64", Kariyo);
      var memoText65 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text65, "テキスト65", Kariyo);
      var memoText66 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text66, "テキスト66", Kariyo);
      var memoText67 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text67, "テキスト67", Kariyo);
      var memoText68 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text68, "テキスト68", Kariyo);
      var memoText69 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text69, "テキスト69", Kariyo);
      var memoText70 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text70, "テキスト70", Kariyo);
      var memoText71 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text71, "テキスト71", Kariyo);
      var memoText72 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text72, "テキスト72", Kariyo);
      var memoText73 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text73, "テキスト73", Kariyo);
      var memoText74 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text74, "テキスト74", Kariyo);
      var memoText75 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text75, "テキスト75", Kariyo);
      var memoText76 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text76, "テキスト76", Kariyo);
      var memoText77 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text77, "テキスト77", Kariyo);
      var memoText78 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text78, "テキスト78", Kariyo);
      var memoText79 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text79, "テキスト79", Kariyo);
      // Each String term is its own local, so a term can't be added by raising a loop bound. A
      // memoText101 would need a new variable, a TermNames.Text101 member and its own place in the
      // AddRange list. A matching userText101 would also be needed to keep the User set one for
      // one with the Memo set.
      var memoText80 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text80, "テキスト80", Kariyo);
      var memoText81 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text81, "テキスト81", Kariyo);
      var memoText82 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text82, "テキスト82", Kariyo);
      var memoText83 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text83, "テキスト83", Kariyo);
      var memoText84 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text84, "テキスト84", Kariyo);
      var memoText85 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text85, "テキスト85", Kariyo);
      var memoText86 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text86, "テキスト86", Kariyo);
      var memoText87 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text87, "テキスト87", Kariyo);
      var memoText88 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text88, "テキスト88", Kariyo);
      var memoText89 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text89, "テキスト89", Kariyo);
      var memoText90 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text90, "テキスト90", Kariyo);
      var memoText91 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text91, "テキスト91", Kariyo);
      var memoText92 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text92, "テキスト92", Kariyo);
      var memoText93 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text93, "テキスト93", Kariyo);
      var memoText94 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text94, "テキスト94", Kariyo);
      var memoText95 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text95, "テキスト95", Kariyo);
      var memoText96 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text96, "テキスト96", Kariyo);
      var memoText97 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text97, "テキスト97", Kariyo);
      var memoText98 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text98, "テキスト98", Kariyo);
      var memoText99 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text99, "テキスト99", Kariyo);
      // memoText100 closes the String group as the 100th Memo call, at N + 99, so memoNumeric1,
      // the first Decimal term, follows at N + 100. TermNames.Text100 is used again for
      // userText100, so every TermNames member used in this block is needed by both sets.
      var memoText100 = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text100, "テキスト100", Kariyo);
      // The Memo block has 229 terms: 100 text, 20 each of decimal, int, bool, date, time and
      // category, 1 period and 8 system fields. They fit below the User block, which starts at
      // 300.
      var memoNumeric1 = GetNewTerm(InfoTypes.Memo, Prisarix.Core.BaseTerm.TermTypes.Decimal, TermNames.Numeric1, "数値1", Kariyo);
      // The Decimal group takes calls 101 to 120 of the Memo block, pairing TermNames.NumericK
      // with the caption 数値K. No Decimal term gets a total here, which leaves memoInteger1 and
      // memoInteger2 as the only Int or Decimal Memo terms with totals.
      var memoNumeric2 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric2, "数値2", Kariyo);
      var memoNumeric3 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric3, "数値3", Kariyo);
      var memoNumeric4 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric4, "数値4", Kariyo);
      var memoNumeric5 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric5, "数値5", Kariyo);
      var memoNumeric6 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric6, "数値6", Kariyo);
      var memoNumeric7 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric7, "数値7", Kariyo);
      var memoNumeric8 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric8, "数値8", Kariyo);
      var memoNumeric9 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric9, "数値9", Kariyo);
      var memoNumeric10 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric10, "数値10", Kariyo);
      var memoNumeric11 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric11, "数値11", Kariyo);
      var memoNumeric12 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric12, "数値12", Kariyo);
      var memoNumeric13 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric13, "数値13", Kariyo);
      var memoNumeric14 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric14, "数値14", Kariyo);
      var memoNumeric15 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric15, "数値15", Kariyo);
      var memoNumeric16 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric16, "数値16", Kariyo);
      var memoNumeric17 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric17, "数値17", Kariyo);
      var memoNumeric18 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric18, "数値18", Kariyo);
      var memoNumeric19 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric19, "数値19", Kariyo);
      var memoNumeric20 = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric20, "数値20", Kariyo);
      // The Int group takes calls 121 to 140, so memoInteger1 is the 121st term, at N + 120. This
      // term later gets three totals, in a fixed order: the script total that sums Int1 over
      // InfosList, then an Average with format string N4, then a Median with N3, all with statsNum
      // 1.
      var memoInteger1 = GetNewTerm(InfoTypes.Memo, Prisarix.Core.BaseTerm.TermTypes.Int, TermNames.Integer1, "整数1", Kariyo);
      // memoInteger2, at N + 121, later receives a single Max total. Its GetNewTotal call passes
      // every argument, including a null script, false and a null display setting. The Average and
      // Median totals on memoInteger1 stop after statsNum and take the defaults for the rest.
      var memoInteger2 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer2, "整数2", Kariyo);
      var memoInteger3 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer3, "整数3", Kariyo);
      var memoInteger4 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer4, "整数4", Kariyo);
      var memoInteger5 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer5, "整数5", Kariyo);
      var memoInteger6 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer6, "整数6", Kariyo);
      var memoInteger7 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer7, "整数7", Kariyo);
      var memoInteger8 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer8, "整数8", Kariyo);
      var memoInteger9 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer9, "整数9", Kariyo);
      var memoInteger10 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer10, "整数10", Kariyo);
      var memoInteger11 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer11, "整数11", Kariyo);
      var memoInteger12 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer12, "整数12", Kariyo);
      var memoInteger13 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer13, "整数13", Kariyo);
      var memoInteger14 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer14, "整数14", Kariyo);
      var memoInteger15 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer15, "整数15", Kariyo);
      var memoInteger16 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer16, "整数16", Kariyo);
      var memoInteger17 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer17, "整数17", Kariyo);
      var memoInteger18 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer18, "整数18", Kariyo);
      var memoInteger19 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer19, "整数19", Kariyo);
      var memoInteger20 = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer20, "整数20", Kariyo);
      // The Bool group takes calls 141 to 160, so memoCheck1 sits at N + 140. It later receives a
      // Count total named Check1のチェック数, and no other Bool term in either set gets a total.
      var memoCheck1 = GetNewTerm(InfoTypes.Memo, Prisarix.Core.BaseTerm.TermTypes.Bool, TermNames.Check1, "チェック1", Kariyo);
      var memoCheck2 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check2, "チェック2", Kariyo);
      var memoCheck3 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check3, "チェック3", Kariyo);
      var memoCheck4 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check4, "チェック4", Kariyo);
      var memoCheck5 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check5, "チェック5", Kariyo);
      var memoCheck6 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check6, "チェック6", Kariyo);
      var memoCheck7 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check7, "チェック7", Kariyo);
      var memoCheck8 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check8, "チェック8", Kariyo);
      var memoCheck9 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check9, "チェック9", Kariyo);
      var memoCheck10 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check10, "チェック10", Kariyo);
      var memoCheck11 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check11, "チェック11", Kariyo);
      var memoCheck12 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check12, "チェック12", Kariyo);
      var memoCheck13 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check13, "チェック13", Kariyo);
      var memoCheck14 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check14, "チェック14", Kariyo);
      var memoCheck15 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check15, "チェック15", Kariyo);
      var memoCheck16 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check16, "チェック16", Kariyo);
      var memoCheck17 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check17, "チェック17", Kariyo);
      var memoCheck18 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check18, "チェック18", Kariyo);
      var memoCheck19 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check19, "チェック19", Kariyo);
      var memoCheck20 = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check20, "チェック20", Kariyo);
      // The DateTime group takes calls 161 to 180, with memoDate1 at N + 160. memoDate1 is the
      // only DateTime term given a total: a Max built with its own dateFontProp settings rather
      // than the fontProp used for the script total.
      var memoDate1 = GetNewTerm(InfoTypes.Memo, Prisarix.Core.BaseTerm.TermTypes.DateTime, TermNames.Date1, "日付1", Kariyo);
      var memoDate2 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date2, "日付2", Kariyo);
      var memoDate3 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date3, "日付3", Kariyo);
      var memoDate4 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date4, "日付4", Kariyo);
      var memoDate5 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date5, "日付5", Kariyo);
      var memoDate6 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date6, "日付6", Kariyo);
      var memoDate7 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date7, "日付7", Kariyo);
      var memoDate8 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date8, "日付8", Kariyo);
      var memoDate9 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date9, "日付9", Kariyo);
      var memoDate10 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date10, "日付10", Kariyo);
      var memoDate11 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date11, "日付11", Kariyo);
      var memoDate12 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date12, "日付12", Kariyo);
      var memoDate13 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date13, "日付13", Kariyo);
      var memoDate14 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date14, "日付14", Kariyo);
      var memoDate15 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date15, "日付15", Kariyo);
      var memoDate16 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date16, "日付16", Kariyo);
      var memoDate17 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date17, "日付17", Kariyo);
      var memoDate18 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date18, "日付18", Kariyo);
      var memoDate19 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date19, "日付19", Kariyo);
      var memoDate20 = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date20, "日付20", Kariyo);
      // The Time group takes calls 181 to 200, with memoTime1 at N + 180. memoTime1 later gets an
      // Average total, and Time terms 2 to 20 get none.
      var memoTime1 = GetNewTerm(InfoTypes.Memo, Prisarix.Core.BaseTerm.TermTypes.Time, TermNames.Time1, "時間1", Kariyo);
      var memoTime2 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time2, "時間2", Kariyo);
      var memoTime3 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time3, "時間3", Kariyo);
      var memoTime4 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time4, "時間4", Kariyo);
      var memoTime5 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time5, "時間5", Kariyo);
      var memoTime6 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time6, "時間6", Kariyo);
      var memoTime7 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time7, "時間7", Kariyo);
      var memoTime8 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time8, "時間8", Kariyo);
      var memoTime9 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time9, "時間9", Kariyo);
      var memoTime10 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time10, "時間10", Kariyo);
      var memoTime11 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time11, "時間11", Kariyo);
      var memoTime12 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time12, "時間12", Kariyo);
      var memoTime13 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time13, "時間13", Kariyo);
      var memoTime14 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time14, "時間14", Kariyo);
      var memoTime15 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time15, "時間15", Kariyo);
      var memoTime16 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time16, "時間16", Kariyo);
      var memoTime17 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time17, "時間17", Kariyo);
      var memoTime18 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time18, "時間18", Kariyo);
      var memoTime19 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time19, "時間19", Kariyo);
      // memoTime20, call 200, ends the five 20-term typed groups (Decimal, Int, Bool, DateTime,
      // Time). Together with the 100 String terms, that makes 200 terms ahead of the first
      // category, which therefore starts at N + 200.
      var memoTime20 = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time20, "時間20", Kariyo);
      // Only the first three categories pass an explicit trailing argument (1, 2, 3). Categories 4
      // to 20 use the method's default for that parameter.
      var memoCategory1 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category1, "分類1", Kariyo, 1);
      // Categories go through GetNewTermOfCategory rather than GetNewTerm and take calls 201 to
      // 220, with memoCategory1 at N + 200. Besides the Category type argument, the factory method
      // itself is what sets these terms apart from the plain ones above.
      var memoCategory2 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category2, "分類2", Kariyo, 2);
      var memoCategory3 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category3, "分類3", Kariyo, 3);
      // From memoCategory4 on, the last argument is left out, so the default declared on that
      // parameter of GetNewTermOfCategory is used. C# compiles that default into each call. It
      // applies to categories 4 to 20 in both the Memo and the User block, so changing it affects
      // 34 terms at once.
      var memoCategory4 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category4, "分類4", Kariyo);
      var memoCategory5 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category5, "分類5", Kariyo);
      var memoCategory6 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category6, "分類6", Kariyo);
      var memoCategory7 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category7, "分類7", Kariyo);
      var memoCategory8 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category8, "分類8", Kariyo);
      var memoCategory9 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category9, "分類9", Kariyo);
      var memoCategory10 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category10, "分類10", Kariyo);
      var memoCategory11 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category11, "分類11", Kariyo);
      var memoCategory12 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category12, "分類12", Kariyo);
      var memoCategory13 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category13, "分類13", Kariyo);
      var memoCategory14 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category14, "分類14", Kariyo);
      var memoCategory15 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category15, "分類15", Kariyo);
      var memoCategory16 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category16, "分類16", Kariyo);
      var memoCategory17 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category17, "分類17", Kariyo);
      var memoCategory18 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category18, "分類18", Kariyo);
      var memoCategory19 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category19, "分類19", Kariyo);
      // memoCategory20 is call 220, at N + 219, and ends the categories. The period term that
      // follows is the 221st Memo call.
      var memoCategory20 = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category20, "分類20", Kariyo);
      // The period field is built with plain GetNewTerm, while the fields below it use
      // GetNewTermOfSystem.
      var memoForPeriod = GetNewTerm(InfoTypes.Memo, Prisarix.Core.BaseTerm.TermTypes.Int, TermNames.ForPeriod, "期間", Kariyo);
      // memoUpdated opens the eight GetNewTermOfSystem calls, which are calls 222 to 229. They are
      // two DateTime terms (Updated, Created), three String terms (Updator, Creator, Others) and
      // three Int terms (ForId, ForManyId, ForOneId). Because they come after the period term,
      // moving memoForPeriod below them would shift all eight numbers by one.
      var memoUpdated = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.DateTime, TermNames.Updated, "更新日時", Kariyo);
      var memoUpdator = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.String, TermNames.Updator, "更新者", Kariyo);
      var memoCreated = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.DateTime, TermNames.Created, "作成日時", Kariyo);
      var memoCreator = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.String, TermNames.Creator, "作成者", Kariyo);
      // memoOthers and the three id terms below carry ASCII captions (Ex, BaseId, BaseManyId,
      // BaseOneId), while every other Memo caption in this method is Japanese.
      var memoOthers = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.String, TermNames.Others, "Ex", Kariyo);
      var memoForId = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.Int, TermNames.ForId, "BaseId", Kariyo);
      var memoForManyId = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.Int, TermNames.ForManyId, "BaseManyId", Kariyo);
      // memoForOneId is the 229th and last Memo term, at N + 228. It is also the last argument of
      // the Memo AddRange, which lists the terms in the order they were created.
      var memoForOneId = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.Int, TermNames.ForOneId, "BaseOneId", Kariyo);
      // These are display settings for the script total on Integer1 and are passed to GetNewTotal
      // below. Height and Width are WPF device-independent units. Padding is given in the order
      // left, top, right, bottom.
      var fontProp = new TextBoxProperty(true)
      {
        Height = 30.0,
        Width = 80.0,
        BackgroundS = "Beige",
        ForegroundS = "Black",
        FontSize = 16,
        Margin = new System.Windows.Thickness(0),
        Padding = new System.Windows.Thickness(10, 5, 5, 0),
        FontWeight = ExFontWeights.Bold,
        TextAlignment = System.Windows.TextAlignment.Right,
        FontFamily = "Meiryo UI"
      };
      // Sums Int1 over every row in InfosList, counting a null Int1 as 0, and returns the absolute
      // value. For example, rows 5, null and -8 give -3, which is returned as 3. An empty list
      // returns 0. The sum is plain int arithmetic. If the sum is int.MinValue, Math.Abs throws
      // OverflowException. The lines starting with // are comments inside the script text and do
      // not run.
      string sumScript = "int sum = 0;\r\n//return InfosList.Count();\r\nforeach (var row in InfosList) {\r\n//return row.Int1;\r\nsum += row.Int1 is null ? 0 : (int)row.Int1; }\r\n//return 555;\r\nreturn Math.Abs(sum); ";

      // WithImports replaces the default import list, and each AddImports then appends to it. Any
      // namespace the script needs, such as System.Linq for the commented Count call, has to be
      // listed here.
      var scriptOptions = ScriptOptions.Default
  .WithImports("System")
  .AddImports("System.Linq")
  .AddImports("System.Collections.Generic")
  .AddImports("Prisarix.Core")
  .AddImports("Prisarix.Core.Entity")
  .AddImports("Microsoft.EntityFrameworkCore")
  .AddImports("Microsoft.EntityFrameworkCore.Migrations");

      // This reference makes the types in the assembly that holds PrisarixEntities visible to the
      // script. Without it, the Prisarix.Core imports above would not resolve when the script is
      // compiled.
      scriptOptions = scriptOptions.AddReferences(typeof(Prisarix.Core.PrisarixEntities).Assembly);


      // The script total must stay first in this list, because the CompiledScript assignment below
      // reaches it through FirstOrDefault.
      memoInteger1.Totals = new List<Total> {
        GetNewTotal("int1のスクリプト","",Kariyo,TotalTypes.Script,sumScript,statsNum:1,true,fontProp),
        GetNewTotal("int1の平均","N4",Kariyo,TotalTypes.Average,statsNum:1),
        GetNewTotal("int1の中央値","N3",Kariyo,TotalTypes.Median,statsNum:1)
      };
      // CSharpScript.Create builds the script object against GlobalParamsInfoGrid, so InfosList in
      // the script text must be a member of that type. The compiled script is attached before the
      // terms are added to the context. Reordering the Totals list above would attach it to the
      // wrong total.
      memoInteger1.Totals.FirstOrDefault().CompiledScript =
  CSharpScript.Create(
    code: memoInteger1.Totals.FirstOrDefault().Script,
    options: scriptOptions,
    globalsType: typeof(GlobalParamsInfoGrid),
    assemblyLoader: null);

      // Each Totals list is assigned before AddRange. EF Core then tracks these totals together
      // with their owning terms, because they are reachable through the navigation property.
      memoCheck1.Totals = new List<Total> {
  GetNewTotal("Check1のチェック数","",Kariyo,TotalTypes.Count,null,statsNum:1,false,null)
      };
      // memoInteger2's Max total mixes positional and named arguments. The plain false and null
      // after statsNum: 1 compile only because statsNum sits in its declared position, which C#
      // requires before positional arguments may follow a named one. Reordering GetNewTotal's
      // parameters would stop these calls from compiling.
      memoInteger2.Totals = new List<Total> {
  GetNewTotal("int2の最大値","",Kariyo,TotalTypes.Max,null,statsNum:1,false,null)
      };
      // memoText1 gets a Count total with no script. The script total on memoInteger1 is only a
      // Script object at this point, because CSharpScript.Create does not run the code. An error
      // in sumScript therefore shows up when that object is compiled or run, not while these terms
      // are being built.
      memoText1.Totals = new List<Total> {
  GetNewTotal("Text1のカウント","",Kariyo,TotalTypes.Count,null,statsNum:1,false,null)
      };
      // These are display settings for the Date1 maximum. The width of 180 is wider than the other
      // totals use.
      var dateFontProp = new TextBoxProperty(true)
      {
        Height = 30.0,
        Width = 180.0,
        BackgroundS = "White",
        ForegroundS = "DarkGreen",
        FontSize = 14,
        Margin = new System.Windows.Thickness(0),
        Padding = new System.Windows.Thickness(10, 5, 5, 0),
        FontWeight = ExFontWeights.Bold,
        TextAlignment = System.Windows.TextAlignment.Right,
        FontFamily = "Meiryo UI"
      };
      // This call passes stringNull: true with a null script.
      var date1MaxTotal = GetNewTotal("Date1のMax", "", Kariyo, TotalTypes.Max, null, statsNum: 1, stringNull: true, dateFontProp);
      // date1MaxTotal is built as a local and then put into a one-element list, which gives the
      // same result as the inline lists used for the other terms. This Max is set on a DateTime
      // term, while the other Max total is set on the Int term memoInteger2.
      memoDate1.Totals = new List<Total> { date1MaxTotal };
      // A time-typed term receives an Average total, with no script and no display settings.
      memoTime1.Totals = new List<Total> {
        GetNewTotal("時刻の平均","",Kariyo,TotalTypes.Average,statsNum:1),
      };
      // Every Memo term must be listed here. A term that is created above but left out of this
      // list is not added unless another tracked entity reaches it.
      context.Terms.AddRange(
        memoText1, memoText2, memoText3, memoText4, memoText5, memoText6, memoText7, memoText8, memoText9, memoText10, memoText11, memoText12, memoText13, memoText14, memoText15, memoText16, memoText17, memoText18, memoText19, memoText20,
        memoText21, memoText22, memoText23, memoText24, memoText25, memoText26, memoText27, memoText28, memoText29, memoText30, memoText31, memoText32, memoText33, memoText34, memoText35, memoText36, memoText37, memoText38, memoText39, memoText40, memoText41, memoText42, memoText43, memoText44, memoText45, memoText46,
        memoText47, memoText48, memoText49, memoText50, memoText51, memoText52, memoText53, memoText54, memoText55, memoText56, memoText57, memoText58, memoText59, memoText60, memoText61, memoText62, memoText63, memoText64, memoText65, memoText66, memoText67, memoText68, memoText69, memoText70, memoText71, memoText72,
        memoText73, memoText74, memoText75, memoText76, memoText77, memoText78, memoText79, memoText80, memoText81, memoText82, memoText83, memoText84, memoText85, memoText86, memoText87, memoText88, memoText89, memoText90, memoText91, memoText92, memoText93, memoText94, memoText95, memoText96, memoText97, memoText98,
        memoText99, memoText100, memoNumeric1, memoNumeric2, memoNumeric3, memoNumeric4, memoNumeric5, memoNumeric6, memoNumeric7, memoNumeric8, memoNumeric9, memoNumeric10, memoNumeric11, memoNumeric12, memoNumeric13, memoNumeric14, memoNumeric15, memoNumeric16, memoNumeric17, memoNumeric18, memoNumeric19, memoNumeric20, memoInteger1, memoInteger2, memoInteger3, memoInteger4,
        memoInteger5, memoInteger6, memoInteger7, memoInteger8, memoInteger9, memoInteger10, memoInteger11, memoInteger12, memoInteger13, memoInteger14, memoInteger15, memoInteger16, memoInteger17, memoInteger18, memoInteger19, memoInteger20, memoCheck1, memoCheck2, memoCheck3, memoCheck4, memoCheck5, memoCheck6, memoCheck7, memoCheck8, memoCheck9, memoCheck10,
        memoCheck11, memoCheck12, memoCheck13, memoCheck14, memoCheck15, memoCheck16, memoCheck17, memoCheck18, memoCheck19, memoCheck20, memoDate1, memoDate2, memoDate3, memoDate4, memoDate5, memoDate6, memoDate7, memoDate8, memoDate9, memoDate10, memoDate11, memoDate12, memoDate13, memoDate14, memoDate15, memoDate16,
        memoDate17, memoDate18, memoDate19, memoDate20, memoTime1, memoTime2, memoTime3, memoTime4, memoTime5, memoTime6, memoTime7, memoTime8, memoTime9, memoTime10, memoTime11, memoTime12, memoTime13, memoTime14, memoTime15, memoTime16, memoTime17, memoTime18, memoTime19, memoTime20, memoCategory1, memoCategory2,
        memoCategory3, memoCategory4, memoCategory5, memoCategory6, memoCategory7, memoCategory8, memoCategory9, memoCategory10, memoCategory11, memoCategory12, memoCategory13, memoCategory14, memoCategory15, memoCategory16, memoCategory17, memoCategory18, memoCategory19, memoCategory20, memoForPeriod, memoUpdated, memoUpdator, memoCreated, memoCreator, memoOthers, memoForId, memoForManyId, memoForOneId);

      // START ID が300から始まるように調整
      newTermNo = 300;
      // User terms mirror the Memo set one for one, 229 terms, and are numbered from 300. That
      // keeps them below 529, short of the Grid ranges that begin at 600.
      var userText1 = GetNewTerm(InfoTypes.User, Prisarix.Core.BaseTerm.TermTypes.String, TermNames.Text1, "テキスト1", Kariyo);
      // The User block repeats the Memo calls one for one. Only the first argument changes, from
      // InfoTypes.Memo to InfoTypes.User, while the TermNames members and captions stay the same.
      // A User term is told apart from the Memo term of the same name by its InfoTypes value and,
      // at one number per call from 300, by its number.
      var userText2 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text2, "テキスト2", Kariyo);
      var userText3 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text3, "テキスト3", Kariyo);
      var userText4 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text4, "テキスト4", Kariyo);
      var userText5 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text5, "テキスト5", Kariyo);
      var userText6 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text6, "テキスト6", Kariyo);
      var userText7 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text7, "テキスト7", Kariyo);
      var userText8 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text8, "テキスト8", Kariyo);
      var userText9 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text9, "テキスト9", Kariyo);
      var userText10 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text10, "テキスト10", Kariyo);
      var userText11 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text11, "テキスト11", Kariyo);
      var userText12 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text12, "テキスト12", Kariyo);
      var userText13 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text13, "テキスト13", Kariyo);
      var userText14 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text14, "テキスト14", Kariyo);
      var userText15 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text15, "テキスト15", Kariyo);
      var userText16 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text16, "テキスト16", Kariyo);
      // At one number per call from 300, the 229 User terms take 300 to 528. That leaves 71 spare
      // numbers, 529 to 599, before the reset to 600 for Grid1. A longer User set stays clear of
      // Grid1 only while 300 plus its term count is at most 600.
      var userText17 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text17, "テキスト17", Kariyo);
      var userText18 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text18, "テキスト18", Kariyo);
      var userText19 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text19, "テキスト19", Kariyo);
      var userText20 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text20, "テキスト20", Kariyo);
      var userText21 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text21, "テキスト21", Kariyo);
      var userText22 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text22, "テキスト22", Kariyo);
      var userText23 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text23, "テキスト23", Kariyo);
      var userText24 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text24, "テキスト24", Kariyo);
      var userText25 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text25, "テキスト25", Kariyo);
      var userText26 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text26, "テキスト26", Kariyo);
      var userText27 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text27, "テキスト27", Kariyo);
      var userText28 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text28, "テキスト28", Kariyo);
      var userText29 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text29, "テキスト29", Kariyo);
      var userText30 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text30, "テキスト30", Kariyo);
      var userText31 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text31, "テキスト31", Kariyo);
      var userText32 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text32, "テキスト32", Kariyo);
      var userText33 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text33, "テキスト33", Kariyo);
      var userText34 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text34, "テキスト34", Kariyo);
      var userText35 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text35, "テキスト35", Kariyo);
      var userText36 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text36, "テキスト36", Kariyo);
      var userText37 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text37, "テキスト37", Kariyo);
      var userText38 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text38, "テキスト38", Kariyo);
      var userText39 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text39, "テキスト39", Kariyo);
      var userText40 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text40, "テキスト40", Kariyo);
      var userText41 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text41, "テキスト41", Kariyo);
      var userText42 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text42, "テキスト42", Kariyo);
      var userText43 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text43, "テキスト43", Kariyo);
      var userText44 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text44, "テキスト44", Kariyo);
      var userText45 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text45, "テキスト45", Kariyo);
      var userText46 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text46, "テキスト46", Kariyo);
      var userText47 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text47, "テキスト47", Kariyo);
      var userText48 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text48, "テキスト48", Kariyo);
      var userText49 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text49, "テキスト49", Kariyo);
      // userTextK is the K-th User call, so it gets 299 + K. userText50 here gets 349, and
      // userText100 gets 399.
      var userText50 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text50, "テキスト50", Kariyo);
      var userText51 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text51, "テキスト51", Kariyo);
      var userText52 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text52, "テキスト52", Kariyo);
      var userText53 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text53, "テキスト53", Kariyo);
      var userText54 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text54, "テキスト54", Kariyo);
      var userText55 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text55, "テキスト55", Kariyo);
      var userText56 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text56, "テキスト56", Kariyo);
      var userText57 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text57, "テキスト57", Kariyo);
      var userText58 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text58, "テキスト58", Kariyo);
      var userText59 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text59, "テキスト59", Kariyo);
      var userText60 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text60, "テキスト60", Kariyo);
      var userText61 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text61, "テキスト61", Kariyo);
      var userText62 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text62, "テキスト62", Kariyo);
      var userText63 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text63, "テキスト63", Kariyo);
      var userText64 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text64, "テキスト64", Kariyo);
      var userText65 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text65, "テキスト65", Kariyo);
      var userText66 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text66, "テキスト66", Kariyo);
      var userText67 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text67, "テキスト67", Kariyo);
      var userText68 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text68, "テキスト68", Kariyo);
      var userText69 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text69, "テキスト69", Kariyo);
      var userText70 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text70, "テキスト70", Kariyo);
      var userText71 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text71, "テキスト71", Kariyo);
      var userText72 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text72, "テキスト72", Kariyo);
      var userText73 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text73, "テキスト73", Kariyo);
      var userText74 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text74, "テキスト74", Kariyo);
      var userText75 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text75, "テキスト75", Kariyo);
      var userText76 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text76, "テキスト76", Kariyo);
      var userText77 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text77, "テキスト77", Kariyo);
      var userText78 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text78, "テキスト78", Kariyo);
      var userText79 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text79, "テキスト79", Kariyo);
      var userText80 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text80, "テキスト80", Kariyo);
      var userText81 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text81, "テキスト81", Kariyo);
      var userText82 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text82, "テキスト82", Kariyo);
      var userText83 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text83, "テキスト83", Kariyo);
      var userText84 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text84, "テキスト84", Kariyo);
      var userText85 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text85, "テキスト85", Kariyo);
      var userText86 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text86, "テキスト86", Kariyo);
      var userText87 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text87, "テキスト87", Kariyo);
      var userText88 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text88, "テキスト88", Kariyo);
      var userText89 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text89, "テキスト89", Kariyo);
      var userText90 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text90, "テキスト90", Kariyo);
      var userText91 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text91, "テキスト91", Kariyo);
      var userText92 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text92, "テキスト92", Kariyo);
      var userText93 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text93, "テキスト93", Kariyo);
      var userText94 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text94, "テキスト94", Kariyo);
      var userText95 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text95, "テキスト95", Kariyo);
      var userText96 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text96, "テキスト96", Kariyo);
      var userText97 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text97, "テキスト97", Kariyo);
      var userText98 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text98, "テキスト98", Kariyo);
      var userText99 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text99, "テキスト99", Kariyo);
      // userText100, the 100th User call, ends the String group at 399. The Decimal group that
      // follows takes 400 to 419.
      var userText100 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text100, "テキスト100", Kariyo);
      // From here on the User block uses TermTypes without the full namespace. It refers to the
      // same enum as Prisarix.Core.BaseTerm.TermTypes used in the Memo block.
      var userNumeric1 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric1, "数値1", Kariyo);
      // userNumeric1 above is call 101, at 400, and userNumeric2 here is 401. The group ends with
      // userNumeric20 at 419, and none of these Decimal terms gets a total.
      var userNumeric2 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric2, "数値2", Kariyo);
      var userNumeric3 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric3, "数値3", Kariyo);
      var userNumeric4 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric4, "数値4", Kariyo);
      var userNumeric5 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric5, "数値5", Kariyo);
      var userNumeric6 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric6, "数値6", Kariyo);
      var userNumeric7 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric7, "数値7", Kariyo);
      var userNumeric8 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric8, "数値8", Kariyo);
      var userNumeric9 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric9, "数値9", Kariyo);
      var userNumeric10 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric10, "数値10", Kariyo);
      var userNumeric11 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric11, "数値11", Kariyo);
      var userNumeric12 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric12, "数値12", Kariyo);
      var userNumeric13 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric13, "数値13", Kariyo);
      var userNumeric14 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric14, "数値14", Kariyo);
      var userNumeric15 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric15, "数値15", Kariyo);
      var userNumeric16 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric16, "数値16", Kariyo);
      var userNumeric17 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric17, "数値17", Kariyo);
      var userNumeric18 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric18, "数値18", Kariyo);
      var userNumeric19 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric19, "数値19", Kariyo);
      var userNumeric20 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric20, "数値20", Kariyo);
      // userInteger1 is call 121, at 420, and the Int group runs to userInteger20 at 439. This is
      // the only User term given a total: a single Sum, set below, instead of the script, Average
      // and Median totals that memoInteger1 receives.
      var userInteger1 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer1, "整数1", Kariyo);
      var userInteger2 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer2, "整数2", Kariyo);
      var userInteger3 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer3, "整数3", Kariyo);
      var userInteger4 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer4, "整数4", Kariyo);
      var userInteger5 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer5, "整数5", Kariyo);
      var userInteger6 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer6, "整数6", Kariyo);
      var userInteger7 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer7, "整数7", Kariyo);
      var userInteger8 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer8, "整数8", Kariyo);
      var userInteger9 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer9, "整数9", Kariyo);
      var userInteger10 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer10, "整数10", Kariyo);
      var userInteger11 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer11, "整数11", Kariyo);
      var userInteger12 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer12, "整数12", Kariyo);
      var userInteger13 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer13, "整数13", Kariyo);
      var userInteger14 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer14, "整数14", Kariyo);
      var userInteger15 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer15, "整数15", Kariyo);
      var userInteger16 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer16, "整数16", Kariyo);
      var userInteger17 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer17, "整数17", Kariyo);
      var userInteger18 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer18, "整数18", Kariyo);
      var userInteger19 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer19, "整数19", Kariyo);
      var userInteger20 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer20, "整数20", Kariyo);
      // The Bool group takes 440 to 459, starting with userCheck1. Unlike memoCheck1, userCheck1
      // gets no Count total.
      var userCheck1 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check1, "チェック1", Kariyo);
      var userCheck2 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check2, "チェック2", Kariyo);
      var userCheck3 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check3, "チェック3", Kariyo);
      var userCheck4 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check4, "チェック4", Kariyo);
      var userCheck5 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check5, "チェック5", Kariyo);
      var userCheck6 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check6, "チェック6", Kariyo);
      var userCheck7 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check7, "チェック7", Kariyo);
      var userCheck8 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check8, "チェック8", Kariyo);
      var userCheck9 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check9, "チェック9", Kariyo);
      var userCheck10 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check10, "チェック10", Kariyo);
      var userCheck11 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check11, "チェック11", Kariyo);
      var userCheck12 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check12, "チェック12", Kariyo);
      var userCheck13 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check13, "チェック13", Kariyo);
      var userCheck14 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check14, "チェック14", Kariyo);
      var userCheck15 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check15, "チェック15", Kariyo);
      var userCheck16 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check16, "チェック16", Kariyo);
      var userCheck17 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check17, "チェック17", Kariyo);
      var userCheck18 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check18, "チェック18", Kariyo);
      var userCheck19 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check19, "チェック19", Kariyo);
      var userCheck20 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check20, "チェック20", Kariyo);
      // The DateTime group takes 460 to 479. userDate1 gets no Max total, so dateFontProp is used
      // only in the Memo set.
      var userDate1 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date1, "日付1", Kariyo);
      var userDate2 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date2, "日付2", Kariyo);
      var userDate3 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date3, "日付3", Kariyo);
      var userDate4 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date4, "日付4", Kariyo);
      var userDate5 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date5, "日付5", Kariyo);
      var userDate6 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date6, "日付6", Kariyo);
      var userDate7 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date7, "日付7", Kariyo);
      var userDate8 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date8, "日付8", Kariyo);
      var userDate9 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date9, "日付9", Kariyo);
      var userDate10 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date10, "日付10", Kariyo);
      var userDate11 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date11, "日付11", Kariyo);
      var userDate12 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date12, "日付12", Kariyo);
      var userDate13 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date13, "日付13", Kariyo);
      var userDate14 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date14, "日付14", Kariyo);
      var userDate15 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date15, "日付15", Kariyo);
      var userDate16 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date16, "日付16", Kariyo);
      var userDate17 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date17, "日付17", Kariyo);
      var userDate18 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date18, "日付18", Kariyo);
      var userDate19 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date19, "日付19", Kariyo);
      var userDate20 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date20, "日付20", Kariyo);
      // The Time group takes 480 to 499, and userTime1 has no Average total, unlike memoTime1.
      var userTime1 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time1, "時間1", Kariyo);
      var userTime2 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time2, "時間2", Kariyo);
      var userTime3 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time3, "時間3", Kariyo);
      var userTime4 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time4, "時間4", Kariyo);
      var userTime5 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time5, "時間5", Kariyo);
      var userTime6 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time6, "時間6", Kariyo);
      var userTime7 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time7, "時間7", Kariyo);
      var userTime8 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time8, "時間8", Kariyo);
      var userTime9 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time9, "時間9", Kariyo);
      var userTime10 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time10, "時間10", Kariyo);
      var userTime11 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time11, "時間11", Kariyo);
      var userTime12 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time12, "時間12", Kariyo);
      var userTime13 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time13, "時間13", Kariyo);
      var userTime14 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time14, "時間14", Kariyo);
      var userTime15 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time15, "時間15", Kariyo);
      var userTime16 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time16, "時間16", Kariyo);
      var userTime17 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time17, "時間17", Kariyo);
      var userTime18 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time18, "時間18", Kariyo);
      var userTime19 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time19, "時間19", Kariyo);
      // userTime20, at 499, is the 200th User term, so the categories begin at exactly 500.
      var userTime20 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time20, "時間20", Kariyo);
      // As in the Memo block, only categories 1 to 3 carry an explicit trailing argument.
      var userCategory1 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category1, "分類1", Kariyo, 1);
      var userCategory2 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category2, "分類2", Kariyo, 2);
      var userCategory3 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category3, "分類3", Kariyo, 3);
      var userCategory4 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category4, "分類4", Kariyo);
      var userCategory5 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category5, "分類5", Kariyo);
      var userCategory6 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category6, "分類6", Kariyo);
      var userCategory7 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category7, "分類7", Kariyo);
      var userCategory8 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category8, "分類8", Kariyo);
      var userCategory9 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category9, "分類9", Kariyo);
      var userCategory10 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category10, "分類10", Kariyo);
      var userCategory11 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category11, "分類11", Kariyo);
      var userCategory12 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category12, "分類12", Kariyo);
      var userCategory13 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category13, "分類13", Kariyo);
      var userCategory14 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category14, "分類14", Kariyo);
      var userCategory15 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category15, "分類15", Kariyo);
      var userCategory16 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category16, "分類16", Kariyo);
      var userCategory17 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category17, "分類17", Kariyo);
      var userCategory18 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category18, "分類18", Kariyo);
      var userCategory19 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category19, "分類19", Kariyo);
      var userCategory20 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category20, "分類20", Kariyo);
      // userForPeriod is call 221, at 520. As in the Memo block, it is built with plain GetNewTerm
      // and TermTypes.Int. It must stay ahead of the system terms for them to keep 521 to 528.
      var userForPeriod = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.ForPeriod, "期間", Kariyo);
      // userUpdated opens the eight GetNewTermOfSystem calls at 521. Their types, TermNames
      // members and captions match the Memo system terms one for one.
      var userUpdated = GetNewTermOfSystem(InfoTypes.User, TermTypes.DateTime, TermNames.Updated, "更新日時", Kariyo);
      var userUpdator = GetNewTermOfSystem(InfoTypes.User, TermTypes.String, TermNames.Updator, "更新者", Kariyo);
      var userCreated = GetNewTermOfSystem(InfoTypes.User, TermTypes.DateTime, TermNames.Created, "作成日時", Kariyo);
      var userCreator = GetNewTermOfSystem(InfoTypes.User, TermTypes.String, TermNames.Creator, "作成者", Kariyo);
      var userOthers = GetNewTermOfSystem(InfoTypes.User, TermTypes.String, TermNames.Others, "Ex", Kariyo);
      // userForId, userForManyId and userForOneId are Int terms at 526, 527 and 528, following
      // Updated, Updator, Created, Creator and Others at 521 to 525.
      var userForId = GetNewTermOfSystem(InfoTypes.User, TermTypes.Int, TermNames.ForId, "BaseId", Kariyo);
      var userForManyId = GetNewTermOfSystem(InfoTypes.User, TermTypes.Int, TermNames.ForManyId, "BaseManyId", Kariyo);
      // userForOneId is the 229th User term and carries the highest User number, 528. It is also
      // the last argument of the User AddRange below.
      var userForOneId = GetNewTermOfSystem(InfoTypes.User, TermTypes.Int, TermNames.ForOneId, "BaseOneId", Kariyo);
      // These are display settings for the User Integer1 sum. Only the background and the 120
      // width differ from fontProp.
      var fontProp2 = new TextBoxProperty(true)
      {
        Height = 30.0,
        Width = 120.0,
        BackgroundS = "Azure",
        ForegroundS = "Black",
        FontSize = 16,
        Margin = new System.Windows.Thickness(0),
        Padding = new System.Windows.Thickness(10, 5, 5, 0),
        FontWeight = ExFontWeights.Bold,
        TextAlignment = System.Windows.TextAlignment.Right,
        FontFamily = "Meiryo UI"
      };
      // This total passes an empty string for the script, where the Memo totals pass null, and
      // uses statsNum 2 instead of 1.
      var userInt1SumTotal = GetNewTotal("int1の合計", "", Kariyo, TotalTypes.Sum, "", statsNum: 2, stringNull: true, fontProp2);
      // This list is assigned before the User AddRange below, so the Sum total enters the context
      // together with userInteger1. The list holds only this one total, so no CompiledScript has
      // to be set for the User set.
      userInteger1.Totals = new List<Total> { userInt1SumTotal };




      // Every User term must appear in this list, as with the Memo block above.
      context.Terms.AddRange(
        userText1, userText2, userText3, userText4, userText5, userText6, userText7, userText8, userText9, userText10, userText11, userText12, userText13, userText14, userText15, userText16, userText17, userText18, userText19, userText20,
        userText21, userText22, userText23, userText24, userText25, userText26, userText27, userText28, userText29, userText30, userText31, userText32, userText33, userText34, userText35, userText36, userText37, userText38, userText39, userText40, userText41,
        userText42, userText43, userText44, userText45, userText46, userText47, userText48, userText49, userText50, userText51, userText52, userText53, userText54, userText55, userText56, userText57, userText58, userText59, userText60, userText61, userText62,
        userText63, userText64, userText65, userText66, userText67, userText68, userText69, userText70, userText71, userText72, userText73, userText74, userText75, userText76, userText77, userText78, userText79, userText80, userText81, userText82, userText83,
        userText84, userText85, userText86, userText87, userText88, userText89, userText90, userText91, userText92, userText93, userText94, userText95, userText96, userText97, userText98, userText99, userText100, userNumeric1, userNumeric2, userNumeric3, userNumeric4,
        userNumeric5, userNumeric6, userNumeric7, userNumeric8, userNumeric9, userNumeric10, userNumeric11, userNumeric12, userNumeric13, userNumeric14, userNumeric15, userNumeric16, userNumeric17, userNumeric18, userNumeric19, userNumeric20, userInteger1, userInteger2, userInteger3, userInteger4, userInteger5,
        userInteger6, userInteger7, userInteger8, userInteger9, userInteger10, userInteger11, userInteger12, userInteger13, userInteger14, userInteger15, userInteger16, userInteger17, userInteger18, userInteger19, userInteger20, userCheck1, userCheck2, userCheck3, userCheck4, userCheck5, userCheck6,
        userCheck7, userCheck8, userCheck9, userCheck10, userCheck11, userCheck12, userCheck13, userCheck14, userCheck15, userCheck16, userCheck17, userCheck18, userCheck19, userCheck20, userDate1, userDate2, userDate3, userDate4, userDate5, userDate6, userDate7,
        userDate8, userDate9, userDate10, userDate11, userDate12, userDate13, userDate14, userDate15, userDate16, userDate17, userDate18, userDate19, userDate20, userTime1, userTime2, userTime3, userTime4, userTime5, userTime6, userTime7, userTime8,
        userTime9, userTime10, userTime11, userTime12, userTime13, userTime14, userTime15, userTime16, userTime17, userTime18, userTime19, userTime20, userCategory1, userCategory2, userCategory3, userCategory4, userCategory5, userCategory6, userCategory7, userCategory8, userCategory9,
        userCategory10, userCategory11, userCategory12, userCategory13, userCategory14, userCategory15, userCategory16, userCategory17, userCategory18, userCategory19, userCategory20, userForPeriod, userUpdated, userUpdator, userCreated, userCreator, userOthers, userForId, userForManyId, userForOneId
      );

      // START ID が600から始まるように調整
      newTermNo = 600;
      // Each grid type starts 300 numbers after the previous one. Grid1 starts at 600 and Grid24
      // at 7500, so the last range runs up to 7799. Any grid whose SetTerms call creates more than
      // 300 terms would overlap the next grid's range.
      SetTerms(context, InfoTypes.Grid1);
      // SetTerms receives only the context and the grid type, never a start value, so each
      // assignment must stay directly before the call it sets up. Swapping the pair would give a
      // grid the previous grid's base. Grid n starts at 300 × n + 300: Grid2 gets 900 here.
      newTermNo = 900;
      // SetTerms is called the same way 24 times, once per InfoTypes.GridN in ascending order. The
      // order matters only through newTermNo, since each call's grid type is passed explicitly.
      SetTerms(context, InfoTypes.Grid2);
      // Grid3 starts at 1200 and runs to 1499. The bases are literals rather than values computed
      // from a step, so changing the spacing means editing all 24 assignments in step with each
      // other.
      newTermNo = 1200;
      SetTerms(context, InfoTypes.Grid3);
      // Grid4 starts at 1500 (300 × 4 + 300), and its range ends at 1799, just below Grid5's base
      // of 1800.
      newTermNo = 1500;
      SetTerms(context, InfoTypes.Grid4);
      newTermNo = 1800;
      SetTerms(context, InfoTypes.Grid5);
      // Grid6: 300 × 6 + 300 = 2100, so its range is 2100 to 2399.
      newTermNo = 2100;
      SetTerms(context, InfoTypes.Grid6);
      newTermNo = 2400;
      SetTerms(context, InfoTypes.Grid7);
      newTermNo = 2700;
      SetTerms(context, InfoTypes.Grid8);
      // Grid9: 300 × 9 + 300 = 3000, so its range is 3000 to 3299.
      newTermNo = 3000;
      SetTerms(context, InfoTypes.Grid9);
      newTermNo = 3300;
      SetTerms(context, InfoTypes.Grid10);
      newTermNo = 3600;
      SetTerms(context, InfoTypes.Grid11);
      newTermNo = 3900;
      SetTerms(context, InfoTypes.Grid12);
      // Grid13: 300 × 13 + 300 = 4200, so its range is 4200 to 4499.
      newTermNo = 4200;
      SetTerms(context, InfoTypes.Grid13);
      newTermNo = 4500;
      SetTerms(context, InfoTypes.Grid14);
      newTermNo = 4800;
      SetTerms(context, InfoTypes.Grid15);
      newTermNo = 5100;
      SetTerms(context, InfoTypes.Grid16);
      // Grid17: 300 × 17 + 300 = 5400, so its range is 5400 to 5699.
      newTermNo = 5400;
      SetTerms(context, InfoTypes.Grid17);
      newTermNo = 5700;
      SetTerms(context, InfoTypes.Grid18);
      newTermNo = 6000;
      SetTerms(context, InfoTypes.Grid19);
      newTermNo = 6300;
      SetTerms(context, InfoTypes.Grid20);
      // Grid21: 300 × 21 + 300 = 6600, so its range is 6600 to 6899.
      newTermNo = 6600;
      SetTerms(context, InfoTypes.Grid21);
      newTermNo = 6900;
      SetTerms(context, InfoTypes.Grid22);
      newTermNo = 7200;
      SetTerms(context, InfoTypes.Grid23);
      // 7500 is the last reset. The method does not set newTermNo again afterwards, so it ends
      // holding whatever value SetTerms leaves after Grid24.
      newTermNo = 7500;
      // Grid24 is the final step. This method's own statements never call SaveChanges; they only
      // add entities to the context's Terms set and pass the context on to SetTerms.
      SetTerms(context, InfoTypes.Grid24);
    }
  }
}
