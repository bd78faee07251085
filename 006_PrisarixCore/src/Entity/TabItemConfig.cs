/*
 * Defines two notifying setting types for tabs. One holds a shared item-container style string.
 * The other holds one tab's type ID and separate item properties for the main and the combination
 * view, while its Title is left out of serialization.
 */
using Prisarix.Core.ControlProperties;
using System.Text.Json.Serialization;

namespace Prisarix.Core.Entity
{
    public class TabItemCommon : NotifyBase
    {
        private string? _itemContainerStyle;
        public string? ItemContainerStyle { get => _itemContainerStyle; set => SetField(ref _itemContainerStyle, value); }
    }
    public class TabItemConfig : NotifyBase
    {
        private string? _title;
        /// <summary>
        /// Title is not written to JSON, so after loading it is null until code sets it again.
        /// </summary>
        [JsonIgnore]
        public string? Title { get => _title; set => SetField(ref _title, value); }

        private int _tabTypeId;
        public int TabTypeId { get => _tabTypeId; set => SetField(ref _tabTypeId, value); }

        private TabItemProperty? _tabItemPropertyMain;
        public TabItemProperty? TabItemPropertyMain { get => _tabItemPropertyMain; set => SetField(ref _tabItemPropertyMain, value); }

        private TabItemProperty? _tabItemPropertyCombination;
        public TabItemProperty? TabItemPropertyCombination { get => _tabItemPropertyCombination; set => SetField(ref _tabItemPropertyCombination, value); }
    }
}
