/*
 * Resolves one brace-delimited template placeholder to a value read from an InfoInterface object.
 * GetStringReplaced passes the whole match text to GetObjectReplaced. That method tries a fixed
 * sequence of forms: a bare term name on the object itself, then the One, Many, ManyMany, PMany,
 * POne and PManyMany prefixes, each of which picks a related object through infoAZ.Base or
 * EntityUtils. Every form ends in ConvertTermNameToContentObject, which parses the trailing name
 * as a TermNames value and asks EntityUtils for the content. The first form that resolves wins, a
 * missing related object yields an empty string, and anything else unresolved comes back as the
 * input text.
 */
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Utils;
using System;
using System.Text.RegularExpressions;

namespace Prisarix.Utilities
{
    /// <summary>
    /// テンプレート文字列解析に使用する関数群。
    /// </summary>
    public static class ConvertAnalyzing
    {
        /// <summary>
        /// テンプレートの置換文字列を、オブジェクトの値に置き換える。
        /// </summary>
        public static string GetStringReplaced(Match m, InfoInterface infoAZ)
        {
            // m.Value is the full placeholder including its braces, for example "{OneA.X}", and
            // GetObjectReplaced relies on those braces being present.
            var contentObject = GetObjectReplaced(m.Value, infoAZ);
            // A null result becomes "". A placeholder that could not be resolved comes back as its
            // own text, so it stays visible in the output rather than disappearing.
            if (contentObject != null)
            {
                return contentObject.ToString();
            }
            return "";
        }
        /// <summary>
        /// テンプレートの置換文字列を、オブジェクトの値に置き換える。
        /// </summary>
        public static object? GetObjectReplaced(string analyzingString, InfoInterface infoAZ)
        {
            // contentObject is passed by ref to every resolution attempt below. The first attempt
            // strips the first and last characters on the assumption that they are braces, so
            // "{X}" becomes "X". If "X" parses as a TermNames value, the content is read from
            // infoAZ itself. An input shorter than two characters makes Substring throw
            // ArgumentOutOfRangeException. Enum.TryParse also accepts numeric text, so "{3}" is
            // treated as a term here.
            object? contentObject = null;
            //単語が{ }で囲まれていて、Term名を示すものならば、その値に置換する。
            if (ConvertTermNameToContentObject(analyzingString.Substring(1, analyzingString.Length - 2), infoAZ, ref contentObject))
            {
                // This may be null when the term's content is null, and GetStringReplaced then
                // produces "".
                return contentObject;
            }

