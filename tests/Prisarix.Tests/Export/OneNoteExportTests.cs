/*
 * Checks OneNoteExportMain's page text for a record's term value and its number formatting, with a
 * DispatchProxy standing in for the record so that only Text1 carries a value.
 */
using System;
using System.Reflection;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Export.OneNoteExport;
using Xunit;

namespace Prisarix.Tests.Export;

public class OneNoteExportTests
{
    /// <summary>
    /// A record whose 文字1 holds the given text (the entities' setters need the WPF-side terms).
    /// </summary>
    public class Record : DispatchProxy
    {
        public string Text1 { get; set; } = "";

        protected override object? Invoke(MethodInfo? method, object?[]? args)
        {
            if (method!.Name == "get_Text1") return Text1;
            // Value-typed returns get their default and others null, so every other member reads
            // as empty instead of throwing.
            return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }
    }

    [Fact]
    public void A_text_value_goes_into_the_page_html_escaped()
    {
        var info = DispatchProxy.Create<InfoInterface, Record>();
        ((Record)(object)info).Text1 = "山田商事 & <本店>";
        var displayTerm = new DisplayTerm { TermName = TermNames.Text1 };

        var content = OneNoteExportMain.GetTermContentFromShortName(info, displayTerm);

        Assert.Equal("山田商事 &amp; &lt;本店&gt;", content);
    }

    [Fact]
    public void An_integer_term_is_written_in_its_plain_display_format()
    {
        // 12800 with "#,##0'円'" gives "12,800円": the comma groups thousands, and the quoted 円 is a
        // literal.
        Assert.Equal("12,800円", OneNoteExportMain.GetNumberStringFormat((int?)12800, "#,##0'円'"));
    }
}
