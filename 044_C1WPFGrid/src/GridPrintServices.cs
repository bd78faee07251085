using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Printing;
using System.Windows.Documents.Serialization;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
  internal class CustomDocumentViewer : DocumentViewer
  {
    internal GridPrintParameters CustomPrintParameters = null;

    protected override void OnPrintCommand()
    {
      var printDialog = new PrintDialog();
      // Null parameters fall back to the local default queue and that queue's default ticket, so
      // the dialog always opens with a printer selected.
      printDialog.PrintQueue = CustomPrintParameters.PrintQueue ?? LocalPrintServer.GetDefaultPrintQueue();
      printDialog.PrintTicket = CustomPrintParameters.PrintTicket ?? printDialog.PrintQueue.DefaultPrintTicket;
      if (printDialog.ShowDialog() == true)
      {
        // This cast assumes the viewer was given a FixedDocumentSequence; any other document type
        // makes it null and the next line throws.
        var fixedDocument = Document as FixedDocumentSequence;
        fixedDocument.PrintTicket = printDialog.PrintTicket;
        var xpsWriter = PrintQueue.CreateXpsDocumentWriter(printDialog.PrintQueue);
        // The write is asynchronous, so this method returns before printing has finished.
        xpsWriter.WriteAsync(fixedDocument, printDialog.PrintTicket);
      }
    }
  }

  /// <summary>
  /// Represents custom DocumentPaginator class to be used specifically for FlexGrid printing.
  /// </summary>
  public class GridPaginator : DocumentPaginator
  {
    private FlexGrid _flex;
    private Size _pageSize;
    private GridPrintParameters _printParameters;
    private List<FrameworkElement> _pages;

    /// <summary>
    /// Gets the FlexGrid instance.
    /// </summary>
    protected FlexGrid FlexGrid => _flex;

    /// <summary>
    /// Gets the print parameters.
    /// </summary>
    protected GridPrintParameters PrintParameters => _printParameters;

    /// <summary>
    /// Gets the collection of pages to be printed.
    /// </summary>
    protected List<FrameworkElement> Pages => _pages;

    /// <summary>
    /// Initializes a new instance of the <see cref="GridPaginator"/> class.
    /// </summary>
    /// <param name="flex">The associated FlexGrid.</param>
    /// <param name="pageSize">The page size.</param>
    /// <param name="pages">The collection of pages to be printed.</param>
    /// <param name="printParameters">The print parameters.</param>
    public GridPaginator(FlexGrid flex, Size pageSize, List<FrameworkElement> pages, GridPrintParameters printParameters)
    {
      _flex = flex;
      _printParameters = printParameters;

      _pageSize = pageSize;
      _pages = pages;

      Thickness margin = printParameters.Margin;
      // The content area is the page less the margins; for example, an 816 x 1056 page with
      // one-inch margins gives 624 x 864.
      ContentSize = new Size(this.PageSize.Width - margin.Left - margin.Right, this.PageSize.Height - margin.Top - margin.Bottom);
      ContentLocation = new Point(margin.Left, margin.Top);
    }

    /// <summary>
    /// Gets the element for the document page specified by the page number.
    /// </summary>
    /// <param name="pageNumber">The zero-based page number of the document page that is needed.</param>
    /// <returns>
    /// A System.Windows.Documents.DocumentPage object that represents the document
    /// page specified by page number.
    /// </returns>
    public override DocumentPage GetPage(int pageNumber)
    {
      var grid = new System.Windows.Controls.Grid();

      var pageTextBlock = new TextBlock()
      {
        Text = string.Format("{0} - {1} / {2}", PrintParameters.DocumentName, pageNumber + 1, PageCount),
        Margin = new Thickness(0, 12, 0, 0),
        HorizontalAlignment = HorizontalAlignment.Right,
        VerticalAlignment = VerticalAlignment.Bottom
      };
      grid.Children.Add(pageTextBlock);

      // Distance from bottom of page content to page edge
      var contentPad = Math.Max(20d, PageSize.Height - ContentSize.Height - ContentLocation.Y - 30d);
      // Changing the size to accommodate the filename at the bottom
      var newSize = new Size(ContentSize.Width, ContentSize.Height + contentPad);
      // A page number out of range still returns a page, but it holds only the caption.
      if (pageNumber > -1 && pageNumber < _pages.Count)
      {
        var cell = _pages[pageNumber];
        // The bottom margin on the page content keeps it from covering the caption, which is
        // aligned to the bottom of the same Grid.
        cell.Margin = new Thickness(0, 0, 0, contentPad);
        grid.Children.Add(cell);
      }
      grid.Arrange(new Rect(ContentLocation, newSize));

      // The bleed box extends 30 units below the content box to take in the caption line.
      return new DocumentPage(grid, _pageSize, new Rect(ContentLocation.X, ContentLocation.Y, ContentSize.Width, ContentSize.Height + 30),
        new Rect(ContentLocation, ContentSize));
    }

    /// <summary>
    /// Gets a value indicating the count of pages currently formatted.
    /// </summary>
    public override int PageCount
    {
      // Pages are built before the paginator is made, so the count is fixed and IsPageCountValid
      // can always return true.
      get { return _pages.Count; }
    }

    /// <summary>
    /// Gets the IDocumentPaginatorSource instance that the document paginator
    /// is paginating.
    /// </summary>
    public override IDocumentPaginatorSource Source
    {
      get { return null; }
    }

    /// <summary>
    /// Gets the suggested page size. Setting it is not supported.
    /// </summary>
    public override Size PageSize
    {
      get
      {
        return _pageSize;
      }
      set
      {
        throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Gets a value indicating whether pagination has completed.
    /// </summary>
    public override bool IsPageCountValid
    {
      get { return true; }
    }

    /// <summary>
    /// Gets a Size indicating the size of the printable area on the page.
    /// </summary>
    public Size ContentSize { get; private set;}

    /// <summary>
    /// Gets The point that locates the upper left corner of the content area.
    /// </summary>
    public Point ContentLocation { get; private set; }

   
  }
}
