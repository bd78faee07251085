/*
 * Carries the registrant list raised with PhoneDetailCalled. .NET code uses the Collection, while
 * COM sees the ICTIObj array.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace Prisarix.CTI.Library
{
    [ClassInterface(ClassInterfaceType.None)]
    public class CTIObj : EventArgs, ICTIObj
    {
        /// <summary>
        /// Builds a new array snapshot on each read, so changes made to it never reach the
        /// collection.
        /// </summary>
        CTIDetail[] ICTIObj.CTIDetailCollection
        {
            get
            {
                return CTIDetailCollection.ToArray();
            }
        }
        public Collection<CTIDetail> CTIDetailCollection { get; set; }
    }
}
