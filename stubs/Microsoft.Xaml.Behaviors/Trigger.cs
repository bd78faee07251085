// Stand-in for Microsoft.Xaml.Behaviors' triggers (Interaction.Triggers, EventTrigger,
// InvokeCommandAction) and its XML namespace, as the generated XAML of the detail window and the
// list writes them: a trigger in an element's Interaction.Triggers listens to the named event of
// that element (or of its SourceObject) and runs its actions. Triggers and actions are freezables
// held in the element's properties, so their bindings find the element's DataContext.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// The triggers of one element: a trigger is attached to the element when added and detached
    /// when removed.
    /// </summary>
    public sealed class TriggerCollection : FreezableCollection<TriggerBase>
    {
        private readonly DependencyObject _owner;
        private List<TriggerBase> _attached = new List<TriggerBase>();

        internal TriggerCollection(DependencyObject owner)
        {
            _owner = owner;
            ((System.Collections.Specialized.INotifyCollectionChanged)this).CollectionChanged += (s, e) =>
            {
                foreach (var trigger in _attached.Except(this).ToList())
                    trigger.Detach();
                foreach (var trigger in this.Except(_attached).ToList())
                    trigger.Attach(_owner);
                _attached = this.ToList();
            };
        }

        // A copy belongs to no element.
        protected override Freezable CreateInstanceCore() => new TriggerCollection(null);
    }

    /// <summary>
    /// A trigger runs its actions (its content) with a parameter when it fires.
    /// </summary>
    [ContentProperty("Actions")]
    public abstract class TriggerBase : Animatable
    {
        private static readonly DependencyPropertyKey ActionsPropertyKey = DependencyProperty.RegisterReadOnly(
            "Actions", typeof(FreezableCollection<TriggerAction>), typeof(TriggerBase), new PropertyMetadata(null));

        protected TriggerBase()
        {
            SetValue(ActionsPropertyKey, new FreezableCollection<TriggerAction>());
        }

        public FreezableCollection<TriggerAction> Actions => (FreezableCollection<TriggerAction>)GetValue(ActionsPropertyKey.DependencyProperty);

        protected DependencyObject AssociatedObject { get; private set; }

        internal void Attach(DependencyObject dependencyObject)
        {
            if (AssociatedObject != null)
                throw new InvalidOperationException("The trigger is already attached to another object.");
            WritePreamble();
            AssociatedObject = dependencyObject;
            OnAttached();
        }

        internal void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }

        protected void InvokeActions(object parameter)
        {
            foreach (var action in Actions.ToList())
                action.CallInvoke(parameter);
        }
    }

    /// <summary>
    /// Fires when the event named <see cref="EventName"/> is raised by <see cref="SourceObject"/>,
    /// or by the element the trigger is attached to when no source object is given; the event's
    /// arguments are the actions' parameter.
    /// </summary>
    public class EventTrigger : TriggerBase
    {
        public static readonly DependencyProperty EventNameProperty = DependencyProperty.Register(
            "EventName", typeof(string), typeof(EventTrigger), new PropertyMetadata(null, OnSourceChanged));

        public static readonly DependencyProperty SourceObjectProperty = DependencyProperty.Register(
            "SourceObject", typeof(object), typeof(EventTrigger), new PropertyMetadata(null, OnSourceChanged));

        private object _source;
        private EventInfo _event;
        private Delegate _handler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public object SourceObject
        {
            get => GetValue(SourceObjectProperty);
            set => SetValue(SourceObjectProperty, value);
        }

        protected override Freezable CreateInstanceCore() => new EventTrigger();

        protected override void OnAttached() => Subscribe();

        protected override void OnDetaching() => Unsubscribe();

        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var trigger = (EventTrigger)d;
            if (trigger.AssociatedObject != null)
                trigger.Subscribe();
        }

        private void Subscribe()
        {
            Unsubscribe();
            var source = SourceObject ?? AssociatedObject;
            if (source == null || string.IsNullOrEmpty(EventName))
                return;
            var eventInfo = source.GetType().GetEvent(EventName)
                ?? throw new ArgumentException($"The event '{EventName}' is not found on {source.GetType().Name}.");
            var method = typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic);
            _handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, method);
            eventInfo.AddEventHandler(source, _handler);
            _source = source;
            _event = eventInfo;
        }

        private void Unsubscribe()
        {
            if (_source == null)
                return;
            _event.RemoveEventHandler(_source, _handler);
            _source = null;
            _event = null;
            _handler = null;
        }

        private void OnEvent(object sender, EventArgs e)
        {
            InvokeActions(e);
        }
    }

    /// <summary>
    /// What a trigger does when it fires.
    /// </summary>
    public abstract class TriggerAction : Animatable
    {
        internal void CallInvoke(object parameter) => Invoke(parameter);

        protected abstract void Invoke(object parameter);
    }

    /// <summary>
    /// Executes <see cref="Command"/> when it can execute, with the trigger's event arguments as the
    /// command parameter when <see cref="PassEventArgsToCommand"/> is set (else null).
    /// </summary>
    public sealed class InvokeCommandAction : TriggerAction
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            "Command", typeof(ICommand), typeof(InvokeCommandAction), new PropertyMetadata(null));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public bool PassEventArgsToCommand { get; set; }

        protected override Freezable CreateInstanceCore() => new InvokeCommandAction();

        protected override void Invoke(object parameter)
        {
            var command = Command;
            var commandParameter = PassEventArgsToCommand ? parameter : null;
            if (command != null && command.CanExecute(commandParameter))
                command.Execute(commandParameter);
        }
    }
}
