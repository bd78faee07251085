/*
 * Contract for exporting call data for a receiver number and name to a file asynchronously and
 * returning a string; a factory is included.
 */
using Prisarix.CTIComunication;
using System.Threading.Tasks;

namespace Prisarix.CTI.Interface
{
    interface IExportFileManger
    {
        public Task<string> PushExportFileAsync(string 受信側電話番号, string 受信側電話番号名称, NotifyData noftifyDataShow);
    }

    interface IExportFileMangerFactory
    {
        IExportFileManger Instance();
    }
}
