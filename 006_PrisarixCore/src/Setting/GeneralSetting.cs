using System.Text.Json.Serialization;
using System.Windows.Media;
using Prisarix.Core.Utils;

namespace Prisarix.Core.Setting;

/// <summary>
/// オプション設定内の全般設定のクラス
///          /// モデルのデータの出し入れ先
/// MAINのコントロールや、全般  各辞書のオプションをここに記載
/// </summary>
public class GeneralSetting : NotifyBase
{

    /// <summary>
    /// T:タブページ表示をOnにする
    /// </summary>
    private TabItemGeneralProperty _tabItemProperty = new();



    /// <summary>
    /// general Enabled History on Home
    /// </summary>
    private bool _isEnabledHistoryOnHome;

    /// <summary>
    /// general History Max on Home
    /// </summary>
    private int _historyMaxOnHome;

    /// <summary>
    /// general History Max on Comb
    /// </summary>
    private int _historyMaxOnComb;

    private bool _isShowUpdated;

    /// <summary>
    /// general Enabled Calendar
    /// </summary>
    private bool _isEnabledCalendar;

    /// <summary>
    /// general Select Button Today Color General
    /// </summary>
    private Brush? _selectButtonTodayColor;

    /// <summary>
    /// String form of the today-button brush. This is the value JSON stores.
    /// </summary>
    private string? _selectButtonTodayColorS;

    private bool _isEnabledTotalByFilter;

    /// <summary>
    /// general OneNote NotebookName
    /// </summary>
    private string? _oneNoteNotebookName;

    /// <summary>
    /// general Map Uri
    /// </summary>
    private string? _mapUri;

    /// <summary>
    /// T:Atomの表示をEnableにする
    /// </summary>
    private bool _isEnabledAtom;

    /// <summary>
    /// Atomの情報でindexを作成する
    /// 
    /// </summary>
    private string? _atomInfoTitle;

    /// <summary>
    /// Atomのプロバイダを特定するURI
    /// </summary>
    private string? _atomProviderUri;

    /// <summary>
    /// Atomのインスタンスを特定するURI
    /// </summary>
    private string? _atomUri;

    /// <summary>
    /// 受信しなかった未登録電話番号に対して処理を行うスクリプトの
    /// ItemIdを指定する
    /// </summary>
    private int _onReceivedUnregisteredTelScriptItemId;

    //-----------------------------------------------------
    // プロパティ
    //-----------------------------------------------------

    /// <summary>
    /// general Enabled History on Home
    /// </summary>
    public bool IsEnabledHistoryOnHome
    {
        get => _isEnabledHistoryOnHome;
        set => SetField(ref _isEnabledHistoryOnHome, value);
    }

    /// <summary>
    /// general History Max on Home
    /// </summary>
    public int HistoryMaxOnHome
    {
        get => _historyMaxOnHome;
        // No range check here. Zero or negative values are stored as given.
        set => SetField(ref _historyMaxOnHome, value);
    }

    /// <summary>
    /// general History Max on Comb
    /// </summary>
    public int HistoryMaxOnComb
    {
        get => _historyMaxOnComb;
        // No range check here. Zero or negative values are stored as given.
        set => SetField(ref _historyMaxOnComb, value);
    }

    public bool IsShowUpdated
    {
        get => _isShowUpdated;
        set => SetField(ref _isShowUpdated, value);
    }

    /// <summary>
    /// general Enabled Calendar 1601
    /// </summary>
    public bool IsEnabledCalendar
    {
        get => _isEnabledCalendar;
        set => SetField(ref _isEnabledCalendar, value);
    }

    /// <summary>
    /// general Select Button Today Color
    /// </summary>
    [JsonIgnore]
    public Brush? SelectButtonTodayColor
    {
        get => _selectButtonTodayColor;
        // Also writes the brush's string form, so the saved value follows the brush. A null brush
        // stores null. Unlike the other properties, this assigns directly rather than through
        // SetField.
        set { _selectButtonTodayColor = value; _selectButtonTodayColorS = value?.ToString(); }
    }
    /// <summary>
    /// Serialized in place of the brush. Setting it, as on load, rebuilds the brush through
    /// CoreUtil.GetBrushFromString. It also assigns directly rather than through SetField.
    /// </summary>
    public string? SelectButtonTodayColorS
    {
        get => _selectButtonTodayColorS;
        set
        {
            _selectButtonTodayColorS = value;
            _selectButtonTodayColor = CoreUtil.GetBrushFromString(value);
        }
    }
    public bool IsEnabledTotalByFilter
    {
        get => _isEnabledTotalByFilter;
        set => SetField(ref _isEnabledTotalByFilter, value);
    }

    /// <summary>
    /// general OneNote NotebookName 1611
    /// </summary>
    public string? OneNoteNotebookName
    {
        get => _oneNoteNotebookName;
        set => SetField(ref _oneNoteNotebookName, value);
    }

    /// <summary>
    /// general Map Uri
    /// </summary>
    public string? MapUri
    {
        get => _mapUri;
        set => SetField(ref _mapUri, value);
    }

    /// <summary>
    /// メインタブの設定
    /// </summary>
    public TabItemGeneralProperty TabItemProperty
    {
        get => _tabItemProperty;
        // Replaces the whole tab settings object. It starts as a new instance, so it is non-null
        // unless null is assigned.
        set => SetField(ref _tabItemProperty, value);
    }

    /// <summary>
    /// 未登録電話番号を受信したときに行うスクリプトのItemIdを登録する
    /// </summary>
    public int OnReceivedUnregisteredTelScriptItemId
    {
        get => _onReceivedUnregisteredTelScriptItemId;
        // Plain int with no check. It is 0 until set.
        set => SetField(ref _onReceivedUnregisteredTelScriptItemId, value);
    }

    /// <summary>
    /// Atomの表示関係のEnable設定
    /// </summary>
    public bool IsEnabledAtom
    {
        get => _isEnabledAtom;
        set => SetField(ref _isEnabledAtom, value);
    }

    /// <summary>
    /// Atomの情報タイトルの設定
    /// </summary>
    public string? AtomInfoTitle
    {
        get => _atomInfoTitle;
        set => SetField(ref _atomInfoTitle, value);
    }

    /// <summary>
    /// AtomのProviderUriの設定
    /// </summary>
    public string? AtomProviderUri
    {
        get => _atomProviderUri;
        set => SetField(ref _atomProviderUri, value);
    }

    /// <summary>
    /// AtomのInstanceUriの設定
    /// </summary>
    public string? AtomUri
    {
        get => _atomUri;
        set => SetField(ref _atomUri, value);
    }

    /// <summary>
    /// GeneralSettingsクラスのバージョン　初期は１
    /// </summary>
    public int GeneralSettingVersion { get; set; } = 1;
}
