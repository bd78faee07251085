/*
 * Turns formula text containing brace-wrapped placeholders into an NCalc expression over numbered
 * parameters, then evaluates that expression against an info record. GetCompiledExpression passes
 * each {...} group to ParseParameter. ParseParameter classifies the group as a plain term or as a
 * Many, ManyMany, PMany, POne or PManyMany path, appends an ExpressionTerm to a shared list, and
 * substitutes a name such as Para0 or Para1. GetValue must receive that compiled pair. It walks
 * the list in order, resolves each term from the record or one of its related records, binds the
 * value under the matching name alongside a Value parameter, and evaluates. Failures on either
 * side end in an empty expression or a null result, not in an exception.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Utils;
using PanoramicData.NCalcExtensions;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 計算式の計算クラス
    /// </summary>
    public static class CalcExpression
    {
        /// <summary>
        /// 計算式文字列から、コンパイル済み計算式を得るメソッド
        /// </summary>
        /// <param name="expressionString">計算式文字列</param>
        /// <returns>コンパイル済み計算式</returns>
        public static CompiledExpression GetCompiledExpression(string expressionString)
        {
            // Any exception raised while parsing is caught below and turned into an empty compiled
            // expression. This includes the throw in ParseParameter for an unknown collection name
            // and an int.Parse overflow on an index.
            try
            {
                // Null or empty input short-circuits to an empty expression, and GetValue returns
                // null for an empty expression.
                if (string.IsNullOrEmpty(expressionString))
                {
                    return new () {
                        Expression = "",
                        ParameterList = new ()
                    };
                }
                
                // "{{"を"¥u0000"に、"}}"を"¥u0001"に置き換える
                var expression = expressionString.Replace("{{", "\x0000").Replace("}}", "¥u0001");
           
                // パラメータより"{}"内を取出、正規表現を作る
                var reg = @"{.*?}";
                
                // パラメータのリストを作る
                var parameterList = new List<ExpressionTerm>();
                
                // Starts at -1 because ParseParameter increments the counter before building the
                // name, so the first accepted placeholder becomes Para0.
                var parameterNo = -1;
                
                // Each non-greedy {...} match is replaced by whatever ParseParameter returns. The
                // list and the counter are passed by ref, so every match appends to the same list
                // in left-to-right order and each entry's ParaN matches its position. For example,
                // "{T1} + {ManyBs[2].T2}", where T1 and T2 are TermNames members, becomes "Para0 +
                // Para1", with a Normal entry followed by a Many entry for type B and No 2.
                var replacedExpression = new Regex(reg).Replace(
                    expression,
                    match => ParseParameter(match, ref parameterList, ref parameterNo));
            
                // 置換済みの"¥u0000"を"{"に、"¥u0001"を"}"に置き換える
                replacedExpression = replacedExpression.Replace("\x0000", "{").Replace("¥u0001", "}");

                // The Para names inside Expression only mean something together with this list,
                // because GetValue binds values by the ParameterName stored in each entry.
                return new CompiledExpression {
                    Expression = replacedExpression,
                    ParameterList = parameterList
                };

            }
            catch(Exception)
            {
                // Partial results are discarded, so an exception on any single placeholder empties
                // the whole formula.
                return new () {
                    Expression = "",
                    ParameterList = new ()
                };
            }
        }

        
        
        /// <summary>
        /// コンパイル済み計算式から計算実行結果の値を得るメソッド
        /// </summary>
        /// <param name="term">計算式項目情報</param>
        /// <param name="compiledExpression">コンパイル済み計算式</param>
        /// <param name="infoAZ">実体情報</param>
        /// <param name="value">計算式項目値</param>
        /// <returns>計算実行結果の値</returns>
        public static object? GetValue(Term term, CompiledExpression compiledExpression, InfoInterface infoAZ, object? value)
        {
            if (string.IsNullOrEmpty(compiledExpression.Expression))
            {
                return null;
            }
            
            // A new ExtendedExpression is built on every call, so parameter values bound for one
            // record never carry over to the next evaluation.
            var expression = new ExtendedExpression(compiledExpression.Expression);

            // Formulas can always refer to the item's own value as Value, whatever placeholders
            // they contain.
            expression.Parameters["Value"] = value;
                
            // Each entry resolves to one object. RelationType decides whether it is read from
            // infoAZ itself or from a record reached through infoAZ.Base, and the collection cases
            // also use TargetInfoType and No.
            foreach (var e in compiledExpression.ParameterList)
            {
                var entity = (object?)null;

                switch (e.RelationType)
                {
                    case RelationAllTypes.Normal:
                        // Normal terms are read directly from infoAZ by their short name.
                        entity = EntityUtils.GetContentObjectFromShortName(infoAZ, e.TermName);
                        break;
                    case RelationAllTypes.One:
                        // One relations pick the single related record of the target type. A type
                        // outside A–Z gives null, which is passed on to
                        // GetContentObjectFromShortName unchanged.
                        var oneInfo = e.TargetInfoType switch 
                        {
                            InfoTypes.A => infoAZ.Base.AOne,
                            InfoTypes.B => infoAZ.Base.BOne,
                            InfoTypes.C => infoAZ.Base.COne,
                            InfoTypes.D => infoAZ.Base.DOne,
                            InfoTypes.E => infoAZ.Base.EOne,
                            InfoTypes.F => infoAZ.Base.FOne,
                            InfoTypes.G => infoAZ.Base.GOne,
                            InfoTypes.H => infoAZ.Base.HOne,
                            InfoTypes.I => infoAZ.Base.IOne,
                            InfoTypes.J => infoAZ.Base.JOne,
                            InfoTypes.K => infoAZ.Base.KOne,
                            InfoTypes.L => infoAZ.Base.LOne,
                            InfoTypes.M => infoAZ.Base.MOne,
                            InfoTypes.N => infoAZ.Base.NOne,
                            InfoTypes.O => infoAZ.Base.OOne,
                            InfoTypes.P => infoAZ.Base.POne,
                            InfoTypes.Q => infoAZ.Base.QOne,
                            InfoTypes.R => infoAZ.Base.ROne,
                            InfoTypes.S => infoAZ.Base.SOne,
                            InfoTypes.T => infoAZ.Base.TOne,
                            InfoTypes.U => infoAZ.Base.UOne,
                            InfoTypes.V => infoAZ.Base.VOne,
                            InfoTypes.W => infoAZ.Base.WOne,
                            InfoTypes.X => infoAZ.Base.XOne,
                            InfoTypes.Y => infoAZ.Base.YOne,
                            InfoTypes.Z => infoAZ.Base.ZOne,
                            _ => null as InfoInterface
                        };
                        
                        // Whatever the lookup returns, including null, is handed over as is; a
                        // null entity later becomes an empty-string parameter.
                        entity = EntityUtils.GetContentObjectFromShortName(oneInfo, e.TermName);
                        break;
                    case RelationAllTypes.Many:
                        // Many relations index the target type's collection on Base with the join
                        // number parsed from the [n] in the placeholder, so "{ManyCs[3].X}" reads
                        // ManyCs[3].
                        var manyInfo = e.TargetInfoType switch 
                        {
                            InfoTypes.A => infoAZ.Base.ManyAs[e.No],
                            InfoTypes.B => infoAZ.Base.ManyBs[e.No],
                            InfoTypes.C => infoAZ.Base.ManyCs[e.No],
                            InfoTypes.D => infoAZ.Base.ManyDs[e.No],
                            InfoTypes.E => infoAZ.Base.ManyEs[e.No],
                            InfoTypes.F => infoAZ.Base.ManyFs[e.No],
                            InfoTypes.G => infoAZ.Base.ManyGs[e.No],
                            InfoTypes.H => infoAZ.Base.ManyHs[e.No],
                            InfoTypes.I => infoAZ.Base.ManyIs[e.No],
                            InfoTypes.J => infoAZ.Base.ManyJs[e.No],
                            InfoTypes.K => infoAZ.Base.ManyKs[e.No],
                            InfoTypes.L => infoAZ.Base.ManyLs[e.No],
                            InfoTypes.M => infoAZ.Base.ManyMs[e.No],
                            InfoTypes.N => infoAZ.Base.ManyNs[e.No],
                            InfoTypes.O => infoAZ.Base.ManyOs[e.No],
                            InfoTypes.P => infoAZ.Base.ManyPs[e.No],
                            InfoTypes.Q => infoAZ.Base.ManyQs[e.No],
                            InfoTypes.R => infoAZ.Base.ManyRs[e.No],
                            InfoTypes.S => infoAZ.Base.ManySs[e.No],
                            InfoTypes.T => infoAZ.Base.ManyTs[e.No],
                            InfoTypes.U => infoAZ.Base.ManyUs[e.No],
                            InfoTypes.V => infoAZ.Base.ManyVs[e.No],
                            InfoTypes.W => infoAZ.Base.ManyWs[e.No],
                            InfoTypes.X => infoAZ.Base.ManyXs[e.No],
                            InfoTypes.Y => infoAZ.Base.ManyYs[e.No],
                            InfoTypes.Z => infoAZ.Base.ManyZs[e.No],
                            _ => null as InfoInterface
                        };
                        
                        entity = EntityUtils.GetContentObjectFromShortName(manyInfo, e.TermName);
                        break;
                    case RelationAllTypes.ManyMany:
                        // Works like the Many case but reads from the ManyMany collections, using
                        // the No parsed from the ManyMany placeholder.
                        var manyManyInfo = e.TargetInfoType switch 
                        {
                            InfoTypes.A => infoAZ.Base.ManyManyAs[e.No],
                            InfoTypes.B => infoAZ.Base.ManyManyBs[e.No],
                            InfoTypes.C => infoAZ.Base.ManyManyCs[e.No],
                            InfoTypes.D => infoAZ.Base.ManyManyDs[e.No],
                            InfoTypes.E => infoAZ.Base.ManyManyEs[e.No],
                            InfoTypes.F => infoAZ.Base.ManyManyFs[e.No],
                            InfoTypes.G => infoAZ.Base.ManyManyGs[e.No],
                            InfoTypes.H => infoAZ.Base.ManyManyHs[e.No],
                            InfoTypes.I => infoAZ.Base.ManyManyIs[e.No],
                            InfoTypes.J => infoAZ.Base.ManyManyJs[e.No],
                            InfoTypes.K => infoAZ.Base.ManyManyKs[e.No],
                            InfoTypes.L => infoAZ.Base.ManyManyLs[e.No],
                            InfoTypes.M => infoAZ.Base.ManyManyMs[e.No],
                            InfoTypes.N => infoAZ.Base.ManyManyNs[e.No],
                            InfoTypes.O => infoAZ.Base.ManyManyOs[e.No],
                            InfoTypes.P => infoAZ.Base.ManyManyPs[e.No],
                            InfoTypes.Q => infoAZ.Base.ManyManyQs[e.No],
                            InfoTypes.R => infoAZ.Base.ManyManyRs[e.No],
                            InfoTypes.S => infoAZ.Base.ManyManySs[e.No],
                            InfoTypes.T => infoAZ.Base.ManyManyTs[e.No],
                            InfoTypes.U => infoAZ.Base.ManyManyUs[e.No],
                            InfoTypes.V => infoAZ.Base.ManyManyVs[e.No],
                            InfoTypes.W => infoAZ.Base.ManyManyWs[e.No],
                            InfoTypes.X => infoAZ.Base.ManyManyXs[e.No],
                            InfoTypes.Y => infoAZ.Base.ManyManyYs[e.No],
                            InfoTypes.Z => infoAZ.Base.ManyManyZs[e.No],
                            _ => null as InfoInterface
                        };
                        
                        entity = EntityUtils.GetContentObjectFromShortName(manyManyInfo, e.TermName);
                        break;
                    case RelationAllTypes.ParentOne:
                        // The parent is looked up only when BaseOneId is set. Otherwise entity
                        // stays null and the parameter is bound as an empty string.
                        if (infoAZ.BaseOneId != null)
                        {
                            (var ancestorInfo, var _ ) = EntityUtils.GetParentOneInfo(infoAZ);

                            // Only the first tuple element is used. A null parent also leaves
                            // entity null.
                            if (ancestorInfo != null)
                            {
                                entity = EntityUtils.GetContentObjectFromShortName(ancestorInfo, e.TermName);
                            }
                        }
                        break;
                    case RelationAllTypes.ParentMany:
                        // Mirrors the ParentOne case, but is gated on BaseManyId and resolved with
                        // GetParentInfo. TargetInfoType and No play no part here.
                        if (infoAZ.BaseManyId != null)
                        {
                            (var ancestorInfo, var _ ) = EntityUtils.GetParentInfo(infoAZ);

                            if (ancestorInfo != null)
                            {
                                entity = EntityUtils.GetContentObjectFromShortName(ancestorInfo, e.TermName);
                            }
                        }
                        break;
                    case RelationAllTypes.ParentManyMany:
                        // Parent many-to-many terms use the PManyMany collections, indexed by No.
                        var parentManyManyInfo = e.TargetInfoType switch 
                        {
                            InfoTypes.A => infoAZ.Base.PManyManyAs[e.No],
                            InfoTypes.B => infoAZ.Base.PManyManyBs[e.No],
                            InfoTypes.C => infoAZ.Base.PManyManyCs[e.No],
                            InfoTypes.D => infoAZ.Base.PManyManyDs[e.No],
                            InfoTypes.E => infoAZ.Base.PManyManyEs[e.No],
                            InfoTypes.F => infoAZ.Base.PManyManyFs[e.No],
                            InfoTypes.G => infoAZ.Base.PManyManyGs[e.No],
                            InfoTypes.H => infoAZ.Base.PManyManyHs[e.No],
                            InfoTypes.I => infoAZ.Base.PManyManyIs[e.No],
                            InfoTypes.J => infoAZ.Base.PManyManyJs[e.No],
                            InfoTypes.K => infoAZ.Base.PManyManyKs[e.No],
                            InfoTypes.L => infoAZ.Base.PManyManyLs[e.No],
                            InfoTypes.M => infoAZ.Base.PManyManyMs[e.No],
                            InfoTypes.N => infoAZ.Base.PManyManyNs[e.No],
                            InfoTypes.O => infoAZ.Base.PManyManyOs[e.No],
                            InfoTypes.P => infoAZ.Base.PManyManyPs[e.No],
                            InfoTypes.Q => infoAZ.Base.PManyManyQs[e.No],
                            InfoTypes.R => infoAZ.Base.PManyManyRs[e.No],
                            InfoTypes.S => infoAZ.Base.PManyManySs[e.No],
                            InfoTypes.T => infoAZ.Base.PManyManyTs[e.No],
                            InfoTypes.U => infoAZ.Base.PManyManyUs[e.No],
                            InfoTypes.V => infoAZ.Base.PManyManyVs[e.No],
                            InfoTypes.W => infoAZ.Base.PManyManyWs[e.No],
                            InfoTypes.X => infoAZ.Base.PManyManyXs[e.No],
                            InfoTypes.Y => infoAZ.Base.PManyManyYs[e.No],
                            InfoTypes.Z => infoAZ.Base.PManyManyZs[e.No],
                            _ => null as InfoInterface
                        };
                        
                        entity = EntityUtils.GetContentObjectFromShortName(parentManyManyInfo, e.TermName);
                        break;
                }
                
                // Unresolved terms are bound as an empty string rather than null, so every ParaN
                // name is defined for NCalc. Arithmetic on that empty string can still fail during
                // evaluation, and the checks below turn such failures into null.
                expression.Parameters[e.ParameterName] = entity == null ? "" : entity;
            }
            
            var retValue = (object?)null;
            
            // HasErrors reports errors found while parsing the expression text, so a malformed
            // formula returns null without being evaluated.
            if (expression.HasErrors())
            {
                return null;
            }

            try
            {
                // Errors raised during evaluation are swallowed and also reported as null, so
                // callers cannot tell a failed formula from one that legitimately produced null.
                retValue = expression.Evaluate();
            }
            catch (Exception)
            {
                return null;
            }

            return retValue;
        }

        /// <summary>
        /// パラメータをパースして計算式に置き換えるメソッド
        /// </summary>
        /// <param name="m">計算式以下のパラメータのマッチ項目</param>
        /// <param name="parameterList">計算式項目情報</param>
        /// <param name="paraNo">置換後のパラメータ番号</param>
        /// <returns>置き換え後のパラメータ名</returns>
        /// <exception cref="Exception">置き換えに失敗した場合</exception>
        private static string? ParseParameter(Match m, ref List<ExpressionTerm> parameterList, ref int paraNo)
        {
            // A new ExpressionTerm is created for each match, so every list entry is a separate
            // object.
            ExpressionTerm expr = new ();

            var matchText = m.Value;

            // Strips the outer braces and tries the whole inner text as a TermNames name; success
            // makes it a Normal term read from infoAZ itself. An empty "{}" gives "" and falls
            // through to the patterns below.
            if (Enum.TryParse(matchText.Substring(1, matchText.Length - 2), out TermNames termItem))
            {
                expr.RelationType = RelationAllTypes.Normal;
                // No has no role for Normal terms and is fixed at 0.
                expr.No = 0;
                expr.TermName = termItem;
                paraNo++;
                expr.ParameterName = "Para" + paraNo;

                parameterList.Add(expr);
                
                return expr.ParameterName;
            }

            // The pattern needs "{Many", exactly one character, then "s[digits]." and a term.
            // "{ManyManyAs[...]" fails because the character after "Many" must be followed by "s",
            // and "{PMany..." fails because "{" must come directly before "Many". Every path in
            // the loop body returns, so only the first match is ever used.
            foreach (Match match in Regex.Matches(matchText, @"{(Many.s)\[(\d+)]\.(.*)}"))
            {
                var fullMatch = match.Groups[0].Value     ;            
                var entityName =  match.Groups[1].Value    ;
                // \d+ guarantees digits, but a number too large for int makes int.Parse throw, and
                // GetCompiledExpression's catch then empties the whole formula.
                var entityNo = int.Parse(match.Groups[2].Value);     
                var termName = match.Groups[3].Value   ;        
                
                expr.RelationType = RelationAllTypes.Many;
                
                expr.No = entityNo;
                
                // Any character other than A–Z in the middle position, as in "{Many1s[0].X}",
                // reaches the default arm. The throw there aborts the whole compile through the
                // caller's catch.
                expr.TargetInfoType = entityName.ToString() switch
                {
                    "ManyAs" => InfoTypes.A,
                    "ManyBs" => InfoTypes.B,
                    "ManyCs" => InfoTypes.C,
                    "ManyDs" => InfoTypes.D,
                    "ManyEs" => InfoTypes.E,
                    "ManyFs" => InfoTypes.F,
                    "ManyGs" => InfoTypes.G,
                    "ManyHs" => InfoTypes.H,
                    "ManyIs" => InfoTypes.I,
                    "ManyJs" => InfoTypes.J,
                    "ManyKs" => InfoTypes.K,
                    "ManyLs" => InfoTypes.L,
                    "ManyMs" => InfoTypes.M,
                    "ManyNs" => InfoTypes.N,
                    "ManyOs" => InfoTypes.O,
                    "ManyPs" => InfoTypes.P,
                    "ManyQs" => InfoTypes.Q,
                    "ManyRs" => InfoTypes.R,
                    "ManySs" => InfoTypes.S,
                    "ManyTs" => InfoTypes.T,
                    "ManyUs" => InfoTypes.U,
                    "ManyVs" => InfoTypes.V,
                    "ManyWs" => InfoTypes.W,
                    "ManyXs" => InfoTypes.X,
                    "ManyYs" => InfoTypes.Y,
                    "ManyZs" => InfoTypes.Z,
                    _ => throw new Exception()
                };

                // The text after the dot must be a TermNames name. A parameter number is consumed
                // only on success, so a rejected placeholder leaves no gap in the Para numbering.
                if (Enum.TryParse(termName, out TermNames termItem2))
                {
                    expr.TermName = termItem2;
                    paraNo++;
                    expr.ParameterName = "Para" + paraNo;

                    parameterList.Add(expr);
                    
                    return expr.ParameterName;
                }

                // An unknown term returns null from the evaluator instead of the original
                // placeholder text, which differs from the fall-through at the end of the method.
                return null;
            }
            
            // Same shape as the Many case with the ManyMany prefix. "{PManyMany...}" does not
            // match because "{" must come directly before "ManyMany".
            foreach (Match match in Regex.Matches(matchText, @"{(ManyMany.s)\[(\d+)]\.(.*)}"))
            {
                var fullMatch = match.Groups[0].Value     ;            
                var entityName =  match.Groups[1].Value    ;            
                var entityNo = int.Parse(match.Groups[2].Value);     
                var termName = match.Groups[3].Value   ;        
                
                expr.RelationType = RelationAllTypes.ManyMany;
                
                expr.No = entityNo;
                
                expr.TargetInfoType = entityName.ToString() switch
                {
                    "ManyManyAs" => InfoTypes.A,
                    "ManyManyBs" => InfoTypes.B,
                    "ManyManyCs" => InfoTypes.C,
                    "ManyManyDs" => InfoTypes.D,
                    "ManyManyEs" => InfoTypes.E,
                    "ManyManyFs" => InfoTypes.F,
                    "ManyManyGs" => InfoTypes.G,
                    "ManyManyHs" => InfoTypes.H,
                    "ManyManyIs" => InfoTypes.I,
                    "ManyManyJs" => InfoTypes.J,
                    "ManyManyKs" => InfoTypes.K,
                    "ManyManyLs" => InfoTypes.L,
                    "ManyManyMs" => InfoTypes.M,
                    "ManyManyNs" => InfoTypes.N,
                    "ManyManyOs" => InfoTypes.O,
                    "ManyManyPs" => InfoTypes.P,
                    "ManyManyQs" => InfoTypes.Q,
                    "ManyManyRs" => InfoTypes.R,
                    "ManyManySs" => InfoTypes.S,
                    "ManyManyTs" => InfoTypes.T,
                    "ManyManyUs" => InfoTypes.U,
                    "ManyManyVs" => InfoTypes.V,
                    "ManyManyWs" => InfoTypes.W,
                    "ManyManyXs" => InfoTypes.X,
                    "ManyManyYs" => InfoTypes.Y,
                    "ManyManyZs" => InfoTypes.Z,
                    _ => throw new Exception()
                };

                if (Enum.TryParse(termName, out TermNames termItem2))
                {
                    expr.TermName = termItem2;
                    paraNo++;
                    expr.ParameterName = "Para" + paraNo;

                    parameterList.Add(expr);
                    
                    return expr.ParameterName;
                }

                return null;
            }
            
            // The escaped dot right after "PMany" keeps "{PManyManyAs[...]" out of this branch. No
            // and TargetInfoType are left unset because GetValue's ParentMany case does not use
            // them.
            foreach (Match match in Regex.Matches(matchText, @"{PMany\.(.*)}"))
            {
                var fullMatch = match.Groups[0].Value   ;            
                var termName = match.Groups[1].Value     ;       
                
                expr.RelationType = RelationAllTypes.ParentMany;
                
                if (Enum.TryParse(termName, out TermNames termItem2))
                {
                    expr.TermName = termItem2;
                    paraNo++;
                    expr.ParameterName = "Para" + paraNo;

                    parameterList.Add(expr);
                    
                    return expr.ParameterName;
                }

                return null;
            }
            
            // POne placeholders carry only a term name, with no index or type, since the parent is
            // found from infoAZ itself.
            foreach (Match match in Regex.Matches(matchText, @"{POne\.(.*)}"))
            {
                var fullMatch = match.Groups[0].Value        ;         
                var termName = match.Groups[1].Value         ;    
                
                expr.RelationType = RelationAllTypes.ParentOne;
                
                if (Enum.TryParse(termName, out TermNames termItem2))
                {
                    expr.TermName = termItem2;
                    paraNo++;
                    expr.ParameterName = "Para" + paraNo;

                    parameterList.Add(expr);
                    
                    return expr.ParameterName;
                }

                return null;
            }
            
            // Parent many-to-many placeholders are parsed like the Many case with the PManyMany
            // prefix and set No and TargetInfoType for the lookup in GetValue.
            foreach (Match match in Regex.Matches(matchText, @"{(PManyMany.s)\[(\d+)]\.(.*)}"))
            {
                var fullMatch = match.Groups[0].Value           ;     
                var entityName =  match.Groups[1].Value          ;      
                var entityNo = int.Parse(match.Groups[2].Value);     
                var termName = match.Groups[3].Value    ;            
                
                expr.RelationType = RelationAllTypes.ParentManyMany;
                
                expr.No = entityNo;
                
                // As in the other indexed cases, an unrecognised name throws and ends in an empty
                // compiled expression.
                expr.TargetInfoType = entityName.ToString() switch
                {
                    "PManyManyAs" => InfoTypes.A,
                    "PManyManyBs" => InfoTypes.B,
                    "PManyManyCs" => InfoTypes.C,
                    "PManyManyDs" => InfoTypes.D,
                    "PManyManyEs" => InfoTypes.E,
                    "PManyManyFs" => InfoTypes.F,
                    "PManyManyGs" => InfoTypes.G,
                    "PManyManyHs" => InfoTypes.H,
                    "PManyManyIs" => InfoTypes.I,
                    "PManyManyJs" => InfoTypes.J,
                    "PManyManyKs" => InfoTypes.K,
                    "PManyManyLs" => InfoTypes.L,
                    "PManyManyMs" => InfoTypes.M,
                    "PManyManyNs" => InfoTypes.N,
                    "PManyManyOs" => InfoTypes.O,
                    "PManyManyPs" => InfoTypes.P,
                    "PManyManyQs" => InfoTypes.Q,
                    "PManyManyRs" => InfoTypes.R,
                    "PManyManySs" => InfoTypes.S,
                    "PManyManyTs" => InfoTypes.T,
                    "PManyManyUs" => InfoTypes.U,
                    "PManyManyVs" => InfoTypes.V,
                    "PManyManyWs" => InfoTypes.W,
                    "PManyManyXs" => InfoTypes.X,
                    "PManyManyYs" => InfoTypes.Y,
                    "PManyManyZs" => InfoTypes.Z,
                    _ => throw new Exception()
                };

                // Numbering advances only when the term name is valid, which keeps ParaN aligned
                // with the list index.
                if (Enum.TryParse(termName, out TermNames termItem2))
                {
                    expr.TermName = termItem2;
                    paraNo++;
                    expr.ParameterName = "Para" + paraNo;

                    parameterList.Add(expr);
                    
                    return expr.ParameterName;
                }

                return null;
            }
            
            // Text that matches none of the patterns is put back verbatim, braces included, and
            // consumes no parameter number.
            return matchText;
        }
    }
}