            //OneのInfo.Termを置換する
            var match = Regex.Match(analyzingString, @"{(One.)\.(.*)}");//後の F.G 部分を抽出する。
            // The pattern is not anchored and the dot after "One" matches any single character.
            // For example, "{OneB.X}" gives group 1 "OneB" and group 2 "X". "{One1.X}" also
            // matches but lands in the default case. The greedy ".*" runs to the last "}", so the
            // input is expected to hold a single placeholder.
            if (match.Success)
            {
                string matchString = match.Groups[0].Value;
                string analyzingOne = match.Groups[1].Value;
                string analyzingClass = match.Groups[2].Value;

                InfoInterface? info;
                // The switch maps the letter after "One" to the matching Base property. A missing
                // object is handled differently from an unknown letter: the first yields "", the
                // second returns the input unchanged.
                switch (analyzingOne.ToString())
                {
                    case "OneA":
                        info = infoAZ.Base.AOne; break;
                    case "OneB":
                        info = infoAZ.Base.BOne; break;
                    case "OneC":
                        info = infoAZ.Base.COne; break;
                    case "OneD":
                        info = infoAZ.Base.DOne; break;
                    case "OneE":
                        info = infoAZ.Base.EOne; break;
                    case "OneF":
                        info = infoAZ.Base.FOne; break;
                    case "OneG":
                        info = infoAZ.Base.GOne; break;
                    case "OneH":
                        info = infoAZ.Base.HOne; break;
                    case "OneI":
                        info = infoAZ.Base.IOne; break;
                    case "OneJ":
                        info = infoAZ.Base.JOne; break;
                    case "OneK":
                        info = infoAZ.Base.KOne; break;
                    case "OneL":
                        info = infoAZ.Base.LOne; break;
                    case "OneM":
                        info = infoAZ.Base.MOne; break;
                    case "OneN":
                        info = infoAZ.Base.NOne; break;
                    case "OneO":
                        info = infoAZ.Base.OOne; break;
                    case "OneP":
                        info = infoAZ.Base.POne; break;
                    case "OneQ":
                        info = infoAZ.Base.QOne; break;
                    case "OneR":
                        info = infoAZ.Base.ROne; break;
                    case "OneS":
                        info = infoAZ.Base.SOne; break;
                    case "OneT":
                        info = infoAZ.Base.TOne; break;
                    case "OneU":
                        info = infoAZ.Base.UOne; break;
                    case "OneV":
                        info = infoAZ.Base.VOne; break;
                    case "OneW":
                        info = infoAZ.Base.WOne; break;
                    case "OneX":
                        info = infoAZ.Base.XOne; break;
                    case "OneY":
                        info = infoAZ.Base.YOne; break;
                    case "OneZ":
                        info = infoAZ.Base.ZOne; break;
                    default:
                        // An unknown One name keeps the placeholder text, and no later pattern is
                        // tried.
                        return analyzingString;
                }
                // The named slot exists but holds no object, so the placeholder is replaced by
                // nothing.
                if (info == null)
                {
                    //置換できないので空文字を返す処理
                    return "";
                }
                else if (ConvertTermNameToContentObject(analyzingClass, info, ref contentObject))
                {
                    // If the term name does not parse, control falls through to the remaining
                    // patterns. Those need different prefixes, so this usually ends at the final
                    // return of the original text.
                    return contentObject;
                }
            }

