/*
 * Contract for a list of ExternalTel entries filled by LoadExternalData, whose flag defaults to
 * false; a factory is included.
 */
using Prisarix.CTI.Notify;
using System.Collections.Generic;

namespace Prisarix.CTI.Interface
{
    interface IExternalData
    {
        List<ExternalTel> ExternalTelList { get; set; }

        void LoadExternalData(bool IsLoadButton = false);
    }

    interface IExternalDataFactory
    {
        IExternalData Instance();
    }
}
