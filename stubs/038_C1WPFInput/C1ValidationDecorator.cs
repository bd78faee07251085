// Stand-in for C1.WPF.Input's C1ValidationDecorator: the part of an input control's template that
// shows its validation errors around the content (C1NumericBox takes and disposes it; the editable
// content control styles it). No template for it can be had here.
using System;
using System.Windows.Controls;

namespace C1.WPF.Input
{
    public class C1ValidationDecorator : ContentControl, IDisposable
    {
        public void Dispose()
        {
            Content = null;
        }
    }
}
