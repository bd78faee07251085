/*
 * Builds the display labels for SampleEnum, so that SampleEnumComboBox shows them in place of
 * member names. Each new instance fills its own dictionary.
 */
using System.Collections.Generic;

namespace Prisarix
{
    public class AppCommonData
    {
        public Dictionary<SampleEnum, string> SampleEnumNameDictionary { get; } = new Dictionary<SampleEnum, string>();

        public AppCommonData()
        {
            SampleEnumNameDictionary.Add(SampleEnum.One, "選択肢1");
            SampleEnumNameDictionary.Add(SampleEnum.Two, "選択肢2");
            SampleEnumNameDictionary.Add(SampleEnum.Three, "選択肢3");
        }
    }
}
