namespace C1.WPF.Document
{
    /// <summary>
    /// Shadow.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class Shadow
    {

    }
}
