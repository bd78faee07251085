/*
 * Holds the application's saved settings and the XmlColor wrapper used to write their colours.
 * XmlSerializer builds XMLSetting through its implicit parameterless constructor, which runs every
 * property initializer, and then overwrites only the properties whose elements appear in the XML,
 * so a missing element keeps the default shown here. Template strings put several lines in one
 * value, separated by "\r\n", with fields marked as placeholders in double angle brackets. Each
 * Color property is tagged so that the serializer writes it through XmlColor, which turns the
 * colour into and out of a single text value.
 */
using System;
using System.Xml.Serialization;

namespace Prisarix
{
    /// <summary>
    /// XMLに保存しているデータクラス
    /// </summary>
    public class XMLSetting
    {
        /// <summary>
        /// These flags have no initializer, so they are false on a new object and stay false when a
        /// loaded file lacks them.
        /// </summary>
        public bool IsAvailableZenkakuToHankaku { get; set; }
        public bool IsAddFamilyNameMemo { get; set; }
        public bool IsAddFamilyNameInfoA { get; set; }
        public bool IsAddFamilyNameInfoB { get; set; }
        public bool IsShowMoveButton { get; set; }
        public bool IsShowDuplicateButton { get; set; }
        public bool IsShowAddinProcessButton { get; set; }
        public bool IsAvailableGroupSort { get; set; }
        public bool IsAvailablePersonSort { get; set; }
        public bool IsAvailablePersonSortOnGrpDetail { get; set; }
        public bool IsAvailableMemoSort { get; set; }
        public bool IsAvailableInfoASort { get; set; }
        public bool IsAvailableInfoBSort { get; set; }
        public bool IsAvailableCTINotifyNameWithPerson { get; set; }

        /// <summary>
        /// Starts at 1 and is replaced by any value stored in a loaded file.
        /// </summary>
        public int XMLSettingVersion { get; set; } = 1;

        /// <summary>グループ（世帯）の名寄せ機能使用の有無</summary>
        public bool IsAvailableGroupOverlapping { get; set; } = true;
        /// <summary>個人の名寄せ機能使用の有無</summary>
        public bool IsAvailablePersonOverlapping { get; set; } = true;
        /// <summary>グループ名前の設定</summary>
        public string GroupOverlappingFields { get; set; } = "No" + "\r\n" + "団体名" + "\r\n" + "代表姓名,TEL1数値" + "\r\n" + "Email" + "\r\n" + "都道府県,市区町村,住所1,代表姓名";
        /// <summary>個人名前の設定</summary>
        public string PersonOverlappingFields { get; set; } = "姓,名" + "\r\n" + "個人TEL1数値" + "\r\n" + "個人携帯電話数値" + "\r\n" + "個人Email";
        /// <summary>団体リストから地図の表示</summary>
        public bool IsEnabledMapButtonOnList { get; set; } = true;
        /// <summary>置換変換したファイル名への追加文言</summary>
        public string ConvertFolderAppended { get; set; } = "";
        ///<summary>	自動フォルダを作成する際のフォルダ名作成ロジック用の式</summary>
        public string UserFolderPathExpression { get; set; } = "<<50音ひらがな>>" + "\r\n" + "<<No>> <<名前>> <<名前フリガナ>>";

        public bool IsAvailableGroupCopy { get; set; } = true;
        public string GroupCopyExpression { get; set; } = "<<郵便番号>>" + "\r\n" + "<<印刷住所>>" + "\r\n" + "<<印刷宛名>>" + "\r\n" + "<<印刷連名>>";
        
        public bool IsAvailablePersonCopy { get; set; } = true;
        public string PersonCopyTitle { get; set; } = "";
        public string PersonCopyExpression { get; set; } = "<<姓>> <<名>>" + "\r\n" + "<<姓フリガナ>> <<名フリガナ>>";

        /// <summary>連番の利用</summary>
        public AutoNumberUsageType AutoNumberUsage { get; set; } = AutoNumberUsageType.今の連番を利用;
        public bool IsAvailableAutoNumberDate { get; set; } = true;
        public string AutoNumberPrefix { get; set; } = "A";
        public string AutoNumberSuffix { get; set; } = "";
        public int AutoNumberDigit { get; set; } = 4;
        public bool IsAvailableGroupSearchHome { get; set; } = true;
        public bool IsAvailablePersonSearchHome { get; set; } = true;
        public bool IsSearchBoxCommon { get; set; } = true;
        public bool IsAvailableConditionOfSearchBox { get; set; } = true;

        public bool IsRemainCheckItem { get; set; } = true;
        public bool IsShowCheckedItemsCount { get; set; } = true;

