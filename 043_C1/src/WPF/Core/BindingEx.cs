/*
 * Extension helpers for WPF bindings: they build bindings from property expressions, evaluate a
 * binding's path against an object without attaching it, attach bindings between elements, and
 * deep-copy bindings with an optional resolved source. SetBinding tags each binding it creates
 * with a private marker object in ConverterParameter. A later call can then tell its own bindings
 * apart from values or bindings set by other code. The Clone overloads dispatch on the concrete
 * binding type and recurse into child bindings.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace C1.WPF.Core
{
    internal static class BindingEx
    {
        /// <summary>
        /// Only the binding's path string, converter, converter parameter and culture are passed to
        /// ObjectEx.GetPropertyValue with the given source. The binding's own Source, Mode and
        /// ElementName take no part.
        /// </summary>
        public static object Execute<T>(this Binding binding, object source)
            where T : class
        {
            CultureInfo culture = binding.ConverterCulture;

            var identifier = binding.Path.Path;
            return ObjectEx.GetPropertyValue<T>(source, identifier, binding.Converter, binding.ConverterParameter, culture);
        }

        /// <summary>
        /// Fills in the existing binding and returns the same instance, so calls can be chained. A
        /// null converter leaves any converter already on the binding in place.
        /// </summary>
        public static Binding From<T>(this Binding binding, T source, Expression<Func<T, object>> expr, IValueConverter converter = null)
        {
            binding.Source = source;
            binding.Path = new PropertyPath(expr.GetPropertyPath());
            if (converter != null) binding.Converter = converter;
            return binding;
        }

        /// <summary>
        /// Sets only the path; any Source, converter or mode already on the binding is kept.
        /// </summary>
        public static Binding From<T>(this Binding binding, Expression<Func<T, object>> expr)
        {
            binding.Path = new PropertyPath(expr.GetPropertyPath());
            return binding;
        }

        /// <summary>
        /// The roles run opposite to the names: source receives the binding on sourceDProperty, and
        /// target becomes the binding's Source, read at targetPropertyPath with changes flowing
        /// both ways.
        /// </summary>
        internal static void Bind(this FrameworkElement source, DependencyProperty sourceDProperty, FrameworkElement target, string targetPropertyPath)
        {
            source.SetBinding(sourceDProperty, new Binding()
            {
                Path = new PropertyPath(targetPropertyPath),
                Mode = BindingMode.TwoWay,
                Source = target
            });
        }

        /// <summary>
        /// Compared by reference, so only bindings made by SetBinding carry it. As a result, a
        /// converter passed to SetBinding always receives this object as its parameter.
        /// </summary>
        private static object _bindingMarker = new object();
        /// <summary>
        /// With overwriteIfAlreadySet true the property is always rebound. With false it is rebound
        /// only when it has no local value or holds a binding this method made earlier.
        /// </summary>
        public static void SetBinding(this FrameworkElement target, DependencyProperty dp, object source, string sourcePropertyName, BindingMode mode = BindingModeEx.Default, IValueConverter converter = null, bool overwriteIfAlreadySet = true)
        {
            if (!overwriteIfAlreadySet)
            {
                var previousValue = target.ReadLocalValue(dp);
                // A plain local value, or a BindingExpression whose binding lacks the marker,
                // stops here. An unset property, or one bound by an earlier call, falls through.
                if (previousValue != DependencyProperty.UnsetValue && (!(previousValue is BindingExpression previous) || previous.ParentBinding.ConverterParameter != _bindingMarker))
                {
                    // Binding has already been overwritten with a manually set value. Do not overwrite again.
                    return;
                }
            }

            if (target != null && dp != null)
            {
                BindingOperations.ClearBinding(target, dp);
            }
            // Clear previously set values to enable binding to trigger
            if (!overwriteIfAlreadySet && StyleContainsDP(target.Style, dp))
            {
                // Runs before SetBinding: clearing dp after it would remove the new binding and
                // leave the style's value.
                target.ClearValue(dp);
            }
            target.SetBinding(dp, new Binding()
            {
                Path = new PropertyPath(sourcePropertyName),
                Mode = mode,
                BindsDirectlyToSource = true, // weird behavior in WPF
                Source = source,
                Converter = converter,
                ConverterParameter = _bindingMarker // mark binding as auto-generated in case we needed to overwrite
            });
        }

        /// <summary>
        /// Checks the style and then each BasedOn ancestor in turn; a null style ends the walk with
        /// false.
        /// </summary>
        private static bool StyleContainsDP(Style style, DependencyProperty dp)
        {
            return style != null && (style.Contains(dp) || StyleContainsDP(style.BasedOn, dp));
        }

        public static void SetDataContext(this FrameworkElement elem, object dataContext)
        {
            elem.DataContext = dataContext;
        }

        #region Cloning

        /// <summary>
        /// Clone a binding.
        /// </summary>
        /// <param name="prototype"></param>
        /// <param name="resolvedSource">Resolved binding source (when using ElementName or RelativeSource)</param>
        /// <returns>a new instance of a Binding</returns>
        public static BindingBase Clone(this BindingBase prototype, object resolvedSource = null)
        {
            if (prototype is Binding b)
            {
                return b.Clone(resolvedSource);
            }

            if (prototype is MultiBinding mb)
            {
                return mb.Clone(resolvedSource);
            }

            if (prototype is PriorityBinding pb)
            {
                return pb.Clone(resolvedSource);
            }

            // Any BindingBase subclass other than the three handled above ends here.
            throw new NotImplementedException($"Unsupported binding type {prototype.GetType()}");
        }

        /// <summary>
        /// Reference-typed settings such as Path, Converter and the validation rules are shared
        /// with the prototype, not duplicated. Only one way of locating the source is carried over,
        /// matching what the prototype uses.
        /// </summary>
        public static Binding Clone(this Binding prototype, object source = null)
        {
            Binding newBinding = new Binding()
            {
                Mode = prototype.Mode,
                Path = prototype.Path,
                FallbackValue = prototype.FallbackValue,
                TargetNullValue = prototype.TargetNullValue,
                UpdateSourceTrigger = prototype.UpdateSourceTrigger,
                NotifyOnSourceUpdated = prototype.NotifyOnSourceUpdated,
                NotifyOnTargetUpdated = prototype.NotifyOnTargetUpdated,
                NotifyOnValidationError = prototype.NotifyOnValidationError,
                UpdateSourceExceptionFilter = prototype.UpdateSourceExceptionFilter,
                Converter = prototype.Converter,
                ConverterParameter = prototype.ConverterParameter,
                IsAsync = prototype.IsAsync,
                ValidatesOnDataErrors = prototype.ValidatesOnDataErrors,
                ValidatesOnExceptions = prototype.ValidatesOnExceptions,
                ValidatesOnNotifyDataErrors = prototype.ValidatesOnNotifyDataErrors,
                ConverterCulture = prototype.ConverterCulture,
                BindsDirectlyToSource = prototype.BindsDirectlyToSource,
                AsyncState = prototype.AsyncState,
                XPath = prototype.XPath,
                BindingGroupName = prototype.BindingGroupName,
                Delay = prototype.Delay,
                StringFormat = prototype.StringFormat,
            };
            foreach (var rule in prototype.ValidationRules)
            {
                newBinding.ValidationRules.Add(rule);
            }
            if (prototype.ElementName != null)
            {
                // The override applies only when it is a string: with ElementName "a" and source
                // "b" the clone uses "b", while a non-string source keeps "a".
                newBinding.ElementName = source as string ?? prototype.ElementName;
            }
            else if (prototype.RelativeSource != null)
            {
                // A source that is not a RelativeSource is ignored, and the prototype's
                // RelativeSource is kept.
                newBinding.RelativeSource = source as RelativeSource ?? prototype.RelativeSource;
            }
            else
            {
                // The supplied source wins, then the prototype's Source, and finally UnsetValue,
                // which leaves Source unset rather than set to null.
                newBinding.Source = source ?? prototype.Source ?? DependencyProperty.UnsetValue;
            }
            return newBinding;
        }

        /// <summary>
        /// Each child is cloned with the same source through the BindingBase overload, so nested
        /// multi or priority bindings are copied too.
        /// </summary>
        public static MultiBinding Clone(this MultiBinding prototype, object source = null)
        {
            MultiBinding newBinding = new MultiBinding()
            {
                Converter = prototype.Converter,
                ConverterParameter = prototype.ConverterParameter,
                FallbackValue = prototype.FallbackValue,
                Mode = prototype.Mode,
                StringFormat = prototype.StringFormat,
                TargetNullValue = prototype.TargetNullValue,
                BindingGroupName = prototype.BindingGroupName,
                ConverterCulture = prototype.ConverterCulture,
                NotifyOnSourceUpdated = prototype.NotifyOnSourceUpdated,
                NotifyOnTargetUpdated = prototype.NotifyOnTargetUpdated,
                NotifyOnValidationError = prototype.NotifyOnValidationError,
                UpdateSourceExceptionFilter = prototype.UpdateSourceExceptionFilter,
                UpdateSourceTrigger = prototype.UpdateSourceTrigger,
                ValidatesOnDataErrors = prototype.ValidatesOnDataErrors,
                ValidatesOnExceptions = prototype.ValidatesOnExceptions,
            };
            foreach (var rule in prototype.ValidationRules)
            {
                newBinding.ValidationRules.Add(rule);
            }
            foreach (var binding in prototype.Bindings)
            {
                newBinding.Bindings.Add(binding.Clone(source));
            }
            return newBinding;
        }

        /// <summary>
        /// Only four settings are copied. Children are cloned in their original order, which keeps
        /// their precedence.
        /// </summary>
        public static PriorityBinding Clone(this PriorityBinding prototype, object source = null)
        {
            PriorityBinding newBinding = new PriorityBinding()
            {
                BindingGroupName = prototype.BindingGroupName,
                FallbackValue = prototype.FallbackValue,
                StringFormat = prototype.StringFormat,
                TargetNullValue = prototype.TargetNullValue,
            };
            foreach (var binding in prototype.Bindings)
            {
                newBinding.Bindings.Add(binding.Clone(source));
            }
            return newBinding;
        }
        #endregion

        /// <summary>
        /// True only when GetBindingExpression finds an expression on this element; a plain local
        /// value gives false.
        /// </summary>
        internal static bool IsDataBound(FrameworkElement view, DependencyProperty dependencyProperty)
        {
            return view.GetBindingExpression(dependencyProperty) != null;
        }
    }

}
