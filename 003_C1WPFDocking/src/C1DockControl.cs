/*
 * Declares the dock control as an items control that lays out dock groups and dock tab controls in
 * named template parts. Docked content goes into a docked host panel and sliding tab strips into
 * four edge header stack panels. The open sliding pane goes into a sliding host, and in-control
 * floating windows go onto a canvas. Drag-and-drop feedback uses a picker and a preview. The part
 * fields below are filled in OnApplyTemplate and set back to null on Dispose, so members that read
 * them depend on a template having been applied.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using C1.WPF.TabControl;
using C1.WPF.Core;
using C1.CodeGeneration;

namespace C1.WPF.Docking
{
    /// <summary>
    /// Represents a docking environment which contains dockable tabs and dockable groups, and apply D&amp;D operations to.
    /// </summary>
    [C1Control]
    [C1TemplatePart(Name = "DockedHost", Type = typeof(C1DockControlPanel))]
    [C1TemplatePart(Name = "LeftSlidingHeader", Type = typeof(StackPanel))]
    [C1TemplatePart(Name = "TopSlidingHeader", Type = typeof(StackPanel))]
    [C1TemplatePart(Name = "RightSlidingHeader", Type = typeof(StackPanel))]
    [C1TemplatePart(Name = "BottomSlidingHeader", Type = typeof(StackPanel))]
    [C1TemplatePart(Name = "SlidingHost", Type = typeof(C1DockSlidingPanel))]
    [C1TemplatePart(Name = "FloatingHost", Type = typeof(Canvas))]
    [C1TemplatePart(Name = "Picker", Type = typeof(C1DockPicker))]
    [C1TemplatePart(Name = "Preview", Type = typeof(C1DockPreview))]
    [C1TemplatePart(Name = "OuterPopup", Type = typeof(Popup))]
    [TemplatePart(Name = "DockedHost", Type = typeof(C1DockControlPanel))]
    [TemplatePart(Name = "LeftSlidingHeader", Type = typeof(StackPanel))]
    [TemplatePart(Name = "TopSlidingHeader", Type = typeof(StackPanel))]
    [TemplatePart(Name = "RightSlidingHeader", Type = typeof(StackPanel))]
    [TemplatePart(Name = "BottomSlidingHeader", Type = typeof(StackPanel))]
    [TemplatePart(Name = "SlidingHost", Type = typeof(C1DockSlidingPanel))]
    [TemplatePart(Name = "FloatingHost", Type = typeof(Canvas))]
    [TemplatePart(Name = "Picker", Type = typeof(C1DockPicker))]
    [TemplatePart(Name = "Preview", Type = typeof(C1DockPreview))]
    [TemplatePart(Name = "OuterPopup", Type = typeof(Popup))]
    [StyleTypedProperty(Property = "PreviewStyle", StyleTargetType = typeof(C1DockPreview))]
    [StyleTypedProperty(Property = "DockTabControlStyle", StyleTargetType = typeof(C1DockTabControl))]
    [StyleTypedProperty(Property = "SplitterStyle", StyleTargetType = typeof(C1DockSplitter))]
    [StyleTypedProperty(Property = "OuterPickerStyle", StyleTargetType = typeof(C1DockPicker))]
    [StyleTypedProperty(Property = "InnerPickerStyle", StyleTargetType = typeof(C1DockPicker))]
    [StyleTypedProperty(Property = "WindowStyle", StyleTargetType = typeof(C1DockWindow))]
    [StyleTypedProperty(Property = "DockTabHeaderStyle", StyleTargetType = typeof(C1TabItemPresenter))]
    [StyleTypedProperty(Property = "SelectedDockTabHeaderStyle", StyleTargetType = typeof(C1TabItemPresenter))]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public partial class C1DockControl : ItemsControl, IAutomationProperties, IDisposable
    {

        #region Internal fields
        // Holds the presenters and splitters of docked tab controls. Each PopulatePanels pass
        // removes any child it did not visit.
        private C1DockControlPanel _elementDockedHost;

        // Edge strips that receive the tab panels of sliding tab controls. PopulateSlidingHeaders
        // picks the strip from each tab control's Dock side.
        private StackPanel _elementLeftSlidingHeader;
        private StackPanel _elementTopSlidingHeader;
        private StackPanel _elementRightSlidingHeader;
        private StackPanel _elementBottomSlidingHeader;
        // Shows the tab control passed to SetTabControl. Clean and SlideClose pass null to empty
        // it.
        private C1DockSlidingPanel _elementSlidingHost;
        // Canvas that C1DockWindow instances are placed on when a native WPF window is not
        // created.
        private Canvas _elementFloatingHost;
        // Drop-target picker. It is resized to the control on SizeChanged, and ShowPicker and
        // HidePicker set its state.
        private C1DockPicker _elementPicker;
        // Read and written through PreviewDropPosition and ElementPreviewStyle, which require this
        // part to exist.
        private C1DockPreview _elementPreview;
        private Popup _elementOuterPopup;
        #endregion //

    }
}
