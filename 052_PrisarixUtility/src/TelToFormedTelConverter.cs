/*
 * Adds hyphens to Japanese phone numbers. The converter passes the string through for display and,
 * on write-back, calls FormedTelUtils.GetFormedTel, turning any exception into UnsetValue.
 * FormedTelUtils holds a static list of area codes that its static constructor fills before first
 * use. GetFormedTel tests fixed service and mobile prefixes first, then walks that list in order
 * and splits on the first area code the number starts with.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using CSharp.Japanese.Kanaxs;

namespace Prisarix.Utility {
    public class TelToFormedTelConverter : MarkupExtension, IValueConverter {
        public object Convert(object value , Type targetType , object parameter , CultureInfo culture) {
            return (string)value;
        }

        public object ConvertBack(object value , Type targetType , object parameter , CultureInfo culture) {
            try {
                return FormedTelUtils.GetFormedTel((string)value);
            } catch( Exception ) {
                return DependencyProperty.UnsetValue;
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
    }

    public static class FormedTelUtils {
        /// <summary>
        /// 日本の市外局番リストを汎用性のあるListにする
        /// </summary>
        public static List<string> AreaCodeList;

        /// <summary>
        /// Runs once before FormedTelUtils is first used, so GetFormedTel starts with the list
        /// already filled.
        /// </summary>
        static FormedTelUtils() {
            AreaCodeList = new List<string>();
            SetAreaCodeList();
        }
        public static void SetAreaCodeList() {
            // Codes are written longest first (five digits, then four, three and two), and
            // GetFormedTel takes the first match. A number beginning 01267 therefore splits on
            // 01267 rather than on the shorter 0126.
            String areaCodeString = "01267,01372,01374,01377,01392,01397,01398,01456,01457,01466,01547,01558,01564,01586,01587,"
               + "01632,01634,01635,01648,01654,01655,01656,01658,04992,04994,04996,04998,05769,05979,07468,08387,08388," +
               "08396,08477,08512,08514,09496,09802,09912,09913,09969,0123,0124,0125,0126,0133,0134,0135,0136,0137,0138," +
               "0139,0142,0143,0144,0145,0146,0152,0153,0154,0155,0156,0157,0158,0162,0163,0164,0165,0166,0167,0172,0173," +
               "0174,0175,0176,0178,0179,0182,0183,0184,0185,0186,0187,0191,0192,0193,0194,0195,0197,0198,0220,0223,0224,0225,0226," +
               "0228,0229,0233,0234,0235,0237,0238,0240,0241,0242,0243,0244,0246,0247,0248,0250,0254,0255,0256,0257,0258,0259," +
               "0260,0261,0263,0264,0265,0266,0267,0268,0269,0270,0274,0276,0277,0278,0279,0280,0282,0283,0284,0285,0287,0288,0289," +
               "0291,0293,0294,0295,0296,0297,0299,0422,0428,0436,0438,0439,0460,0463,0465,0466,0467,0470,0475,0476,0478,0479,0480,0493,0494,0495,0531,0532,0533,0536,0537,0538,0539,0544,0545,0547,0548,0550,0551,0553,0554,0555,0556,0557,0558,0561,0562,0563,0564,0565,0566,0567,0568,0569,0572,0573,0574,0575,0576,0577,0578,0581,0584,0585,0586,0587,0594,0595,0596,0597,0598,0599,0721,0725,0735,0736,0737,0738,0739,0740,0742,0743,0744,0745,0746,0747,0748,0749,0761,0763,0765,0766,0767,0768,0770,0771,0772,0773,0774,0776,0778,0779,0790,0791,0794,0795,0796,0797,0798,0799,0820,0823,0824,0826,0827,0829,0833,0834,0835,0836,0837,0838,0845,0846,0847,0848,0852,0853,0854,0855,0856,0857,0858,0859,0863,0865,0866,0867,0868,0869,0875,0877,0879,0880,0883,0884,0885,0887,0889,0892,0893,0894,0895,0896,0897,0898,0920,0930,0940,0942,0943,0944,0946,0947,0948,0949,0950,0952,0954,0955,0956,0957,0959,0964,0965,0966,0967,0968,0969,0972,0973,0974,0977,0978,0979,0980,0982,0983,0984,0985,0986,0987,0993,0994,0995,0996,0997,011,015,017,018,019,022,023,024,025,026,027,028,029,042,043,044,045,046,047,048,049,052,053,054,055,058,059,072,073,075,076,077,078,079,082,083,084,086,087,088,089,092,093,095,096,097,098,099,03,04,06";
            //リセットしてからセット
            AreaCodeList.Clear();
            // Replaces the field with a new list in the string's order. Calling this again
            // rebuilds the list from the same string.
            AreaCodeList = areaCodeString.Split(',').ToList();
        }

        /// <summary>
        /// 整形したTELを取得
        /// </summary>
        /// <param name="tel"></param>
        /// <returns></returns>
        public static string GetFormedTel(string tel) {
            var str = tel.ToHankaku();
            int iGetLen = str.Length;
            var str2 = str.GetdigitFromString();
            // Any character that GetdigitFromString drops shows up as a length difference. The
            // original input, not the half-width copy, then comes back unchanged.
            if( iGetLen != str2.Length ) {
                return tel;
            }

            // Only numbers of 10 or 11 digits are formatted.
            if( iGetLen != 10 && iGetLen != 11 ) {
                return tel;
            }

            try {
                if( str.StartsWith("0120") || str.StartsWith("0800") || str.StartsWith("0570") || str.StartsWith("0990") ) {
                    // Four-digit service prefixes split 4-3-rest: 0120123456 becomes 0120-123-456,
                    // reading Mid's start as 1-based, as the Left(4)/Mid(5) pairing shows.
                    return str.Left(4) + "-" + str.Mid(5, 3) + "-" + str.Mid(8);
                }
                else if( str.StartsWith("090") || str.StartsWith("080") || str.StartsWith("070") || str.StartsWith("050") || str.StartsWith("020") || str.StartsWith("060") ) {
                    // Three-digit prefixes split 3-4-rest: 09012345678 becomes 090-1234-5678.
                    return str.Left(3) + "-" + str.Mid(4, 4) + "-" + str.Mid(8);

                }
                else {
                    foreach( var areacode in AreaCodeList ) {
                        //TELが市外局番からはじまる場合
                        if( str.StartsWith(areacode) ) {
                            // For an area code of n digits the middle part spans 6 - n digits, so
                            // code plus middle is always six digits and the last part starts at
                            // position 7. For example, 0312345678 gives 03-1234-5678 and
                            // 0126123456 gives 0126-12-3456.
                            int px = 6 - areacode.Length; //ハイフンが必要な桁数を計算
                            return areacode + "-" + str.Mid(areacode.Length + 1 , px) + "-" + str.Mid(7);
                        }
                    }
                }
            } catch( Exception ) {
                // If slicing throws, the input is returned unchanged.
                return tel;
            }

            // Numbers matching no prefix, such as any not starting with 0, are returned unchanged.
            return tel;
        }
    }
}
