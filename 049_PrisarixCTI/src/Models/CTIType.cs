/*
 * Explicit values fix each member's number; the three related models take the consecutive values
 * 50 to 52.
 */
namespace Prisarix.CTI.Models
{
    /// <summary>
    /// CTIの種類
    /// </summary>
    public enum CTIType
    {
        SIP汎用 = 10,
        ひかり電話 = 20,
        INSメイトV30Slim = 30,
        携帯電話 = 40,
        アロハND3 = 50,
        アロハND4_USB = 51,
        アロハND5_6 = 52
    }
}
