using System.Windows;
using System.Windows.Controls;
using System.Printing;
using System.Windows.Documents.Serialization;

namespace C1.WPF.Grid
{
  /// <summary>
  /// Specifies printing parameters for FlexGrid.
  /// </summary>
  public class GridPrintParameters
  {
    /// <summary>
    /// WPF measures in device-independent units of 1/96 inch, so 96 gives a one-inch margin on
    /// every side.
    /// </summary>
    private Thickness _margin = new Thickness(96d);
    /// <summary>
    /// Page generation stops at 100 pages by default unless this is changed.
    /// </summary>
    private int _maxPages = 100;
    /// <summary>
    /// When no queue or ticket is set, the dialog is how the user picks a printer.
    /// </summary>
    private bool _showPrintDialog = true;

    /// <summary>
    /// Gets or sets the name of the document to be printed.
    /// </summary>
    public string DocumentName { get; set; }

    private GridScaleMode _scaleMode;
    /// <summary>
    /// Gets or sets a value that determines how the grid is scaled when to fit the page size.
    /// </summary>
    public GridScaleMode ScaleMode
    {
      get => _scaleMode;
      set => _scaleMode = value;
    }

    /// <summary>
    /// Gets or sets the Margins to apply to the page.
    /// </summary>
    public Thickness Margin
    {
      get => _margin;
      set => _margin = value;
    }

    /// <summary>
    /// Gets or sets the maximum number of pages to be printed.
    /// </summary>
    public int MaxPages
    {
      get => _maxPages;
      set => _maxPages = value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether to show the print dialog.
    /// </summary>
    public bool ShowPrintDialog
    {
      get => _showPrintDialog;
      set => _showPrintDialog = value;
    }

    /// <summary>
    /// Gets or sets the print queue.
    /// </summary>
    public PrintQueue PrintQueue { get; set; }

    /// <summary>
    /// Gets or sets the print ticket.
    /// </summary>
    public PrintTicket PrintTicket { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to show print preview.
    /// </summary>
    public bool ShowPrintPreview { get; set; }

    /// <summary>
    /// Gets or sets the factory used to create the printed pages.
    /// </summary>
    public IGridPrintFactory PrintFactory { get; set; }
  }
}
