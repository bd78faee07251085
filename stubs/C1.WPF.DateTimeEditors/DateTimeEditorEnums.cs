// Stand-in for the date and time editor enums of C1.WPF.DateTimeEditors (component suite, not
// served), with the values that Prisarix.Core's DatePickerProperty and its callers use.
namespace C1.WPF.DateTimeEditors
{
    public enum C1DatePickerFormat
    {
        Short
    }

    public enum C1DateTimePickerEditMode
    {
        DateTime
    }

    public enum C1TimeEditorFormat
    {
        ShortTime
    }
}
