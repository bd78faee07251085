/*
 * Removes every handler currently attached to a TextBox's TextChanged event or a Button's Click
 * event. GetRoutedEventHandlers reads WPF's non-public per-element handler store through
 * reflection, and each Remove method casts the delegates it returns back to the event's handler
 * type before detaching them.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Prisarix.Report
{
    internal static class EventManager
    {
        internal static void RemoveTextChanged(TextBox text)
        {
            var handlers = GetRoutedEventHandlers(text, TextBoxBase.TextChangedEvent);
            foreach (RoutedEventHandlerInfo h in handlers)
            {
                text.TextChanged -= (TextChangedEventHandler)h.Handler;
            }
        }

        internal static void RemoveClickEvent(Button b)
        {
            var handlers = GetRoutedEventHandlers(b, ButtonBase.ClickEvent);
            foreach (RoutedEventHandlerInfo h in handlers)
            {
                b.Click -= (RoutedEventHandler)h.Handler;
            }
        }

        internal static RoutedEventHandlerInfo[] GetRoutedEventHandlers(UIElement element, RoutedEvent routedEvent)
        {
            var eventHandlersStoreProperty = typeof(UIElement).GetProperty("EventHandlersStore", BindingFlags.Instance | BindingFlags.NonPublic);
            object eventHandlersStore = eventHandlersStoreProperty.GetValue(element, null);
            // An element that has never had a handler attached has no store, so an empty array is
            // returned and the callers' loops do nothing.
            if (null == eventHandlersStore) return new RoutedEventHandlerInfo[0];
            MethodInfo getRoutedEventHandlers = eventHandlersStore.GetType().GetMethod("GetRoutedEventHandlers", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            var routedEventHandlers = (RoutedEventHandlerInfo[])getRoutedEventHandlers.Invoke(eventHandlersStore, new object[] { routedEvent });
            return routedEventHandlers;
        }
    }
}
