/*
 * Pairs a display name with a parameterless callback to run for it.
 */
using System;

internal class LicenseAction
{
    public LicenseAction(string name, Action callback)
    {
        Name = name;
        Callback = callback;
    }

    public string Name { get; set; }
    public Action Callback { get; set; }
}
