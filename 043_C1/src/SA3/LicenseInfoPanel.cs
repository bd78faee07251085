/*
 * Builds a fixed-width license message panel entirely in code and fills it from a license
 * resource. The constructor first creates the control tree and then reads the resource. The
 * activation state picks the header icon and colours, and the message parts become plain, bold or
 * hyperlinked text. Link actions and an optional details box are appended below, and the footer
 * buttons get their labels. InitializeResource must run after InitializeComponent because it
 * writes into the controls that method creates.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

#nullable disable

namespace SA3
{
  internal class LicenseInfoPanel : UserControl
  {
    private LicenseResource _resource;
    private System.Action _showAboutBox;

    internal Grid headerPanel;
    internal Grid footerPanel;
    internal Button aboutButton;
    internal Button okButton;
    internal TextBlock headerText;
    internal Image headerIcon;
    internal TextBlock bodyText;
    internal StackPanel bodyStackPanel;

    internal LicenseInfoPanel(LicenseResource resource, System.Action showAboutBox = null)
    {
      this._resource = resource;
      this._showAboutBox = showAboutBox;
      // Makes property-value inheritance and resource lookup skip straight to the theme, so styles
      // from the hosting window do not reach this panel.
      this.InheritanceBehavior = InheritanceBehavior.SkipToThemeNow;
      this.InitializeComponent();
      this.InitializeResource();
    }

    /// <summary>
    /// Lays the panel out as a vertical stack. The header is a two-column grid with an auto-width
    /// icon and text filling the rest, followed by the wrapped message text and a stack for links
    /// and details. The footer grid's middle star column pushes the OK button away from the About
    /// button. Height NaN lets the panel size to its content, and OK is both default and cancel, so
    /// Enter and Escape both press it.
    /// </summary>
    private void InitializeComponent()
    {
      this.Width = 600.0;
      this.Height = double.NaN;
      this.headerIcon = new Image();
      this.headerIcon.Width = 36.0;
      this.headerIcon.Height = 36.0;
      this.headerIcon.Margin = new Thickness(8.0);
      this.headerIcon.Stretch = System.Windows.Media.Stretch.Fill;
      this.headerText = new TextBlock();
      this.headerText.Margin = new Thickness(4.0, 8.0, 8.0, 8.0);
      Grid.SetColumn((UIElement) this.headerText, 1);
      this.headerPanel = new Grid();
      this.headerPanel.ColumnDefinitions.Add(new ColumnDefinition()
      {
        Width = GridLength.Auto
      });
      this.headerPanel.ColumnDefinitions.Add(new ColumnDefinition());
      this.headerPanel.Children.Add((UIElement) this.headerIcon);
      this.headerPanel.Children.Add((UIElement) this.headerText);
      this.bodyText = new TextBlock();
      this.bodyText.Margin = new Thickness(8.0);
      this.bodyText.Padding = new Thickness(8.0);
      this.bodyText.TextWrapping = TextWrapping.Wrap;
      this.bodyText.MinHeight = 100.0;
      this.bodyStackPanel = new StackPanel();
      this.bodyStackPanel.Margin = new Thickness(4.0);
      this.aboutButton = new Button();
      this.aboutButton.Margin = new Thickness(8.0);
      this.aboutButton.MinWidth = 80.0;
      this.aboutButton.MinHeight = 24.0;
      this.okButton = new Button();
      this.okButton.Margin = new Thickness(8.0);
      this.okButton.MinWidth = 80.0;
      this.okButton.MinHeight = 24.0;
      this.okButton.IsDefault = true;
      this.okButton.IsCancel = true;
      Grid.SetColumn((UIElement) this.okButton, 3);
      this.footerPanel = new Grid();
      this.footerPanel.ColumnDefinitions.Add(new ColumnDefinition()
      {
        Width = GridLength.Auto
      });
      this.footerPanel.ColumnDefinitions.Add(new ColumnDefinition());
      this.footerPanel.ColumnDefinitions.Add(new ColumnDefinition()
      {
        Width = GridLength.Auto
      });
      this.footerPanel.Children.Add((UIElement) this.aboutButton);
      this.footerPanel.Children.Add((UIElement) this.okButton);
      StackPanel stackPanel = new StackPanel();
      stackPanel.Children.Add((UIElement) this.headerPanel);
      stackPanel.Children.Add((UIElement) this.bodyText);
      stackPanel.Children.Add((UIElement) this.bodyStackPanel);
      stackPanel.Children.Add((UIElement) this.footerPanel);
      this.Content = (object) stackPanel;
    }

    protected void AddLinks(IEnumerable<SRLinkAction> links)
    {
      foreach (SRLinkAction link in links)
      {
        // Copies the loop variable so each hyperlink's click handler invokes its own link's
        // action.
        SRLinkAction item = link;
        Hyperlink hyperlink = new Hyperlink((Inline) new Run(item.Text));
        hyperlink.Click += (RoutedEventHandler) ((sender, e) => item.Action());
        TextBlock textBlock = new TextBlock((Inline) hyperlink);
        textBlock.Margin = new Thickness(12.0, 2.0, 12.0, 0.0);
        this.bodyStackPanel.Children.Add((UIElement) textBlock);
      }
    }

    /// <summary>
    /// Appends a caption from the resource and a read-only, wrapping text box holding the detail,
    /// so the text can be selected but not edited.
    /// </summary>
    protected void AddDetail(string detail)
    {
      Label label = new Label();
      label.Margin = new Thickness(8.0, 16.0, 8.0, 0.0);
      label.Content = (object) this._resource.GetDetailsLabel();
      TextBox textBox = new TextBox();
      textBox.Margin = new Thickness(8.0, 0.0, 8.0, 8.0);
      textBox.Padding = new Thickness(2.0);
      textBox.Background = (System.Windows.Media.Brush) SystemColors.ControlLightBrush;
      textBox.TextWrapping = TextWrapping.Wrap;
      textBox.IsReadOnly = true;
      textBox.Text = detail;
      this.bodyStackPanel.Children.Add((UIElement) label);
      this.bodyStackPanel.Children.Add((UIElement) textBox);
    }

    protected virtual void InitializeResource()
    {
      System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
      // States outside these cases leave the icon empty and the header in its default colours. A
      // missing embedded image only skips the icon; the colours are still applied.
      switch (this._resource.License.State)
      {
        case ActivationState.None:
        case ActivationState.Invalid:
          using (System.IO.Stream manifestResourceStream = executingAssembly?.GetManifestResourceStream("GrapeCity.Common.Resources.error.png"))
          {
            if (manifestResourceStream != null)
              this.headerIcon.Source = System.Windows.Media.Imaging.BitmapDecoder.Create(manifestResourceStream, System.Windows.Media.Imaging.BitmapCreateOptions.None, System.Windows.Media.Imaging.BitmapCacheOption.Default).Frames[0];
          }
          this.headerPanel.Background = System.Windows.Media.Brushes.Orange;
          this.headerText.Foreground = System.Windows.Media.Brushes.Black;
          break;
        case ActivationState.GracePeriod:
        case ActivationState.Expired:
          using (System.IO.Stream manifestResourceStream = executingAssembly?.GetManifestResourceStream("GrapeCity.Common.Resources.warning.png"))
          {
            if (manifestResourceStream != null)
              this.headerIcon.Source = System.Windows.Media.Imaging.BitmapDecoder.Create(manifestResourceStream, System.Windows.Media.Imaging.BitmapCreateOptions.None, System.Windows.Media.Imaging.BitmapCacheOption.Default).Frames[0];
          }
          this.headerPanel.Background = System.Windows.Media.Brushes.Orange;
          this.headerText.Foreground = System.Windows.Media.Brushes.Black;
          break;
        case ActivationState.Valid:
          using (System.IO.Stream manifestResourceStream = executingAssembly?.GetManifestResourceStream("GrapeCity.Common.Resources.info.png"))
          {
            if (manifestResourceStream != null)
              this.headerIcon.Source = System.Windows.Media.Imaging.BitmapDecoder.Create(manifestResourceStream, System.Windows.Media.Imaging.BitmapCreateOptions.None, System.Windows.Media.Imaging.BitmapCacheOption.Default).Frames[0];
          }
          this.headerPanel.Background = System.Windows.Media.Brushes.Green;
          this.headerText.Foreground = System.Windows.Media.Brushes.White;
          break;
      }
      this.headerText.Text = this._resource.GetDialogHeaderText();
      // Header text is a quarter larger than the panel font, e.g. 12 becomes 15.
      this.headerText.FontSize = this.FontSize * 1.25;
      this.bodyText.Inlines.Clear();
      foreach (SRTextPart srTextPart in this._resource.GetDialogMessage())
      {
        // Parts without a URL become runs, wrapped in Bold when flagged. Parts with a URL become
        // hyperlinks, and that URL must parse as an absolute Uri or the Uri constructor throws.
        if (string.IsNullOrEmpty(srTextPart.Url))
        {
          Run run = new Run(srTextPart.Text);
          if (srTextPart.Bold)
            this.bodyText.Inlines.Add((Inline) new Bold((Inline) run));
          else
            this.bodyText.Inlines.Add((Inline) run);
        }
        else
        {
          Hyperlink hyperlink = new Hyperlink((Inline) new Run(srTextPart.Text));
          hyperlink.NavigateUri = new System.Uri(srTextPart.Url);
          // Opens the link through the shell, which hands it to the default handler, and marks the
          // event handled so no further navigation is attempted.
          hyperlink.RequestNavigate += (System.Windows.Navigation.RequestNavigateEventHandler) ((sender, e) =>
          {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri)
            {
              UseShellExecute = true
            });
            e.Handled = true;
          });
          this.bodyText.Inlines.Add((Inline) hyperlink);
        }
      }
      this.AddLinks(this._resource.GetDialogLinks());
      // Details text is shown only at runtime, after the links, because both append to the same
      // body stack.
      if (this._resource.IsRuntime)
        this.AddDetail(this._resource.GetDetailsText());
      this.aboutButton.Content = (object) this._resource.GetLabelAbout();
      this.okButton.Content = (object) this._resource.GetLabelOK();
      // About is offered only outside runtime and only when a callback was given. Otherwise it is
      // Hidden, which keeps its footer space rather than collapsing it.
      if (!this._resource.IsRuntime && this._showAboutBox != null)
      {
        this.aboutButton.Visibility = Visibility.Visible;
        this.aboutButton.Click += (RoutedEventHandler) ((sender, e) => this._showAboutBox());
      }
      else
        this.aboutButton.Visibility = Visibility.Hidden;
    }
  }
}
