/*
 * Supplies ready-made icon templates and helpers that build more of them in code. Each static
 * property is filled once, when the type is first used, by CreateSvgIconTemplate, which builds a
 * template whose visual tree is a single C1SvgIcon pointing at an embedded SVG resource.
 * CreatePathIconTemplate does the same for a C1PathIcon described by path markup. Both helpers
 * seal the template before returning it, so one instance can be shared by every icon that uses it,
 * and CreateIcon turns a template back into a C1Icon element.
 */
using System;
using System.Windows;
using System.Windows.Markup;

namespace C1.WPF.Core
{
    /// <summary>
    /// Describes the visualization of a data object bound to a <see cref="C1Icon"/>.
    /// </summary>
    public class C1IconTemplate : DataTemplate
    {
        #region Fields
        #region Properties

        /// <summary>
        /// Built-in icons are created in declaration order during static initialization, and the
        /// private setter means only this class can replace them, so every caller gets the same
        /// sealed instance.
        /// </summary>
        public static C1IconTemplate Star5 { get; private set; } = CreateSvgIconTemplate("star-5.svg");

        public static C1IconTemplate Close { get; private set; } = CreateSvgIconTemplate("close.svg");

        public static C1IconTemplate Edit { get; private set; } = CreateSvgIconTemplate("edit.svg");

        public static C1IconTemplate Asterisk { get; private set; } = CreateSvgIconTemplate("asterisk.svg");

        public static C1IconTemplate ArrowUp { get; private set; } = CreateSvgIconTemplate("arrow-up.svg");

        public static C1IconTemplate ArrowDown { get; private set; } = CreateSvgIconTemplate("arrow-down.svg");

        public static C1IconTemplate ChevronUp { get; private set; } = CreateSvgIconTemplate("chevron-up.svg");

        public static C1IconTemplate ChevronDown { get; private set; } = CreateSvgIconTemplate("chevron-down.svg");

        public static C1IconTemplate ChevronLeft { get; private set; } = CreateSvgIconTemplate("chevron-left.svg");

        public static C1IconTemplate ChevronRight { get; private set; } = CreateSvgIconTemplate("chevron-right.svg");

        public static C1IconTemplate TriangleNorth { get; private set; } = CreateSvgIconTemplate("triangle-north.svg");

        public static C1IconTemplate TriangleNorthEast { get; private set; } = CreateSvgIconTemplate("triangle-north-east.svg");

        public static C1IconTemplate TriangleEast { get; private set; } = CreateSvgIconTemplate("triangle-east.svg");

        public static C1IconTemplate TriangleSouthEast { get; private set; } = CreateSvgIconTemplate("triangle-south-east.svg");

        public static C1IconTemplate TriangleSouth { get; private set; } = CreateSvgIconTemplate("triangle-south.svg");

        public static C1IconTemplate TriangleSouthWest { get; private set; } = CreateSvgIconTemplate("triangle-south-west.svg");

        public static C1IconTemplate TriangleWest { get; private set; } = CreateSvgIconTemplate("triangle-west.svg");

        public static C1IconTemplate TriangleNorthWest { get; private set; } = CreateSvgIconTemplate("triangle-north-west.svg");

        public static C1IconTemplate TriangleUp { get; private set; } = CreateSvgIconTemplate("triangle-up.svg");

        public static C1IconTemplate TriangleRightUp { get; private set; } = CreateSvgIconTemplate("triangle-right-up.svg");

        public static C1IconTemplate TriangleRight { get; private set; } = CreateSvgIconTemplate("triangle-right.svg");

        public static C1IconTemplate TriangleRightDown { get; private set; } = CreateSvgIconTemplate("triangle-right-down.svg");

        public static C1IconTemplate TriangleDown { get; private set; } = CreateSvgIconTemplate("triangle-down.svg");

        public static C1IconTemplate TriangleLeftDown { get; private set; } = CreateSvgIconTemplate("triangle-left-down.svg");

        public static C1IconTemplate TriangleLeft { get; private set; } = CreateSvgIconTemplate("triangle-left.svg");

        public static C1IconTemplate TriangleLeftUp { get; private set; } = CreateSvgIconTemplate("triangle-left-up.svg");

        public static C1IconTemplate ThreeDotsHorizontal { get; private set; } = CreateSvgIconTemplate("three-dots-horizontal.svg");

        public static C1IconTemplate ThreeDotsVertical { get; private set; } = CreateSvgIconTemplate("three-dots-vertical.svg");

