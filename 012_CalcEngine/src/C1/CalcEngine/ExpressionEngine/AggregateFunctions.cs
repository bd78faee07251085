/*
 * Aggregate functions turn their argument expressions into one flat list and reduce it with LINQ
 * or a variance pass. Average, Sum, Max, Min, StDev and Var use the numeric list from
 * GetDoubleCollection, while First, Last and Count use the object list from GetObjectCollection.
 * An argument that is IEnumerable adds all of its elements, and any other argument adds its one
 * evaluated value. On an empty list, LINQ's Average, Max, Min, First and Last throw, while Sum and
 * Count give 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace C1.CalcEngine.ExpressionEngine
{
    /// <summary>
    /// Provides aggregate functions.
    /// </summary>
    public static class AggregateFunctions
    {
        public static object Average(List<IExpression> source)
        {
            return GetDoubleCollection(source).Average();
        }

        public static object Sum(List<IExpression> source)
        {
            return GetDoubleCollection(source).Sum();
        }

        public static object Max(List<IExpression> source)
        {
            return GetDoubleCollection(source).Max();
        }

        public static object Min(List<IExpression> source)
        {
            return GetDoubleCollection(source).Min();
        }

        public static object Last(List<IExpression> source)
        {
            return GetObjectCollection(source).Last();
        }

        public static object First(List<IExpression> source)
        {
            return GetObjectCollection(source).First();
        }

        public static object Count(List<IExpression> source)
        {
            // Counts the flattened elements, so one enumerable argument holding 3 items gives 3.
            return GetObjectCollection(source).Count;
        }

        public static object StDev(List<IExpression> source)
        {
            return Math.Sqrt(VarianceOnline(GetDoubleCollection(source)));
        }

        public static object Var(List<IExpression> source)
        {
            return VarianceOnline(GetDoubleCollection(source));
        }

        /// <summary>
        /// Computes the variance in one pass with a running mean and M2, the sum of squared
        /// deviations. For 2 and 4, the first step gives mean 2 and M2 0, and the second gives mean
        /// 3 and M2 0 + 2*(4-3) = 2.
        /// </summary>
        private static double VarianceOnline(List<double> data)
        {
            var n = 0;
            var mean = 0.0;
            var M2 = 0.0;

            foreach (var x in data)
            {
                n++;
                var delta = x - mean;
                mean += delta / n;
                M2 += delta * (x - mean);
            }
            // Divides by n-1, the sample variance, so 2 and 4 give 2. A single value gives 0/0,
            // which is NaN.
            var variance = M2 / (n - 1);

            return variance;
        }

        private static List<double> GetDoubleCollection(List<IExpression> source)
        {
            var result = new List<double>();

            foreach (var expression in source)
            {
                if (expression is IEnumerable vIEnumerable)
                {
                    // Cast unboxes without converting, so each element must already be a boxed
                    // double. A boxed int throws InvalidCastException.
                    result.AddRange(vIEnumerable.Cast<double>());
                }
                else
                {
                    result.Add(Expression.GetDouble(expression));
                }
            }

            return result;
        }

        private static List<object> GetObjectCollection(List<IExpression> source)
        {
            var result = new List<object>();

            foreach (var expression in source)
            {
                if (expression is IEnumerable vIEnumerable)
                {
                    result.AddRange(vIEnumerable.Cast<object>());
                }
                else
                {
                    result.Add(expression.Evaluate());
                }
            }

            return result;
        }
    }
}