            //ManyのInfo.Termを置換する
            foreach (Match m in Regex.Matches(analyzingString, @"{(Many.s)\[(\d+)]\.(.*)}"))
            {
                // "{ManyB[2].X}" does not match; the form is "{ManyBs[2].X}", which gives
                // "ManyBs", "2" and "X". Exactly one character must sit between "Many" and "s", so
                // "{ManyManyAs[0].X}" is not matched here and is left for the next loop.
                string matchString = m.Groups[0].Value; //置換前のテキストを抽出する
                string analyzingMany = m.Groups[1].Value;//テキストのManyXsを抽出する。
                // "\d+" has no length limit, so a digit run above int.MaxValue makes int.Parse
                // throw OverflowException.
                int analyzingManyIndex = int.Parse(m.Groups[2].Value);//リストのインデックスを数値として取得する。
                string analyzingClass = m.Groups[3].Value;//置換後のテキストから、フィールド名を取得する。

                InfoInterface? info;
                // The letter selects which Base collection is indexed, and the index picks one
                // element from it.
                switch (analyzingMany.ToString())
                {
                    case "ManyAs":
                        info = infoAZ.Base.ManyAs[analyzingManyIndex]; break;
                    case "ManyBs":
                        info = infoAZ.Base.ManyBs[analyzingManyIndex]; break;
                    case "ManyCs":
                        info = infoAZ.Base.ManyCs[analyzingManyIndex]; break;
                    case "ManyDs":
                        info = infoAZ.Base.ManyDs[analyzingManyIndex]; break;
                    case "ManyEs":
                        info = infoAZ.Base.ManyEs[analyzingManyIndex]; break;
                    case "ManyFs":
                        info = infoAZ.Base.ManyFs[analyzingManyIndex]; break;
                    case "ManyGs":
                        info = infoAZ.Base.ManyGs[analyzingManyIndex]; break;
                    case "ManyHs":
                        info = infoAZ.Base.ManyHs[analyzingManyIndex]; break;
                    case "ManyIs":
                        info = infoAZ.Base.ManyIs[analyzingManyIndex]; break;
                    case "ManyJs":
                        info = infoAZ.Base.ManyJs[analyzingManyIndex]; break;
                    case "ManyKs":
                        info = infoAZ.Base.ManyKs[analyzingManyIndex]; break;
                    case "ManyLs":
                        info = infoAZ.Base.ManyLs[analyzingManyIndex]; break;
                    case "ManyMs":
                        info = infoAZ.Base.ManyMs[analyzingManyIndex]; break;
                    case "ManyNs":
                        info = infoAZ.Base.ManyNs[analyzingManyIndex]; break;
                    case "ManyOs":
                        info = infoAZ.Base.ManyOs[analyzingManyIndex]; break;
                    case "ManyPs":
                        info = infoAZ.Base.ManyPs[analyzingManyIndex]; break;
                    case "ManyQs":
                        info = infoAZ.Base.ManyQs[analyzingManyIndex]; break;
                    case "ManyRs":
                        info = infoAZ.Base.ManyRs[analyzingManyIndex]; break;
                    case "ManySs":
                        info = infoAZ.Base.ManySs[analyzingManyIndex]; break;
                    case "ManyTs":
                        info = infoAZ.Base.ManyTs[analyzingManyIndex]; break;
                    case "ManyUs":
                        info = infoAZ.Base.ManyUs[analyzingManyIndex]; break;
                    case "ManyVs":
                        info = infoAZ.Base.ManyVs[analyzingManyIndex]; break;
                    case "ManyWs":
                        info = infoAZ.Base.ManyWs[analyzingManyIndex]; break;
                    case "ManyXs":
                        info = infoAZ.Base.ManyXs[analyzingManyIndex]; break;
                    case "ManyYs":
                        info = infoAZ.Base.ManyYs[analyzingManyIndex]; break;
                    case "ManyZs":
                        info = infoAZ.Base.ManyZs[analyzingManyIndex]; break;
                    default:
                        return analyzingString;
                }

                // The indexed element is empty, so the placeholder is removed.
                if (info == null)
                {
                    //置換できないので空文字を返す処理
                    return "";
                }
                else if (ConvertTermNameToContentObject(analyzingClass, info, ref contentObject))
                {
                    // Each iteration either returns or moves on. If the term fails to parse, the
                    // loop tries the next match, and with a single placeholder there normally is
                    // none.
                    return contentObject;
                }
            }