        /// <summary>
        /// Unlike their neighbours, this property and the next three have internal setters, so
        /// other code in the same assembly may swap in a different template.
        /// </summary>
        public static C1IconTemplate Funnel { get; internal set; } = CreateSvgIconTemplate("funnel.svg");

        public static C1IconTemplate Filter { get; internal set; } = CreateSvgIconTemplate("filter.svg");

        public static C1IconTemplate Function { get; internal set; } = CreateSvgIconTemplate("function.svg");

        public static C1IconTemplate Gear { get; internal set; } = CreateSvgIconTemplate("gear.svg");

        public static C1IconTemplate Copy { get; private set; } = CreateSvgIconTemplate("copy.svg");

        public static C1IconTemplate Cut { get; private set; } = CreateSvgIconTemplate("cut.svg");

        public static C1IconTemplate Paste { get; private set; } = CreateSvgIconTemplate("paste.svg");

        public static C1IconTemplate Delete { get; private set; } = CreateSvgIconTemplate("delete.svg");

        public static C1IconTemplate SelectAll { get; private set; } = CreateSvgIconTemplate("select-all.svg");

        public static C1IconTemplate Undo { get; private set; } = CreateSvgIconTemplate("undo.svg");

        public static C1IconTemplate AlertCircle { get; private set; } = CreateSvgIconTemplate("alert-circle.svg");
        #endregion Properties
        #endregion Fields

        #region Methods
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="C1IconTemplate"/> class.
        /// </summary>
        public C1IconTemplate() : base(typeof(C1Icon))
        {
        }
        #endregion Constructor

        #region C1IconTemplate members
        /// <summary>
        /// Builds a sealed template for a C1PathIcon from path markup such as "M0,0 L10,0 L5,10 Z".
        /// The markup is stored as a string and only parsed when the icon generates its geometry,
        /// so malformed data is not rejected here.
        /// </summary>
        internal static C1IconTemplate CreatePathIconTemplate(string data, Rect? viewBox = null, bool? rightToLeft = null)
        {
            var template = new C1IconTemplate();
            // The factory records property values that are applied to each C1PathIcon instantiated
            // from this template.
            var factoryC1 = new FrameworkElementFactory(typeof(C1PathIcon));
            factoryC1.SetValue(C1PathIcon.DataProperty, data);
            // A null viewBox leaves ViewBox at its empty default, and the vector icon then
            // stretches the geometry uniformly to fit. A value such as Rect(0,0,24,24) instead
            // fixes the path to 24 by 24 without stretching.
            if (viewBox != null)
                factoryC1.SetValue(C1PathIcon.ViewBoxProperty, viewBox.Value);
            // A null rightToLeft sets nothing, so the icon inherits its parent's flow direction.
            // True or false forces RightToLeft or LeftToRight regardless of the parent.
            if (rightToLeft != null)
                factoryC1.SetValue(FrameworkElement.FlowDirectionProperty, rightToLeft.Value ? 
                                                                  FlowDirection.RightToLeft : FlowDirection.LeftToRight);
            template.VisualTree = factoryC1;
            // Sealing makes the template read-only, so the shared instance cannot be altered by
            // any consumer after it is handed out.
            template.Seal();
            return template;
        }

        /// <summary>
        /// Creates a sealed template whose C1SvgIcon loads the named file from the Icons resource
        /// folder of the core assembly; for "close.svg" the Source becomes that folder's close.svg.
        /// The file is not checked here, and C1SvgIcon only resolves the URI when its Source is
        /// set.
        /// </summary>
        internal static C1IconTemplate CreateSvgIconTemplate(string fileName)
        {
            var template = new C1IconTemplate();
            var factoryC1 = new FrameworkElementFactory(typeof(C1SvgIcon));
            // The pack URI addresses a component resource compiled into the assembly, so fileName
            // must match the resource's path under Icons.
            factoryC1.SetValue(C1SvgIcon.SourceProperty, new Uri("pack://application:,,,/C1.WPF.Core;component/Icons/" + fileName));
            template.VisualTree = factoryC1;
            template.Seal();
            return template;
        }
        #endregion C1IconTemplate members

        #region C1DataTemplate members
        /// <summary>
        /// Creates an instance of the visual tree of the this <see cref="DataTemplate"/>.
        /// </summary>
        /// <returns>Returns new instance of <see cref="C1Icon"/>.</returns>
        public C1Icon CreateIcon()
        {
            // Instantiates the template's visual tree through CreateContent and returns it as a
            // C1Icon. For the templates built above, that root is a C1SvgIcon or a C1PathIcon.
            return this.CreateContent<C1Icon>();
        }
        #endregion C1DataTemplate members
        #endregion Methods
    }
}
