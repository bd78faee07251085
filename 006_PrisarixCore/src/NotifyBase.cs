/*
 * Abstract base for change notification: SetField assigns a backing field and raises
 * PropertyChanged only when the default equality comparer finds the new value different, and it
 * returns whether a change happened.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Prisarix.Core;

public abstract class NotifyBase : System.ComponentModel.INotifyPropertyChanged
{
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string propertyName)
    {
        // With no subscribers the event is null and nothing is invoked.
        this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }
    
    /// <summary>
    /// Raises PropertyChanged for every property (an empty name), so every binding re-reads it.
    /// </summary>
    public void OnAllPropertiesChanged() => OnPropertyChanged(string.Empty);

    protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(field, value)) return false;
        field = value;
        this.OnPropertyChanged(propertyName);
        return true;
    }
}
