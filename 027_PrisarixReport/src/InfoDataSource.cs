/*
 * Serves report rows from an in-memory DataTable whose columns are the given key names, each typed
 * as string. Update fills the table from a list of info objects: each column name becomes a braced
 * placeholder that is resolved against each object, and each object can be repeated. The report
 * then walks the rows through the cursor methods, which all share _position, while GetFieldValue
 * reads the row at that position.
 */
using C1.Report;
using Prisarix.Core.Entity;
using Prisarix.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Prisarix.Report;

/// <summary>
/// 入力された氏名すべてに対して繰り返し印刷するためにC1FlexReportのDataSourceにセットされる
/// InfoDataSourceのクラス
/// </summary>
public class InfoDataSource : IC1FlexReportRecordset
{
    #region メンバ関数
    private DataTable _data;
    /// <summary>
    /// GetFieldNames, GetFieldTypes and the DataTable columns are all built by enumerating this
    /// dictionary, so a field index means the same column in all three.
    /// </summary>
    private readonly Dictionary<string, Type> _fields;
    /// <summary>
    /// The cursor starts at 0; MovePrevious and MoveNext change it by one, and SetBookmark restores
    /// a value taken from GetBookmark.
    /// </summary>
    private int _position;
    #endregion

    // 専用の推薦用項目をIsShowNo_DELETEというプロパティを溜め込んでしまった特殊
    public bool IsShowNo_DELETE { get; set; } = true;

    public InfoDataSource(List<string> keyNames)
    {
        _fields = new Dictionary<string, Type>();
        foreach (string keyName in keyNames)
        {
            // A key name that appears twice gets only one column.
            if (!_fields.ContainsKey(keyName))
            {
                _fields.Add(keyName, typeof(string));
            }
        }


        _data = new DataTable();

        foreach (string name in _fields.Keys)
        {
            _data.Columns.Add(new DataColumn(name, _fields[name]));
        }
    }

    // 以下プロパティ
    #region プロパティ
    public int Count { get => _data.Rows.Count; }   // データテーブル上のレコード数（件数）
    #endregion

    // 以下public関数
    #region Public関数
    // 行ポインタがファイルの先頭にあるかどうか
    public bool BOF()
    {
        // This is true at position 0 and below, so a fresh or MoveFirst cursor reports the start.
        return _position <= 0;
    }
    // 行ポインタがファイルの終端にあるかどうか
    public bool EOF()
    {
        // On an empty table this is true at position 0, so a reader sees no records.
        return _position >= _data.Rows.Count;
    }
    public int GetBookmark()
    {
        return _position;
    }
    /// <summary>
    /// レポートに定義されているデータセット・フィールド・データ型を取得
    /// </summary>
    public string[] GetFieldNames()
    {
        return _fields.Keys.ToArray();
    }
    public Type[] GetFieldTypes()
    {
        return _fields.Values.ToArray();
    }
    public object GetFieldValue(int fieldIndex)
    {
        return _data.Rows[_position][fieldIndex];
    }
    public void MoveFirst()
    {
        _position = 0;
    }
    public void MoveLast()
    {
        // On an empty table this leaves the cursor at -1.
        _position = _data.Rows.Count - 1;
    }
    public void MoveNext()
    {
        _position++;
    }
    public void MovePrevious()
    {
        _position--;
    }
    public void SetBookmark(int bkmk)
    {
        _position = bkmk;
    }
    #endregion

    // データテーブルのデータを一気に更新する
    internal void Update(List<InfoInterface> infos, int repeatNumber = 1)
    {
        // The old rows are cleared, so each call replaces the table's whole contents.
        _data.Rows.Clear();

        foreach (var info in infos)
        {
            // 同じ被推薦者を重複印刷できるようにN倍に拡張する
            for (int j = 0; j < repeatNumber; j++)
            {
                // With repeatNumber 2 and infos A, B, C, the table gets six rows in the order A,
                // A, B, B, C, C.
                DataRow row = _data.NewRow();
                foreach (var item in _fields)
                {
                    string colstrwithpara;
                    // 「InfoConfigMemberSlot[0].InfoDisplayClass.TextValue」
                    // FlexReportProjectでは名前付き引数がサポートされていないので
                    // 通常のプロパティ指定に変換する
                    // 名前付き引数区切りならメンバー間の区切りが'.'なら１つ、'_'なら4つなはず。フィールド名取り出し用のメンバー数確認
                    if (item.Key.Count(c => c == '_') > 2)
                    {
                        // フィールド名取り出し時は '_' を使ってるが、メンバー一覧でフィールド名を作るときに '.' から '_' に置換えしているので、
                        // メンバー名を取り出す際は '_' を逆置換えして '.' に戻す必要がある。（置換努力）
                        // これを全部ネストが一緒の時にサポート　置換努力もサポート
                        colstrwithpara = item.Key.StringReplace("_", "[", 1);
                        // Keys with more than two underscores get one underscore replaced by "["
                        // and then one by "]" through StringReplace, and the remaining underscores
                        // then become dots inside braces.
                        colstrwithpara = colstrwithpara.StringReplace("_", "]", 1);
                        // The other branch only turns underscores into dots; for example, the key
                        // Info_Name gives {Info.Name}.
                        colstrwithpara = "{" + colstrwithpara.Replace("_", ".") + "}";
                    }
                    else
                    {
                        //  そのままの名前で名前付き引数を取り出す
                        colstrwithpara = "{" + item.Key.Replace("_", ".") + "}";
                    }

                    // SQL型を作成して {Info._ResearchJobName}で取り出せる文言をMemberNameArrauuayの値で置換して返却する。
                    var value = ConvertAnalyzing.GetObjectReplaced(colstrwithpara, info);
                    // When the returned value's text equals the placeholder itself, the column is
                    // left unset (DBNull) instead of printing the braced text; a null value is
                    // also written, as DBNull.
                    if (value != null && colstrwithpara == value.ToString())
                    {

                    }
                    else
                    {
                        row.SetField(item.Key, value);
                    }

                }
                // The row is added only after all columns are set, so each info yields complete
                // rows.
                _data.Rows.Add(row);
            }
        }
    }
}
