// Stand-in for C1.WPF.Chart's chart animation (AnimationSettings, AnimationOptions,
// AnimationLoadOptions, PieAnimationOptions, AnimationTransformEventArgs, AnimationHelper,
// PieAnimationHelper), written from FlexChart and FlexPie. While an animation runs, Position goes
// from 0 to 1 by timer ticks and the values drawn grow from 0 to their own; at 1 nothing animates.
using System;
using System.Linq;
using C1.Chart;

namespace C1.WPF.Chart
{
    /// <summary>
    /// When the chart animates.
    /// </summary>
    [Flags]
    public enum AnimationSettings
    {
        None = 0,
        Load = 1,
        Update = 2,
    }

    /// <summary>
    /// The timing of an animation.
    /// </summary>
    public class AnimationOptions
    {
        /// <summary>
        /// The time between two frames, in milliseconds.
        /// </summary>
        public const int Interval = 40;

        /// <summary>
        /// The length of an animation, in milliseconds.
        /// </summary>
        public int Duration { get; set; } = 400;
    }

    public class AnimationLoadOptions : AnimationOptions
    {
    }

    public class PieAnimationOptions : AnimationOptions
    {
    }

    public class AnimationTransformEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The progress of an animation.
    /// </summary>
    internal abstract class AnimationHelperBase
    {
        double _position = 1.0;

        public AnimationOptions UpdateOptions { get; } = new AnimationOptions();

        public AnimationSettings Settings { get; set; }

        public bool Enabled
        {
            get { return Settings != AnimationSettings.None; }
        }

        /// <summary>
        /// 0 at the start of an animation, 1 when none runs.
        /// </summary>
        public double Position
        {
            get { return _position; }
        }

        protected abstract AnimationOptions CurrentOptions { get; }

        public void StartAnimation()
        {
            _position = 0;
        }

        public void StopAnimation()
        {
            _position = 1.0;
        }

        /// <summary>
        /// Advances one frame; false when the animation has ended.
        /// </summary>
        public bool Tick()
        {
            var duration = Math.Max(AnimationOptions.Interval, CurrentOptions.Duration);
            _position = Math.Min(1.0, _position + (double)AnimationOptions.Interval / duration);
            return _position < 1.0;
        }

        /// <summary>
        /// The values at this moment: grown from 0 by the progress.
        /// </summary>
        protected double[] Scale(double[] values)
        {
            if (values == null || _position >= 1.0)
                return values;
            return values.Select(v => v * _position).ToArray();
        }
    }

    internal class AnimationHelper : AnimationHelperBase
    {
        readonly FlexChart _chart;

        public AnimationHelper(FlexChart chart)
        {
            _chart = chart;
        }

        public AnimationLoadOptions LoadOptions { get; } = new AnimationLoadOptions();

        /// <summary>
        /// Whether the axes move with the animation; they are laid out for the final values.
        /// </summary>
        public bool AnimateAxes
        {
            get { return false; }
        }

        public event EventHandler<AnimationTransformEventArgs> AnimationTransform;

        protected override AnimationOptions CurrentOptions
        {
            get { return LoadOptions; }
        }

        /// <summary>
        /// The values of an axis type at this moment: the y values grow, the x values stay.
        /// </summary>
        public double[] TransformValues(double[] values, AxisType axisType, ISeries series)
        {
            return axisType == AxisType.Y ? Scale(values) : values;
        }

        public ISeries[] GetSeries()
        {
            return ((IChart)_chart).Series.ToArray();
        }

        public bool IsVisible(ISeries series)
        {
            return true;
        }
    }

    internal class PieAnimationHelper : AnimationHelperBase
    {
        readonly FlexPie _chart;

        public PieAnimationHelper(FlexPie chart)
        {
            _chart = chart;
        }

        public PieAnimationOptions LoadOptions { get; } = new PieAnimationOptions();

        protected override AnimationOptions CurrentOptions
        {
            get { return LoadOptions; }
        }

        public double[] TransformValues(double[] values)
        {
            return Scale(values);
        }

        /// <summary>
        /// A slice at this moment: its sweep grows.
        /// </summary>
        public void Transform(PieSlice slice)
        {
            if (Position < 1.0)
                slice.Sweep *= Position;
        }
    }
}
