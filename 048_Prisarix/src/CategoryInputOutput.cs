/*
 * Defines a flat CSV row for category data and a CsvHelper class map that binds each property to a
 * column of the same name.
 */
using CsvHelper.Configuration;

namespace Prisarix {
    /// <summary>
    /// Every property is a string, so numbers such as 順番 and flags such as IsDefault are carried in
    /// their text form.
    /// </summary>
    public class CategoryInputOutput {
        public string CategoryName { get; set; }
        public string ID { get; set; }
        public string 順番 { get; set; }
        public string 名前 { get; set; }
        public string ふりがな { get; set; }
        public string 説明 { get; set; }
        public string IsDefault { get; set; }
        public string IsEnable { get; set; }
        public string Color { get; set; }
        public string Style { get; set; }
        public string Is履歴表示除外 { get; set; }
        public string IsLocked { get; set; }
    }

    public class CategoryInputOutputMapper : ClassMap<CategoryInputOutput> {
        /// <summary>
        /// CsvHelper writes columns in the order of these Map calls, so reordering them changes the
        /// column order of exported files.
        /// </summary>
        public CategoryInputOutputMapper() {
            Map(m => m.CategoryName);
            Map(m => m.ID);
            Map(m => m.順番);
            Map(m => m.名前);
            Map(m => m.ふりがな);
            Map(m => m.説明);
            Map(m => m.IsDefault);
            Map(m => m.IsEnable);
            Map(m => m.Color);
            Map(m => m.Style);
            Map(m => m.Is履歴表示除外);
            Map(m => m.IsLocked);
        }
    }
}
