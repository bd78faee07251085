/*
 * Holds application-wide constants and lookup lists in a static class whose static constructor
 * runs once, before the class is first used. That constructor reads the OS version through
 * GlobalHelper.RtlGetVersion and sets two Windows-version flags from it. It then fills the IME and
 * converter lists, each pairing an enum value with a Japanese display title. Any exception there
 * is shown in a dialog and not rethrown, so the lists may be left partly filled.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using Prisarix.Category;
using Prisarix.Utility;
using Prisarix.Core.BaseTerm;
using Prisarix.Utilities;

namespace Prisarix
{
    public static class Global
    {
        /// <summary>
        /// An #AARRGGBB string with opaque alpha and equal red, green and blue components, which
        /// makes a light grey.
        /// </summary>
        public static readonly string HeaderColor = "#FFF2F2F2";
        /// <summary>
        /// Control names are kept here so every lookup by name uses the same spelling.
        /// </summary>
        public static readonly string MoveButtonName = "MoveButton";
        public static readonly string DuplicateButtonName = "DuplicateButton";
        public static readonly string AddinProcessButtonName = "AddinProcessButton";
        /// <summary>
        /// A single brush instance that every user of this static field shares.
        /// </summary>
        public static readonly SolidColorBrush ForgroundBrushText = new SolidColorBrush(Colors.Black);

        public static readonly int DatabaseVersion = 1500;
        /// <summary>
        /// Settable, so the whole list can be replaced; the static constructor fills the initial
        /// instance in display order.
        /// </summary>
        public static List<IMETypeTitle> IMETypeList { get; set; } = new List<IMETypeTitle>();
        public static List<ConverterTypeTitle> ConverterTypeList { get; set; } = new List<ConverterTypeTitle>();
        /// <summary>
        /// Static field and property initializers run before this body, so the Clear and Add calls
        /// below act on the lists created above.
        /// </summary>
        static Global()
        {
            try
            {
                // The out struct is stored as-is; if this call throws, VersionInformation and both
                // flags keep their default values.
                GlobalHelper.RtlGetVersion(out GlobalHelper.OsVersionInfo info);
                VersionInformation = info;
                // Only 6.3 and a major version of 10 are matched; any other pair, such as 6.1,
                // leaves IsOverWindows10 at its default of false.
                if (VersionInformation.MajorVersion == 6 && VersionInformation.MinorVersion == 3)
                {
                    //win 8.1
                    IsOverWindows10 = false;
                }
                else if (VersionInformation.MajorVersion == 10)
                {
                    //win 10
                    IsOverWindows10 = true;
                    // Set only in the Windows 10 branch, so on 8.1 and on every other version it
                    // stays false.
                    IsExistsJapanesePhoneticAnalyzer = true;
                }


                //Make IME Type List
                IMETypeList.Clear();
                // The order of the Add calls is the order of the entries in the list, with Auto
                // first and half-width alphanumeric last.
                IMETypeList.Add(new IMETypeTitle() { IMEType = IMETypes.Auto, Title = "自動" });
                IMETypeList.Add(new IMETypeTitle() { IMEType = IMETypes.NoControl, Title = "設定無し" });
                IMETypeList.Add(new IMETypeTitle() { IMEType = IMETypes.Disable, Title = "IME自体を無効" });
                IMETypeList.Add(new IMETypeTitle() { IMEType = IMETypes.On, Title = "オン" });
                IMETypeList.Add(new IMETypeTitle() { IMEType = IMETypes.Off, Title = "オフ" });
                IMETypeList.Add(new IMETypeTitle() { IMEType = IMETypes.Hiragana, Title = "ひらがな" });
                IMETypeList.Add(new IMETypeTitle() { IMEType = IMETypes.Katakana, Title = "全角カタカナ" });
                IMETypeList.Add(new IMETypeTitle() { IMEType = IMETypes.AlphaFull, Title = "全角英数" });
                IMETypeList.Add(new IMETypeTitle() { IMEType = IMETypes.KatakanaHalf, Title = "半角カタカナ" });
                IMETypeList.Add(new IMETypeTitle() { IMEType = IMETypes.Alpha, Title = "半角英数" });


                //Make Converter Type List
                ConverterTypeList.Clear();
                // None comes first as the no-conversion choice, and WithParameter comes last.
                ConverterTypeList.Add(new ConverterTypeTitle() { ConverterType = ConverterTypes.None, Title = "指定無し" });
                ConverterTypeList.Add(new ConverterTypeTitle() { ConverterType = ConverterTypes.FormedTel, Title = "ハイフン付き電話番号" });
                ConverterTypeList.Add(new ConverterTypeTitle() { ConverterType = ConverterTypes.FormedPostalCode, Title = "ハイフン付き郵便番号" });
                ConverterTypeList.Add(new ConverterTypeTitle() { ConverterType = ConverterTypes.ToHiragana, Title = "全角ひらがなに変換" });
                ConverterTypeList.Add(new ConverterTypeTitle() { ConverterType = ConverterTypes.ToKatakana, Title = "全角カタカナに変換" });
                ConverterTypeList.Add(new ConverterTypeTitle() { ConverterType = ConverterTypes.ToHankaku, Title = "半角英数字に変換" });
                ConverterTypeList.Add(new ConverterTypeTitle() { ConverterType = ConverterTypes.ToZenkaku, Title = "全角英数字に変換" });
                ConverterTypeList.Add(new ConverterTypeTitle() { ConverterType = ConverterTypes.ToHankakuKana, Title = "半角カタカナに変換" });
                ConverterTypeList.Add(new ConverterTypeTitle() { ConverterType = ConverterTypes.ToZenkakuKana, Title = "全角カタカナに変換" });
                ConverterTypeList.Add(new ConverterTypeTitle() { ConverterType = ConverterTypes.WithParameter, Title = "パラメータで指定" });
            }
            catch (Exception ex)
            {
                // Shows the full exception text. The constructor then finishes normally, so Global
                // stays usable with whatever was set before the failure.
                MessageEx.ShowDialog("Global初期化で、エラー", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        /// <summary>
        /// Written only by the static constructor, despite the public setter.
        /// </summary>
        public static GlobalHelper.OsVersionInfo VersionInformation { get; set; }
        public static bool IsOverWindows10 { get; set; }
        public static bool IsExistsJapanesePhoneticAnalyzer { get; set; }

    }
}
