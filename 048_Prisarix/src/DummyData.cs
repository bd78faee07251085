/*
 * Produces random sample values for seeding: a hyphenated phone-like string and the name of a 市区町村
 * member. The phone generator draws from RandomProvider, which keeps one Random per thread seeded
 * from cryptographic bytes, so parallel callers neither share an instance nor get equal seeds.
 * Get市区町村 creates its own new Random on every call instead.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Threading;

namespace Prisarix
{
	class DummyData
	{
        /// <summary>
        /// Seed用ランダム電話番号をstringで返す
        /// </summary>
        /// <returns></returns>
        public string Seedランダム電話番号()
        {
            Random Randput = DummyData.RandomProvider.GetThreadRandom();
            StringBuilder sbuSeedランダム郵便番号 = new StringBuilder();

            sbuSeedランダム郵便番号.Append("0");
            // Next(9) returns 0 through 8, so no digit is ever 9; the result always has the shape
            // 0dd-dddd-dddd, 13 characters long.
            sbuSeedランダム郵便番号.Append(Randput.Next(9));
            sbuSeedランダム郵便番号.Append(Randput.Next(9));
            sbuSeedランダム郵便番号.Append("-");
            sbuSeedランダム郵便番号.Append(Randput.Next(9));
            sbuSeedランダム郵便番号.Append(Randput.Next(9));
            sbuSeedランダム郵便番号.Append(Randput.Next(9));
            sbuSeedランダム郵便番号.Append(Randput.Next(9));
            sbuSeedランダム郵便番号.Append("-");
            sbuSeedランダム郵便番号.Append(Randput.Next(9));
            sbuSeedランダム郵便番号.Append(Randput.Next(9));
            sbuSeedランダム郵便番号.Append(Randput.Next(9));
            sbuSeedランダム郵便番号.Append(Randput.Next(9));

            return sbuSeedランダム郵便番号.ToString();
        }

        public string Get市区町村()
        {
            Random rand = new Random();
            int iMAXNum = Enum.GetNames(typeof(市区町村)).Length;

            // Next(count - 1) + 1 gives an integer from 1 to count - 1, e.g. 1 to 4 for five
            // names; Enum.ToObject casts it, and ToString gives the member name, or the number as
            // text if no member has that value.
            return ((市区町村)Enum.ToObject(typeof(市区町村), rand.Next(iMAXNum - 1) + 1)).ToString();
        }

        /// <summary>
        /// マルチスレッド対応の
        /// System.Random Wrapper
        /// </summary>
        public static class RandomProvider
        {
            /// <summary>
            /// The factory runs once per thread on its first access to Value, seeding that thread's
            /// Random with four random bytes read as an Int32.
            /// </summary>
            private static ThreadLocal<Random> randomWrapper =
                   new ThreadLocal<Random>(() =>
                   {
                       using (RNGCryptoServiceProvider csp = new RNGCryptoServiceProvider())
                       {
                           byte[] seed = new byte[4];
                           csp.GetBytes(seed);
                           return new Random(BitConverter.ToInt32(seed, 0));
                       }
                   });

            public static Random GetThreadRandom()
            {
                return randomWrapper.Value;
            }
        }
    }
}