        /// <summary>
        /// Tells XmlSerializer to write and read this Color through XmlColor, which relies on the
        /// implicit conversions defined below.
        /// </summary>
        [XmlElement(Type = typeof(XmlColor))]
        public System.Windows.Media.Color GrpArrowForground { get; set; } = System.Windows.Media.Color.FromRgb(104, 159, 56);
        [XmlElement(Type = typeof(XmlColor))]
        public System.Windows.Media.Color PersonArrowForground { get; set; } = System.Windows.Media.Color.FromRgb(69, 90, 100);
        [XmlElement(Type = typeof(XmlColor))]
        public System.Windows.Media.Color MemoArrowForground { get; set; } = System.Windows.Media.Color.FromRgb(0, 121, 107);
        [XmlElement(Type = typeof(XmlColor))]
        public System.Windows.Media.Color InfoAArrowForground { get; set; } = System.Windows.Media.Color.FromRgb(25, 118, 210);
        [XmlElement(Type = typeof(XmlColor))]
        public System.Windows.Media.Color InfoBArrowForground { get; set; } = System.Windows.Media.Color.FromRgb(245, 124, 0);
        [XmlElement(Type = typeof(XmlColor))]
        public System.Windows.Media.Color TodayArrowForground { get; set; } = System.Windows.Media.Color.FromRgb(213, 0, 0);

        /// <summary>
        /// Each line is a "field,direction" pair and lines are joined by CRLF; PersonSortFields
        /// below holds two such pairs.
        /// </summary>
        public string GroupSortFields { get; set; } = "No,昇順";
        public string PersonSortFields { get; set; } = "No,昇順" + "\r\n" + "順番,昇順";
        public string PersonSortFieldsOnGrpDetail { get; set; } = "順番,昇順";
        public string MemoSortFields { get; set; } = "団体メモ日付1,昇順";
        public string InfoASortFields { get; set; } = "情報A日付1,昇順";

        public string InfoBSortFields { get; set; } = "情報B日付1,昇順";
        /// <summary>
        /// These CTI templates come in ByGroup and ByPerson sets, and both sets use the same
        /// placeholder syntax; the address templates span two lines.
        /// </summary>
        public string CTIExpressionName1ByGroup { get; set; } = "<<団体名>>（代表：<<代表姓名>>）";
        public string CTIExpressionName2ByGroup { get; set; } = "<<代表姓名>>";
        public string CTIExpressionName3ByGroup { get; set; } = "<<代表姓名>>（代表）";
        public string CTIExpressionName4ByGroup { get; set; } = "・<<姓>><<名>> <<姓フリガナ>><<名フリガナ>> <<性別>> <<年齢>>才";
        public string CTIExpressionNoByGroup { get; set; } = "<<No>>";
        public string CTIExpressionPersonCategoryByGroup { get; set; } = "";
        public string CTIExpressionGroupCategoryByGroup { get; set; } = "<<分類000>>";
        public string CTIExpressionGroupNameByGroup { get; set; } = "<<団体名>>";
        public string CTIExpressionAddressByGroup { get; set; } = "<<都道府県>><<市区町村>><<住所1>>" + "\r\n" + "<<住所2>>";
        public string CTIExpressionName1ByPerson { get; set; } = "<<姓>> <<名>>（<<団体名>>）";
        public string CTIExpressionName2ByPerson { get; set; } = "<<姓>> <<名>>";
        public string CTIExpressionNoByPerson { get; set; } = "<<No>>";
        public string CTIExpressionPersonCategoryByPerson { get; set; } = "<<分類100>>";
        public string CTIExpressionGroupCategoryByPerson { get; set; } = "<<分類000>>";
        public string CTIExpressionGroupNameByPerson { get; set; } = "<<団体名>>";
        public string CTIExpressionAddressByPerson { get; set; } = "<<都道府県>><<市区町村>><<住所1>>" + "\r\n" + "<<住所2>>";

    }

    /// <summary>
    /// Color構造体シリアライズを行う為の再定義
    /// </summary>
    public class XmlColor
    {
        /// <summary>
        /// The only state; it holds default(Color) until a constructor or the Default setter
        /// assigns it.
        /// </summary>
        System.Windows.Media.Color m_color;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object before it
        /// sets Default.
        /// </summary>
        public XmlColor() { }

        public XmlColor(System.Windows.Media.Color c)
        {
            this.m_color = c;
        }

        /// <summary>
        /// Lets a deserialized XmlColor be assigned straight to a Color property.
        /// </summary>
        public static implicit operator System.Windows.Media.Color(XmlColor x)
        {
            return x.m_color;
        }

        /// <summary>
        /// Wraps a Color on serialization so that its Default text can be written.
        /// </summary>
        public static implicit operator XmlColor(System.Windows.Media.Color c)
        {
            return new XmlColor(c);
        }
        /// <summary>
        /// [XmlText] makes this string the element's content instead of a child element.
        /// </summary>
        [XmlText]
        public string Default
        {
            get
            {
                // WPF formats an sRGB colour as "#AARRGGBB"; for example, FromRgb(104, 159, 56)
                // gives "#FF689F38".
                return this.m_color.ToString();
            }
            set
            {
                // ConvertFromString returns object, so the cast is needed; it parses the
                // "#AARRGGBB" text that the getter writes, which completes the round trip.
                this.m_color =
                    (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(value);
            }
        }
    }


}
