using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace C1.WPF.Core
{
    /// <summary>
    /// Defines class for animation element.
    /// </summary>
    public class C1Animation : DependencyObject
    {

        static TimeSpan DefaultTimeSpan = TimeSpan.Zero;
        /// <summary>
        /// A null easing means linear progress.
        /// </summary>
        static C1Easing DefaultEasing = null;

        /// <summary>
        /// Identifies the StartDelay dependency property. 
        /// </summary>
        public static readonly DependencyProperty StartDelayProperty =
           DependencyPropertyEx.Register<C1Animation, TimeSpan>(StartDelayPropertyName, DefaultTimeSpan, null);

        /// <summary>
        /// Identifies the Duration dependency property. 
        /// </summary>
        public static readonly DependencyProperty DurationProperty =
           DependencyPropertyEx.Register<C1Animation, TimeSpan>(DurationPropertyName, DefaultTimeSpan, null);


        /// <summary>
        /// Identifies the Easing dependency property. 
        /// </summary>
        public static readonly DependencyProperty EasingProperty =
          DependencyPropertyEx.Register<C1Animation, C1Easing>(EasingPropertyName, DefaultEasing);



        /// <summary>
        /// Gets or sets animation's start delay in miliseconds.
        /// </summary>
        public const string StartDelayPropertyName = nameof(StartDelay);

        /// <summary>
        /// Gets or sets animation's duration as a TimeSpan.
        /// </summary>
        public const string DurationPropertyName = nameof(Duration);

        /// <summary>
        /// Gets or sets animation's easing function, ease function must take a single
        /// argument in the range of 0-1 and return a value in the range of 0-1 in 
        /// order to properly map to the output range.
        /// </summary>
        public const string EasingPropertyName = nameof(Easing);

        /// <summary>
        /// Gets or sets animation's start delay.
        /// </summary>
        public TimeSpan StartDelay
        {
            get { return (TimeSpan)GetValue(StartDelayProperty); }
            set { SetValue(StartDelayProperty, value); }
        }

        /// <summary>
        /// Gets or sets animation's duration as a TimeSpan.
        /// </summary>
        public TimeSpan Duration
        {
            get { return (TimeSpan)GetValue(DurationProperty); }
            set { SetValue(DurationProperty, value); }
        }

        /// <summary>
        /// Gets or sets animation's easing function.
        /// </summary>
        public C1Easing Easing
        {
            get { return (C1Easing)GetValue(EasingProperty); }
            set { SetValue(EasingProperty, value); }
        }


        /// <summary>
        /// Animate this animation and runs the action.
        /// </summary>
        /// <param name="action">Action to perform.</param>
        /// <param name="cancellationToken">The Cancellation Token.</param>
        /// <returns></returns>
        internal Task AnimateAsync(Action<double> action, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The property values are read once here, so later changes do not affect a running
            // animation.
            return AnimateAsync(Duration, StartDelay, Easing, action, null, cancellationToken);
        }

        internal static async Task AnimateAsync(TimeSpan duration, TimeSpan startDelay, C1Easing easing, Action<double> action, Action end = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            //To avoid using multiple timers (less performant), we are going to use only one time that will call the animations added to an animation list.
            TaskCompletionSource<bool> tcs = null;
            // This uses wall-clock time. During the start delay the elapsed time is negative and
            // is clamped to 0.
            var firstTimeStamp = DateTime.Now.Add(startDelay);
            EventHandler rendering = null;
            // Each call adds its own handler to the Rendering event and removes it when done.
            rendering = new EventHandler(async (s, e) =>
            {
                var currentProgress = 0.0;
                try
                {
                    if (!cancellationToken.IsCancellationRequested)
                    {
                        var currentTimeStamp = DateTime.Now;
                        // With a zero Duration, progress jumps straight to 1 once the delay has
                        // passed.
                        currentProgress = duration.Ticks == 0
                            ? (currentTimeStamp.Ticks >= firstTimeStamp.Ticks ? 1 : 0)
                            : Math.Max(0, Math.Min(1, (currentTimeStamp.Ticks - firstTimeStamp.Ticks) / (double)duration.Ticks));
                        action.Invoke(easing != null ? easing.Ease(currentProgress) : currentProgress);
                    }
                }
                finally
                {
                    // The clamp guarantees that progress reaches exactly 1. end runs only on
                    // completion, not on cancellation, but the task completes in both cases.
                    if (currentProgress == 1 || cancellationToken.IsCancellationRequested)
                    {
                        C1RenderThread.Rendering -= rendering;
                        // Unhooking happens first. end and task completion run after a short delay
                        // rather than inside the rendering callback.
                        await Task.Delay(1);
                        if (currentProgress == 1)
                        {
                            end?.Invoke();
                        }
                        tcs?.TrySetResult(true);
                    }

                }

            });

            // If cancellation was already requested, this returns at once without calling action
            // or end.
            if (!cancellationToken.IsCancellationRequested)
            {
                tcs = new TaskCompletionSource<bool>();
                C1RenderThread.Rendering += rendering;
                // The first frame runs synchronously, so action sees its starting value before the
                // next render. A zero-length animation can finish right here.
                rendering.Invoke(null, null);

                await tcs.Task;
            }
        }
    }
}
