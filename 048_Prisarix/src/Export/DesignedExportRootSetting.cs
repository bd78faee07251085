/*
 * Builds the shared dropdown lists for the export settings screen from two enums, and holds the
 * saved export settings: a format version plus a list of export roots. ReadTermList clears and
 * refills both static lists, pairing each enum value's integer, name and display label, so calling
 * it again replaces entries instead of duplicating them. Target labels come from the running WPF
 * application's resources, and availability labels are fixed strings; any enum value without a
 * case gets an empty label.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;

namespace Prisarix.Export
{
    /// <summary>XML出力設定（保存用）</summary>
    public class DesignedExportRootSetting
    {
        /// <summary>
        /// 後々の互換性維持のためバージョンを記載しておく。
        /// </summary>
        public int DesignedExportXMLSettingVersion { get; set; } = 1;
        /// <summary>出力項目リスト</summary>
        public List<DesignedExportRoot> DesignedExportSettingList { get; set; } = new List<DesignedExportRoot>();       
    }

    /// <summary>出力対象項目一覧</summary>
    public class DesignedExportTargetTerm
    {
        /// <summary>出力対象タイプ</summary>
        public DesignedExportTargetType Type { get; set; }
        /// <summary>出力対象タイプID</summary>
        public int ID { get; set; }
        /// <summary>出力対象タイプ選択肢名</summary>
        public string Name { get; set; }
        /// <summary>出力対象タイプ用語（WPFでバインドするとき用）</summary>
        public string Term { get; set; }
    }

    /// <summary>出力項目一覧</summary>
    public class DesignedExportAvailableTerm
    {
        /// <summary>判定タイプ</summary>
        public DesignedExportAvailableType Type { get; set; }
        /// <summary>判定タイプID</summary>
        public int ID { get; set; }
        /// <summary>判定タイプ選択肢名</summary>
        public string Name { get; set; }
        /// <summary>判定タイプ用語（WPFでバインドするとき用）</summary>
        public string Term { get; set; }
    }

    /// <summary>
    /// ItemsSourceExtensionクラス。
    /// </summary>
    public static class ItemsSourceExtension
    {
        /// <summary>出力設定画面のドロップダウンリスト項目用リスト集</summary>
        public static List<DesignedExportTargetTerm> TargetTableTermList { get; set; } = new List<DesignedExportTargetTerm>();
        /// <summary>出力設定画面のドロップダウンリスト項目用リスト集</summary>
        public static List<DesignedExportAvailableTerm> DesignedExportAvailableTermList { get; set; } = new List<DesignedExportAvailableTerm>();

        /// <summary>
        /// Both lists are static and shared, so anything bound to them sees entries only after this
        /// runs, in the order Enum.GetValues returns.
        /// </summary>
        public static void ReadTermList()
        {
            // 出力対象項目一覧
            TargetTableTermList.Clear();
            foreach (DesignedExportTargetType element in Enum.GetValues(typeof(DesignedExportTargetType)))
            {
                string Name = Enum.GetName(typeof(DesignedExportTargetType), element);
                // ID is the enum's integer, Name its identifier and Term the display text, so a
                // value added to the enum shows up here with an empty Term until
                // GetExportTargetTerm handles it.
                TargetTableTermList.Add(new DesignedExportTargetTerm { ID = (int)element, Name = Name, Type = element, Term = GetExportTargetTerm(element) });
            }
            // 出力判定タイプリスト
            DesignedExportAvailableTermList.Clear();
            foreach (DesignedExportAvailableType element in Enum.GetValues(typeof(DesignedExportAvailableType)))
            {
                string Name = Enum.GetName(typeof(DesignedExportAvailableType), element);
                DesignedExportAvailableTermList.Add(new DesignedExportAvailableTerm { ID = (int)element, Name = Name, Type = element, Term = GetAvailableTerm(element) });
            }
        }

        public static string GetExportTargetTerm(DesignedExportTargetType element)
        {
            switch (element)
            {
                case DesignedExportTargetType.Group:
                    // This reads Application.Current, so it works only inside a running WPF
                    // application, and the label is whatever that resource holds.
                    return Application.Current.Resources["団体名称"].ToString();
                case DesignedExportTargetType.Person:
                    return Application.Current.Resources["個人名称"].ToString();
                default:
                    // Every other target value gets an empty label.
                    return "";
            }
        }

        public static string GetAvailableTerm(DesignedExportAvailableType element)
        {
            switch (element)
            {
                case DesignedExportAvailableType.None:
                    return "出力しない";
                case DesignedExportAvailableType.Always:
                    return "常に出力する";
                case DesignedExportAvailableType.Particular:
                    // Particular is the conditional choice: output happens only when a phone
                    // number or email address is present.
                    return "電話番号・メールアドレスがある場合に出力する";
                default:
                    return "";
            }
        }
    }
}
