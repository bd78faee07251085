/*
 * Computes a weighted average over the filtered rows, where columnExpr gives the value and
 * columnExpr2 the weight. A row counts only when both convert to double with nullAsZero false. The
 * result is the sum of value times weight over the sum of weights, so values 10 and 20 with
 * weights 1 and 3 give (10 + 60) / 4 = 17.5. It is null when no row qualifies.
 */
using C1.Report;
using C1.Report.ScriptEngine;

class WeightedAverageFunction : AggregateFunctionBase
{
    protected override object ComputeAggregate(ReportScriptContextBase context, DataHandler dh, Expression columnExpr, Expression columnExpr2, Expression havingExpr)
    {
        double num = 0;
        double denom = 0;
        int n = 0;

        dh.MoveFirst();
        while (dh.EOF() == false)
        {
            if (PassesFilter(havingExpr))
            {
                var v1 = columnExpr.Evaluate();
                var v2 = columnExpr2.Evaluate();

                bool bLeftOk = false;
                bool bRightOk = false;
                double dbl1;
                if (ScriptEngine.TryToDbl(v1, context.Culture, false, out dbl1))
                { bLeftOk = true; }
                double dbl2;
                if (ScriptEngine.TryToDbl(v2, context.Culture, false, out dbl2))
                { bRightOk = true; }

                if (bLeftOk && bRightOk)
                {
                    n++;
                    num += dbl1 * dbl2;
                    denom += dbl2;
                }
            }

            dh.MoveNext();
        }

        return n > 0 ? num / denom : (object)null;
    }

    public override AggregateDescriptor Descriptor
    {
        get { return AggregateDescriptor.WeightedAvg; }
    }
}
