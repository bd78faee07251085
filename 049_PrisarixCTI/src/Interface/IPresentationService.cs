/*
 * Shows a view for a model type, either modelessly or as a dialog.
 */
using System;

namespace Prisarix.CTI.Interface
{
    public interface IPresentationService
    {
        void Show(Type modelType);
        bool? ShowDialog(Type modelType);
    }
}
