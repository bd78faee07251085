namespace Prisarix.Core.Setting;

/// <summary>
///  メインのタブページを切り替える設定
/// 
/// 一般設定にクラスが分散していたのを集める
/// </summary>
public class TabItemGeneralProperty : NotifyBase
{
    /// <summary>
    /// T:タブページ閉じるを表示する
    /// </summary>
    private bool _isEnabledCloseButton = true;

    /// <summary>
    /// ヘッダの固定表示数   
    /// </summary>
    private int _fixedHeaderCount;

    //-----------------------------------------------------
    //相対設定のプロパティ
    //-----------------------------------------------------

    /// <summary>
    /// T:タブページ閉じるを表示する
    /// </summary>
    public bool IsEnabledCloseButton
    {
        // Defaults to true, so the close button shows until it is turned off.
        get => _isEnabledCloseButton;
        set => SetField(ref _isEnabledCloseButton, value);
    }


    /// <summary>
    /// ヘッダの固定表示数
    /// </summary>
    public int FixedHeaderCount
    {
        get => _fixedHeaderCount;
        // No range check. Negative values are stored as given.
        set => SetField(ref _fixedHeaderCount, value);
    }
}
