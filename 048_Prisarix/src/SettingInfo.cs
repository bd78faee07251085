/*
 * Holds the program-wide settings in one shared instance and fills it from three sources: named
 * rows of the Configs table, one Configs row holding an XML-serialized XMLSetting, and the user
 * settings in Properties.Settings.Default. データをSettingInfoに読み込む runs the whole load in a fixed
 * order: rows by name, then the XML blob, then Term visibility by reflection, then fixed lists,
 * then LoadProperties. SettingInfoをデータベースに保存 writes the rows and the blob back in one SaveChanges.
 * Some setters go through SetField to raise PropertyChanged and keep brushes, Visibility values or
 * notice text in step with their source value. Loading also rebuilds static lists in
 * CategoryLists, OverlappingCheckList and GridSortItemList that other screens read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ComponentModel;
using System.Data.Entity;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;

namespace Prisarix
	{
	/// <summary>
	/// Single settings object shared by the whole program. OnPropertyChanged is reached only from
	/// SetField, so only properties whose setters call SetField raise PropertyChanged. Plain
	/// auto-properties, including every 分類…Visibility and the brush properties, change without any
	/// notification, so a binding sees only the value it first read.
	/// </summary>
	public class SettingInfo : INotifyPropertyChanged
		{
		/// <summary>
		/// The private constructor leaves _instance as the only object of this type. All state is
		/// reached through GetInstance, so two screens never hold different settings.
		/// </summary>
		private SettingInfo()
			{

			}

		//インスタンスを１つだけ作成
		private static readonly SettingInfo _instance = new SettingInfo();

		//外部から参照するためのプロパティ
		public static SettingInfo GetInstance
			{
			// Returns the same object each time; it is created when the type is first used, before
			// any load has run, so its values are the initializers below until
			// データをSettingInfoに読み込む completes.
			get { return _instance; }
			}



		/// <summary>
		/// Plain string Config rows, copied verbatim in both directions. 性別用語 and 敬称用語 hold one
		/// term per line, which loading splits into CategoryLists.
		/// </summary>
		public String 地図URL { get; set; } = "";
		public String 性別用語 { get; set; } = "";
		public String 敬称用語 { get; set; } = "";
		/// <summary>
		/// 年度 is stored in its Config row as the enum's integer value, and 年度日付 as a short date
		/// string in the current culture.
		/// </summary>
		public 年度Enum 年度 { get; set; } = 年度Enum.年;
		public DateTime 年度日付 { get; set; } = new DateTime( 2020, 1, 1 );

		//自動ふりがな、姓名コピーを利用するか
		public bool IsAvailablePersonFurigana { get; set; } = true;
		/// <summary>
		/// The furigana, katakana and name flags below are overwritten by LoadProperties from
		/// Properties.Settings, so these initializers only hold before that call.
		/// </summary>
		public bool IsAvailableGroupFurigana { get; set; } = true;
		public bool IsEnableKatakana { get; set; } = true;

		/// <summary>
		/// Both flags come from Properties.Settings in LoadProperties and are false until then.
		/// </summary>
		public bool IsInputMethodDisabledDateNumeric { get; set; }
		public bool IsEnabledCloseAfterUpdate { get; set; }

		//法人名をふりがな変換から外す
		public bool IsRemoveTermsFromGroup { get; set; } = true;
		private bool _isAvailableApplyJointNames;
		/// <summary>
		/// Raises PropertyChanged so a bound control follows the value LoadProperties assigns.
		/// </summary>
		public bool IsAvailableApplyJointNames
			{
			get { return _isAvailableApplyJointNames; }
			// SetField leaves the field alone and raises nothing when the new value equals the
			// stored one.
			set { SetField<bool>( ref _isAvailableApplyJointNames, value, nameof( IsAvailableApplyJointNames ) ); }
			}
		//自動的に姓名を作成
		public bool IsAvailableAutoAddName { get; set; } = true;

		//郵便番号を自動調整
		public bool IsAvailableAutoConvertPostalCode { get; set; } = true;

		//テキスト入力補助ボタンを利用
		public bool IsAvailableTextSelector { get; set; } = true;
		/// <summary>
		/// Assigned from Properties.Settings in LoadProperties alongside IsAvailableTextSelector.
		/// </summary>
		public bool IsAvailableTextSelectorGroupWithPerson { get; set; } = true;
		public bool IsAvailableCategorySelector { get; set; } = true;

		//ふりがなの自動生成で除外する用語
		public List<string> RemoveFuriganaTerms { get; set; } = new List<string>();

		/// <summary>
		/// Config rows read and written as raw strings with no validation or trimming.
		/// </summary>
		public String 口座記号 { get; set; } = "";
		public String 口座番号 { get; set; } = "";
		public String 加入者名 { get; set; } = "";
		public String 通信欄 { get; set; } = "";

		/// <summary>
		/// Boolean Config rows; loading parses them with Convert.ToBoolean and saving writes
		/// bool.ToString, so the stored text is "True" or "False".
		/// </summary>
		public bool IsAvailable_Group { get; set; } = true;
		public bool IsAvailable_InfoA { get; set; } = true;
		public bool IsAvailable_InfoB { get; set; } = true;
		/// <summary>
		/// No initializer, so false when no matching Config row exists.
		/// </summary>
		public bool IsAvailable_履歴表示除外 { get; set; }
		/// <summary>
		/// Default 5. Loading and saving the 履歴同時表示数 row both copy this count into
		/// UtilInfo.GlobalFetchRows as well.
		/// </summary>
		public int 履歴同時表示数 { get; set; } = 5;
		/// <summary>
		/// Kept as the raw row string, not as a 履歴表示範囲 value; nothing here converts it to the enum.
		/// </summary>
		public String 履歴表示範囲選択 { get; set; }
		public bool IsShowAccName { get; set; } = true;
		public bool Is編集時家詳細移動 { get; set; } = true;
		public bool Is情報A該当年利用 { get; set; } = true;
		public bool Is団体メモ名前追記 { get; set; } = true;
		public bool Is団体メモ日付追記 { get; set; } = true;
		public bool Is情報A名前追記 { get; set; } = true;
		public bool Is情報A日付追記 { get; set; } = true;
		public bool Is情報B該当年利用 { get; set; } = true;
		public bool Is情報B名前追記 { get; set; } = true;
		public bool Is情報B日付追記 { get; set; } = true;

		/// <summary>
		/// The four Background strings have no default and stay null when their rows are absent;
		/// Utils.SetBackgroundColors runs after the rows are loaded.
		/// </summary>
		public bool IsShow払込取扱票金額 { get; set; } = true;
		public String	個人詳細Background { get; set; }
		public String 団体メモBackground { get; set; }
		public String 情報ABackground { get; set; }
		public String 情報BBackground { get; set; }


		/// <summary>
		/// Each arrow Color pairs with a brush. The setter stores the color through SetField, which
		/// notifies for the Color property only, then always builds a new SolidColorBrush, even
		/// when SetField found the value unchanged.
		/// </summary>
		public Color GrpArrowForground
			{
			get { return _grpArrowForground; }
			set
				{
				SetField<Color>( ref _grpArrowForground, value, nameof( GrpArrowForground ) );
				// Unconditional, so assigning a color equal to the default field value (all
				// channels zero) still creates the brush, which otherwise stays null.
				GrpArrowForgroundBrush = new SolidColorBrush( value );
				}
			}
		/// <summary>
		/// Starts as default(Color); the real value arrives when LoadXMLSetting assigns
		/// GrpArrowForground.
		/// </summary>
		private Color _grpArrowForground;
		/// <summary>
		/// Null until GrpArrowForground is first assigned; replacing it raises no PropertyChanged.
		/// </summary>
		public SolidColorBrush GrpArrowForgroundBrush { get; set; }
		/// <summary>
		/// Same Color-plus-brush pattern as GrpArrowForground; PersonArrowForgroundBrush follows
		/// every assignment.
		/// </summary>
		public Color PersonArrowForground
			{
			get { return _personArrowForground; }
			set
				{
				SetField<Color>( ref _personArrowForground, value, nameof( PersonArrowForground ) );
				PersonArrowForgroundBrush = new SolidColorBrush( value );
				}
			}
		private Color _personArrowForground;
		public SolidColorBrush PersonArrowForgroundBrush { get; set; }

		/// <summary>
		/// Same pattern; MemoArrowForgroundBrush is rebuilt on each set from LoadXMLSetting.
		/// </summary>
		public Color MemoArrowForground
			{
			get { return _memoArrowForground; }
			set
				{
				SetField<Color>( ref _memoArrowForground, value, nameof( MemoArrowForground ) );
				MemoArrowForgroundBrush = new SolidColorBrush( value );
				}
			}
		private Color _memoArrowForground;
		public SolidColorBrush MemoArrowForgroundBrush { get; set; }
		/// <summary>
		/// Same pattern for InfoAArrowForgroundBrush.
		/// </summary>
		public Color InfoAArrowForground
			{
			get { return _infoAArrowForground; }
			set
				{
				SetField<Color>( ref _infoAArrowForground, value, nameof( InfoAArrowForground ) );
				InfoAArrowForgroundBrush = new SolidColorBrush( value );
				}
			}
		private Color _infoAArrowForground;
		public SolidColorBrush InfoAArrowForgroundBrush { get; set; }

		/// <summary>
		/// Same pattern for InfoBArrowForgroundBrush.
		/// </summary>
		public Color InfoBArrowForground
			{
			get { return _infoBArrowForground; }
			set
				{
				SetField<Color>( ref _infoBArrowForground, value, nameof( InfoBArrowForground ) );
				InfoBArrowForgroundBrush = new SolidColorBrush( value );
				}
			}
		private Color _infoBArrowForground;
		public SolidColorBrush InfoBArrowForgroundBrush { get; set; }

		/// <summary>
		/// Same pattern for TodayArrowForgroundBrush.
		/// </summary>
		public Color TodayArrowForground
			{
			get { return _todayArrowForground; }
			set
				{
				SetField<Color>( ref _todayArrowForground, value, nameof( TodayArrowForground ) );
				TodayArrowForgroundBrush = new SolidColorBrush( value );
				}
			}
		private Color _todayArrowForground;
		public SolidColorBrush TodayArrowForgroundBrush { get; set; }


		/// <summary>
		/// Here the brush is the primary value: LoadProperties parses FlatButtonMouseOverBackground
		/// from a string, then assigns this Color from that brush, and this setter replaces the
		/// brush with a new SolidColorBrush of the same color.
		/// </summary>
		public Color FlatButtonMouseOverBackgroundColor
			{
			get { return _flatButtonMouseOverBackgroundColor; }
			set
				{
				SetField<Color>( ref _flatButtonMouseOverBackgroundColor, value, nameof( FlatButtonMouseOverBackgroundColor ) );
				FlatButtonMouseOverBackground = new SolidColorBrush( value );
				}
			}
		private Color _flatButtonMouseOverBackgroundColor;
		public SolidColorBrush FlatButtonMouseOverBackground { get; set; }
		/// <summary>
		/// Same round trip as FlatButtonMouseOverBackgroundColor, for the pressed state.
		/// </summary>
		public Color FlatButtonPressedBackgroundColor
			{
			get { return _flatButtonPressedBackgroundColor; }
			set
				{
				SetField<Color>( ref _flatButtonPressedBackgroundColor, value, nameof( FlatButtonPressedBackgroundColor ) );
				FlatButtonPressedBackground = new SolidColorBrush( value );
				}
			}
		private Color _flatButtonPressedBackgroundColor;
		public SolidColorBrush FlatButtonPressedBackground { get; set; }

		/// <summary>
		/// Assigned in LoadProperties from RegisterButtonBackground.Color, after that brush was
		/// parsed, so the brush is replaced by an equal-colored new one.
		/// </summary>
		public Color RegisterButtonBackgroundColor
			{
			get { return _registerButtonBackgroundColor; }
			set
				{
				SetField<Color>( ref _registerButtonBackgroundColor, value, nameof( RegisterButtonBackgroundColor ) );
				RegisterButtonBackground = new SolidColorBrush( value );
				}
			}

		private Color _registerButtonBackgroundColor;

		/// <summary>
		/// Switch for using RegisterButtonBackground; raises PropertyChanged when it changes.
		/// </summary>
		private bool _isAvailableRegisterButtonColor;
		public bool IsAvailableRegisterButtonColor
			{
			get { return _isAvailableRegisterButtonColor; }
			set { SetField<bool>( ref _isAvailableRegisterButtonColor, value, nameof( IsAvailableRegisterButtonColor ) ); }
			}
		/// <summary>
		/// Set twice during LoadProperties: first from the parsed string, then again by the
		/// RegisterButtonBackgroundColor setter.
		/// </summary>
		public SolidColorBrush RegisterButtonBackground { get; set; }


		/// <summary>
		/// Boolean Config row IsShowGroupNo.
		/// </summary>
		public bool IsShowGroupNo { get; set; }

		//トップページのRSSインフォメーション
		public string RSS_InfoTitle { get; set; }
		/// <summary>
		/// The three RSS strings are Config rows copied verbatim; they stay null when the rows are
		/// absent.
		/// </summary>
		public string RSS_ProviderURL { get; set; }
		public string RSS_URL { get; set; }
		/// <summary>
		/// Not assigned anywhere in this class, so null until other code fills it.
		/// </summary>
		public List<RssFeedItem> RSSFeedList { get; set; }


		private bool _isAvailablePager;
		/// <summary>
		/// Mirrors the flag into PagerNaviVisibility: true gives Visible, false gives Collapsed.
		/// </summary>
		public bool IsAvailablePager
			{
			get { return _isAvailablePager; }
			set
				{
				SetField<bool>( ref _isAvailablePager, value, nameof( IsAvailablePager ) );
				// Runs even when SetField returned false. The backing field starts false while
				// PagerNaviVisibility starts as Visible (enum value 0), so loading false still
				// collapses the pager.
				PagerNaviVisibility = ( value ) ? Visibility.Visible : Visibility.Collapsed;
				}
			}
		/// <summary>
		/// Defaults to Visible because that is the zero value of Visibility.
		/// </summary>
		private Visibility _pagerNaviVisibility;
		public Visibility PagerNaviVisibility
			{
			get { return _pagerNaviVisibility; }
			set
				{
				SetField<Visibility>( ref _pagerNaviVisibility, value, nameof( PagerNaviVisibility ) );
				}
			}
		/// <summary>
		/// Default 500; replaced by Properties.Settings PagerLimit in LoadProperties, with change
		/// notification.
		/// </summary>
		private int _pagerLimit = 500;
		public int PagerLimit
			{
			get { return _pagerLimit; }
			set
				{
				SetField<int>( ref _pagerLimit, value, nameof( PagerLimit ) );
				}
			}

		//デザイン出力機能
		public String DesignedExportFolderPath { get; set; } = "";
		/// <summary>
		/// Assigned in LoadProperties together with DesignedExportFolderPath.
		/// </summary>
		public bool IsAvailableMenuOfDesignedExport { get; set; } = true;


		/// <summary>
		/// Not persisted by the save method; LoadProperties assigns it.
		/// </summary>
		public String SortTypeGroup { get; set; }
		/// <summary>
		/// Comes from Properties.Settings in LoadProperties.
		/// </summary>
		public bool IsAutoLogin { get; set; }

		/// <summary>
		/// Every member of 履歴表示範囲, ordered by underlying value as Enum.GetValues returns them,
		/// built once because the object is a singleton.
		/// </summary>
		public 履歴表示範囲[] 履歴表示範囲Enums { get; } = (履歴表示範囲[])Enum.GetValues( typeof( 履歴表示範囲 ) );
		/// <summary>
		/// Display text per member. A member added to the enum without an entry here has no text,
		/// and indexing the dictionary with it throws KeyNotFoundException.
		/// </summary>
		public Dictionary<履歴表示範囲, String> 履歴表示範囲Names { get; } = new Dictionary<履歴表示範囲, String>() {
			 { 履歴表示範囲.全て, "全て" },
			 { 履歴表示範囲.過去1ヶ月, "過去1ヶ月" },
			 { 履歴表示範囲.過去1年, "過去1年" },
			 { 履歴表示範囲.今年, "今年" },
			 { 履歴表示範囲.去年, "去年" },
			 { 履歴表示範囲.一昨年, "一昨年" } ,
			 { 履歴表示範囲.未設定の日付, "未設定の日付" }
		};


		/// <summary>
		/// All members of 年忌計算基準 in value order, paired with the names dictionary below.
		/// </summary>
		public 年忌計算基準[] 年忌計算基準表示Enums { get; } = (年忌計算基準[])Enum.GetValues( typeof( 年忌計算基準 ) );
		public Dictionary<年忌計算基準, String> 年忌計算基準表示Names { get; } = new Dictionary<年忌計算基準, String>() {
			 { 年忌計算基準.和暦基準, "和暦基準" },
			 { 年忌計算基準.西暦基準, "西暦基準" },
			};

		/// <summary>
		/// Persisted as the integer value in the 年忌計算基準 Config row.
		/// </summary>
		public 年忌計算基準 年忌計算基準表示 { get; set; } = 年忌計算基準.和暦基準;

		/// <summary>
		/// All members of 情報A表示レイアウト in value order.
		/// </summary>
		public 情報A表示レイアウト[] 情報A表示Enums { get; } = (情報A表示レイアウト[])Enum.GetValues( typeof( 情報A表示レイアウト ) );
		public Dictionary<情報A表示レイアウト, String> 情報A表示Names { get; } = new Dictionary<情報A表示レイアウト, String>() {
			 { 情報A表示レイアウト.自動, "自動" },
			 { 情報A表示レイアウト.固定, "固定" },
			 { 情報A表示レイアウト.拡大, "拡大" },
			};

		/// <summary>
		/// Stored as an int in the 情報A表示レイアウト row; loading casts it back without range checks.
		/// </summary>
		public 情報A表示レイアウト 情報A表示 { get; set; } = 情報A表示レイアウト.自動;

		/// <summary>
		/// All members of 情報B表示レイアウト in value order.
		/// </summary>
		public 情報B表示レイアウト[] 情報B表示Enums { get; } = (情報B表示レイアウト[])Enum.GetValues( typeof( 情報B表示レイアウト ) );
		public Dictionary<情報B表示レイアウト, String> 情報B表示Names { get; } = new Dictionary<情報B表示レイアウト, String>() {
			 { 情報B表示レイアウト.自動, "自動" },
			 { 情報B表示レイアウト.固定, "固定" },
			 { 情報B表示レイアウト.拡大, "拡大" }
			};

		/// <summary>
		/// Stored as an int in the 情報B表示レイアウト row.
		/// </summary>
		public 情報B表示レイアウト 情報B表示 { get; set; } = 情報B表示レイアウト.自動;

		/// <summary>
		/// All members of 団体履歴表示レイアウト in value order.
		/// </summary>
		public 団体履歴表示レイアウト[] 団体履歴表示Enums { get; } = (団体履歴表示レイアウト[])Enum.GetValues( typeof( 団体履歴表示レイアウト ) );
		public Dictionary<団体履歴表示レイアウト, String> 団体履歴表示Names { get; } = new Dictionary<団体履歴表示レイアウト, String>() {
			 { 団体履歴表示レイアウト.自動, "自動" },
			 { 団体履歴表示レイアウト.固定, "固定" }
			};

		/// <summary>
		/// Stored as an int in the 団体履歴表示レイアウト row.
		/// </summary>
		public 団体履歴表示レイアウト 団体履歴表示 { get; set; } = 団体履歴表示レイアウト.自動;


		/// <summary>
		/// All members of 個人表示レイアウト in value order.
		/// </summary>
		public 個人表示レイアウト[] 個人表示Enums { get; } = (個人表示レイアウト[])Enum.GetValues( typeof( 個人表示レイアウト ) );
		public Dictionary<個人表示レイアウト, String> 個人表示Names { get; } = new Dictionary<個人表示レイアウト, String>() {
			 { 個人表示レイアウト.自動, "自動" },
			 { 個人表示レイアウト.固定, "固定" },
			 { 個人表示レイアウト.開発用, "開発用" }
			};

		/// <summary>
		/// Stored as an int in the 個人表示レイアウト row.
		/// </summary>
		public 個人表示レイアウト 個人表示 { get; set; } = 個人表示レイアウト.自動;



		/// <summary>
		/// All members of 書類出力元; the dictionary below gives display text that differs from the
		/// English member names.
		/// </summary>
		public 書類出力元[] 書類出力元表示Enums { get; } = (書類出力元[])Enum.GetValues( typeof( 書類出力元 ) );
		public Dictionary<書類出力元, String> 書類出力元表示Names { get; } = new Dictionary<書類出力元, String>() {
			 { 書類出力元.Group, "団体" },
			 { 書類出力元.GroupList, "団体リスト" },
			 { 書類出力元.Person, "個人" },
			 { 書類出力元.PersonList, "個人リスト" },
			 { 書類出力元.GroupMemo, "団体メモ" },
			 { 書類出力元.InfoA, "情報A" },
			 { 書類出力元.InfoAList, "情報Aリスト" },
			 { 書類出力元.InfoB, "情報B" },
			 { 書類出力元.InfoBList, "情報Bリスト" },
			};
		/// <summary>
		/// Not read or written by the load and save methods here, so it starts at GroupList each
		/// run.
		/// </summary>
		public 書類出力元 書類出力元表示 { get; set; } = 書類出力元.GroupList;

		/// <summary>
		/// Becomes true at the end of LoadProperties, the last step of a completed load; an early
		/// return from the load leaves it false.
		/// </summary>
		public bool IsLoadedProperties { get; set; }

		/// <summary>
		/// All members of 団体計算数値1Enum in value order.
		/// </summary>
		public 団体計算数値1Enum[] 団体計算数値1Enums { get; } = (団体計算数値1Enum[])Enum.GetValues( typeof( 団体計算数値1Enum ) );
		public Dictionary<団体計算数値1Enum, String> 団体計算数値1Names { get; } = new Dictionary<団体計算数値1Enum, String>() {
			 { 団体計算数値1Enum.利用しない, "利用しない" },
			 { 団体計算数値1Enum.情報Aの分類210と数値1を利用, "情報Aの分類210と数値1を利用" }
			};
		/// <summary>
		/// Not assigned here; the Config row named 団体計算数値1 loads into 団体計算数値1表示範囲選択 instead.
		/// </summary>
		public 団体計算数値1Enum 団体計算数値1 { get; set; }
		/// <summary>
		/// Round-trips through the 団体計算数値1 row as its integer value.
		/// </summary>
		public 団体計算数値1Enum 団体計算数値1表示範囲選択 { get; set; } = 団体計算数値1Enum.情報Aの分類210と数値1を利用;

		/// <summary>
		/// Both members of 年度Enum with their display text below.
		/// </summary>
		public 年度Enum[] 年度Enums { get; } = (年度Enum[])Enum.GetValues( typeof( 年度Enum ) );
		public Dictionary<年度Enum, String> 年度Names { get; } = new Dictionary<年度Enum, String>() {
			 { 年度Enum.年, "年" },
			 { 年度Enum.年度, "年度" },
			};


		/// <summary>
		/// These 団体計算数値 values are neither loaded nor saved here, so the range 1 to 4000 stays
		/// unless other code changes it.
		/// </summary>
		public bool Is団体計算数値全部 { get; set; } = true;
		public String 団体計算数値集計範囲 { get; set; } = "";
		public int 団体計算数値MaxYear { get; set; } = 4000;
		public int 団体計算数値MinYear { get; set; } = 1;

		/// <summary>
		/// Path and conversion settings assigned from Properties.Settings in LoadProperties; not
		/// saved to the database.
		/// </summary>
		public String FudemamePath { get; set; }
		public bool IsExportToUserFolder { get; set; } = true;
		public String ConvertFolderPath { get; set; }
		public int ConvertMaxRecord { get; set; }
		public bool IsConvertA4PDF { get; set; }
		public bool IsConvertA5PDF { get; set; }

		//CategorySelectorの色指定
		public bool IsAvailableCategoryColor { get; set; }
		/// <summary>
		/// Raises PropertyChanged; assigned in LoadProperties before the button brushes are parsed.
		/// </summary>
		private bool _isAvailableAddButtonColor;
		public bool IsAvailableAddButtonColor
			{
			get { return _isAvailableAddButtonColor; }
			set { SetField<bool>( ref _isAvailableAddButtonColor, value, nameof( IsAvailableAddButtonColor ) ); }
			}


		#region CTI Settings

		/// <summary>
		/// Assigned from Properties.Settings in LoadProperties.
		/// </summary>
		public bool IsAvailableCTI { get; set; }

		#endregion //CTI

		/// <summary>
		/// Width values from Properties.Settings, assigned in LoadProperties.
		/// </summary>
		public int HomeHistWidth { get; set; }
		public int DetailHistWidth { get; set; }
		/// <summary>
		/// The License values are not assigned in this class; their initializers hold unless other
		/// code sets them.
		/// </summary>
		public String LicenseUserName { get; set; }
		public int License利用可能数 { get; set; }
		public int License提供団体 { get; set; }
		public bool Isライセンス範囲外 { get; set; }
		public DateTime LicenseMaxDate { get; set; } = new DateTime( 2020, 12, 31 );
		public int LicenseMaxRecords { get; set; } = 500;

		/// <summary>
		/// Set during load to every Term row, each with TermExData filled by
		/// Categorys.LoadTermExData.
		/// </summary>
		public List<Term> AllTermsList { get; set; }

		/// <summary>
		/// The Term lists are null until other code assigns them; the HistItem順番 lists start empty
		/// so callers can add without a null check.
		/// </summary>
		public List<Term> GroupListTerm全て表示順 { get; set; }
		public List<Term> GroupListTerm標準表示順 { get; set; }
		public List<Prisarix.HistItem順番> Group_HistItem順番 { get; set; } = new List<HistItem順番>();
		public List<Term> PersonListTerm全て表示順 { get; set; }
		public List<Term> PersonListTerm標準表示順 { get; set; }
		public List<Prisarix.HistItem順番> Person_HistItem順番 { get; set; } = new List<HistItem順番>();
		public List<Prisarix.HistItem順番> GroupMemo_HistItem順番 { get; set; } = new List<HistItem順番>();

		/// <summary>
		/// Null until assigned elsewhere.
		/// </summary>
		public List<Term> InfoAListTerm標準表示順 { get; set; }
		public List<Prisarix.HistItem順番> InfoA_HistItem順番 { get; set; } = new List<HistItem順番>();

		/// <summary>
		/// Null until assigned elsewhere.
		/// </summary>
		public List<Term> InfoBListTerm標準表示順 { get; set; }
		public List<Prisarix.HistItem順番> InfoB_HistItem順番 { get; set; } = new List<HistItem順番>();

		/// <summary>
		/// Assigned first in LoadProperties.
		/// </summary>
		public bool IsAvaialbleClosingCheck { get; set; }

		//ユーザーフォルダ
		public bool IsAvailableUserFolder { get; set; } = true;
		/// <summary>
		/// Both user-folder values come from Properties.Settings in LoadProperties.
		/// </summary>
		public bool IsAvailableUserFolderShortcutOpen { get; set; } = true;
		public String UserFolderPath { get; set; } = "";

		private bool _isAvailableUserFolderFileCount;
		/// <summary>
		/// Raises PropertyChanged so dependent controls follow the value from LoadProperties.
		/// </summary>
		public bool IsAvailableUserFolderFileCount
			{
			get { return _isAvailableUserFolderFileCount; }
			set { SetField<bool>( ref _isAvailableUserFolderFileCount, value, nameof( IsAvailableUserFolderFileCount ) ); }
			}

		private bool _isExcludeA4A5Folder;
		/// <summary>
		/// Raises PropertyChanged; assigned in LoadProperties.
		/// </summary>
		public bool IsExcludeA4A5Folder
			{
			get { return _isExcludeA4A5Folder; }
			set { SetField<bool>( ref _isExcludeA4A5Folder, value, nameof( IsExcludeA4A5Folder ) ); }
			}

		/// <summary>
		/// Assigned from Properties.Settings in LoadProperties.
		/// </summary>
		public bool IsAvailableChildItemCount { get; set; } = true;

		private bool _isRemoveRecordsRelatedToGroup;
		/// <summary>
		/// Besides storing the flag, the setter rebuilds NoticeRemoveRecordsRelatedToGroup on every
		/// assignment, changed or not. True gives text saying the related records are deleted
		/// together; false gives text saying deletion is refused while such records exist.
		/// </summary>
		public bool IsRemoveRecordsRelatedToGroup
			{
			get { return _isRemoveRecordsRelatedToGroup; }
			set
				{
				SetField<bool>( ref _isRemoveRecordsRelatedToGroup, value, nameof( IsRemoveRecordsRelatedToGroup ) );
				// Reads the three names from application resources at set time, so the notice uses
				// the current labels. Application.Current must exist and hold all three keys,
				// since ToString is called on each lookup result.
				var name = Application.Current.Resources[ "団体名称" ].ToString();
				var nameA = Application.Current.Resources[ "情報A名称" ].ToString();
				var nameB = Application.Current.Resources[ "情報B名称" ].ToString();
				if( value )
					NoticeRemoveRecordsRelatedToGroup = $"個人・履歴・{nameA}・{nameB}を、一括で削除します。";
				else
					NoticeRemoveRecordsRelatedToGroup = $"個人・{name}の履歴・{nameA}・{nameB}が{name}に登録されている場合は、削除できません。";


				}
			}

		private bool _isAvailableAddPersonWithNewGroup;
		/// <summary>
		/// Raises PropertyChanged; assigned in LoadProperties.
		/// </summary>
		public bool IsAvailableAddPersonWithNewGroup
			{
			get { return _isAvailableAddPersonWithNewGroup; }
			set { SetField<bool>( ref _isAvailableAddPersonWithNewGroup, value, nameof( IsAvailableAddPersonWithNewGroup ) ); }
			}

		private string _noticeRemoveRecordsRelatedToGroup;
		/// <summary>
		/// Holds the text built by the IsRemoveRecordsRelatedToGroup setter and notifies so the
		/// displayed notice updates.
		/// </summary>
		public string NoticeRemoveRecordsRelatedToGroup
			{
			get { return _noticeRemoveRecordsRelatedToGroup; }
			set { SetField<string>( ref _noticeRemoveRecordsRelatedToGroup, value, nameof( NoticeRemoveRecordsRelatedToGroup ) ); }
			}



		private bool _isAvailableDisplayDataGrid;
		/// <summary>
		/// The backing field is _isAvailableDisplayDataGrid; notification uses the property name
		/// IsAvailableDisplayGridSetting.
		/// </summary>
		public bool IsAvailableDisplayGridSetting
			{
			get { return _isAvailableDisplayDataGrid; }
			set { SetField<bool>( ref _isAvailableDisplayDataGrid, value, nameof( IsAvailableDisplayGridSetting ) ); }
			}



		/// <summary>
		/// Plain property from Properties.Settings.
		/// </summary>
		public bool IsAvailableAddin { get; set; }

		/// <summary>
		/// Field starts true; LoadProperties overwrites it.
		/// </summary>
		private bool _isAvailableExportTermName = true;
		public bool IsAvailableExportTermName
			{
			get { return _isAvailableExportTermName; }
			set { SetField<bool>( ref _isAvailableExportTermName, value, nameof( IsAvailableExportTermName ) ); }
			}
		private bool _isAvailableExportTermTitle;
		/// <summary>
		/// Raises PropertyChanged; assigned in LoadProperties.
		/// </summary>
		public bool IsAvailableExportTermTitle
			{
			get { return _isAvailableExportTermTitle; }
			set { SetField<bool>( ref _isAvailableExportTermTitle, value, nameof( IsAvailableExportTermTitle ) ); }
			}
		private bool _isAvailableRSS;
		/// <summary>
		/// Raises PropertyChanged; assigned in LoadProperties.
		/// </summary>
		public bool IsAvailableRSS
			{
			get { return _isAvailableRSS; }
			set { SetField<bool>( ref _isAvailableRSS, value, nameof( IsAvailableRSS ) ); }
			}

		private bool _isAvailableHomeImage;
		/// <summary>
		/// Raises PropertyChanged; assigned in LoadProperties.
		/// </summary>
		public bool IsAvailableHomeImage
			{
			get { return _isAvailableHomeImage; }
			set { SetField<bool>( ref _isAvailableHomeImage, value, nameof( IsAvailableHomeImage ) ); }
			}


		/// <summary>
		/// Backup values come from Properties.Settings in LoadProperties; none are saved to the
		/// database.
		/// </summary>
		public bool IsBackupOnStart { get; set; }
		public bool IsBackupOnClose { get; set; }
		public String BackupFolderPath { get; set; } = "";
		public int BackupIntervalHours { get; set; }
		/// <summary>
		/// Initially the current time; LoadProperties keeps that value when the stored setting is
		/// DateTime.MinValue.
		/// </summary>
		public DateTime LastBackupDatetime { get; set; } = DateTime.Now;


		/// <summary>
		/// Assigned from Properties.Settings in LoadProperties.
		/// </summary>
		public bool IsAvailableCTIOpenPrisarix { get; set; }

		private bool _isEnabledRecordIncomingOfCTI;
		/// <summary>
		/// Raises PropertyChanged; assigned in LoadProperties.
		/// </summary>
		public bool IsEnabledRecordIncomingOfCTI
			{
			get { return _isEnabledRecordIncomingOfCTI; }
			set { SetField<bool>( ref _isEnabledRecordIncomingOfCTI, value, nameof( IsEnabledRecordIncomingOfCTI ) ); }
			}

		private bool _isEnabledAutoRecordIncomingOfCTI;
		/// <summary>
		/// Raises PropertyChanged; assigned in LoadProperties.
		/// </summary>
		public bool IsEnabledAutoRecordIncomingOfCTI
			{
			get { return _isEnabledAutoRecordIncomingOfCTI; }
			set { SetField<bool>( ref _isEnabledAutoRecordIncomingOfCTI, value, nameof( IsEnabledAutoRecordIncomingOfCTI ) ); }
			}


		/// <summary>
		/// Not assigned in this class, so null until other code sets it.
		/// </summary>
		public Dictionary<string, string> 置換用語 { get; set; }

		private bool _isAddFamilyNameMemo;
		/// <summary>
		/// The three IsAddFamilyName flags round-trip through the XMLSetting blob and raise
		/// PropertyChanged.
		/// </summary>
		public bool IsAddFamilyNameMemo
			{
			get { return _isAddFamilyNameMemo; }
			set { SetField<bool>( ref _isAddFamilyNameMemo, value, nameof( IsAddFamilyNameMemo ) ); }
			}
		private bool _isAddFamilyNameInfoA;
		/// <summary>
		/// Round-trips through the XMLSetting blob.
		/// </summary>
		public bool IsAddFamilyNameInfoA
			{
			get { return _isAddFamilyNameInfoA; }
			set { SetField<bool>( ref _isAddFamilyNameInfoA, value, nameof( IsAddFamilyNameInfoA ) ); }
			}
		private bool _isAddFamilyNameInfoB;
		/// <summary>
		/// Round-trips through the XMLSetting blob.
		/// </summary>
		public bool IsAddFamilyNameInfoB
			{
			get { return _isAddFamilyNameInfoB; }
			set { SetField<bool>( ref _isAddFamilyNameInfoB, value, nameof( IsAddFamilyNameInfoB ) ); }
			}

		/// <summary>
		/// The four button and map flags are plain properties loaded from and saved to the
		/// XMLSetting blob.
		/// </summary>
		public bool IsShowMoveButton { get; set; }
		public bool IsShowDuplicateButton { get; set; }
		public bool IsShowAddinProcessButton { get; set; }
		public bool IsEnabledMapButtonOnList { get; set; }

		private bool _isAvailableZenkakuToHankaku;
		/// <summary>
		/// Round-trips through the XMLSetting blob with notification.
		/// </summary>
		public bool IsAvailableZenkakuToHankaku
			{
			get { return _isAvailableZenkakuToHankaku; }
			set { SetField<bool>( ref _isAvailableZenkakuToHankaku, value, nameof( IsAvailableZenkakuToHankaku ) ); }
			}

		/// <summary>
		/// Field starts true; LoadXMLSetting overwrites it from the blob.
		/// </summary>
		private bool _isRemainCheckItem = true;
		public bool IsRemainCheckItem
			{
			get { return _isRemainCheckItem; }
			set { SetField<bool>( ref _isRemainCheckItem, value, nameof( IsRemainCheckItem ) ); }
			}

		private bool _isShowCheckedItemsCount = true;
		/// <summary>
		/// Mirrors the flag into CheckedItemsCountVisibility: true gives Visible, false gives
		/// Collapsed. The mirror runs even when the value is unchanged.
		/// </summary>
		public bool IsShowCheckedItemsCount
			{
			get { return _isShowCheckedItemsCount; }
			set
				{
				SetField<bool>( ref _isShowCheckedItemsCount, value, nameof( IsShowCheckedItemsCount ) );
				CheckedItemsCountVisibility = ( value ) ? Visibility.Visible : Visibility.Collapsed;
				}
			}
		/// <summary>
		/// Starts as Visible, the zero value of Visibility, matching the true default of
		/// IsShowCheckedItemsCount.
		/// </summary>
		private Visibility _checkedItemsCountVisibility;
		public Visibility CheckedItemsCountVisibility
			{
			get { return _checkedItemsCountVisibility; }
			set
				{
				SetField<Visibility>( ref _checkedItemsCountVisibility, value, nameof( CheckedItemsCountVisibility ) );
				}
			}

		/// <summary>
		/// Round-trips through the XMLSetting blob.
		/// </summary>
		public bool IsAvailableCTINotifyNameWithPerson { get; set; }

		#region CTI Expression
		/// <summary>
		/// The CTI expression strings all round-trip through the XMLSetting blob and are otherwise
		/// only stored here.
		/// </summary>
		public String CTIExpressionName1ByGroup { get; set; } = "";
		public String CTIExpressionName2ByGroup { get; set; } = "";
		public String CTIExpressionName3ByGroup { get; set; } = "";
		public String CTIExpressionName4ByGroup { get; set; } = "";
		public String CTIExpressionNoByGroup { get; set; } = "";
		public String CTIExpressionPersonCategoryByGroup { get; set; } = "";
		public String CTIExpressionGroupCategoryByGroup { get; set; } = "";
		public String CTIExpressionGroupNameByGroup { get; set; } = "";
		public String CTIExpressionAddressByGroup { get; set; } = "";


		/// <summary>
		/// The ByPerson expressions are also read and written through the XMLSetting blob.
		/// </summary>
		public String CTIExpressionName2ByPerson { get; set; } = "";
		public String CTIExpressionName1ByPerson { get; set; } = "";
		public String CTIExpressionNoByPerson { get; set; } = "";
		public String CTIExpressionPersonCategoryByPerson { get; set; } = "";
		public String CTIExpressionGroupCategoryByPerson { get; set; } = "";
		public String CTIExpressionGroupNameByPerson { get; set; } = "";
		public String CTIExpressionAddressByPerson { get; set; } = "";

		#endregion //CTI Expression


		/// <summary>
		/// Auto-number values round-trip through the XMLSetting blob.
		/// </summary>
		public AutoNumberUsageType AutoNumberUsage { get; set; } = AutoNumberUsageType.利用しない;
		public bool IsAvailableAutoNumberDate { get; set; } = true;
		public String AutoNumberPrefix { get; set; } = "";
		public String AutoNumberSuffix { get; set; } = "";
		/// <summary>
		/// No initializer, so 0 when the blob is empty.
		/// </summary>
		public int AutoNumberDigit { get; set; }


		/// <summary>
		/// Page counters start at 1 and are not persisted.
		/// </summary>
		public int 最終ページ番号_home { get; set; } = 1;
		public int 現在ページ番号_home { get; set; } = 1;
		public int 最終ページ番号_family { get; set; } = 1;
		public int 現在ページ番号_family { get; set; } = 1;

		#region Property

		/// <summary>
		/// These Visibility values are set by reflection during load: a Term whose 出力用名称 plus
		/// "Visibility" names one of them gets its value from the Term's 表示 text. Unset ones stay
		/// Visible, the zero value, and none raise PropertyChanged.
		/// </summary>
		public Visibility 分類000Visibility { get; set; }
		public Visibility 分類010Visibility { get; set; }
		public Visibility 分類020Visibility { get; set; }
		public Visibility 分類030Visibility { get; set; }
		public Visibility 分類040Visibility { get; set; }
		public Visibility 分類050Visibility { get; set; }
		public Visibility 分類100Visibility { get; set; }
		public Visibility 分類110Visibility { get; set; }
		public Visibility 分類120Visibility { get; set; }
		public Visibility 分類130Visibility { get; set; }
		public Visibility 分類200Visibility { get; set; }
		public Visibility 分類210Visibility { get; set; }
		public Visibility 分類220Visibility { get; set; }
		public Visibility 分類230Visibility { get; set; }
		public Visibility 分類240Visibility { get; set; }
		public Visibility 分類300Visibility { get; set; }
		public Visibility 分類310Visibility { get; set; }
		public Visibility 分類320Visibility { get; set; }
		public Visibility 分類330Visibility { get; set; }
		public Visibility 分類340Visibility { get; set; }
		public Visibility 分類500Visibility { get; set; }
		public Visibility 姓Visibility { get; set; }
		public Visibility 名Visibility { get; set; }
		public Visibility 姓フリガナVisibility { get; set; }
		public Visibility 名フリガナVisibility { get; set; }
		public Visibility 性別Visibility { get; set; }
		public Visibility 個人TEL1Visibility { get; set; }
		public Visibility 個人携帯電話Visibility { get; set; }
		public Visibility 個人EmailVisibility { get; set; }
		public Visibility 個人URLVisibility { get; set; }
		public Visibility 個人チェック1Visibility { get; set; }
		public Visibility 個人チェック2Visibility { get; set; }
		public Visibility 個人チェック3Visibility { get; set; }
		public Visibility 個人チェック4Visibility { get; set; }
		public Visibility 個人日付1Visibility { get; set; }
		public Visibility 個人日付2Visibility { get; set; }
		public Visibility 個人日付3Visibility { get; set; }
		public Visibility 個人日付4Visibility { get; set; }
		public Visibility 個人テキスト1Visibility { get; set; }
		public Visibility 個人テキスト2Visibility { get; set; }
		public Visibility 個人テキスト3Visibility { get; set; }
		public Visibility 個人テキスト4Visibility { get; set; }
		public Visibility 個人数値1Visibility { get; set; }
		public Visibility 個人数値2Visibility { get; set; }
		public Visibility 個人数値3Visibility { get; set; }
		public Visibility 個人数値4Visibility { get; set; }
		public Visibility 部署Visibility { get; set; }
		public Visibility 役職Visibility { get; set; }
		public Visibility 団体テキスト1Visibility { get; set; }
		public Visibility 団体テキスト2Visibility { get; set; }
		public Visibility 団体テキスト3Visibility { get; set; }
		public Visibility 団体テキスト4Visibility { get; set; }
		public Visibility 団体テキスト5Visibility { get; set; }
		public Visibility 団体テキスト6Visibility { get; set; }
		public Visibility 団体テキスト7Visibility { get; set; }
		public Visibility 団体チェック1Visibility { get; set; }
		public Visibility 団体チェック2Visibility { get; set; }
		public Visibility 団体チェック3Visibility { get; set; }
		public Visibility 団体チェック4Visibility { get; set; }
		public Visibility 団体チェック5Visibility { get; set; }
		public Visibility 団体数値1Visibility { get; set; }
		public Visibility 団体数値2Visibility { get; set; }
		public Visibility 団体数値3Visibility { get; set; }
		public Visibility 団体日付1Visibility { get; set; }
		public Visibility 団体日付2Visibility { get; set; }
		public Visibility 団体日付3Visibility { get; set; }
		public Visibility 団体メモ日付1Visibility { get; set; }
		public Visibility 団体メモテキスト1Visibility { get; set; }
		public Visibility 団体メモ名前Visibility { get; set; }
		public Visibility 情報A名称Visibility { get; set; }
		public Visibility 情報B名称Visibility { get; set; }
		public Visibility 情報Aテキスト1Visibility { get; set; }
		public Visibility 情報Aテキスト2Visibility { get; set; }
		public Visibility 情報A日付1Visibility { get; set; }
		public Visibility 情報A金額1Visibility { get; set; }
		public Visibility 情報A金額2Visibility { get; set; }
		public Visibility 情報A名前1Visibility { get; set; }
		public Visibility 情報B日付1Visibility { get; set; }
		public Visibility 情報B日付2Visibility { get; set; }
		public Visibility 情報B数値1Visibility { get; set; }
		public Visibility 情報B数値2Visibility { get; set; }
		public Visibility 情報B名前Visibility { get; set; }
		public Visibility 情報Bテキスト1Visibility { get; set; }
		public Visibility 情報Bテキスト2Visibility { get; set; }
		public Visibility 情報Bチェック1Visibility { get; set; }
		public Visibility 情報Bチェック2Visibility { get; set; }

		/// <summary>
		/// Not assigned in this class.
		/// </summary>
		public 履歴表示範囲 表示範囲選択 { get; set; }

		#endregion //Property


		//ファイルに出力するデータの参照元オブジェクト
		public List<ReportExport.データ元> データ元List { get; set; } = new List<ReportExport.データ元>();


		#region Get Data MiscInfo

		/// <summary>
		/// Overlap settings round-trip through the XMLSetting blob; SetOverlappingCheckList turns
		/// the field strings into check items.
		/// </summary>
		public bool IsAvailableGroupOverlapping { get; set; } = true;
		public bool IsAvailablePersonOverlapping { get; set; } = true;
		/// <summary>
		/// One rule per line, each a comma-separated list of field names, optionally wrapped in
		/// &lt;&lt; and &gt;&gt;.
		/// </summary>
		public string GroupOverlappingFields { get; set; } = "";
		public string PersonOverlappingFields { get; set; } = "";

		#endregion //Get Data MiscInfo

		/// <summary>
		/// Values from the XMLSetting blob; GroupCopyTitle has an initializer only and is neither
		/// loaded nor saved here.
		/// </summary>
		public string ConvertFolderAppended { get; set; } = "";
		public string UserFolderPathExpression { get; set; } = "";
		public string GroupCopyTitle { get; set; } = "";
		public bool IsAvailableGroupCopy { get; set; } = true;
		public string GroupCopyExpression { get; set; } = "";
		public string PersonCopyTitle { get; set; } = "";
		public bool IsAvailablePersonCopy { get; set; } = true;
		public string PersonCopyExpression { get; set; } = "";

		/// <summary>
		/// Search-box flags round-trip through the XMLSetting blob.
		/// </summary>
		public bool IsAvailableGroupSearchHome { get; set; } = true;
		public bool IsAvailablePersonSearchHome { get; set; } = true;
		public bool IsSearchBoxCommon { get; set; } = true;
		public bool IsAvailableConditionOfSearchBox { get; set; } = true;

		private bool _isAvailableGroupSort;
		/// <summary>
		/// Sort flags and field strings below all notify and round-trip through the XMLSetting
		/// blob; SetSortList parses the strings afterwards.
		/// </summary>
		public bool IsAvailableGroupSort
			{
			get { return _isAvailableGroupSort; }
			set { SetField<bool>( ref _isAvailableGroupSort, value, nameof( IsAvailableGroupSort ) ); }
			}
		private string _groupSortFields;
		/// <summary>
		/// One sort key per line as "field" or "field,降順"; parsed by SetGridSortItemList.
		/// </summary>
		public string GroupSortFields
			{
			get { return _groupSortFields; }
			set { SetField<string>( ref _groupSortFields, value, nameof( GroupSortFields ) ); }
			}
		private bool _isAvailablePersonSort;
		/// <summary>
		/// Round-trips through the XMLSetting blob.
		/// </summary>
		public bool IsAvailablePersonSort
			{
			get { return _isAvailablePersonSort; }
			set { SetField<bool>( ref _isAvailablePersonSort, value, nameof( IsAvailablePersonSort ) ); }
			}
		private string _personSortFields;
		/// <summary>
		/// Same line format as GroupSortFields.
		/// </summary>
		public string PersonSortFields
			{
			get { return _personSortFields; }
			set { SetField<string>( ref _personSortFields, value, nameof( PersonSortFields ) ); }
			}
		private bool _isAvailablePersonSortOnGrpDetail;
		/// <summary>
		/// Round-trips through the XMLSetting blob.
		/// </summary>
		public bool IsAvailablePersonSortOnGrpDetail
			{
			get { return _isAvailablePersonSortOnGrpDetail; }
			set { SetField<bool>( ref _isAvailablePersonSortOnGrpDetail, value, nameof( IsAvailablePersonSortOnGrpDetail ) ); }
			}
		private string _personSortFieldsOnGrpDetail;
		/// <summary>
		/// Same line format; parsed into PersonGridOnGrpDetailSortItemList.
		/// </summary>
		public string PersonSortFieldsOnGrpDetail
			{
			get { return _personSortFieldsOnGrpDetail; }
			set { SetField<string>( ref _personSortFieldsOnGrpDetail, value, nameof( PersonSortFieldsOnGrpDetail ) ); }
			}
		private bool _isAvailableMemoSort;
		/// <summary>
		/// Round-trips through the XMLSetting blob.
		/// </summary>
		public bool IsAvailableMemoSort
			{
			get { return _isAvailableMemoSort; }
			set { SetField<bool>( ref _isAvailableMemoSort, value, nameof( IsAvailableMemoSort ) ); }
			}
		private string _memoSortFields;
		/// <summary>
		/// Same line format; parsed into MemoGridSortItemList.
		/// </summary>
		public string MemoSortFields
			{
			get { return _memoSortFields; }
			set { SetField<string>( ref _memoSortFields, value, nameof( MemoSortFields ) ); }
			}
		private bool _isAvailableInfoASort;
		/// <summary>
		/// Round-trips through the XMLSetting blob.
		/// </summary>
		public bool IsAvailableInfoASort
			{
			get { return _isAvailableInfoASort; }
			set { SetField<bool>( ref _isAvailableInfoASort, value, nameof( IsAvailableInfoASort ) ); }
			}
		private string _infoASortFields;
		/// <summary>
		/// Same line format; parsed into InfoAGridSortItemList.
		/// </summary>
		public string InfoASortFields
			{
			get { return _infoASortFields; }
			set { SetField<string>( ref _infoASortFields, value, nameof( InfoASortFields ) ); }
			}
		private bool _isAvailableInfoBSort;
		/// <summary>
		/// Round-trips through the XMLSetting blob.
		/// </summary>
		public bool IsAvailableInfoBSort
			{
			get { return _isAvailableInfoBSort; }
			set { SetField<bool>( ref _isAvailableInfoBSort, value, nameof( IsAvailableInfoBSort ) ); }
			}
		private string _infoBSortFields;
		/// <summary>
		/// Same line format; parsed into InfoBGridSortItemList.
		/// </summary>
		public string InfoBSortFields
			{
			get { return _infoBSortFields; }
			set { SetField<string>( ref _infoBSortFields, value, nameof( InfoBSortFields ) ); }
			}
		/// <summary>
		/// データベースから戻値はstring型なので、変換して読み込む
		/// </summary>
		public void データをSettingInfoに読み込む()
			{
			// A new context per load, disposed at the end of the using block; the save called from
			// inside opens a second one of its own.
			using( PrisarixEntities db = PrisarixEntities.Create() )
				{
				// If loading Configs throws, the method returns at once: no rows are applied, the
				// XML blob, Terms, fixed lists and LoadProperties are all skipped, and
				// IsLoadedProperties stays false.
				try
					{
					db.Configs.Load();
					}
				catch( Exception )
					{
					return;
					}

				#region Upgrade version
				// Without a Version row the data counts as version 900. int.Parse throws when the
				// row holds non-numeric text.
				int ConfigDatabaseVersion = 900;
				if( db.Configs.Any( x => x.名前 == "Version" ) )
					ConfigDatabaseVersion = int.Parse( db.Configs.Where( x => x.名前 == "Version" ).First().値 );

				// When the stored version is below Global.DatabaseVersion,
				// InitilizeConfig.AddConfigItemVer10 receives the old number before the rows are
				// read.
				if( ConfigDatabaseVersion < Global.DatabaseVersion )
					{
					// データベースのバージョンが古い場合の更新処理を入れます
					var f = new InitilizeConfig();
					f.AddConfigItemVer10( ConfigDatabaseVersion );
					}

				#endregion //Upgrade version

				// Each row is matched by its 名前; rows with no case fall to default and only
				// produce debug output.
				foreach( Config item in db.Configs )
					{
					switch( item.名前 )
						{
						case "口座記号":
							口座記号 = item.値;
							break;
						case "口座番号":
							口座番号 = item.値;
							break;
						case "加入者名":
							加入者名 = item.値;
							break;
						case "通信欄":
							通信欄 = item.値;
							break;
						case "団体計算数値1":
							// The Config row 団体計算数値1 feeds 団体計算数値1表示範囲選択. The cast does not
							// validate, so "7" yields an enum value 7 even with no such member.
							団体計算数値1表示範囲選択 = (団体計算数値1Enum)Convert.ToInt32( item.値 );
							break;
						case "年度":
							年度 = (年度Enum)Convert.ToInt32( item.値 );
							break;
						case "年度日付":
							// DateTime.Parse uses the current culture, matching ToShortDateString
							// in the save method, so the text round-trips only under the same
							// culture.
							年度日付 = DateTime.Parse( item.値 );
							break;
						case "性別用語":
							// The list is cleared first so a reload does not duplicate entries.
							性別用語 = item.値;
							//カテゴリリストの再読み込み
							CategoryLists.性別List.Clear();
							// Splits on line breaks with ReadLine: "A\r\nB\r\n" gives two entries
							// A and B with no empty tail, while "A\r\n\r\nB" gives three, the
							// middle one empty.
							using( StringReader sr = new StringReader( item.値 ) )
								{
								String line = sr.ReadLine();
								while( line != null )
									{
									CategoryLists.性別List.Add( line );
									line = sr.ReadLine();
									}
								}

							break;
						case "敬称用語":
							// Same clear-and-split handling as 性別用語, filling CategoryLists.敬称List.
							敬称用語 = item.値;
							//カテゴリリストの再読み込み
							CategoryLists.敬称List.Clear();
							using( StringReader sr = new StringReader( item.値 ) )
								{
								String line = sr.ReadLine();
								while( line != null )
									{
									CategoryLists.敬称List.Add( line );
									line = sr.ReadLine();
									}
								}

							break;
						case "地図URL":
							地図URL = item.値;
							break;

						case "年忌計算基準":
							// Stored as an int and cast back without range checks.
							年忌計算基準表示 = (年忌計算基準)Convert.ToInt32( item.値 );
							break;
						case "IsShowGroupNo":
							// Convert.ToBoolean accepts "True" or "False" in any case, which is
							// what bool.ToString writes on save; other text throws FormatException
							// and ends the load.
							IsShowGroupNo = Convert.ToBoolean( item.値 );
							break;
						case "IsShow払込取扱票金額":
							IsShow払込取扱票金額 = Convert.ToBoolean( item.値 );
							break;
						case "IsAvailable_Group":
							IsAvailable_Group = Convert.ToBoolean( item.値 );
							break;
						case "IsAvailable_InfoA":
							IsAvailable_InfoA = Convert.ToBoolean( item.値 );
							break;
						case "IsAvailable_InfoB":
							IsAvailable_InfoB = Convert.ToBoolean( item.値 );
							break;
						case "IsAvailable_履歴表示除外":
							IsAvailable_履歴表示除外 = Convert.ToBoolean( item.値 );
							break;
						case "履歴同時表示数":
							// Also pushed to UtilInfo.GlobalFetchRows so other code sees the
							// loaded count.
							履歴同時表示数 = Convert.ToInt32( item.値 );
							//メインリストで利用する検索ヒット総数用データを取得する
							UtilInfo.GlobalFetchRows = 履歴同時表示数;
							break;
						case "履歴表示範囲選択":
							履歴表示範囲選択 = item.値;
							break;
						case "IsShowAccName":
							IsShowAccName = Convert.ToBoolean( item.値 );
							break;
						// A known row that is read and ignored, so it does not reach the debug
						// message.
						case "IsDevelopVersion":
							//IsDevelopVersionは廃止
							break;
						case "Is編集時家詳細移動":
							Is編集時家詳細移動 = Convert.ToBoolean( item.値 );
							break;


						#region 履歴の表示項目
						case "Is情報A該当年利用":
							Is情報A該当年利用 = Convert.ToBoolean( item.値 );
							break;
						case "Is団体メモ名前追記":
							Is団体メモ名前追記 = Convert.ToBoolean( item.値 );
							break;
						case "Is団体メモ日付追記":
							Is団体メモ日付追記 = Convert.ToBoolean( item.値 );
							break;
						case "Is情報A名前追記":
							Is情報A名前追記 = Convert.ToBoolean( item.値 );
							break;
						case "Is情報A日付追記":
							Is情報A日付追記 = Convert.ToBoolean( item.値 );
							break;
						case "Is情報B該当年利用":
							Is情報B該当年利用 = Convert.ToBoolean( item.値 );
							break;
						case "Is情報B名前追記":
							Is情報B名前追記 = Convert.ToBoolean( item.値 );
							break;
						case "Is情報B日付追記":
							Is情報B日付追記 = Convert.ToBoolean( item.値 );
							break;
						#endregion //履歴の表示項目

						case "団体履歴表示レイアウト":
							// Layout rows hold enum integers written by the save method.
							団体履歴表示 = (団体履歴表示レイアウト)Convert.ToInt32( item.値 );
							break;
						case "個人表示レイアウト":
							個人表示 = (個人表示レイアウト)Convert.ToInt32( item.値 );
							break;
						case "情報A表示レイアウト":
							情報A表示 = (情報A表示レイアウト)Convert.ToInt32( item.値 );
							break;
						case "情報B表示レイアウト":
							情報B表示 = (情報B表示レイアウト)Convert.ToInt32( item.値 );
							break;

						case "個人詳細Background":
							// Background strings are taken verbatim; Utils.SetBackgroundColors
							// applies them after the context closes.
							個人詳細Background = item.値;
							break;
						case "団体メモBackground":
							団体メモBackground = item.値;
							break;
						case "情報ABackground":
							情報ABackground = item.値;
							break;
						case "情報BBackground":
							情報BBackground = item.値;
							break;
						case "RSS_InfoTitle":
							RSS_InfoTitle = item.値;
							break;
						case "RSS_URL":
							RSS_URL = item.値;
							break;
						case "RSS_ProviderURL":
							RSS_ProviderURL = item.値;
							break;

						default:
							// Debug.Print is compiled only in DEBUG builds, so unknown rows are
							// silent in release.
							Debug.Print( $"データ残件 {item.名前} {item.値}" );
							break;
						}
					}

				// True means the XML blob had no version of 1 or more; that triggers the save at
				// the end of the using block.
				bool ret = LoadXMLSetting( db );

				//用語用初期カスタムの取り込み
				db.Terms.Load();
				// Loads every Term row; each one gets TermExData and may set a Visibility
				// property.
				var list = db.Terms.ToList();

				//TermExDataを読み込む
				AllTermsList = list;
				foreach( var item in list )
					{
					// Populated before visibility is applied, so consumers of AllTermsList find
					// the extra data already attached.
					item.TermExData = Categorys.LoadTermExData( item );

					// Terms with an empty or null 表示 keep their Visibility property untouched.
					if( !string.IsNullOrEmpty( item.表示 ) )
						{
						// Looks up a public instance property by name; Terms whose name has no
						// matching property are skipped without error.
						var f = typeof( SettingInfo ).GetProperty( item.出力用名称 + "Visibility" );
						if( f != null )
							{
							// 表示 gives Visible, 非表示 gives Hidden (space still reserved), 無効 gives
							// Collapsed (no space). Other text falls through as Visible. For
							// example 出力用名称 個人TEL1 with 表示 無効 sets 個人TEL1Visibility to Collapsed.
							Visibility value = Visibility.Visible;
							switch( item.表示 )
								{
								case "表示":
									value = Visibility.Visible;
									break;
								case "非表示":
									value = Visibility.Hidden;
									break;
								case "無効":
									value = Visibility.Collapsed;
									break;
								}
							// Reflection sets the auto-property directly, so no PropertyChanged is
							// raised.
							f.SetValue( this, value );
							}
						}
					}

				// Writes the upgraded blob back at once so the version bump is stored; this runs
				// while the load context is still open.
				if( ret ) SettingInfoをデータベースに保存();
				}



			// Runs after the context is disposed and uses the Background strings read above.
			Utils.SetBackgroundColors();

			//ふりがなで除外する用語
			RemoveFuriganaTerms.Clear();
			// The list is cleared and refilled on each load, so repeated loads do not grow it.
			RemoveFuriganaTerms.Add( "カブシキガイシャ" );
			RemoveFuriganaTerms.Add( "ユウゲンガイシャ" );
			RemoveFuriganaTerms.Add( "ゴウドウガイシャ" );
			RemoveFuriganaTerms.Add( "ゴウシガイシャ" );
			RemoveFuriganaTerms.Add( "ゴウベンガイシャ" );
			RemoveFuriganaTerms.Add( "ゴウメイガイシャ" );
			RemoveFuriganaTerms.Add( "トクテイヒエイリカツドウホウジン" );
			RemoveFuriganaTerms.Add( "トクテイヒエイリホウジン" );
			RemoveFuriganaTerms.Add( "NPOホウジン" );
			RemoveFuriganaTerms.Add( "イリョウホウジン" );
			RemoveFuriganaTerms.Add( "ソウゴガイシャ" );
			RemoveFuriganaTerms.Add( "ガッコウホウジン" );
			RemoveFuriganaTerms.Add( "シュウキョウホウジン" );
			RemoveFuriganaTerms.Add( "イッパンザイダンホウジン" );
			RemoveFuriganaTerms.Add( "コウエキザイダンホウジン" );
			RemoveFuriganaTerms.Add( "ザイダンホウジン" );
			RemoveFuriganaTerms.Add( "イッパンシャダンホウジン" );
			RemoveFuriganaTerms.Add( "コウエキシャダンホウジン" );
			RemoveFuriganaTerms.Add( "シャダンホウジン" );



			//データ元の設定
			データ元List.Clear();
			// IDs 1 to 9 follow the same order as the entries of 書類出力元表示Names.
			データ元List.Add( new ReportExport.データ元() { ID = 1, 名前 = "団体" } );
			データ元List.Add( new ReportExport.データ元() { ID = 2, 名前 = "団体リスト" } );
			データ元List.Add( new ReportExport.データ元() { ID = 3, 名前 = "個人" } );
			データ元List.Add( new ReportExport.データ元() { ID = 4, 名前 = "個人リスト" } );
			データ元List.Add( new ReportExport.データ元() { ID = 5, 名前 = "団体メモ" } );
			データ元List.Add( new ReportExport.データ元() { ID = 6, 名前 = "情報A" } );
			データ元List.Add( new ReportExport.データ元() { ID = 7, 名前 = "情報Aリスト" } );
			データ元List.Add( new ReportExport.データ元() { ID = 8, 名前 = "情報B" } );
			データ元List.Add( new ReportExport.データ元() { ID = 9, 名前 = "情報Bリスト" } );


			//用語の表示非表示
			CategoryLists.用語表示List.Clear();
			// These three strings are the exact values the visibility switch in the load
			// recognizes.
			CategoryLists.用語表示List.Add( "表示" );
			CategoryLists.用語表示List.Add( "非表示" );
			CategoryLists.用語表示List.Add( "無効" );

			// Propertiesからの読み込みはデータベースの次に実行する
			LoadProperties();

			}

		// Properties.Settings    ユーザー設定
		private void LoadProperties()
			{
			//ウィンドウが閉じられようとするときに、確認画面を表示するか
			IsAvaialbleClosingCheck = Prisarix.Properties.Settings.Default.IsAvaialbleClosingCheck;
			// Every value here comes from Properties.Settings and overwrites whatever the database
			// load or the initializers left.
			HomeHistWidth = Prisarix.Properties.Settings.Default.HomeHistWidth;
			DetailHistWidth = Prisarix.Properties.Settings.Default.DetailHistWidth;

			// Conversion and export paths taken as stored, with no existence check.
			FudemamePath = Prisarix.Properties.Settings.Default.FudemamePath;
			IsExportToUserFolder = Prisarix.Properties.Settings.Default.IsExportToUserFolder;
			ConvertFolderPath = Prisarix.Properties.Settings.Default.ConvertFolderPath;
			ConvertMaxRecord = Prisarix.Properties.Settings.Default.ConvertMaxRecord;
			IsConvertA4PDF = Prisarix.Properties.Settings.Default.IsConvertA4PDF;
			IsConvertA5PDF = Prisarix.Properties.Settings.Default.IsConvertA5PDF;

			//ふりがなの自動生成を利用する
			IsAvailablePersonFurigana = Prisarix.Properties.Settings.Default.IsAvailablePersonFurigana;
			IsAvailableGroupFurigana = Prisarix.Properties.Settings.Default.IsAvailableGroupFurigana;

			//カタカナ自動補正を有効にする
			IsEnableKatakana = Prisarix.Properties.Settings.Default.IsEnableKatakana;

			//ふりがなの変換で法人名を除外する
			IsRemoveTermsFromGroup = Prisarix.Properties.Settings.Default.IsRemoveTermsFromGroup;
			//姓・姓ふりがな共通を利用
			IsAvailableApplyJointNames = Prisarix.Properties.Settings.Default.IsAvailableApplyJointNames;
			//自動的に姓名を作成
			IsAvailableAutoAddName = Prisarix.Properties.Settings.Default.IsAvailableAutoAddName;
			//郵便番号を自動調整
			IsAvailableAutoConvertPostalCode = Prisarix.Properties.Settings.Default.IsAvailableAutoConvertPostalCode;
			//テキスト入力補助ボタンを利用
			IsAvailableTextSelector = Prisarix.Properties.Settings.Default.IsAvailableTextSelector;
			IsAvailableTextSelectorGroupWithPerson = Prisarix.Properties.Settings.Default.IsAvailableTextSelectorGroupWithPerson;

			//CategorySelectorの色指定
			IsAvailableCategorySelector = Prisarix.Properties.Settings.Default.IsAvailableCategorySelector;


			// Plain property; its consumers read it directly.
			IsInputMethodDisabledDateNumeric = Prisarix.Properties.Settings.Default.IsInputMethodDisabledDateNumeric;
			//個別画面から登録後に画面を閉じる
			IsEnabledCloseAfterUpdate = Prisarix.Properties.Settings.Default.IsEnabledCloseAfterUpdate;
			//アドイン機能を有効化する
			IsAvailableAddin = Prisarix.Properties.Settings.Default.IsAvailableAddin;

			//子アイテム数を表示する
			IsAvailableChildItemCount = Prisarix.Properties.Settings.Default.IsAvailableChildItemCount;
			//団体に紐づくデータを削除した後に団体を削除する
			IsRemoveRecordsRelatedToGroup = Prisarix.Properties.Settings.Default.IsRemoveRecordsRelatedToGroup;

			//DataGridSetting 自動項目名反映、ManualUpdate 表示等を利用する
			IsAvailableDisplayGridSetting = Prisarix.Properties.Settings.Default.IsAvailableDisplayGridSetting;
			//団体登録時に個人を新規に作成する
			IsAvailableAddPersonWithNewGroup = Prisarix.Properties.Settings.Default.IsAvailableAddPersonWithNewGroup;
			//データ出力に役職名を追加する
			IsAvailableExportTermName = Prisarix.Properties.Settings.Default.IsAvailableExportTermName;
			//データ出力に情報A、情報B名を追加する
			IsAvailableExportTermTitle = Prisarix.Properties.Settings.Default.IsAvailableExportTermTitle;

			//自動的にユーザー、パスワードを記憶する
			IsAutoLogin = Prisarix.Properties.Settings.Default.IsAutoLogin;
			//RSS機能を利用する
			IsAvailableRSS = Prisarix.Properties.Settings.Default.IsAvailableRSS;
			//家画像の表示を有効にして印刷可能にする
			IsAvailableHomeImage = Prisarix.Properties.Settings.Default.IsAvailableHomeImage;

			//入力補助パネルの色指定を利用する
			IsAvailableCategoryColor = Prisarix.Properties.Settings.Default.IsAvailableCategoryColor;

			//個別画面のボタンの色指定を利用する
			IsAvailableAddButtonColor = Prisarix.Properties.Settings.Default.IsAvailableAddButtonColor;
			// BrushConverter parses the stored color text, for example "#FFE0E0E0", into a brush;
			// text it cannot parse throws and ends LoadProperties before IsLoadedProperties is
			// set.
			FlatButtonMouseOverBackground =
			(SolidColorBrush)new BrushConverter().ConvertFromString( Prisarix.Properties.Settings.Default.FlatButtonMouseOverBackground );
			FlatButtonPressedBackground =
			(SolidColorBrush)new BrushConverter().ConvertFromString( Prisarix.Properties.Settings.Default.FlatButtonPressedBackground );
			RegisterButtonBackground =
			(SolidColorBrush)new BrushConverter().ConvertFromString( Prisarix.Properties.Settings.Default.RegisterButtonBackground );
			//ツールチップや、各ボタンでスタイルのsetterが設定できないので、
			//サブプロパティにカラーを用意する
			FlatButtonMouseOverBackgroundColor = FlatButtonMouseOverBackground.Color;
			FlatButtonPressedBackgroundColor = FlatButtonPressedBackground.Color;
			//色指定の反映
			Utils.SetButtonColors();

			//登録ボタンの色指定を利用する
			IsAvailableRegisterButtonColor = Prisarix.Properties.Settings.Default.IsAvailableRegisterButtonColor;
			// Derived after SetButtonColors from the brush parsed above; the setter rebuilds
			// RegisterButtonBackground.
			RegisterButtonBackgroundColor = RegisterButtonBackground.Color;

			//ユーザーフォルダを利用する
			IsAvailableUserFolder = Prisarix.Properties.Settings.Default.IsAvailableUserFolder;
			//ユーザーフォルダのショートカットを作成する
			IsAvailableUserFolderShortcutOpen = Prisarix.Properties.Settings.Default.IsAvailableUserFolderShortcutOpen;
			//ユーザーフォルダパス
			UserFolderPath = Prisarix.Properties.Settings.Default.UserFolderPath;
			//ユーザーフォルダ内のファイル数を集計する
			IsAvailableUserFolderFileCount = Prisarix.Properties.Settings.Default.IsAvailableUserFolderFileCount;
			//A4A5フォルダを集計から除外する
			IsExcludeA4A5Folder = Prisarix.Properties.Settings.Default.IsExcludeA4A5Folder;


			//バックアップのパラメータ
			IsBackupOnStart = Prisarix.Properties.Settings.Default.IsBackupOnStart;
			IsBackupOnClose = Prisarix.Properties.Settings.Default.IsBackupOnClose;
			BackupFolderPath = Prisarix.Properties.Settings.Default.BackupFolderPath;
			BackupIntervalHours = Prisarix.Properties.Settings.Default.BackupIntervalHours;
			// A stored DateTime.MinValue, meaning no backup time was ever recorded, is read as the
			// current time.
			LastBackupDatetime = Prisarix.Properties.Settings.Default.LastBackupDatetime == DateTime.MinValue ? DateTime.Now : Prisarix.Properties.Settings.Default.LastBackupDatetime;


			//CTI機能を利用する
			IsAvailableCTI = Prisarix.Properties.Settings.Default.IsAvailableCTI;
			//CTI機能からGangesを開いて右下に表示する
			IsAvailableCTIOpenPrisarix = Prisarix.Properties.Settings.Default.IsAvailableCTIOpenPrisarix;
			//CTI機能から個人に着信を記録する
			IsEnabledRecordIncomingOfCTI = Prisarix.Properties.Settings.Default.IsEnabledRecordIncomingOfCTI;
			//CTI機能から着信時に記録画面を開く
			IsEnabledAutoRecordIncomingOfCTI = Prisarix.Properties.Settings.Default.IsEnabledAutoRecordIncomingOfCTI;


			//団体一覧画面にページャを利用する
			IsAvailablePager = Prisarix.Properties.Settings.Default.IsAvailablePager;
			//ページャの件数
			PagerLimit = Prisarix.Properties.Settings.Default.PagerLimit;


			//デザイン出力機能のフォルダのパス
			DesignedExportFolderPath = Prisarix.Properties.Settings.Default.DesignedExportFolderPath;

			//　個人データ簡易出力機能を有効にする
			IsAvailableMenuOfDesignedExport = Prisarix.Properties.Settings.Default.IsAvailableMenuOfDesignedExport;

			//並び順
			SortTypeGroup = Prisarix.Properties.Settings.Default.SortTypeGroup;
			//グループ検索
			SortTypeGroup = "No順";

			// Set last, so it is true only after every step of the load has finished.
			IsLoadedProperties = true;
			}

		/// <summary>
		/// Reads the XMLSetting row into an XMLSetting object and copies its values here. It
		/// returns true when the blob's version was below 1, meaning it should be written back in
		/// the current format.
		/// </summary>
		private bool LoadXMLSetting( PrisarixEntities db )
			{
			bool ret = false;
			// Takes the first Config row named XMLSetting and reads its value text.
			string xml = db.Configs.Where( x => x.名前 == "XMLSetting" ).FirstOrDefault().値;
			XMLSetting xs = new XMLSetting();
			// An empty or null blob leaves the XMLSetting constructor defaults and marks version
			// 0.
			if( String.IsNullOrEmpty( xml ) )
				{
				xs.XMLSettingVersion = 0;
				}
			else
				{
				StringReader sr = null;
				sr = new StringReader( xml );
				// Uses the same serializer setup as SaveXMLSetting, so what that method writes
				// deserializes here.
				xs = (XMLSetting)CreateSerializerXMLSetting().Deserialize( sr );
				}

			// For example, an empty blob gives version 0, which is raised to 1 and returns true,
			// so the caller saves straight away.
			if( xs.XMLSettingVersion < 1 )
				{ xs.XMLSettingVersion = 1; ret = true; }

			IsEnabledMapButtonOnList = xs.IsEnabledMapButtonOnList;
			IsAvailableGroupOverlapping = xs.IsAvailableGroupOverlapping;
			IsAvailablePersonOverlapping = xs.IsAvailablePersonOverlapping;
			GroupOverlappingFields = xs.GroupOverlappingFields;
			PersonOverlappingFields = xs.PersonOverlappingFields;
			// Called only after both field strings are assigned, because it rebuilds both check
			// lists from them.
			SetOverlappingCheckList();
			IsAddFamilyNameMemo = xs.IsAddFamilyNameMemo;
			IsAddFamilyNameInfoA = xs.IsAddFamilyNameInfoA;
			IsAddFamilyNameInfoB = xs.IsAddFamilyNameInfoB;
			IsShowMoveButton = xs.IsShowMoveButton;
			IsShowDuplicateButton = xs.IsShowDuplicateButton;
			IsShowAddinProcessButton = xs.IsShowAddinProcessButton;
			AutoNumberUsage = xs.AutoNumberUsage;
			IsAvailableAutoNumberDate = xs.IsAvailableAutoNumberDate;
			AutoNumberPrefix = xs.AutoNumberPrefix;
			AutoNumberSuffix = xs.AutoNumberSuffix;
			AutoNumberDigit = xs.AutoNumberDigit;
			ConvertFolderAppended = xs.ConvertFolderAppended;
			UserFolderPathExpression = xs.UserFolderPathExpression;
			IsAvailableGroupCopy = xs.IsAvailableGroupCopy;
			GroupCopyExpression = xs.GroupCopyExpression;
			PersonCopyTitle = xs.PersonCopyTitle;
			IsAvailablePersonCopy = xs.IsAvailablePersonCopy;
			PersonCopyExpression = xs.PersonCopyExpression;
			IsAvailableGroupSearchHome = xs.IsAvailableGroupSearchHome;
			IsAvailablePersonSearchHome = xs.IsAvailablePersonSearchHome;
			IsSearchBoxCommon = xs.IsSearchBoxCommon;
			IsAvailableConditionOfSearchBox = xs.IsAvailableConditionOfSearchBox;
			IsAvailableZenkakuToHankaku = xs.IsAvailableZenkakuToHankaku;
			IsRemainCheckItem = xs.IsRemainCheckItem;
			IsShowCheckedItemsCount = xs.IsShowCheckedItemsCount;

			// Each assignment also builds the matching arrow brush through the Color setters.
			GrpArrowForground = xs.GrpArrowForground;
			PersonArrowForground = xs.PersonArrowForground;
			MemoArrowForground = xs.MemoArrowForground;
			InfoAArrowForground = xs.InfoAArrowForground;
			InfoBArrowForground = xs.InfoBArrowForground;
			TodayArrowForground = xs.TodayArrowForground;

			IsAvailableGroupSort = xs.IsAvailableGroupSort;
			GroupSortFields = xs.GroupSortFields;
			IsAvailablePersonSort = xs.IsAvailablePersonSort;
			PersonSortFields = xs.PersonSortFields;
			IsAvailablePersonSortOnGrpDetail = xs.IsAvailablePersonSortOnGrpDetail;
			PersonSortFieldsOnGrpDetail = xs.PersonSortFieldsOnGrpDetail;
			IsAvailableMemoSort = xs.IsAvailableMemoSort;
			MemoSortFields = xs.MemoSortFields;
			IsAvailableInfoASort = xs.IsAvailableInfoASort;
			InfoASortFields = xs.InfoASortFields;
			IsAvailableInfoBSort = xs.IsAvailableInfoBSort;
			InfoBSortFields = xs.InfoBSortFields;
			// Parses all six sort strings now that every one has been assigned.
			SetSortList();

			IsAvailableCTINotifyNameWithPerson = xs.IsAvailableCTINotifyNameWithPerson;
			CTIExpressionName1ByPerson = xs.CTIExpressionName1ByPerson;
			CTIExpressionName2ByPerson = xs.CTIExpressionName2ByPerson;
			CTIExpressionNoByPerson = xs.CTIExpressionNoByPerson;
			CTIExpressionPersonCategoryByPerson = xs.CTIExpressionPersonCategoryByPerson;
			CTIExpressionGroupCategoryByPerson = xs.CTIExpressionGroupCategoryByPerson;
			CTIExpressionGroupNameByPerson = xs.CTIExpressionGroupNameByPerson;
			CTIExpressionAddressByPerson = xs.CTIExpressionAddressByPerson;

			CTIExpressionName1ByGroup = xs.CTIExpressionName1ByGroup;
			CTIExpressionName2ByGroup = xs.CTIExpressionName2ByGroup;
			CTIExpressionName3ByGroup = xs.CTIExpressionName3ByGroup;
			CTIExpressionName4ByGroup = xs.CTIExpressionName4ByGroup;
			CTIExpressionNoByGroup = xs.CTIExpressionNoByGroup;
			CTIExpressionPersonCategoryByGroup = xs.CTIExpressionPersonCategoryByGroup;
			CTIExpressionGroupCategoryByGroup = xs.CTIExpressionGroupCategoryByGroup;
			CTIExpressionGroupNameByGroup = xs.CTIExpressionGroupNameByGroup;
			CTIExpressionAddressByGroup = xs.CTIExpressionAddressByGroup;
			// True only in the version-upgrade case above.
			return ret;
			}

		/// <summary>
		/// Rebuilds the shared overlap rules. Each line becomes one OverlappingCheckItem, with its
		/// field names split on commas, stripped of &lt;&lt; and &gt;&gt;, and trimmed.
		/// "&lt;&lt;姓&gt;&gt;, &lt;&lt;名&gt;&gt;" gives the names 姓 and 名, while a blank line gives
		/// one item holding a single empty name.
		/// </summary>
		public void SetOverlappingCheckList()
			{
			// Both static lists are cleared first, so they reflect only the current strings.
			OverlappingCheckList.GroupOverlappingCheckList.Clear();
			OverlappingCheckList.PersonOverlappingCheckList.Clear();
			string line = "";
			using( StringReader sr = new StringReader( GroupOverlappingFields ) )
				{
				while( ( line = sr.ReadLine() ) != null )
					{
					OverlappingCheckItem oci = new OverlappingCheckItem();
					var listitems = line.Split( ',' )
					.Select( x => { return x.Replace( "<<", "" ).Replace( ">>", "" ).Trim(); } );
					oci.FieldNames.AddRange( listitems );
					OverlappingCheckList.GroupOverlappingCheckList.Add( oci );
					}
				}

			line = "";
			// Same parsing for person rules into PersonOverlappingCheckList.
			using( StringReader sr = new StringReader( PersonOverlappingFields ) )
				{
				while( ( line = sr.ReadLine() ) != null )
					{
					OverlappingCheckItem oci = new OverlappingCheckItem();
					var listitems = line.Split( ',' )
					.Select( x => { return x.Replace( "<<", "" ).Replace( ">>", "" ).Trim(); } );
					oci.FieldNames.AddRange( listitems );
					OverlappingCheckList.PersonOverlappingCheckList.Add( oci );
					}
				}
			}
		/// <summary>
		/// Rebuilds all six static sort lists from the field strings, clears five cached sort
		/// parameter sets to null, and calls SortHelper.SetOrderBy so ordering is recomputed from
		/// the new lists.
		/// </summary>
		public void SetSortList()
			{
			GridSortItemList.GroupGridSortItemList = SetGridSortItemList( GroupSortFields );
			GridSortItemList.PersonGridSortItemList = SetGridSortItemList( PersonSortFields );
			GridSortItemList.PersonGridOnGrpDetailSortItemList = SetGridSortItemList( PersonSortFieldsOnGrpDetail );
			GridSortItemList.MemoGridSortItemList = SetGridSortItemList( MemoSortFields );
			GridSortItemList.InfoAGridSortItemList = SetGridSortItemList( InfoASortFields );
			GridSortItemList.InfoBGridSortItemList = SetGridSortItemList( InfoBSortFields );

			GridSortParameters.GroupSortParameters = null;
			GridSortParameters.MemoSortParameters = null;
			GridSortParameters.PersonSortParameters = null;
			GridSortParameters.InfoASortParameters = null;
			GridSortParameters.InfoBSortParameters = null;
			SortHelper.SetOrderBy();
			}

		/// <summary>
		/// Turns lines into sort items. "No,降順\r\n名前" gives No descending, then 名前 ascending.
		/// gridFields must not be null, because StringReader rejects null.
		/// </summary>
		private List<Prisarix.GridSortItem> SetGridSortItemList( string gridFields )
			{
			string line = "";
			List<Prisarix.GridSortItem> gridSortItemList = new List<GridSortItem>();
			using( StringReader sr = new StringReader( gridFields ) )
				{
				while( ( line = sr.ReadLine() ) != null )
					{
					string[] arr = line.Split( ',' );
					// Only the first two comma parts are used; a blank line yields an item with an
					// empty field name.
					GridSortItem gsItem = new GridSortItem() { FieldName = arr[ 0 ].Trim() };
					// Any second part other than exactly 降順 after trimming, including a
					// misspelling, sorts ascending.
					if( arr.Length > 1 )
						gsItem.SortDirection = ( arr[ 1 ].Trim() == "降順" ) ?
							C1.WPF.DataGrid.DataGridSortDirection.Descending : C1.WPF.DataGrid.DataGridSortDirection.Ascending;
					else
						gsItem.SortDirection = C1.WPF.DataGrid.DataGridSortDirection.Ascending;

					gridSortItemList.Add( gsItem );
					}
				}
			return gridSortItemList;
			}

		/// <summary>
		/// データをデータベースに出力する
		/// </summary>
		public void SettingInfoをデータベースに保存()
			{
			// Only existing rows are updated, matched by 名前; a setting whose row is missing is not
			// created and so is not persisted.
			using( PrisarixEntities db = PrisarixEntities.Create() )
				{
				db.Configs.Load();
				foreach( Config item in db.Configs )
					{
					switch( item.名前 )
						{
						case "口座記号":
							item.値 = 口座記号;
							break;
						case "口座番号":
							item.値 = 口座番号;
							break;
						case "加入者名":
							item.値 = 加入者名;
							break;
						case "通信欄":
							item.値 = 通信欄;
							break;
						case "団体計算数値1":
							item.値 = ( (int)団体計算数値1表示範囲選択 ).ToString();
							break;
						case "年度":
							item.値 = ( (int)年度 ).ToString();
							break;
						case "年度日付":
							// Written in the current culture's short date form, which
							// DateTime.Parse reads back during load.
							item.値 = 年度日付.ToShortDateString();
							break;
						case "性別用語":
							item.値 = 性別用語;
							break;
						case "敬称用語":
							item.値 = 敬称用語;
							break;
						case "地図URL":
							item.値 = 地図URL.ToString();
							break;

						case "年忌計算基準":
							item.値 = ( (int)年忌計算基準表示 ).ToString();
							break;
						case "IsShowGroupNo":
							item.値 = IsShowGroupNo.ToString();
							break;
						case "IsShow払込取扱票金額":
							item.値 = IsShow払込取扱票金額.ToString();
							break;
						case "IsAvailable_Group":
							item.値 = IsAvailable_Group.ToString();
							break;
						case "IsAvailable_InfoA":
							item.値 = IsAvailable_InfoA.ToString();
							break;
						case "IsAvailable_InfoB":
							item.値 = IsAvailable_InfoB.ToString();
							break;
						case "IsAvailable_履歴表示除外":
							item.値 = IsAvailable_履歴表示除外.ToString();
							break;
						case "履歴同時表示数":
							// Saving also refreshes UtilInfo.GlobalFetchRows from the current
							// count.
							item.値 = ( 履歴同時表示数 ).ToString();
							//メインリストで利用する検索ヒット総数用データを取得する
							UtilInfo.GlobalFetchRows = 履歴同時表示数;
							break;
						case "履歴表示範囲選択":
							item.値 = ( 履歴表示範囲選択 ).ToString();
							break;
						case "IsShowAccName":
							item.値 = IsShowAccName.ToString();
							break;
						case "Is編集時家詳細移動":
							item.値 = Is編集時家詳細移動.ToString();
							break;
						#region 履歴情報
						case "Is情報A該当年利用":
							item.値 = Is情報A該当年利用.ToString();
							break;
						case "Is団体メモ名前追記":
							item.値 = Is団体メモ名前追記.ToString();
							break;
						case "Is団体メモ日付追記":
							item.値 = Is団体メモ日付追記.ToString();
							break;
						case "Is情報A名前追記":
							item.値 = Is情報A名前追記.ToString();
							break;
						case "Is情報A日付追記":
							item.値 = Is情報A日付追記.ToString();
							break;
						case "Is情報B該当年利用":
							item.値 = Is情報B該当年利用.ToString();
							break;
						case "Is情報B名前追記":
							item.値 = Is情報B名前追記.ToString();
							break;
						case "Is情報B日付追記":
							item.値 = Is情報B日付追記.ToString();
							break;

						#endregion //履歴情報

						case "団体履歴表示レイアウト":
							item.値 = ( (int)団体履歴表示 ).ToString();
							break;
						case "個人表示レイアウト":
							item.値 = ( (int)個人表示 ).ToString();
							break;


						case "情報A表示レイアウト":
							item.値 = ( (int)情報A表示 ).ToString();
							break;
						case "情報B表示レイアウト":
							item.値 = ( (int)情報B表示 ).ToString();
							break;

						case "個人詳細Background":
							item.値 = 個人詳細Background.ToString();
							break;
						case "団体メモBackground":
							item.値 = 団体メモBackground.ToString();
							break;
						case "情報ABackground":
							item.値 = 情報ABackground.ToString();
							break;
						case "情報BBackground":
							item.値 = 情報BBackground.ToString();
							break;
						case "RSS_InfoTitle":
							item.値 = RSS_InfoTitle;
							break;
						case "RSS_URL":
							item.値 = RSS_URL;
							break;
						case "RSS_ProviderURL":
							item.値 = RSS_ProviderURL;
							break;

						// Rows with these names are left unchanged and produce no debug message;
						// all other unmatched names are logged in DEBUG builds.
						case "DateMax":
						case "PersonMax":
						case "GroupMax":

						case "IsDevelopVersion":
						case "UserName":
						case "AccountName":
						case "AccountPassword":
						case "Img":

						case "検索キー再設定日時":    //廃止

						case "LicenseKey":
						case "IsValidLicense":
						case "IsBackupAvailable":
							break;
						default:
							Debug.Print( "データベースへの保存に該当なし " + item.名前 );
							break;
						}
					}

				// Updates the XMLSetting row in this same context, so the blob is committed by the
				// same SaveChanges as the named rows.
				SaveXMLSetting( db );

				// Only SaveChanges is guarded; a failure is shown as a warning dialog with the
				// exception message and not rethrown, so callers carry on after it.
				try
					{
					db.SaveChanges();
					}
				catch( Exception ex )
					{
					MessageBoxEx msgEx = new MessageBoxEx
						{
						Message = "設定を保存しようとしましたが、エラーが発生しました。\r\n\r\n" + ex.Message,
						Image = MessageBoxImage.Warning
						};
					msgEx.ShowDialog();
					}

				}
			}

		/// <summary>
		/// Copies the XML-backed properties into a new XMLSetting, serializes it to text and stores
		/// it in the XMLSetting row; it does not save the context, which is left to the caller.
		/// </summary>
		private void SaveXMLSetting( PrisarixEntities db )
			{
			XMLSetting xs = new XMLSetting() {
				IsAddFamilyNameMemo = IsAddFamilyNameMemo,
				IsAddFamilyNameInfoA = IsAddFamilyNameInfoA,
				IsAddFamilyNameInfoB = IsAddFamilyNameInfoB,
				IsEnabledMapButtonOnList = IsEnabledMapButtonOnList,
				IsAvailableGroupOverlapping = IsAvailableGroupOverlapping,
				IsAvailablePersonOverlapping = IsAvailablePersonOverlapping,
				GroupOverlappingFields = GroupOverlappingFields,
				PersonOverlappingFields = PersonOverlappingFields,
				IsShowMoveButton = IsShowMoveButton,
				IsShowDuplicateButton = IsShowDuplicateButton,
				IsShowAddinProcessButton = IsShowAddinProcessButton,
				AutoNumberUsage = AutoNumberUsage,
				IsAvailableAutoNumberDate = IsAvailableAutoNumberDate,
				AutoNumberPrefix = AutoNumberPrefix,
				AutoNumberSuffix = AutoNumberSuffix,
				AutoNumberDigit = AutoNumberDigit,
				ConvertFolderAppended = ConvertFolderAppended,
				UserFolderPathExpression = UserFolderPathExpression,
				IsAvailableGroupCopy = IsAvailableGroupCopy,
				GroupCopyExpression = GroupCopyExpression,
				IsAvailablePersonCopy = IsAvailablePersonCopy,
				PersonCopyTitle = PersonCopyTitle,
				PersonCopyExpression = PersonCopyExpression,
				IsAvailableGroupSearchHome = IsAvailableGroupSearchHome,
				IsAvailablePersonSearchHome = IsAvailablePersonSearchHome,
				IsSearchBoxCommon = IsSearchBoxCommon,
				IsAvailableConditionOfSearchBox = IsAvailableConditionOfSearchBox,
				IsAvailableZenkakuToHankaku = IsAvailableZenkakuToHankaku,
				IsRemainCheckItem = IsRemainCheckItem,
				IsShowCheckedItemsCount = IsShowCheckedItemsCount,
				GrpArrowForground = GrpArrowForground,
				PersonArrowForground = PersonArrowForground,
				MemoArrowForground = MemoArrowForground,
				InfoAArrowForground = InfoAArrowForground,
				InfoBArrowForground = InfoBArrowForground,
				TodayArrowForground = TodayArrowForground,
				IsAvailableGroupSort = IsAvailableGroupSort,
				GroupSortFields = GroupSortFields,
				IsAvailablePersonSort = IsAvailablePersonSort,
				PersonSortFields = PersonSortFields,
				IsAvailablePersonSortOnGrpDetail = IsAvailablePersonSortOnGrpDetail,
				PersonSortFieldsOnGrpDetail = PersonSortFieldsOnGrpDetail,
				IsAvailableMemoSort = IsAvailableMemoSort,
				MemoSortFields = MemoSortFields,
				IsAvailableInfoASort = IsAvailableInfoASort,
				InfoASortFields = InfoASortFields,
				IsAvailableInfoBSort = IsAvailableInfoBSort,
				InfoBSortFields = InfoBSortFields,
				IsAvailableCTINotifyNameWithPerson = IsAvailableCTINotifyNameWithPerson,
				CTIExpressionName1ByPerson = CTIExpressionName1ByPerson,
				CTIExpressionName2ByPerson = CTIExpressionName2ByPerson,
				CTIExpressionNoByPerson = CTIExpressionNoByPerson,
				CTIExpressionPersonCategoryByPerson = CTIExpressionPersonCategoryByPerson,
				CTIExpressionGroupCategoryByPerson = CTIExpressionGroupCategoryByPerson,
				CTIExpressionGroupNameByPerson = CTIExpressionGroupNameByPerson,
				CTIExpressionAddressByPerson = CTIExpressionAddressByPerson,
				CTIExpressionName1ByGroup = CTIExpressionName1ByGroup,
				CTIExpressionName2ByGroup = CTIExpressionName2ByGroup,
				CTIExpressionName3ByGroup = CTIExpressionName3ByGroup,
				CTIExpressionName4ByGroup = CTIExpressionName4ByGroup,
				CTIExpressionNoByGroup = CTIExpressionNoByGroup,
				CTIExpressionPersonCategoryByGroup = CTIExpressionPersonCategoryByGroup,
				CTIExpressionGroupCategoryByGroup = CTIExpressionGroupCategoryByGroup,
				CTIExpressionGroupNameByGroup = CTIExpressionGroupNameByGroup,
				CTIExpressionAddressByGroup = CTIExpressionAddressByGroup
				};

			// Same serializer configuration as LoadXMLSetting, keeping the stored format readable
			// on the next load.
			XmlSerializer xs_Ser = CreateSerializerXMLSetting();
			using( StringWriter sw = new StringWriter() )
				{
				xs_Ser.Serialize( sw, xs );
				// Overwrites the first row named XMLSetting with the new text.
				db.Configs.Where( x => x.名前 == "XMLSetting" ).FirstOrDefault().値 = sw.ToString();
				}
			}

		/// <summary>
		/// Creates the serializer for XMLSetting with List&lt;object&gt; registered as an extra
		/// type; both load and save call it, so they agree on the format.
		/// </summary>
		private static XmlSerializer CreateSerializerXMLSetting()
			{
			return new XmlSerializer( typeof( XMLSetting ),
				new Type[] { typeof( List<object> ) } );
			}


		#region Event and Methods

		/// <summary>
		/// Raised only from OnPropertyChanged, which SetField alone calls.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged( string propertyName )
			{
			// The null-conditional call does nothing when there are no subscribers.
			PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( propertyName ) );
			}

		/// <summary>
		/// Returns false without storing or notifying when the value equals the current one under
		/// EqualityComparer&lt;T&gt;.Default. For example, PagerLimit 500 set to 500 raises
		/// nothing, while 500 set to 100 stores 100 and raises PropertyChanged for PagerLimit.
		/// Callers here pass nameof explicitly, so CallerMemberName is not relied on.
		/// </summary>
		protected bool SetField<T>( ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null )
			{
			if( EqualityComparer<T>.Default.Equals( field, value ) ) return false;
			field = value;
			OnPropertyChanged( propertyName );
			return true;
			}

		#endregion //Event and Methods




		}
	}
