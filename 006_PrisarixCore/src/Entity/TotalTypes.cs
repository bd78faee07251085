/*
 * None, Script, then ten statistics, with population and sample forms of variance and deviation.
 */
namespace Prisarix.Core.Entity {
    public enum TotalTypes {
        None,
        Script,
        Count,
        Sum,
        Average,
        Max,
        Min,
        Median,
        PopulationVariance,
        Variance,
        PopulationStandardDeviation,
        StandardDeviation
    }
}
