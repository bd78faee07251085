/*
 * Display-set options stored as plain values: thirteen Boolean switches, all false on a new
 * instance, and two button colours. Each colour is persisted as a string and exposed to WPF code
 * as a Brush built from that string on every read, with nothing cached.
 */
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Utils;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows.Media;

namespace Prisarix.Core.BaseTerm
{
    public class DisplaySetExtra
    {
        /// <summary>
        /// JsonIgnore keeps the Brush out of JSON. Reading it converts SelectButtonForegroundS
        /// through CoreUtil.GetBrushFromString each time, and assigning it stores
        /// PropertyUtils.GetColorBrushString of the brush.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public Brush SelectButtonForeground
        {
            get => CoreUtil.GetBrushFromString(this.SelectButtonForegroundS);
            set => this.SelectButtonForegroundS = PropertyUtils.GetColorBrushString(value);
        }
        public String SelectButtonForegroundS { get; set; }

        /// <summary>
        /// Same string-backed scheme as SelectButtonForeground.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public Brush ShowParentButtonForeground
        {
            get => CoreUtil.GetBrushFromString(this.ShowParentButtonForegroundS);
            set => this.ShowParentButtonForegroundS = PropertyUtils.GetColorBrushString(value);
        }
        public String ShowParentButtonForegroundS { get; set; }

        public Boolean IsEnabledMain { get; set; }
        public Boolean IsEnabledAddInfo { get; set; }
        public Boolean IsEnabledRemoveOnMenu { get; set; }
        public Boolean IsLoadedOnShowed { get; set; }
        public Boolean IsEnabledHomeHistory { get; set; }
        public Boolean IsEnabledEditableListPanel { get; set; }
        public Boolean IsEditableListOnFirstTime { get; set; }
        public Boolean IsEnabledMenuOfList { get; set; }
        public Boolean IsEnabledTotalOnListOfMain { get; set; }
        public Boolean IsEnabledTotalOnListOfComb { get; set; }
        public Boolean IsEnabledPeriodSelector { get; set; }
        public Boolean IsEnabledHeaderOnlyHomeHistory { get; set; }
        public Boolean IsEnabledHeaderOnlyCombinationHistory { get; set; }
    }
}