            //ManyManyのInfo.Termを置換する
            foreach (Match m in Regex.Matches(analyzingString, @"{(ManyMany.s)\[(\d+)]\.(.*)}"))
            {
                // The form is "{ManyManyCs[0].X}", which gives "ManyManyCs", 0 and "X". The lookup
                // mirrors the Many loop but reads the ManyMany collections of infoAZ.Base.
                string matchString = m.Groups[0].Value; //置換前のテキストを抽出する
                string analyzingMany = m.Groups[1].Value;//テキストのManyXsを抽出する。
                int analyzingManyIndex = int.Parse(m.Groups[2].Value);//リストのインデックスを数値として取得する。
                string analyzingClass = m.Groups[3].Value;//置換後のテキストから、フィールド名を取得する。

                InfoInterface? info;
                // An unrecognised ManyMany name returns the input unchanged, while an empty
                // element below returns "".
                switch (analyzingMany.ToString())
                {
                    case "ManyManyAs":
                        info = infoAZ.Base.ManyManyAs[analyzingManyIndex]; break;
                    case "ManyManyBs":
                        info = infoAZ.Base.ManyManyBs[analyzingManyIndex]; break;
                    case "ManyManyCs":
                        info = infoAZ.Base.ManyManyCs[analyzingManyIndex]; break;
                    case "ManyManyDs":
                        info = infoAZ.Base.ManyManyDs[analyzingManyIndex]; break;
                    case "ManyManyEs":
                        info = infoAZ.Base.ManyManyEs[analyzingManyIndex]; break;
                    case "ManyManyFs":
                        info = infoAZ.Base.ManyManyFs[analyzingManyIndex]; break;
                    case "ManyManyGs":
                        info = infoAZ.Base.ManyManyGs[analyzingManyIndex]; break;
                    case "ManyManyHs":
                        info = infoAZ.Base.ManyManyHs[analyzingManyIndex]; break;
                    case "ManyManyIs":
                        info = infoAZ.Base.ManyManyIs[analyzingManyIndex]; break;
                    case "ManyManyJs":
                        info = infoAZ.Base.ManyManyJs[analyzingManyIndex]; break;
                    case "ManyManyKs":
                        info = infoAZ.Base.ManyManyKs[analyzingManyIndex]; break;
                    case "ManyManyLs":
                        info = infoAZ.Base.ManyManyLs[analyzingManyIndex]; break;
                    case "ManyManyMs":
                        info = infoAZ.Base.ManyManyMs[analyzingManyIndex]; break;
                    case "ManyManyNs":
                        info = infoAZ.Base.ManyManyNs[analyzingManyIndex]; break;
                    case "ManyManyOs":
                        info = infoAZ.Base.ManyManyOs[analyzingManyIndex]; break;
                    case "ManyManyPs":
                        info = infoAZ.Base.ManyManyPs[analyzingManyIndex]; break;
                    case "ManyManyQs":
                        info = infoAZ.Base.ManyManyQs[analyzingManyIndex]; break;
                    case "ManyManyRs":
                        info = infoAZ.Base.ManyManyRs[analyzingManyIndex]; break;
                    case "ManyManySs":
                        info = infoAZ.Base.ManyManySs[analyzingManyIndex]; break;
                    case "ManyManyTs":
                        info = infoAZ.Base.ManyManyTs[analyzingManyIndex]; break;
                    case "ManyManyUs":
                        info = infoAZ.Base.ManyManyUs[analyzingManyIndex]; break;
                    case "ManyManyVs":
                        info = infoAZ.Base.ManyManyVs[analyzingManyIndex]; break;
                    case "ManyManyWs":
                        info = infoAZ.Base.ManyManyWs[analyzingManyIndex]; break;
                    case "ManyManyXs":
                        info = infoAZ.Base.ManyManyXs[analyzingManyIndex]; break;
                    case "ManyManyYs":
                        info = infoAZ.Base.ManyManyYs[analyzingManyIndex]; break;
                    case "ManyManyZs":
                        info = infoAZ.Base.ManyManyZs[analyzingManyIndex]; break;
                    default:
                        return analyzingString;
                }

                if (info == null)
                {
                    //置換できないので空文字を返す処理
                    return "";
                }
                else if (ConvertTermNameToContentObject(analyzingClass, info, ref contentObject))
                {
                    return contentObject;
                }
            }

            //一つ上のManyのInfo.Termを置換する
            foreach (Match m in Regex.Matches(analyzingString, @"{PMany\.(.*)}"))
            {
                // The form is "{PMany.X}", which gives "X" and takes no index. A literal dot must
                // follow "PMany", so "{PManyManyAs[0].X}" is not caught here.
                string matchString = m.Groups[0].Value; //置換前のテキストを抽出する
                string analyzingClass = m.Groups[1].Value;//置換後のテキストから、フィールド名を取得する。

                // Without a BaseManyId there is no parent to read from, so the placeholder is
                // blanked before any lookup runs.
                if (infoAZ.BaseManyId == null)
                {
                    //置換できないので空文字を返す処理
                    return "";
                }
                else
                {
                    // Only the parent object is used; the type returned alongside it plays no part
                    // in the lookup.
                    var (infoParent, infoParentType) = EntityUtils.GetParentInfo(infoAZ);

                    if (infoParent == null)
                    {
                        //置換できないので空文字を返す処理
                        return "";
                    }
                    else if (ConvertTermNameToContentObject(analyzingClass, infoParent, ref contentObject))
                    {
                        return contentObject;
                    }
                }
            }

