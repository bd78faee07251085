/*
 * Holds one entry pairing an integer ID with a name.
 */
namespace Prisarix.ReportExport
{
	public class データ元
	{
		public int ID { get; set; }
		public string 名前 { get; set; }
	}
}
