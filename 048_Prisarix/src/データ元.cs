/*
 * A plain pair of an ID and a 名前, with no behaviour.
 */
using Newtonsoft.Json;
using System.Windows;

namespace Prisarix
{
    public class データ元
    {
        public int ID { get; set; }
        public string 名前 { get; set; }
    }

}
