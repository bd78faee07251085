/*
 * Creates a WPF Window for the given model type.
 */
using System;
using System.Windows;

namespace Prisarix.CTI.Interface
{
    public interface IWindowService
    {
        Window Create(Type modelType);
    }
}
