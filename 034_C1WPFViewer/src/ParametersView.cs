/*
 * Builds and drives a WPF page of input sections for the parameters of a document shown in a
 * FlexViewer. Update walks the document source's parameters, picks one section class per visible
 * parameter, and stacks the sections' containers in list order. Each section shares the viewer and
 * a back reference to this page. UpdateParameters checks the section values, asks the document
 * source to validate them, and refreshes every section, and ApplyParameters regenerates the
 * document only when that pass finds no error. Viewer must be set before Update, because Update
 * reads the viewer's input field width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using C1.WPF;
using C1.WPF.Document;
using C1.WPF.Viewer.Resources;
using System.Windows.Threading;
using C1.WPF.Core;
using C1.Document;

namespace C1.WPF.Viewer
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class ParametersView : Page
    {
        private FlexViewer _fv;
        /// <summary>
        /// Sections in display order, where each section's Index equals its position here. The list
        /// stays null until Update runs, so the loops in the other methods depend on Update having
        /// been called first.
        /// </summary>
        private List<BaseParamSection> _params;

        public ParametersView()
        {
            InitializeComponent();
        }

        internal List<BaseParamSection> ReportParameters
        {
            get { return _params; }
        }

        internal FlexViewer Viewer
        {
            get { return _fv; }
            // Besides storing the viewer, the setter copies its flow direction to the page and
            // attaches the Apply and Close button handlers.
            set
            {
                _fv = value;
                FlowDirection = value.FlowDirection;
                setParamsButton.Click += (s, e) => {
                    ApplyParameters();
                };
                closeButton.Click += (s, e) =>
                {
                    _fv.HideToolFrame();
                };
            }
        }

        internal void Update(C1DocumentSource docSource)
        {
            // Rebuilt from scratch on every call, so sections from an earlier document are
            // dropped.
            _params = new List<BaseParamSection>();
            foreach (Parameter param in docSource.Parameters)
            {
                // Hidden parameters get no section, so Index counts only visible ones. For
                // parameters A (hidden), B and C, B gets Index 0 and C gets Index 1.
                if (!param.Hidden)
                {
                    BaseParamSection section = null;
                    // The section type is chosen in a fixed order: multi-value first, then allowed
                    // values, then data type. A multi-value parameter with allowed values becomes
                    // a check list, and a single-value one becomes a combo whatever its data type.
                    if (param.MultiValue)
                    {
                        if (param.AllowedValues != null)
                        {
                            section = new CheckListParamSection();
                        }
                        else
                        {
                            section = new MultiValueParamSection();
                        }
                    }
                    else if (param.AllowedValues != null)
                    {
                        section = new ComboParamSection();
                    }
                    else
                    {
                        switch (param.DataType)
                        {
                            case ParameterType.Boolean:
                                section = new BooleanParamSection();
                                break;
                            case ParameterType.Date:
                                section = new DateParamSection();
                                break;
                            case ParameterType.DateTime:
                                section = new DateTimeParamSection();
                                break;
                            case ParameterType.Float:
                                section = new FloatParamSection();
                                break;
                            case ParameterType.Integer:
                                section = new IntegerParamSection();
                                break;
                            case ParameterType.String:
                                section = new StringParamSection();
                                break;
                            case ParameterType.Time:
                                section = new TimeParamSection();
                                break;
                        }
                    }
                    // A data type outside the switch leaves section null, and that parameter gets
                    // no input at all.
                    if (section != null)
                    {
                        section.Parameter = param;
                        section.Viewer = _fv;
                        section.ParametersView = this;
                        // Index is read before Add, so it equals the section's position in the
                        // list.
                        section.Index = _params.Count;
                        _params.Add(section);
                        // The container is created before the value is copied into the section,
                        // and it is added to the stack only after every section exists.
                        section.CreateContainer();
                        section.CopyValueToSection();
                    }
                }
            }
            paramsStack.Children.Clear();
            foreach (BaseParamSection section in _params)
            {
                paramsStack.Children.Add(section.Container);
            }
            // The Apply button is kept as wide as the input fields.
            setParamsButton.Width = _fv.InputFieldWidth;
        }

        internal void UpdateInputFieldWidth(double value)
        {
            foreach (BaseParamSection section in _params)
            {
                section.OnUpdateInputFieldWidth(value);
            }
            setParamsButton.Width = value;
        }

        internal void UpdateMultiValueFieldHeight()
        {
            foreach (BaseParamSection section in _params)
            {
                // Only free-text multi-value sections have their height set; check lists and all
                // other section types are left unchanged.
                MultiValueParamSection mvSection = section as MultiValueParamSection;
                if (mvSection != null)
                {
                    mvSection.TextBox.Height = _fv.MultiValueFieldHeight;
                }
            }
        }

        internal void ApplyParameters()
        {
            FlexViewerPane pane = _fv.Pane;
            // Nothing happens while the source is busy. ParametersValidated is set before
            // DoGenerate so the generation run sees the parameters as checked.
            if (!pane.DocumentSourceInternal.IsBusy && UpdateParameters(null))
            {
                pane.ParametersValidated = true;
                pane.DoGenerate();
            }
        }

        /// <summary>
        /// A null section means a full check, as run by Apply. A non-null section means a check
        /// triggered by that one section. The method returns true only when no error was found.
        /// </summary>
        internal bool UpdateParameters(BaseParamSection section)
        {
            bool valid = true;
            bool foundError = false;
            try
            {
                if (section != null)
                {
                    // In single-section mode the given section's own error state seeds the result,
                    // and only the other sections are re-checked. Their results do not clear
                    // valid, so source validation always runs in this mode.
                    foundError = section.IsError;
                    foreach (BaseParamSection s in _params)
                    {
                        if (s != section)
                        {
                            s.CheckValue();
                        }
                    }
                }
                else
                {
                    foreach (BaseParamSection s in _params)
                    {
                        // Any failed local check skips source validation. The first section found
                        // in error receives focus.
                        if (!s.CheckValue())
                        {
                            valid = false;
                        }
                        if (s.IsError && !foundError)
                        {
                            foundError = true;
                            s.Focus();
                        }
                    }
                }
                if (valid)
                {
                    List<ParameterValidationError> validationErrors = _fv.Pane.DocumentSourceInternal.ValidateParameters();
                    if (validationErrors != null && validationErrors.Count > 0)
                    {
                        foreach (ParameterValidationError pe in validationErrors)
                        {
                            // Errors are matched to sections by parameter reference. An error for
                            // a parameter without a section shows nothing, but it still makes the
                            // result false through the assignment after the loop.
                            BaseParamSection paramSection = null;
                            foreach (BaseParamSection s in _params)
                            {
                                if (s.Parameter == pe.Parameter)
                                {
                                    paramSection = s;
                                    break;
                                }
                            }
                            if (paramSection != null)
                            {
                                // In full mode every matched error is shown, and focus is
                                // requested only when no earlier error exists. In single-section
                                // mode only the error for the given section is shown, without
                                // focus, and the loop stops there.
                                if (section == null)
                                {
                                    if (!paramSection.IsError)
                                    {
                                        paramSection.ShowErrText(pe.ErrorMessage, !foundError);
                                    }
                                    foundError = true;
                                }
                                else if (paramSection.Index == section.Index)
                                {
                                    if (!paramSection.IsError)
                                    {
                                        paramSection.ShowErrText(pe.ErrorMessage, false);
                                    }
                                    break;
                                }
                            }
                        }
                        foundError = true;
                    }
                    // Every section is refreshed after validation, whether or not errors were
                    // reported.
                    foreach (BaseParamSection s in _params)
                    {
                        s.CopyValueToSection();
                    }
                }
            }
            catch
            {
            }
            // An exception inside the try leaves foundError as it stood when the exception
            // occurred.
            return !foundError;
        }
    }

    /// <summary>
    /// Adds no members to the base resources class and only provides a public parameterless
    /// constructor.
    /// </summary>
    public class ViewerResources : Resources.Resources
    {
        public ViewerResources()
        {
        }
    }
}
