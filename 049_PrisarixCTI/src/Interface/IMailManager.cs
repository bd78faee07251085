/*
 * Contract for sending notification mail for a received call, with a separate variant for errors.
 * Both take optional text for the subject and return a string result.
 */
using Prisarix.CTIComunication;
using System.Threading.Tasks;

namespace Prisarix.CTI.Interface
{
    interface IMailManager
    {
        Task<string> SendMail(string receiverTel, string receiverTelTitle, NotifyData noftifyDataShow, string subjectAddText = "");
        Task<string> SendMailOnError(string receiverTel, string receiverTelTitle, NotifyData noftifyDataShow, string subjectAddText = "");
    }

    interface IMailManagerFactory
    {
        IMailManager Instance();
    }
}
