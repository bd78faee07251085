using C1.BarCode;

namespace C1.WPF.BarCode
{
    /// <summary>
    /// Represents resources used in C1.WPF.BarCode assembly.
    /// </summary>
    public class BarCodeResources: BarcodeRes
    {
    }
}