            //一つ上のOneのInfo.Termを置換する
            foreach (Match m in Regex.Matches(analyzingString, @"{POne\.(.*)}"))
            {
                // This branch mirrors the PMany branch but is guarded by BaseOneId and resolves
                // the parent through GetParentOneInfo instead.
                string matchString = m.Groups[0].Value; //置換前のテキストを抽出する
                string analyzingClass = m.Groups[1].Value;//置換後のテキストから、フィールド名を取得する。

                if (infoAZ.BaseOneId == null)
                {
                    //置換できないので空文字を返す処理
                    return "";
                }
                else
                {
                    var (infoParent, infoParentType) = EntityUtils.GetParentOneInfo(infoAZ);

                    if (infoParent == null)
                    {
                        //置換できないので空文字を返す処理
                        return "";
                    }
                    else if (ConvertTermNameToContentObject(analyzingClass, infoParent, ref contentObject))
                    {
                        return contentObject;
                    }
                }
            }

            //一つ上のManyManyのInfo.Termを置換する
            foreach (Match m in Regex.Matches(analyzingString, @"{(PManyMany.s)\[(\d+)]\.(.*)}"))
            {
                // The form is "{PManyManyAs[1].X}", which gives "PManyManyAs", 1 and "X". Despite
                // the P prefix, the element is read from infoAZ.Base's PManyMany collections and
                // not through EntityUtils' parent lookups.
                string matchString = m.Groups[0].Value; //置換前のテキストを抽出する
                string analyzingManyMany = m.Groups[1].Value;//テキストのManyXsを抽出する。
                int analyzingManyManyIndex = int.Parse(m.Groups[2].Value);//リストのインデックスを数値として取得する。
                string analyzingClass = m.Groups[3].Value;//置換後のテキストから、フィールド名を取得する。

                InfoInterface? info;
                switch (analyzingManyMany.ToString())
                {
                    case "PManyManyAs":
                        info = infoAZ.Base.PManyManyAs[analyzingManyManyIndex]; break;
                    case "PManyManyBs":
                        info = infoAZ.Base.PManyManyBs[analyzingManyManyIndex]; break;
                    case "PManyManyCs":
                        info = infoAZ.Base.PManyManyCs[analyzingManyManyIndex]; break;
                    case "PManyManyDs":
                        info = infoAZ.Base.PManyManyDs[analyzingManyManyIndex]; break;
                    case "PManyManyEs":
                        info = infoAZ.Base.PManyManyEs[analyzingManyManyIndex]; break;
                    case "PManyManyFs":
                        info = infoAZ.Base.PManyManyFs[analyzingManyManyIndex]; break;
                    case "PManyManyGs":
                        info = infoAZ.Base.PManyManyGs[analyzingManyManyIndex]; break;
                    case "PManyManyHs":
                        info = infoAZ.Base.PManyManyHs[analyzingManyManyIndex]; break;
                    case "PManyManyIs":
                        info = infoAZ.Base.PManyManyIs[analyzingManyManyIndex]; break;
                    case "PManyManyJs":
                        info = infoAZ.Base.PManyManyJs[analyzingManyManyIndex]; break;
                    case "PManyManyKs":
                        info = infoAZ.Base.PManyManyKs[analyzingManyManyIndex]; break;
                    case "PManyManyLs":
                        info = infoAZ.Base.PManyManyLs[analyzingManyManyIndex]; break;
                    case "PManyManyMs":
                        info = infoAZ.Base.PManyManyMs[analyzingManyManyIndex]; break;
                    case "PManyManyNs":
                        info = infoAZ.Base.PManyManyNs[analyzingManyManyIndex]; break;
                    case "PManyManyOs":
                        info = infoAZ.Base.PManyManyOs[analyzingManyManyIndex]; break;
                    case "PManyManyPs":
                        info = infoAZ.Base.PManyManyPs[analyzingManyManyIndex]; break;
                    case "PManyManyQs":
                        info = infoAZ.Base.PManyManyQs[analyzingManyManyIndex]; break;
                    case "PManyManyRs":
                        info = infoAZ.Base.PManyManyRs[analyzingManyManyIndex]; break;
                    case "PManyManySs":
                        info = infoAZ.Base.PManyManySs[analyzingManyManyIndex]; break;
                    case "PManyManyTs":
                        info = infoAZ.Base.PManyManyTs[analyzingManyManyIndex]; break;
                    case "PManyManyUs":
                        info = infoAZ.Base.PManyManyUs[analyzingManyManyIndex]; break;
                    case "PManyManyVs":
                        info = infoAZ.Base.PManyManyVs[analyzingManyManyIndex]; break;
                    case "PManyManyWs":
                        info = infoAZ.Base.PManyManyWs[analyzingManyManyIndex]; break;
                    case "PManyManyXs":
                        info = infoAZ.Base.PManyManyXs[analyzingManyManyIndex]; break;
                    case "PManyManyYs":
                        info = infoAZ.Base.PManyManyYs[analyzingManyManyIndex]; break;
                    case "PManyManyZs":
                        info = infoAZ.Base.PManyManyZs[analyzingManyManyIndex]; break;
                    default:
                        return analyzingString;
                }
                // The indexed element is empty, so the placeholder is removed. An unknown name
                // returned the input earlier.
                if (info == null)
                {
                    //置換できないので空文字を返す処理
                    return "";
                }
                else if (ConvertTermNameToContentObject(analyzingClass, info, ref contentObject))
                {
                    // If nothing resolves, execution continues past this loop and returns
                    // analyzingString, braces and all.
                    return contentObject;
                }
            }

