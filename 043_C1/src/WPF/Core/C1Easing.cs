using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace C1.WPF.Core
{
    /// <summary>
    /// Represents the class entity for animation easing using to the animation scenarios.
    /// </summary>
    /// <remarks>
    /// Example: C1Animation animation = new C1Animation(){ Easing = new C1Easing( i => Math.Sqrt(1d - Math.Pow(i - 1d, 2)));...
    /// </remarks>
    public class C1Easing
    {

        private Func<double, double> _function;
        private EasingFunctionBase _easeFunction;

        /// <summary>
        /// Creates a empty instance for C1Easing.
        /// </summary>
        public C1Easing() : this(i =>i)
        {

        }

        /// <summary>
        /// Creates an instance for Func<double, double> function.
        /// </summary>
        /// <param name="function">The function of easing.</param>
        public C1Easing(Func<double, double> function)
        {
            _function = function;
        }

        /// <summary>
        /// When set, the WPF easing function takes precedence in Ease.
        /// </summary>
        public C1Easing(EasingFunctionBase easeFunction)
        {
            _easeFunction = easeFunction;

        }

        /// <summary>
        /// Each access creates a new instance.
        /// </summary>
        public static C1Easing CircleOut => new C1Easing(new CircleEase() { EasingMode = EasingMode.EaseOut });

        public static C1Easing CircleIn => new C1Easing(new CircleEase() { EasingMode = EasingMode.EaseIn });

        public static C1Easing Linear => new C1Easing();

        public double Ease(double input)
        {
            if (_easeFunction != null)
            {
                return _easeFunction.Ease(input);
            }
            else
            {
                return _function(input);
            }
        }

        internal class EasingFunc : EasingFunctionBase
        {
            Func<double, double> _easing;
            public EasingFunc(Func<double, double> easing)
            {
                _easing = easing;
            }
            /// <summary>
            /// The clone shares the same delegate.
            /// </summary>
            protected override Freezable CreateInstanceCore()
            {
                return new EasingFunc(_easing);
            }

            /// <summary>
            /// The function is stored mirrored because the default EaseOut mode mirrors it again: 1
            /// - EaseInCore(1 - t) = f(t), so Ease returns the wrapped function unchanged.
            /// </summary>
            protected override double EaseInCore(double normalizedTime)
            {
                return 1 - _easing(1 - normalizedTime);
            }
        }

        public EasingFunctionBase GetEasingFunction()
        {
            if (_easeFunction != null)
            {
                return _easeFunction;
            }
            else
            { 
                // A delegate-based easing is wrapped in a new instance on each call.
                return new EasingFunc((i) => _function(i));
            }
        }

        /// <summary>
        /// This lets a WPF easing function be assigned wherever a C1Easing is expected.
        /// </summary>
        public static implicit operator C1Easing(EasingFunctionBase easing)
        {
            return new C1Easing(easing);
        }

    }
}
