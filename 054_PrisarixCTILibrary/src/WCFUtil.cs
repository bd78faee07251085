/*
 * Provides one helper that turns a JSON string into an object of type T. It encodes the string as
 * UTF-8 into a memory stream, reads it with DataContractJsonSerializer, and disposes the stream
 * afterwards.
 */
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.IO;
using System.Windows.Threading;

using Prisarix.CTI.Library;

namespace Prisarix.CTI.Library
{
    #region その他
    public static class WCFUtil
    {
        /// <summary>
        /// T must be serializable as a data contract. A null message throws in Encoding.GetBytes
        /// before any parsing starts.
        /// </summary>
        public static T Deserialize<T>(string message)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(message)))
            {
                var serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(T));
                return (T)serializer.ReadObject(stream);
            }
        }

       


    }
    #endregion
}
