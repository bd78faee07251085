/*
 * Fixed text pieces of a report definition XML, joined in the order report1, report2, report3,
 * report4, with content inserted between them where needed. report1 opens the report, and report2
 * ends inside the Detail subsection after its Border. report3 closes that subsection, adds the
 * remaining sections and opens Fields, so field elements go between report3 and report4, which
 * closes everything.
 */
namespace VeltaZa
{
	public class ReportConst
	{
		//埋め込みxml
		#region Report XML
		public const string report1 = "<?xml version=\"1.0\"?>\r\n" +
"<Reports>\r\n" +
"  <FormatVersion>1.0 1.0.0.0</FormatVersion>\r\n" +
"  <Report ref=\"1\">\r\n" +
"    <Name>レポート 1</Name>\r\n" +
"    <DataSourceName>Main</DataSourceName>\r\n";
		/// <summary>
		/// Declares one data source named Main, which report1 references through DataSourceName; it
		/// reads the Group record source from GroupData.xml through the XmlFile provider.
		/// </summary>
		public const string report2 = "\r\n" +
"    <DataSources>\r\n" +
"      <DataSource>\r\n" +
"        <Name>Main</Name>\r\n" +
"        <DataProvider>XmlFile</DataProvider>\r\n" +
"        <ConnectionString>GroupData.xml</ConnectionString>\r\n" +
"        <RecordSource>Group</RecordSource>\r\n" +
"        <RecordSourceType>TableDirect</RecordSourceType>\r\n" +
"      </DataSource>\r\n" +
"    </DataSources>\r\n" +
"    <Sections>\r\n" +
"      <Section>\r\n" +
"        <Name>Detail</Name>\r\n" +
"        <SubSections>\r\n" +
"          <SubSection>\r\n" +
"            <Border>\r\n" +
"              <Left>\r\n" +
"                <Width>10</Width>\r\n" +
"                <Color>00FFFFFF</Color>\r\n" +
"              </Left>\r\n" +
"              <Top>\r\n" +
"                <Width>10</Width>\r\n" +
"                <Color>00FFFFFF</Color>\r\n" +
"              </Top>\r\n" +
"              <Right>\r\n" +
"                <Width>10</Width>\r\n" +
"                <Color>00FFFFFF</Color>\r\n" +
"              </Right>\r\n" +
"              <Bottom>\r\n" +
"                <Width>10</Width>\r\n" +
"                <Color>00FFFFFF</Color>\r\n" +
"              </Bottom>\r\n" +
"            </Border>\r\n";
		/// <summary>
		/// Starts with the closing SubSection tag, so any Detail content must be inserted after
		/// report2 and before this piece; the Footer subsection here has height 2.
		/// </summary>
		public const string report3 = "\r\n" +
"          </SubSection>\r\n" +
"        </SubSections>\r\n" +
"        <Type>Detail</Type>\r\n" +
"      </Section>\r\n" +
"      <Section>\r\n" +
"        <Name>Header</Name>\r\n" +
"        <SubSections>\r\n" +
"          <SubSection />\r\n" +
"        </SubSections>\r\n" +
"        <Type>Header</Type>\r\n" +
"      </Section>\r\n" +
"      <Section>\r\n" +
"        <Name>Footer</Name>\r\n" +
"        <SubSections>\r\n" +
"          <SubSection>\r\n" +
"            <Height>2</Height>\r\n" +
"          </SubSection>\r\n" +
"        </SubSections>\r\n" +
"        <Type>Footer</Type>\r\n" +
"      </Section>\r\n" +
"      <Section>\r\n" +
"        <Name>PageHeader</Name>\r\n" +
"        <SubSections>\r\n" +
"          <SubSection />\r\n" +
"        </SubSections>\r\n" +
"        <Type>PageHeader</Type>\r\n" +
"      </Section>\r\n" +
"      <Section>\r\n" +
"        <Name>PageFooter</Name>\r\n" +
"        <SubSections>\r\n" +
"          <SubSection />\r\n" +
"        </SubSections>\r\n" +
"        <Type>PageFooter</Type>\r\n" +
"      </Section>\r\n" +
"    </Sections>\r\n" +
"   <Fields>\r\n";
		/// <summary>
		/// Closes Fields, Report and Reports in that order, so this piece must come last.
		/// </summary>
		public const string report4 = "   </Fields>\r\n" +
"  </Report>\r\n" +
"</Reports>";
		#endregion
	}
}
