/*
 * A combo box for SampleEnum that shows the labels from AppCommonData in place of the member
 * names.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace Prisarix
{
    public class SampleEnumComboBox : EnumComboBox<SampleEnum>
    {
        protected override Dictionary<SampleEnum, string> GetDictionary()
        {
            return (new AppCommonData().SampleEnumNameDictionary);
        }
    }
}
