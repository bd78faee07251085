/*
 * Holds the description of one display field as plain settable properties with no logic: its
 * position, names, control names, control type, size and format, plus the parts of a WPF Binding
 * (element, path, mode and validation flags) kept as separate values.
 */
namespace Prisarix
{
    public class 表示フィールド
    {
        /// <summary>
        /// A plain int, so an unset value reads as 0, and nothing here prevents two fields from
        /// sharing a position.
        /// </summary>
        public int 順番 { get; set; }
        public string 内部名称 { get; set; }
        public string 用語 { get; set; }
        public string LabelCtrlName { get; set; }
        public string inputCtrlName { get; set; }
        public string 表示 { get; set; }
        public string CtrlType { get; set; }
        public string 大きさ { get; set; }
        public string 書式 { get; set; }
        public bool IsReadOnlyPropertyLock連動 { get; set; }
        /// <summary>
        /// Binding
        /// ElementName
        /// Binding例:{Binding ElementName=id111,Path=Text,Mode=OneWay,ValidatesOnExceptions=True,NotifyOnValidationError=True}
        /// </summary>
        public string ElementName { get; set; }
        /// <summary>
        /// Binding
        /// Path
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// Binding
        /// Mode
        /// </summary>
        public string Mode { get; set; }
        /// <summary>
        /// Binding
        /// NotifyOnValidationError
        /// </summary>
        public bool? NotifyOnValidationError { get; set; }
        /// <summary>
        /// Binding
        /// ValidatesOnExceptions
        /// </summary>
        public bool? ValidatesOnExceptions { get; set; }
        /// <summary>
        /// Like CtrlType, this is a free string, so this class checks no value.
        /// </summary>
        public string DataType { get; set; }
    }
}
