/*
 * Describes one header column as a bindable item whose setters raise change notification through
 * NotifyBase.SetField. Two values are resolved from IDs instead of being stored: Term is filled
 * from TermMain's fixed list whenever TermId is set, and Table is looked up in Globals.TableDict
 * on each read. Both are skipped by JSON serialization, so only the IDs round-trip, and Term comes
 * back when TermId is set on load.
 */
using System.Text.Json.Serialization;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;

namespace Prisarix.Utilities;

/// <summary>
/// 個人情報ウインドウのヘッダ
/// </summary>
public class HeaderFieldItem : NotifyBase
{
    #region Public Property

    private int _order;

    /// <summary>
    /// 列の順番
    /// </summary>
    public int Order
    {
        get => _order;
        set => SetField(ref _order, value);
    }

    private string _header = "";

    /// <summary>
    /// 列名
    /// </summary>
    public string Header
    {
        get => _header;
        set => SetField(ref _header, value);
    }

    private string _title = "";

    /// <summary>
    /// コメント
    /// </summary>
    public string Title
    {
        get => _title;
        set => SetField(ref _title, value);
    }

    private int _tableId;

    /// <summary>
    /// テーブルID
    /// </summary>
    public int TableId
    {
        get => _tableId;
        set => SetField(ref _tableId, value);
    }

    /// <summary>
    /// テーブルタイプ
    /// </summary>
    [JsonIgnore]
    public Table? Table => Globals.TableDict.ContainsKey(TableId)
        ? Globals.TableDict[TableId]
        : null;

    private RelationTypes _relationType;

    /// <summary>
    /// リレーションタイプ
    /// </summary>
    public RelationTypes RelationType
    {
        get => _relationType;
        set => SetField(ref _relationType, value);
    }

    private int _termId;

    /// <summary>
    /// タームID
    /// </summary>
    public int TermId
    {
        get => _termId;
        set
        {
            SetField(ref _termId, value);
            // SetField must run first so that SetTerm reads the new TermId; swapping the two lines
            // would resolve the previous term.
            SetTerm();
        }
    }

    private Term? _term;

    [JsonIgnore]
    public Term? Term
    {
        get => _term;
        set => SetField(ref _term, value);
    }

    private string _field1 = "";

    /// <summary>
    /// 表示フィールド1
    /// </summary>
    public string Field1
    {
        get => _field1;
        set => SetField(ref _field1, value);
    }

    private string _field2 = "";

    /// <summary>
    /// 表示フィールド2
    /// </summary>
    public string Field2
    {
        get => _field2;
        set => SetField(ref _field2, value);
    }

    #endregion

    public HeaderFieldItem()
    {
    }


    /// <summary>
    /// シャロウコピー
    /// </summary>
    /// <param name="source"></param>
    public HeaderFieldItem(HeaderFieldItem source)
    {
        Order = source.Order;
        Header = source.Header;
        Title = source.Title;
        TableId = source.TableId;
        RelationType = source.RelationType;
        // Assigning TermId through its setter re-resolves Term from the current list rather than
        // copying source.Term.
        TermId = source.TermId;
        Field1 = source.Field1;
        Field2 = source.Field2;
    }


    private void SetTerm()
    {
        // TermId is treated as 1-based: TermId 3 reads TermListFixed[2], and 0 or any negative
        // value clears Term to null.
        Term = TermId > 0 ? TermMain.Instance.TermListFixed[TermId - 1] : null;
    }
}
