using System.Windows;
using C1.WPF.Calendar;

namespace C1.WPF.ScheduleCore
{
    using C1.WPF.Core;

    /// <summary>
    /// This command toggles the designers in <see cref="C1Scheduler"/> corresponding <see cref="C1GanttView"/>event.
    /// </summary>
    public partial class ToggleDesignersCommand : DesignCommandBase
    {
        static ToggleDesignersCommand()
        {
            // Runs once, before the type is first used, so the command is bound to C1GanttView
            // under the "ToggleDesigners" name.
            CommandHandler.RegisterCommand<ToggleDesignersCommand>(typeof(C1GanttView), "ToggleDesigners");
        }

        /// <summary>
        /// Called when the command is executed.
        /// </summary>
        protected override void OnExecute()
        {
            // The cast throws if Target is not a C1GanttView.
            var service = ((C1GanttView)Target).DesignerService;
            // Each execution inverts the current mode, so two executions restore the starting
            // state.
            service.DesignMode = !service.DesignMode;
        }

        /// <summary>
        /// Gets the command text.
        /// </summary>
        protected override string CommandText
        {
            get { return Strings.Common.CmdToggleDesigners; }
        }

        /// <summary>
        /// Gets a value indicating whether the command should be highlighted.
        /// </summary>
        public override bool IsChecked
        {
            get
            {
                var service = ((C1GanttView)Target).DesignerService;
                // The checked state reads the mode live, so it always matches the last toggle.
                return service.DesignMode;
            }
        }

        /// <summary>
        /// Gets the visibility of the command button in the tool strip.
        /// </summary>
        public override Visibility StripButtonVisibility
        {
            // Always collapsed.
            get { return Visibility.Collapsed; }
        }
    }
}
