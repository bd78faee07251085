/*
 * Resets the stored input settings of every term to defaults chosen by its output name (出力用名称).
 * Each name maps to an IME mode and a converter, and unmatched names get Auto IME with no
 * converter. All terms are loaded and each one's TermExData is loaded through Categorys,
 * overwritten and passed back to Categorys.ReflectTermExData. Everything is saved once at the end,
 * and any exception is shown in an error dialog instead of propagating.
 */
using System;
using System.Linq;
using System.Windows;

namespace Prisarix.Initilize
{
    class InitializeTerm
    {
        /// <summary>
        /// 項目の初期値(IME設定、コンバータ設定等)を読み込む
        /// </summary>
        public void LoadDefaultIMEandConverter()
        {
            try
            {
                using (var dbMaster = PrisarixEntities.Create())
                {
                    var terms = dbMaster.Terms.ToList();

                    foreach (var term in terms)
                    {
                        //初期化
                        term.TermExData = Categorys.LoadTermExData(term);
                        // The converter and its parameter are cleared first, so branches that only
                        // set the IME leave no converter carried over from stored data.
                        term.TermExData.ConverterType = ConverterTypes.None;
                        term.TermExData.ConverterParameter = "";

                        // This is a substring match, not an exact one, and it is tested first, so
                        // any name containing 数値 or 計算値 gets Auto IME even if a later branch would
                        // also match it.
                        if (term.出力用名称.Contains("数値") || term.出力用名称.Contains("計算値"))
                        {
                            term.TermExData.IMEType = IMETypes.Auto;
                        }
                        else if (term.出力用名称 == "個人誕生日" || term.出力用名称 == "個人誕生月")
                        {
                            term.TermExData.IMEType = IMETypes.Off;
                        }
                        else if (term.出力用名称 == "個人Email" || term.出力用名称 == "個人URL" || term.出力用名称 == "URL" || term.出力用名称 == "Email" || term.出力用名称 == "SNS")
                        {
                            term.TermExData.IMEType = IMETypes.Off;
                            term.TermExData.ConverterType = ConverterTypes.ToHankaku;
                        }
                        else if (term.出力用名称 == "個人TEL1" || term.出力用名称 == "個人携帯電話" || term.出力用名称 == "TEL1" || term.出力用名称 == "TEL2" || term.出力用名称 == "携帯電話" || term.出力用名称 == "FAX")
                        {
                            term.TermExData.IMEType = IMETypes.Off;
                            term.TermExData.ConverterType = ConverterTypes.FormedTel;
                        }
                        else if (term.出力用名称 == "郵便番号")
                        {
                            term.TermExData.IMEType = IMETypes.Off;
                            term.TermExData.ConverterType = ConverterTypes.FormedPostalCode;
                        }
                        else if (term.出力用名称 == "住所1" || term.出力用名称 == "住所2")
                        {
                            // Addresses keep the IME on Auto but still convert input to
                            // half-width.
                            term.TermExData.IMEType = IMETypes.Auto;
                            term.TermExData.ConverterType = ConverterTypes.ToHankaku;
                        }
                        else if (term.出力用名称 == "団体名フリガナ" || term.出力用名称 == "姓フリガナ" || term.出力用名称 == "名フリガナ")
                        {
                            term.TermExData.IMEType = IMETypes.Katakana;
                            term.TermExData.ConverterType = ConverterTypes.ToKatakana;
                        }
                        else
                        {
                            term.TermExData.IMEType = IMETypes.Auto;
                        }
                        // This runs once per term after its IME and converter are set, before the
                        // single save below.
                        Categorys.ReflectTermExData(term);
                    }
                    // A failure anywhere in the loop skips this call, so no term's changes are
                    // saved.
                    dbMaster.SaveChanges();
                }
            }
            catch (Exception e)
            {
                // The error is reported only through this dialog, and the method then returns
                // normally to its caller.
                MessageEx.ShowDialog("エラーが発生しました。", e.Message, MessageBoxButton.OK, MessageBoxImage.Error, null);
            }
        }
    }
}
