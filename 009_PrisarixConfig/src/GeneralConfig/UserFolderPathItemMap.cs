/*
 * CsvHelper mapping for user folder path rows. All five fields are nullable strings mapped by
 * property name, with no type conversion.
 */
using CsvHelper.Configuration;

namespace Prisarix.Config.GeneralConfig
{
	public class UserFolderPathItem
	{
		public string? No { get; set; }
		public string? ID { get; set; }
		public string? Path { get; set; }
		public string? FullPath { get; set; }
		public string? IsExsits { get; set; }
	}
	public sealed class UserFolderPathItemMap : ClassMap<UserFolderPathItem>
	{
		public UserFolderPathItemMap()
		{
			Map(m => m.No);
			Map(m => m.ID);
			Map(m => m.Path);
			Map(m => m.FullPath);
			Map(m => m.IsExsits);
		}
	}
}