            //置換できなかったので元の文字列を返す
            return analyzingString;
        }


        /// <summary>
        /// 単語から、Terms型のShortNameにマッチするものを
        /// Content文字列に置き換える。
        /// </summary>
        public static bool ConvertTermNameToContent(string termNameString, InfoInterface info, ref string contentString)
        {
            // This is the string counterpart of ConvertTermNameToContentObject. It returns false
            // for a null info or an unparsable name, and in both cases contentString keeps its
            // previous value.
            if (info == null)
            {
                return false;
            }

            //文字列がBTerm.Termsの列挙子にマッチするかを検査。
            TermNames termName;
            // Enum.TryParse without ignoreCase is case-sensitive, so the name must match a
            // TermNames member's exact spelling.
            var hasParsed = Enum.TryParse(termNameString, out termName);
            //True、列挙子なので文字列に置き換える
            if (hasParsed)
            {
                // The content is converted to text here, so callers always receive a string and
                // not the underlying value.
                contentString = EntityUtils.GetContentFromShortName(info, termName).ToString();
                return true;
            }
            return false;
        }

        /// <summary>
        /// This is the object-returning twin used by GetObjectReplaced. The content is stored with
        /// its own type, and null is allowed, so the caller decides how to render it.
        /// </summary>
        private static bool ConvertTermNameToContentObject(string termNameString, InfoInterface info, ref object? contentObject)
        {
            if (info == null)
            {
                return false;
            }

            //文字列がBTerm.Termsの列挙子にマッチするかを検査。
            TermNames termName;
            // A failed parse leaves contentObject untouched and returns false, which lets
            // GetObjectReplaced try its next pattern.
            var hasParsed = Enum.TryParse(termNameString, out termName);
            //True、列挙子なのでオブジェクトに置き換える
            if (hasParsed)
            {
                contentObject = EntityUtils.GetContentObjectFromShortName(info, termName);
                return true;
            }
            return false;
        }
    }
}
