/*
 * Plain data holder for one financial point: its X value and its open, close, high and low prices.
 */
using SmartAssembly.Attributes;

namespace C1.Chart
{
    [DoNotObfuscateType]
    public class FinItem
    {
        public double X { get; set; }
        public double Open { get; set; }
        public double Close { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
    }
}
