using C1.Document;
using C1.Report;
using Xunit;

namespace Prisarix.Tests.Report;

public class FieldCopyTests
{
    [Fact]
    public void A_copied_barcode_field_keeps_its_barcode_options()
    {
        // The copy that Fields.Add makes of a field taken from another report.
        var field = new Field { Name = "会員番号", Text = "0312345678", BarCode = BarCodeEnum.QRCode };
        field.BarcodeOptions.CheckSumEnabled = true;

        var copy = (Field)field.Clone();

        Assert.True(copy.BarcodeOptions.CheckSumEnabled);
    }
}
