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
      var t = GetNewTerm(InfoTypes.Memo, Prisarix.Core.BaseTerm.TermTypes.String, TermNames.Text1, "テキスト1", Kariyo);
      var u = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text2, "テキスト2", Kariyo);
      var v = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text3, "テキスト3", Kariyo);
      var w = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text4, "テキスト4", Kariyo);
      var x = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text5, "テキスト5", Kariyo);
      var y = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text6, "テキスト6", Kariyo);
      var z = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text7, "テキスト7", Kariyo);
      var aa = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text8, "テキスト8", Kariyo);
      var ab = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text9, "テキスト9", Kariyo);
      var ac = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text10, "テキスト10", Kariyo);
      var ad = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text11, "テキスト11", Kariyo);
      var ae = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text12, "テキスト12", Kariyo);
      var af = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text13, "テキスト13", Kariyo);
      var ag = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text14, "テキスト14", Kariyo);
      var ah = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text15, "テキスト15", Kariyo);
      var ai = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text16, "テキスト16", Kariyo);
      var aj = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text17, "テキスト17", Kariyo);
      var ak = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text18, "テキスト18", Kariyo);
      var al = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text19, "テキスト19", Kariyo);
      var am = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text20, "テキスト20", Kariyo);
      var an = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text21, "テキスト21", Kariyo);
      var ao = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text22, "テキスト22", Kariyo);
      var ap = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text23, "テキスト23", Kariyo);
      var aq = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text24, "テキスト24", Kariyo);
      var ar = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text25, "テキスト25", Kariyo);
      var @as = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text26, "テキスト26", Kariyo);
      var at = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text27, "テキスト27", Kariyo);
      var au = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text28, "テキスト28", Kariyo);
      var av = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text29, "テキスト29", Kariyo);
      var aw = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text30, "テキスト30", Kariyo);
      var ax = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text31, "テキスト31", Kariyo);
      var ay = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text32, "テキスト32", Kariyo);
      var az = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text33, "テキスト33", Kariyo);
      var ba = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text34, "テキスト34", Kariyo);
      var bb = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text35, "テキスト35", Kariyo);
      var bc = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text36, "テキスト36", Kariyo);
      var bd = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text37, "テキスト37", Kariyo);
      var be = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text38, "テキスト38", Kariyo);
      var bf = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text39, "テキスト39", Kariyo);
      var bg = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text40, "テキスト40", Kariyo);
      var bh = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text41, "テキスト41", Kariyo);
      var bi = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text42, "テキスト42", Kariyo);
      var bj = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text43, "テキスト43", Kariyo);
      var bk = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text44, "テキスト44", Kariyo);
      var bl = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text45, "テキスト45", Kariyo);
      var bm = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text46, "テキスト46", Kariyo);
      var bn = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text47, "テキスト47", Kariyo);
      var bo = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text48, "テキスト48", Kariyo);
      var bp = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text49, "テキスト49", Kariyo);
      var bq = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text50, "テキスト50", Kariyo);
      var br = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text51, "テキスト51", Kariyo);
      var bs = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text52, "テキスト52", Kariyo);
      var bt = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text53, "テキスト53", Kariyo);
      var bu = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text54, "テキスト54", Kariyo);
      var bv = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text55, "テキスト55", Kariyo);
      var bw = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text56, "テキスト56", Kariyo);
      var bx = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text57, "テキスト57", Kariyo);
      var by = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text58, "テキスト58", Kariyo);
      var bz = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text59, "テキスト59", Kariyo);
      var ca = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text60, "テキスト60", Kariyo);
      var cb = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text61, "テキスト61", Kariyo);
      var cc = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text62, "テキスト62", Kariyo);
      var cd = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text63, "テキスト63", Kariyo);
      var ce = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text64, "テキスト64", Kariyo);
      var cf = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text65, "テキスト65", Kariyo);
      var cg = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text66, "テキスト66", Kariyo);
      var ch = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text67, "テキスト67", Kariyo);
      var ci = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text68, "テキスト68", Kariyo);
      var cj = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text69, "テキスト69", Kariyo);
      var ck = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text70, "テキスト70", Kariyo);
      var cl = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text71, "テキスト71", Kariyo);
      var cm = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text72, "テキスト72", Kariyo);
      var cn = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text73, "テキスト73", Kariyo);
      var co = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text74, "テキスト74", Kariyo);
      var cp = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text75, "テキスト75", Kariyo);
      var cq = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text76, "テキスト76", Kariyo);
      var cr = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text77, "テキスト77", Kariyo);
      var cs = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text78, "テキスト78", Kariyo);
      var ct = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text79, "テキスト79", Kariyo);
      var cu = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text80, "テキスト80", Kariyo);
      var cv = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text81, "テキスト81", Kariyo);
      var cw = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text82, "テキスト82", Kariyo);
      var cx = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text83, "テキスト83", Kariyo);
      var cy = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text84, "テキスト84", Kariyo);
      var cz = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text85, "テキスト85", Kariyo);
      var da = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text86, "テキスト86", Kariyo);
      var db = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text87, "テキスト87", Kariyo);
      var dc = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text88, "テキスト88", Kariyo);
      var dd = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text89, "テキスト89", Kariyo);
      var de = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text90, "テキスト90", Kariyo);
      var df = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text91, "テキスト91", Kariyo);
      var dg = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text92, "テキスト92", Kariyo);
      var dh = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text93, "テキスト93", Kariyo);
      var di = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text94, "テキスト94", Kariyo);
      var dj = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text95, "テキスト95", Kariyo);
      var dk = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text96, "テキスト96", Kariyo);
      var dl = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text97, "テキスト97", Kariyo);
      var dm = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text98, "テキスト98", Kariyo);
      var dn = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text99, "テキスト99", Kariyo);
      var @do = GetNewTerm(InfoTypes.Memo, TermTypes.String, TermNames.Text100, "テキスト100", Kariyo);
      // The Memo block has 229 terms: 100 text, 20 each of decimal, int, bool, date, time and
      // category, 1 period and 8 system fields. They fit below the User block, which starts at
      // 300.
      var dp = GetNewTerm(InfoTypes.Memo, Prisarix.Core.BaseTerm.TermTypes.Decimal, TermNames.Numeric1, "数値1", Kariyo);
      var dq = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric2, "数値2", Kariyo);
      var dr = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric3, "数値3", Kariyo);
      var ds = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric4, "数値4", Kariyo);
      var dt = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric5, "数値5", Kariyo);
      var du = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric6, "数値6", Kariyo);
      var dv = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric7, "数値7", Kariyo);
      var dw = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric8, "数値8", Kariyo);
      var dx = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric9, "数値9", Kariyo);
      var dy = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric10, "数値10", Kariyo);
      var dz = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric11, "数値11", Kariyo);
      var ea = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric12, "数値12", Kariyo);
      var eb = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric13, "数値13", Kariyo);
      var ec = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric14, "数値14", Kariyo);
      var ed = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric15, "数値15", Kariyo);
      var ee = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric16, "数値16", Kariyo);
      var ef = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric17, "数値17", Kariyo);
      var eg = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric18, "数値18", Kariyo);
      var eh = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric19, "数値19", Kariyo);
      var ei = GetNewTerm(InfoTypes.Memo, TermTypes.Decimal, TermNames.Numeric20, "数値20", Kariyo);
      var ej = GetNewTerm(InfoTypes.Memo, Prisarix.Core.BaseTerm.TermTypes.Int, TermNames.Integer1, "整数1", Kariyo);
      var ek = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer2, "整数2", Kariyo);
      var el = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer3, "整数3", Kariyo);
      var em = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer4, "整数4", Kariyo);
      var en = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer5, "整数5", Kariyo);
      var eo = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer6, "整数6", Kariyo);
      var ep = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer7, "整数7", Kariyo);
      var eq = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer8, "整数8", Kariyo);
      var er = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer9, "整数9", Kariyo);
      var es = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer10, "整数10", Kariyo);
      var et = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer11, "整数11", Kariyo);
      var eu = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer12, "整数12", Kariyo);
      var ev = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer13, "整数13", Kariyo);
      var ew = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer14, "整数14", Kariyo);
      var ex = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer15, "整数15", Kariyo);
      var ey = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer16, "整数16", Kariyo);
      var ez = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer17, "整数17", Kariyo);
      var fa = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer18, "整数18", Kariyo);
      var fb = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer19, "整数19", Kariyo);
      var fc = GetNewTerm(InfoTypes.Memo, TermTypes.Int, TermNames.Integer20, "整数20", Kariyo);
      var fd = GetNewTerm(InfoTypes.Memo, Prisarix.Core.BaseTerm.TermTypes.Bool, TermNames.Check1, "チェック1", Kariyo);
      var fe = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check2, "チェック2", Kariyo);
      var ff = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check3, "チェック3", Kariyo);
      var fg = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check4, "チェック4", Kariyo);
      var fh = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check5, "チェック5", Kariyo);
      var fi = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check6, "チェック6", Kariyo);
      var fj = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check7, "チェック7", Kariyo);
      var fk = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check8, "チェック8", Kariyo);
      var fl = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check9, "チェック9", Kariyo);
      var fm = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check10, "チェック10", Kariyo);
      var fn = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check11, "チェック11", Kariyo);
      var fo = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check12, "チェック12", Kariyo);
      var fp = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check13, "チェック13", Kariyo);
      var fq = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check14, "チェック14", Kariyo);
      var fr = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check15, "チェック15", Kariyo);
      var fs = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check16, "チェック16", Kariyo);
      var ft = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check17, "チェック17", Kariyo);
      var fu = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check18, "チェック18", Kariyo);
      var fv = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check19, "チェック19", Kariyo);
      var fw = GetNewTerm(InfoTypes.Memo, TermTypes.Bool, TermNames.Check20, "チェック20", Kariyo);
      var fx = GetNewTerm(InfoTypes.Memo, Prisarix.Core.BaseTerm.TermTypes.DateTime, TermNames.Date1, "日付1", Kariyo);
      var fy = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date2, "日付2", Kariyo);
      var fz = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date3, "日付3", Kariyo);
      var ga = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date4, "日付4", Kariyo);
      var gb = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date5, "日付5", Kariyo);
      var gc = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date6, "日付6", Kariyo);
      var gd = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date7, "日付7", Kariyo);
      var ge = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date8, "日付8", Kariyo);
      var gf = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date9, "日付9", Kariyo);
      var gg = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date10, "日付10", Kariyo);
      var gh = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date11, "日付11", Kariyo);
      var gi = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date12, "日付12", Kariyo);
      var gj = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date13, "日付13", Kariyo);
      var gk = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date14, "日付14", Kariyo);
      var gl = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date15, "日付15", Kariyo);
      var gm = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date16, "日付16", Kariyo);
      var gn = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date17, "日付17", Kariyo);
      var go = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date18, "日付18", Kariyo);
      var gp = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date19, "日付19", Kariyo);
      var gq = GetNewTerm(InfoTypes.Memo, TermTypes.DateTime, TermNames.Date20, "日付20", Kariyo);
      var gr = GetNewTerm(InfoTypes.Memo, Prisarix.Core.BaseTerm.TermTypes.Time, TermNames.Time1, "時間1", Kariyo);
      var gs = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time2, "時間2", Kariyo);
      var gt = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time3, "時間3", Kariyo);
      var gu = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time4, "時間4", Kariyo);
      var gv = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time5, "時間5", Kariyo);
      var gw = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time6, "時間6", Kariyo);
      var gx = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time7, "時間7", Kariyo);
      var gy = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time8, "時間8", Kariyo);
      var gz = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time9, "時間9", Kariyo);
      var ha = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time10, "時間10", Kariyo);
      var hb = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time11, "時間11", Kariyo);
      var hc = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time12, "時間12", Kariyo);
      var hd = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time13, "時間13", Kariyo);
      var he = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time14, "時間14", Kariyo);
      var hf = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time15, "時間15", Kariyo);
      var hg = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time16, "時間16", Kariyo);
      var hh = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time17, "時間17", Kariyo);
      var hi = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time18, "時間18", Kariyo);
      var hj = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time19, "時間19", Kariyo);
      var hk = GetNewTerm(InfoTypes.Memo, TermTypes.Time, TermNames.Time20, "時間20", Kariyo);
      // Only the first three categories pass an explicit trailing argument (1, 2, 3). Categories 4
      // to 20 use the method's default for that parameter.
      var hl = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category1, "分類1", Kariyo, 1);
      var hm = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category2, "分類2", Kariyo, 2);
      var hn = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category3, "分類3", Kariyo, 3);
      var ho = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category4, "分類4", Kariyo);
      var hp = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category5, "分類5", Kariyo);
      var hq = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category6, "分類6", Kariyo);
      var hr = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category7, "分類7", Kariyo);
      var hs = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category8, "分類8", Kariyo);
      var ht = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category9, "分類9", Kariyo);
      var hu = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category10, "分類10", Kariyo);
      var hv = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category11, "分類11", Kariyo);
      var hw = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category12, "分類12", Kariyo);
      var hx = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category13, "分類13", Kariyo);
      var hy = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category14, "分類14", Kariyo);
      var hz = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category15, "分類15", Kariyo);
      var ia = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category16, "分類16", Kariyo);
      var ib = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category17, "分類17", Kariyo);
      var ic = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category18, "分類18", Kariyo);
      var id = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category19, "分類19", Kariyo);
      var ie = GetNewTermOfCategory(InfoTypes.Memo, TermTypes.Category, TermNames.Category20, "分類20", Kariyo);
      // The period field is built with plain GetNewTerm, while the fields below it use
      // GetNewTermOfSystem.
      var ig = GetNewTerm(InfoTypes.Memo, Prisarix.Core.BaseTerm.TermTypes.Int, TermNames.ForPeriod, "期間", Kariyo);
      var ih = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.DateTime, TermNames.Updated, "更新日時", Kariyo);
      var ii = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.String, TermNames.Updator, "更新者", Kariyo);
      var ij = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.DateTime, TermNames.Created, "作成日時", Kariyo);
      var ik = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.String, TermNames.Creator, "作成者", Kariyo);
      var il = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.String, TermNames.Others, "Ex", Kariyo);
      var im = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.Int, TermNames.ForId, "BaseId", Kariyo);
      var io = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.Int, TermNames.ForManyId, "BaseManyId", Kariyo);
      var ip = GetNewTermOfSystem(InfoTypes.Memo, TermTypes.Int, TermNames.ForOneId, "BaseOneId", Kariyo);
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
      ej.Totals = new List<Total> {
        GetNewTotal("int1のスクリプト","",Kariyo,TotalTypes.Script,sumScript,statsNum:1,true,fontProp),
        GetNewTotal("int1の平均","N4",Kariyo,TotalTypes.Average,statsNum:1),
        GetNewTotal("int1の中央値","N3",Kariyo,TotalTypes.Median,statsNum:1)
      };
      // CSharpScript.Create builds the script object against GlobalParamsInfoGrid, so InfosList in
      // the script text must be a member of that type. The compiled script is attached before the
      // terms are added to the context. Reordering the Totals list above would attach it to the
      // wrong total.
      ej.Totals.FirstOrDefault().CompiledScript =
  CSharpScript.Create(
    code: ej.Totals.FirstOrDefault().Script,
    options: scriptOptions,
    globalsType: typeof(GlobalParamsInfoGrid),
    assemblyLoader: null);

      // Each Totals list is assigned before AddRange. EF Core then tracks these totals together
      // with their owning terms, because they are reachable through the navigation property.
      fd.Totals = new List<Total> {
  GetNewTotal("Check1のチェック数","",Kariyo,TotalTypes.Count,null,statsNum:1,false,null)
      };
      ek.Totals = new List<Total> {
  GetNewTotal("int2の最大値","",Kariyo,TotalTypes.Max,null,statsNum:1,false,null)
      };
      t.Totals = new List<Total> {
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
      var ii1 = GetNewTotal("Date1のMax", "", Kariyo, TotalTypes.Max, null, statsNum: 1, stringNull: true, dateFontProp);
      fx.Totals = new List<Total> { ii1 };
      // A time-typed term receives an Average total, with no script and no display settings.
      gr.Totals = new List<Total> {
        GetNewTotal("時刻の平均","",Kariyo,TotalTypes.Average,statsNum:1),
      };
      // Every Memo term must be listed here. A term that is created above but left out of this
      // list is not added unless another tracked entity reaches it.
      context.Terms.AddRange(
        t, u, v, w, x, y, z, aa, ab, ac, ad, ae, af, ag, ah, ai, aj, ak, al, am,
        an, ao, ap, aq, ar, @as, at, au, av, aw, ax, ay, az, ba, bb, bc, bd, be, bf, bg, bh, bi, bj, bk, bl, bm,
        bn, bo, bp, bq, br, bs, bt, bu, bv, bw, bx, by, bz, ca, cb, cc, cd, ce, cf, cg, ch, ci, cj, ck, cl, cm,
        cn, co, cp, cq, cr, cs, ct, cu, cv, cw, cx, cy, cz, da, db, dc, dd, de, df, dg, dh, di, dj, dk, dl, dm,
        dn, @do, dp, dq, dr, ds, dt, du, dv, dw, dx, dy, dz, ea, eb, ec, ed, ee, ef, eg, eh, ei, ej, ek, el, em,
        en, eo, ep, eq, er, es, et, eu, ev, ew, ex, ey, ez, fa, fb, fc, fd, fe, ff, fg, fh, fi, fj, fk, fl, fm,
        fn, fo, fp, fq, fr, fs, ft, fu, fv, fw, fx, fy, fz, ga, gb, gc, gd, ge, gf, gg, gh, gi, gj, gk, gl, gm,
        gn, go, gp, gq, gr, gs, gt, gu, gv, gw, gx, gy, gz, ha, hb, hc, hd, he, hf, hg, hh, hi, hj, hk, hl, hm,
        hn, ho, hp, hq, hr, hs, ht, hu, hv, hw, hx, hy, hz, ia, ib, ic, id, ie, ig, ih, ii, ij, ik, il, im, io, ip);

      // START ID が300から始まるように調整
      newTermNo = 300;
      // User terms mirror the Memo set one for one, 229 terms, and are numbered from 300. That
      // keeps them below 529, short of the Grid ranges that begin at 600.
      var in00 = GetNewTerm(InfoTypes.User, Prisarix.Core.BaseTerm.TermTypes.String, TermNames.Text1, "テキスト1", Kariyo);
      var io0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text2, "テキスト2", Kariyo);
      var ip0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text3, "テキスト3", Kariyo);
      var iq0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text4, "テキスト4", Kariyo);
      var ir0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text5, "テキスト5", Kariyo);
      var is0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text6, "テキスト6", Kariyo);
      var it0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text7, "テキスト7", Kariyo);
      var iu0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text8, "テキスト8", Kariyo);
      var iv0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text9, "テキスト9", Kariyo);
      var iw0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text10, "テキスト10", Kariyo);
      var ix0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text11, "テキスト11", Kariyo);
      var iy0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text12, "テキスト12", Kariyo);
      var iz0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text13, "テキスト13", Kariyo);
      var ja0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text14, "テキスト14", Kariyo);
      var jb0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text15, "テキスト15", Kariyo);
      var jc0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text16, "テキスト16", Kariyo);
      var jd0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text17, "テキスト17", Kariyo);
      var je0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text18, "テキスト18", Kariyo);
      var jf0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text19, "テキスト19", Kariyo);
      var jg0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text20, "テキスト20", Kariyo);
      var jh0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text21, "テキスト21", Kariyo);
      var ji0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text22, "テキスト22", Kariyo);
      var jj0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text23, "テキスト23", Kariyo);
      var jk0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text24, "テキスト24", Kariyo);
      var jl0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text25, "テキスト25", Kariyo);
      var jm0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text26, "テキスト26", Kariyo);
      var jn0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text27, "テキスト27", Kariyo);
      var jo0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text28, "テキスト28", Kariyo);
      var jp0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text29, "テキスト29", Kariyo);
      var jq0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text30, "テキスト30", Kariyo);
      var jr0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text31, "テキスト31", Kariyo);
      var js0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text32, "テキスト32", Kariyo);
      var jt0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text33, "テキスト33", Kariyo);
      var ju0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text34, "テキスト34", Kariyo);
      var jv0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text35, "テキスト35", Kariyo);
      var jw0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text36, "テキスト36", Kariyo);
      var jx0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text37, "テキスト37", Kariyo);
      var jy0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text38, "テキスト38", Kariyo);
      var jz0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text39, "テキスト39", Kariyo);
      var ka0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text40, "テキスト40", Kariyo);
      var kb0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text41, "テキスト41", Kariyo);
      var kc0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text42, "テキスト42", Kariyo);
      var kd0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text43, "テキスト43", Kariyo);
      var ke0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text44, "テキスト44", Kariyo);
      var kf0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text45, "テキスト45", Kariyo);
      var kg0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text46, "テキスト46", Kariyo);
      var kh0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text47, "テキスト47", Kariyo);
      var ki0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text48, "テキスト48", Kariyo);
      var kj0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text49, "テキスト49", Kariyo);
      var kk0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text50, "テキスト50", Kariyo);
      var kl0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text51, "テキスト51", Kariyo);
      var km0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text52, "テキスト52", Kariyo);
      var kn0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text53, "テキスト53", Kariyo);
      var ko0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text54, "テキスト54", Kariyo);
      var kp0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text55, "テキスト55", Kariyo);
      var kq0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text56, "テキスト56", Kariyo);
      var kr0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text57, "テキスト57", Kariyo);
      var ks0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text58, "テキスト58", Kariyo);
      var kt0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text59, "テキスト59", Kariyo);
      var ku0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text60, "テキスト60", Kariyo);
      var kv0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text61, "テキスト61", Kariyo);
      var kw0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text62, "テキスト62", Kariyo);
      var kx0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text63, "テキスト63", Kariyo);
      var ky0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text64, "テキスト64", Kariyo);
      var kz0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text65, "テキスト65", Kariyo);
      var la0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text66, "テキスト66", Kariyo);
      var lb0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text67, "テキスト67", Kariyo);
      var lc0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text68, "テキスト68", Kariyo);
      var ld0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text69, "テキスト69", Kariyo);
      var le0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text70, "テキスト70", Kariyo);
      var lf0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text71, "テキスト71", Kariyo);
      var lg0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text72, "テキスト72", Kariyo);
      var lh0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text73, "テキスト73", Kariyo);
      var li0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text74, "テキスト74", Kariyo);
      var lj0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text75, "テキスト75", Kariyo);
      var lk0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text76, "テキスト76", Kariyo);
      var ll0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text77, "テキスト77", Kariyo);
      var lm0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text78, "テキスト78", Kariyo);
      var ln0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text79, "テキスト79", Kariyo);
      var lo0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text80, "テキスト80", Kariyo);
      var lp0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text81, "テキスト81", Kariyo);
      var lq0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text82, "テキスト82", Kariyo);
      var lr0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text83, "テキスト83", Kariyo);
      var ls0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text84, "テキスト84", Kariyo);
      var lt0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text85, "テキスト85", Kariyo);
      var lu0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text86, "テキスト86", Kariyo);
      var lv0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text87, "テキスト87", Kariyo);
      var lw0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text88, "テキスト88", Kariyo);
      var lx0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text89, "テキスト89", Kariyo);
      var ly0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text90, "テキスト90", Kariyo);
      var lz0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text91, "テキスト91", Kariyo);
      var ma0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text92, "テキスト92", Kariyo);
      var mb0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text93, "テキスト93", Kariyo);
      var mc0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text94, "テキスト94", Kariyo);
      var md0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text95, "テキスト95", Kariyo);
      var me0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text96, "テキスト96", Kariyo);
      var mf0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text97, "テキスト97", Kariyo);
      var mg0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text98, "テキスト98", Kariyo);
      var mh0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text99, "テキスト99", Kariyo);
      var mi0 = GetNewTerm(InfoTypes.User, TermTypes.String, TermNames.Text100, "テキスト100", Kariyo);
      // From here on the User block uses TermTypes without the full namespace. It refers to the
      // same enum as Prisarix.Core.BaseTerm.TermTypes used in the Memo block.
      var mj0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric1, "数値1", Kariyo);
      var mk0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric2, "数値2", Kariyo);
      var ml0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric3, "数値3", Kariyo);
      var mm0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric4, "数値4", Kariyo);
      var mn0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric5, "数値5", Kariyo);
      var mo0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric6, "数値6", Kariyo);
      var mp0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric7, "数値7", Kariyo);
      var mq0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric8, "数値8", Kariyo);
      var mr0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric9, "数値9", Kariyo);
      var ms0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric10, "数値10", Kariyo);
      var mt0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric11, "数値11", Kariyo);
      var mu0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric12, "数値12", Kariyo);
      var mv0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric13, "数値13", Kariyo);
      var mw0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric14, "数値14", Kariyo);
      var mx0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric15, "数値15", Kariyo);
      var my0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric16, "数値16", Kariyo);
      var mz0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric17, "数値17", Kariyo);
      var na0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric18, "数値18", Kariyo);
      var nb0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric19, "数値19", Kariyo);
      var nc0 = GetNewTerm(InfoTypes.User, TermTypes.Decimal, TermNames.Numeric20, "数値20", Kariyo);
      var nd0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer1, "整数1", Kariyo);
      var ne0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer2, "整数2", Kariyo);
      var nf0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer3, "整数3", Kariyo);
      var ng0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer4, "整数4", Kariyo);
      var nh0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer5, "整数5", Kariyo);
      var ni0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer6, "整数6", Kariyo);
      var nj0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer7, "整数7", Kariyo);
      var nk0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer8, "整数8", Kariyo);
      var nl0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer9, "整数9", Kariyo);
      var nm0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer10, "整数10", Kariyo);
      var nn0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer11, "整数11", Kariyo);
      var no0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer12, "整数12", Kariyo);
      var np0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer13, "整数13", Kariyo);
      var nq0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer14, "整数14", Kariyo);
      var nr0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer15, "整数15", Kariyo);
      var ns0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer16, "整数16", Kariyo);
      var nt0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer17, "整数17", Kariyo);
      var nu0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer18, "整数18", Kariyo);
      var nv0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer19, "整数19", Kariyo);
      var nw0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.Integer20, "整数20", Kariyo);
      var nx0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check1, "チェック1", Kariyo);
      var ny0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check2, "チェック2", Kariyo);
      var nz0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check3, "チェック3", Kariyo);
      var oa0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check4, "チェック4", Kariyo);
      var ob0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check5, "チェック5", Kariyo);
      var oc0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check6, "チェック6", Kariyo);
      var od0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check7, "チェック7", Kariyo);
      var oe0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check8, "チェック8", Kariyo);
      var of0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check9, "チェック9", Kariyo);
      var og0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check10, "チェック10", Kariyo);
      var oh0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check11, "チェック11", Kariyo);
      var oi0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check12, "チェック12", Kariyo);
      var oj0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check13, "チェック13", Kariyo);
      var ok0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check14, "チェック14", Kariyo);
      var ol0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check15, "チェック15", Kariyo);
      var om0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check16, "チェック16", Kariyo);
      var on0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check17, "チェック17", Kariyo);
      var oo0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check18, "チェック18", Kariyo);
      var op0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check19, "チェック19", Kariyo);
      var oq0 = GetNewTerm(InfoTypes.User, TermTypes.Bool, TermNames.Check20, "チェック20", Kariyo);
      var or0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date1, "日付1", Kariyo);
      var os0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date2, "日付2", Kariyo);
      var ot0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date3, "日付3", Kariyo);
      var ou0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date4, "日付4", Kariyo);
      var ov0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date5, "日付5", Kariyo);
      var ow0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date6, "日付6", Kariyo);
      var ox0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date7, "日付7", Kariyo);
      var oy0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date8, "日付8", Kariyo);
      var oz0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date9, "日付9", Kariyo);
      var pa0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date10, "日付10", Kariyo);
      var pb0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date11, "日付11", Kariyo);
      var pc0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date12, "日付12", Kariyo);
      var pd0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date13, "日付13", Kariyo);
      var pe0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date14, "日付14", Kariyo);
      var pf0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date15, "日付15", Kariyo);
      var pg0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date16, "日付16", Kariyo);
      var ph0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date17, "日付17", Kariyo);
      var pi0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date18, "日付18", Kariyo);
      var pj0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date19, "日付19", Kariyo);
      var pk0 = GetNewTerm(InfoTypes.User, TermTypes.DateTime, TermNames.Date20, "日付20", Kariyo);
      var pl0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time1, "時間1", Kariyo);
      var pm0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time2, "時間2", Kariyo);
      var pn0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time3, "時間3", Kariyo);
      var po0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time4, "時間4", Kariyo);
      var pp0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time5, "時間5", Kariyo);
      var pq0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time6, "時間6", Kariyo);
      var pr0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time7, "時間7", Kariyo);
      var ps0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time8, "時間8", Kariyo);
      var pt0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time9, "時間9", Kariyo);
      var pu0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time10, "時間10", Kariyo);
      var pv0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time11, "時間11", Kariyo);
      var pw0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time12, "時間12", Kariyo);
      var px0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time13, "時間13", Kariyo);
      var py0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time14, "時間14", Kariyo);
      var pz0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time15, "時間15", Kariyo);
      var qa0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time16, "時間16", Kariyo);
      var qb0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time17, "時間17", Kariyo);
      var qc0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time18, "時間18", Kariyo);
      var qd0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time19, "時間19", Kariyo);
      var qe0 = GetNewTerm(InfoTypes.User, TermTypes.Time, TermNames.Time20, "時間20", Kariyo);
      // As in the Memo block, only categories 1 to 3 carry an explicit trailing argument.
      var qf0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category1, "分類1", Kariyo, 1);
      var qg0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category2, "分類2", Kariyo, 2);
      var qh0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category3, "分類3", Kariyo, 3);
      var qi0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category4, "分類4", Kariyo);
      var qj0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category5, "分類5", Kariyo);
      var qk0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category6, "分類6", Kariyo);
      var ql0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category7, "分類7", Kariyo);
      var qm0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category8, "分類8", Kariyo);
      var qn0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category9, "分類9", Kariyo);
      var qo0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category10, "分類10", Kariyo);
      var qp0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category11, "分類11", Kariyo);
      var qq0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category12, "分類12", Kariyo);
      var qr0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category13, "分類13", Kariyo);
      var qs0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category14, "分類14", Kariyo);
      var qt0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category15, "分類15", Kariyo);
      var qu0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category16, "分類16", Kariyo);
      var qv0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category17, "分類17", Kariyo);
      var qw0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category18, "分類18", Kariyo);
      var qx0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category19, "分類19", Kariyo);
      var qy0 = GetNewTermOfCategory(InfoTypes.User, TermTypes.Category, TermNames.Category20, "分類20", Kariyo);
      var qz0 = GetNewTerm(InfoTypes.User, TermTypes.Int, TermNames.ForPeriod, "期間", Kariyo);
      var ra0 = GetNewTermOfSystem(InfoTypes.User, TermTypes.DateTime, TermNames.Updated, "更新日時", Kariyo);
      var rb0 = GetNewTermOfSystem(InfoTypes.User, TermTypes.String, TermNames.Updator, "更新者", Kariyo);
      var rc0 = GetNewTermOfSystem(InfoTypes.User, TermTypes.DateTime, TermNames.Created, "作成日時", Kariyo);
      var rd0 = GetNewTermOfSystem(InfoTypes.User, TermTypes.String, TermNames.Creator, "作成者", Kariyo);
      var re0 = GetNewTermOfSystem(InfoTypes.User, TermTypes.String, TermNames.Others, "Ex", Kariyo);
      var rf0 = GetNewTermOfSystem(InfoTypes.User, TermTypes.Int, TermNames.ForId, "BaseId", Kariyo);
      var rg0 = GetNewTermOfSystem(InfoTypes.User, TermTypes.Int, TermNames.ForManyId, "BaseManyId", Kariyo);
      var rh0 = GetNewTermOfSystem(InfoTypes.User, TermTypes.Int, TermNames.ForOneId, "BaseOneId", Kariyo);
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
      var nd1 = GetNewTotal("int1の合計", "", Kariyo, TotalTypes.Sum, "", statsNum: 2, stringNull: true, fontProp2);
      nd0.Totals = new List<Total> { nd1 };




      // Every User term must appear in this list, as with the Memo block above.
      context.Terms.AddRange(
        in00, io0, ip0, iq0, ir0, is0, it0, iu0, iv0, iw0, ix0, iy0, iz0, ja0, jb0, jc0, jd0, je0, jf0, jg0,
        jh0, ji0, jj0, jk0, jl0, jm0, jn0, jo0, jp0, jq0, jr0, js0, jt0, ju0, jv0, jw0, jx0, jy0, jz0, ka0, kb0,
        kc0, kd0, ke0, kf0, kg0, kh0, ki0, kj0, kk0, kl0, km0, kn0, ko0, kp0, kq0, kr0, ks0, kt0, ku0, kv0, kw0,
        kx0, ky0, kz0, la0, lb0, lc0, ld0, le0, lf0, lg0, lh0, li0, lj0, lk0, ll0, lm0, ln0, lo0, lp0, lq0, lr0,
        ls0, lt0, lu0, lv0, lw0, lx0, ly0, lz0, ma0, mb0, mc0, md0, me0, mf0, mg0, mh0, mi0, mj0, mk0, ml0, mm0,
        mn0, mo0, mp0, mq0, mr0, ms0, mt0, mu0, mv0, mw0, mx0, my0, mz0, na0, nb0, nc0, nd0, ne0, nf0, ng0, nh0,
        ni0, nj0, nk0, nl0, nm0, nn0, no0, np0, nq0, nr0, ns0, nt0, nu0, nv0, nw0, nx0, ny0, nz0, oa0, ob0, oc0,
        od0, oe0, of0, og0, oh0, oi0, oj0, ok0, ol0, om0, on0, oo0, op0, oq0, or0, os0, ot0, ou0, ov0, ow0, ox0,
        oy0, oz0, pa0, pb0, pc0, pd0, pe0, pf0, pg0, ph0, pi0, pj0, pk0, pl0, pm0, pn0, po0, pp0, pq0, pr0, ps0,
        pt0, pu0, pv0, pw0, px0, py0, pz0, qa0, qb0, qc0, qd0, qe0, qf0, qg0, qh0, qi0, qj0, qk0, ql0, qm0, qn0,
        qo0, qp0, qq0, qr0, qs0, qt0, qu0, qv0, qw0, qx0, qy0, qz0, ra0, rb0, rc0, rd0, re0, rf0, rg0, rh0
      );

      // START ID が600から始まるように調整
      newTermNo = 600;
      // Each grid type starts 300 numbers after the previous one. Grid1 starts at 600 and Grid24
      // at 7500, so the last range runs up to 7799. Any grid whose SetTerms call creates more than
      // 300 terms would overlap the next grid's range.
      SetTerms(context, InfoTypes.Grid1);
      newTermNo = 900;
      SetTerms(context, InfoTypes.Grid2);
      newTermNo = 1200;
      SetTerms(context, InfoTypes.Grid3);
      newTermNo = 1500;
      SetTerms(context, InfoTypes.Grid4);
      newTermNo = 1800;
      SetTerms(context, InfoTypes.Grid5);
      newTermNo = 2100;
      SetTerms(context, InfoTypes.Grid6);
      newTermNo = 2400;
      SetTerms(context, InfoTypes.Grid7);
      newTermNo = 2700;
      SetTerms(context, InfoTypes.Grid8);
      newTermNo = 3000;
      SetTerms(context, InfoTypes.Grid9);
      newTermNo = 3300;
      SetTerms(context, InfoTypes.Grid10);
      newTermNo = 3600;
      SetTerms(context, InfoTypes.Grid11);
      newTermNo = 3900;
      SetTerms(context, InfoTypes.Grid12);
      newTermNo = 4200;
      SetTerms(context, InfoTypes.Grid13);
      newTermNo = 4500;
      SetTerms(context, InfoTypes.Grid14);
      newTermNo = 4800;
      SetTerms(context, InfoTypes.Grid15);
      newTermNo = 5100;
      SetTerms(context, InfoTypes.Grid16);
      newTermNo = 5400;
      SetTerms(context, InfoTypes.Grid17);
      newTermNo = 5700;
      SetTerms(context, InfoTypes.Grid18);
      newTermNo = 6000;
      SetTerms(context, InfoTypes.Grid19);
      newTermNo = 6300;
      SetTerms(context, InfoTypes.Grid20);
      newTermNo = 6600;
      SetTerms(context, InfoTypes.Grid21);
      newTermNo = 6900;
      SetTerms(context, InfoTypes.Grid22);
      newTermNo = 7200;
      SetTerms(context, InfoTypes.Grid23);
      newTermNo = 7500;
      SetTerms(context, InfoTypes.Grid24);
    }
  }
}
