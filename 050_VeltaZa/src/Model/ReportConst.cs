/*
 * Holds four fragments of a report definition XML document, which are only well formed once joined
 * in order with content in between. report1 opens the document and the report element. report2
 * declares a data source, the section list and the opening of the Detail subsection. report3
 * closes that subsection and adds the remaining sections, and report4 closes the field list and
 * the document. Text placed between report2 and report3 lands inside the Detail subsection after
 * its border, and text between report3 and report4 lands inside the Fields element.
 */
namespace VeltaZa.Model
{
    /// <summary>
    /// レポートの定型文
    /// </summary>
    public class ReportConst
    {

        /// <summary>
        /// Ends right after DataSourceName with the Report element still open, so anything appended
        /// next becomes another child of Report; the report points at the data source called Main
        /// that report2 defines.
        /// </summary>
        public const string report1 = "<?xml version=\"1.0\"?>\r\n" +
                                        "<Reports>\r\n" +
                                        "  <FormatVersion>1.0 1.0.0.0</FormatVersion>\r\n" +
                                        "  <Report ref=\"1\">\r\n" +
                                        "    <Name>レポート 1</Name>\r\n" +
                                        "    <DataSourceName>Main</DataSourceName>\r\n";

        /// <summary>
        /// Starts with a line break, so it can follow inserted text that does not end in one. The
        /// DataSourceName written by report1 names this entry, so the two names must be changed
        /// together. The provider, connection string and table are fixed here, so every report
        /// built from these fragments reads the same table. The Detail subsection is left open
        /// after its four border sides.
        /// </summary>
        public const string report2 = "\r\n    <DataSources>\r\n" +
                                        "      <DataSource>\r\n" +
                                        "        <Name>Main</Name>\r\n" +
                                        "        <DataProvider>OLEDB</DataProvider>\r\n" +
                                        "        <ConnectionString>Provider=SQLOLEDB.1;Integrated Security=SSPI;Persist Security Info=False;User ID=reportuser;Initial Catalog=PrisarixDB;Data Source=dbserver.example\\SQLEXPRESS01</ConnectionString>\r\n" +
                                        "        <RecordSource>dbo.Grp</RecordSource>\r\n" +
                                        "        <RecordSourceType>TableDirect</RecordSourceType>\r\n" +
                                        "      </DataSource>\r\n" +
                                        "    </DataSources>\r\n" +
                                        "    <Sections>\r\n" +
                                        "      <Section>\r\n"+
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
        /// Also starts with a line break and first closes the Detail subsection that report2 left
        /// open. It then declares the Header, Footer, PageHeader and PageFooter sections, each with
        /// an empty subsection except Footer, whose one subsection sets a height. It finishes by
        /// opening Fields, which report4 closes, so field definitions go between the two.
        /// </summary>
        public const string report3 = "\r\n          </SubSection>\r\n" +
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
                                        "      </Section>\r\n"+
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
        /// Closes Fields, Report and Reports in that order with no trailing line break; appending
        /// it without report1 to report3 before it yields unbalanced XML.
        /// </summary>
        public const string report4 = "   </Fields>\r\n" +
                                      "  </Report>\r\n" + 
                                      "</Reports>";

    }

}
