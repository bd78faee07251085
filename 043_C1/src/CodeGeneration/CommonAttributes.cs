/*
 * Declares attributes that carry only flags, names and types as metadata; none of them holds any
 * logic here, so whatever acts on them must read these values back from the marked classes and
 * fields. The class-level ones mark controls, behaviors, layouts, visual states and template
 * parts, and the field-level ones mark dependency and attached properties.
 */
using System;

namespace C1.CodeGeneration
{
    /// <summary>
    /// Allowed once per class; every flag defaults to false, so only the options set explicitly
    /// where the attribute is applied are true.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class C1ControlAttribute : Attribute
    {
        public bool GenerateLifecycleApi { get; set; }
        public bool CheckLicense { get; set; }
        public bool GenerateCommonApi { get; set; }
        public bool GenerateTheme { get; set; }
        public bool SetDefaultStyleKey { get; set; }
        public bool NeedsInitializeStatic { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class C1BehaviorAttribute : Attribute
    {
    }

    /// <summary>
    /// AllowMultiple lets one class carry several of these, one per state; strings left unset stay
    /// empty rather than null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class C1VisualStateAttribute : Attribute
    {
        public string Name { get; set; } = String.Empty;

        public string GroupName { get; set; } = String.Empty;

        public string Condition { get; set; } = String.Empty;
    }

    [AttributeUsage(AttributeTargets.Field)]
    internal sealed partial class C1DependencyPropertyAttribute : Attribute
    {
        public bool OnChangingNeedsValues { get; set; }
        public bool OnChangedNeedsValues { get; set; }
        public bool OnChangedEvent { get; set; }
        public bool TwoWayBindingByDefault { get; set; }
        public string OnChangingCallback { get; set; } = String.Empty;
        public string OnChangedCallback { get; set; } = String.Empty;
        /// <summary>
        /// Leaving this unset yields typeof(Object) rather than null.
        /// </summary>
        public Type StyleTargetType { get; set; } = typeof(Object);
        public string ValidationCallback { get; set; } = String.Empty;
    }

    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class C1AttachedPropertyAttribute : Attribute
    {
    }

    /// <summary>
    /// Repeatable on a class; each instance pairs a part name with a type, defaulting to an empty
    /// name and Object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class C1TemplatePartAttribute : Attribute
    {
        public string Name { get; set; } = String.Empty;

        public Type Type { get; set; } = typeof(Object);
    }

    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class C1LayoutAttribute : Attribute
    {
    }
}
