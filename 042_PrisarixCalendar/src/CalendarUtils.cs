using System;
using Prisarix.Core;
using static Prisarix.Core.BaseTerm.TermNames;
using static Prisarix.Core.BaseTerm.TermTypes;

namespace Prisarix.Calendar;

/// <summary>
/// Maps each term name to one of the calendar display types.
/// </summary>
public class CalendarUtils
{
    /// <summary>
    /// Every enum value must be listed in one of the case groups below; a value left out reaches
    /// the default branch and throws.
    /// </summary>
    public BaseTerm.TermTypes GetTermTypeFromTermShortName(BaseTerm.TermNames termShortName)
    {
        switch (termShortName)
        {
            // This group, mostly exam preparation, material-count scheduling and internal
            // deadlines, displays as Type0.
            case 試験週期前準備:
            case 試験週期会議:
            case 各試験科目数の確認:
            case 試験準備短期集中強化研修:
            case 短期集中オンライン自立学習:
            case 模擬試験月予備校内:
            case 実力テスト教室内:
            case 模擬試験月公開模試:
            case 看護学コース模擬試験今年度1回目:
            case 看護学コース模擬試験今年度2回目:
            case 補習チャットコミュニケーション強化研修:
            case カレンダーシート返却日:
            case カレンダーシート返却月追跡確認:
            case 基礎計算演習A_年度A:
            case 基礎計算演習B_年度A:
            case 基礎計算演習A_年度B:
            case 基礎計算演習B_年度B:
            case 基礎計算演習A_年度C:
            case 基礎計算演習B_年度C:
            case 基礎計算演習A_年度D:
            case 基礎計算演習B_年度D:
            case 基礎計算演習A_年度E:
            case 基礎計算演習B_年度E:
            case 基礎計算演習A_年度Z:
            case 基礎計算演習B_年度Z:
            case 共通テスト本番直前強化:
            case 新人講師配置:
            case ミーティングイベント:
            case 各学年科目別チェック項目点検:
            case 先生の記録記入提出期日:
            case 台割M10_10月集計決定:
            case 台割M10_11月集計開始:
            case 台割M9_11月教材完了連絡:
            case 台割M9_12月集計開始:
            case 台割M8_11月集計確定:
            case 台割M8_12月集計決定:
            case 台割M8_1月集計開始:
            case 台割M7_12月教材完了連絡:
            case 台割M7_1月集計開始:
            case 台割M7_2月集計開始:
            case 台割M6_1月集計確定:
            case 台割M6_1月集計決定:
            case 台割M6_2月集計開始:
            case 台割M5_2月教材完了連絡:
            case 台割M5_3月集計開始:
            case 教材完了月_全問完了時:
            case 台割M4_2月集計確定:
            case 台割M4_2月集計決定:
            case 台割M3_3月教材完了連絡:
            case 台割M3_10月物品準備:
            case 台割M3_4月集計開始:
            case 台割M2_3月集計確定:
            case 台割M2_3月集計決定:
            case 台割M2_4月物品準備:
            case 台割M2_4月集計開始:
            case 台割M1_4月教材完了連絡:
            case 台割M1_5月集計開始:
            case 台割1_4月集計確定:
            case 台割1_4月集計決定:
            case 台割1_新年度開始:
            case 台割2_4月集計確定:
            case 台割2_4月集計決定:
            case 台割2_5月集計開始:
            case 台割3_4月教材完了連絡:
            case 台割3_6月集計開始:
            case 台割4_5月集計確定:
            case 台割4_5月集計決定:
            case 台割5_5月教材完了連絡:
            case 台割5_7月集計開始:
            case 台割6_6月集計確定:
            case 台割6_6月集計決定:
            case 台割7_6月教材完了連絡:
            case 台割7_8月集計開始:
            case 台割8_7月集計確定:
            case 台割8_7月集計決定:
            case 台割9_8月教材完了連絡:
            case 台割9_9月集計開始:
            case 台割10_10月教材完了連絡:
            case 台割10_8月集計確定:
            case 台割10_8月集計決定:
            case 台割11_9月集計確定:
            case 台割11_9月集計決定_年度末:
            case 独自調査2021年度受講者数:
            case 独自調査2020年度受講者数:
            case 外部一工程目終了予定日:
            case 外部二工程目終了予定日:
            case 新人講師送別イベント:
            case 問答短記短期集中:
            case チャット強化期間:
            case 補習配布最終配布月:
            case 短期集中強化研修:
            case 公開問題盗用チェック月:
            case 進捗表確定月:
            case 回目以降回復配布_繰上配布:
            case 回目以降回復配布_繰下配布:
            case 回目以降回復配布_現在の進捗データ修正:
            case 回目以降回復配布_紛失プリント:
            case 教材完了月:
            case 郵送外注月:
            case 各教室個別の処理完了締切日:
                return Type0;
            // Public holidays and seasonal days display as Type2, which is not in numeric order
            // with the groups around it.
            case 主な休日元日:
            case 主な休日成人の日:
            case 主な休日建国記念の日:
            case 主な休日天皇誕生日:
            case 主な休日春分の日:
            case 主な休日憲法記念日:
            case 主な休日みどりの日:
            case 主な休日こどもの日:
            case 主な休日海の日:
            case 主な休日山の日:
            case 主な休日敬老の日:
            case 主な休日秋分の日:
            case 主な休日スポーツの日:
            case 主な休日文化の日:
            case 主な休日勤労感謝の日:
            case 主な休日振替休日:
            case 主な休日バレンタインデー:
            case 主な休日ホワイトデー:
            case 主な休日クリスマス:
            case 主な休日卒業式:
                return Type2;
            // Challenges, individual training, distributions and annual administrative months
            // display as Type1.
            case 初級から中級へチャレンジ:
            case 中級から特級へチャレンジ:
            case 難関大コラボチャレンジ:
            case 歌詞配布:
            case 教室個別研修:
            case 新人講師特別研修:
            case 教室個別研修_開催困難教室:
            case タブレット電子データ配布:
            case 試験対策_有料教材A:
            case 試験対策_有料教材B:
            case 配布サーバ停止月:
            case 暑中お見舞い:
            case 盆祭:
            case 年度末日:
            case 各団体配属替え通知月:
            case 国家資格管理月:
            case 新年度新規団体確定月:
            case 正規団体確定月:
            case 試用期間開始日:
            case 年間決算発表月:
                return Type1;
            // Special notices about system, facility and organisation changes display as Type3.
            case 特記事項クラウド更新月:
            case 国家資格管理日更新日:
            case 講師用カリキュラム開始日:
            case 特記事項システム更新日:
            case 特記事項サーバ保守日:
            case 特記事項データ移行日:
            case 特記事項バックアップ日:
            case 特記事項ライセンス更新日:
            case 特記事項端末入替日:
            case 特記事項教材改訂日:
            case 特記事項料金改定日:
            case 特記事項規約改定日:
            case 特記事項組織変更日:
            case 特記事項担当変更日:
            case 特記事項教室移転日:
            case 特記事項教室閉鎖日:
            case 特記事項教室開設日:
            case 特記事項休業日:
            case 特記事項臨時休業日:
            case 特記事項その他:
                return Type3;
            // Interviews, consultations and information sessions display as Type5.
            case 三者面談:
            case 保護者面談:
            case 個人面談:
            case 進路面談:
            case 入塾面談:
            case 退塾面談:
            case 講師面談:
            case 教室長面談:
            case 学期末面談:
            case 夏期面談:
            case 冬期面談:
            case 春期面談:
            case 受験校相談:
            case 学習相談:
            case 保護者説明会:
            case 入塾説明会:
            case 進路説明会:
            case 受験説明会:
            case 体験授業:
            case 面談その他:
                return Type5;
            // Classroom targets, fees, payroll and reporting deadlines display as Type6.
            case 教室目標人数再設定:
            case 教室目標人数確定通知:
            case 教室目標人数協議記録:
            case 教室料改定通知:
            case 教室料値上げ通知:
            case 賃金計算補正:
            case 派遣社員切換確認:
            case 人件費確認:
            case 前年度個別研修予定締切日:
            case 担当学年入力日:
            case 遅刻通知月:
            case 勤怠締切日:
            case 給与締切日:
            case シフト提出締切日:
            case 時間割確定日:
            case 講師配置確定日:
            case 教室報告締切日:
            case 月次報告締切日:
            case 年次報告締切日:
            case 事務連絡その他:
                return Type6;
            // External exams and outside events display as Type4.
            case 外部合不合:
            case 外部河合:
            case 外部みんけん:
            case 外部駿台:
            case 外部進研:
            case 外部全統:
            case 外部英検:
            case 外部漢検:
            case 外部数検:
            case 外部TOEIC:
            case 外部TOEFL:
            case 外部GTEC:
            case 外部共通テスト:
            case 外部大学入試:
            case 外部高校入試:
            case 外部中学入試:
            case 外部大会:
            case 外部eラーニング:
            case 外部オンライン講座:
            case 外部その他:
                return Type4;
            // Throws a bare Exception with no message, so the caller receives no indication of
            // which term name was unmapped.
            default:
                throw new Exception();
        }
    }
}
