using Prisarix.Core;

namespace VeltaZa
{
    /// <summary>
    /// 追加できるアイテム一件（一覧の行に表示し、追加コマンドに渡す）
    /// </summary>
    public class AddFieldItemViewModel : NotifyBase
    {
        public AddFieldItem Model { get; }

        public AddFieldItemViewModel(AddFieldItem model)
        {
            Model = model;
        }
    }
}
