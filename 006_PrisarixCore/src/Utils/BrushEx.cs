/*
 * Keeps a Brush and its string form in sync. JSON serializes only ColorS, and reading it rebuilds
 * the Brush. Neither setter calls SetField.
 */
using System.Text.Json.Serialization;
using System.Windows.Media;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;

namespace Prisarix.Core.Utils;

/// <summary>
/// 描画出力先を高速で表示するクラス。 
/// 遅くてもいい場合は NetCommon.BrushConvert使用するように変更する
/// </summary>
public class BrushEx : NotifyBase
{
    private Brush? _color;
    private string? _colorS;

    [JsonIgnore]
    public Brush? Color
    {
        get => _color;
        set { _color = value; _colorS = value?.ToString(); }
    }
    public string? ColorS
    {
        get => _colorS;
        set
        {
            _colorS = value;
            _color = CoreUtil.GetBrushFromString(value);
        }
    }
}
