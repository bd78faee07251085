using System;
using System.Collections.Generic;

namespace C1.CalcEngine.ExpressionEngine
{
    /// <summary>
    /// Provides functions for math.
    /// </summary>
    /// <remarks>
    /// No member shall throw exceptions as these functions will ultimately be used 
    /// thru expression parsing.
    /// </remarks>
    public static class MathFunctions
    {
        /// <summary>
        /// One shared generator for all calls. System.Random is not thread-safe, so concurrent
        /// evaluation can corrupt its state.
        /// </summary>
        private static readonly Random rnd = new Random();

        /// <summary>
        /// Calculates the absolute value of a number.
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Abs(List<IExpression> source)
        {
            return Math.Abs(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// Calculates the arc cosine of a number.
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Acos(List<IExpression> source)
        {
            return Math.Acos(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// Calculates the arc sine of a number.
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Asin(List<IExpression> source)
        {
            return Math.Asin(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// Calculates the arc tan of a number.
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Atan(List<IExpression> source)
        {
            return Math.Atan(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// Calculates the arc tan of the quotient of two numbers.
        /// </summary>
        /// <param name="source">Must be two <see cref="Double"/> numbers.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Atan2(List<IExpression> source)
        {
            return Math.Atan2(Expression.GetDouble(source[0]), Expression.GetDouble(source[1]));
        }

        /// <summary>
        /// Calculates the cieling value of a number.  
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Ceiling(List<IExpression> source)
        {
            return Math.Ceiling(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// Calculates the cosine of a number.
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Cos(List<IExpression> source)
        {
            return Math.Cos(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// Calculates the hyperbolic cosine of a number.
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Cosh(List<IExpression> source)
        {
            return Math.Cosh(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// Returns e raised to the specified power 
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Exp(List<IExpression> source)
        {
            return Math.Exp(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// Returns the largest integer less than or equal to the specified double-precision floating-point number.
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Floor(List<IExpression> source)
        {
            return Math.Floor(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// Calculates the natural logarithm of a number.
        /// </summary>
        /// <param name="source">
        /// Can contain one or two <see cref="Double"/> numbers. If it contains 2 numbers,
        /// the second one is taken as the base
        /// </param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Log(List<IExpression> source)
        {
            // The second argument is the base: Log(8, 2) gives 3. With one argument the base is e.
            return (source.Count > 1 ? Math.Log(Expression.GetDouble(source[0]), Expression.GetDouble(source[1])) : Math.Log(Expression.GetDouble(source[0])));
        }

        /// <summary>
        /// Calculates the decimal logarithm of a number.
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Log10(List<IExpression> source)
        {
            return Math.Log(Expression.GetDouble(source[0]), 10);
        }

        /// <summary>
        /// Gets a non-negative random integer.
        /// </summary>
        /// <returns>A <see cref="Int32"/> value.</returns>
        public static object Rand(List<IExpression> source)
        {
            return rnd.Next();
        }

        /// <summary>
        /// Gets a random integer that is within a specified range.
        /// </summary>
        /// <returns>A <see cref="Int32"/> value.</returns>
        public static object RandBetween(List<IExpression> p)
        {
            // The upper bound is exclusive: RandBetween(1, 3) yields 1 or 2. Bounds are truncated
            // to int, and a lower bound greater than the upper one throws.
            return rnd.Next((int)Expression.GetDouble(p[0]), (int)Expression.GetDouble(p[1]));
        }

        /// <summary>
        /// Rounds a number using the specified method
        /// </summary>
        public static object Round(List<IExpression> source)
        {
            // The work is done in decimal so that midpoints like 2.675 are exact rather than
            // binary approximations. Values outside the decimal range throw.
            decimal value = Convert.ToDecimal(source[0].Evaluate());
            // Math.Round on decimal accepts only 0 to 28 digits and throws otherwise. Negative
            // digits are not supported.
            int digits = (int)Expression.GetDouble(source[1]);

            // Default = BankerRounding
            if (source.Count <= 2)
                return Math.Round(value, digits, MidpointRounding.ToEven);

            // The mode name is matched case-insensitively. A null or unknown name falls back to
            // banker's rounding.
            string type = Expression.GetString(source[2])?.ToLower();
            decimal m10 = (decimal)Math.Pow(10, digits);

            switch (type)
            {
                case "banker":
                case "toeven":
                case "halfeven":
                    return Math.Round(value, digits, MidpointRounding.ToEven);

                case "halfup":
                case "awayfromzero":
                    return Math.Round(value, digits, MidpointRounding.AwayFromZero);

                // Ties go toward zero: 2.5 gives 2 and -2.5 gives -2. Other values round away from
                // zero at the midpoint, which equals normal rounding since no tie is left.
                case "halfdown":
                    decimal raw = value * m10;
                    decimal baseToRound = decimal.Truncate(raw);
                    if (Math.Abs(raw - baseToRound) == 0.5M)
                    {
                        return baseToRound / m10;
                    }
                    else
                    {
                        return Math.Round(value, digits, MidpointRounding.AwayFromZero);
                    }

                // Rounds away from zero unless the value is already exact at that precision: 1.21
                // at one digit gives 1.3, and -1.21 gives -1.3.
                case "up":
                    decimal localValue = value * m10;
                    if (localValue == decimal.Truncate(localValue))
                    {
                        return value;
                    }
                    return decimal.Truncate(localValue + (value >= 0 ? decimal.One : decimal.MinusOne)) / m10;

                case "tozero":
                case "truncate":
                case "down":
                    // Drops extra digits toward zero: 1.29 gives 1.2 and -1.29 gives -1.2.
                    return decimal.Truncate(value * m10) / m10;

                case "ceil":
                case "ceiling":
                    // Toward positive infinity: -1.29 at one digit gives -1.2. Floor below goes
                    // toward negative infinity and gives -1.3.
                    return Math.Ceiling(value * m10) / m10;

                case "floor":
                    return Math.Floor(value * m10) / m10;

                default:
                    return Math.Round(value, digits, MidpointRounding.ToEven);
            }
        }

        /// <summary>
        /// Returns a value that indicates the sign of a number.
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Int32"/> value.</returns>
        public static object Sign(List<IExpression> source)
        {
            // A NaN input throws ArithmeticException.
            return Math.Sign(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// Calculates the sin of a number.
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Sin(List<IExpression> source)
        {
            return Math.Sin(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// Calculates the hyperbolic sine of an angle.
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Sinh(List<IExpression> source)
        {
            return Math.Sinh(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// Calculates the square root  of a number.
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Sqrt(List<IExpression> source)
        {
            return Math.Sqrt(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// Calculates the tan of a number.
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Tan(List<IExpression> source)
        {
            return Math.Tan(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// Calculates the hyperbolic tangent or tanh of a number.
        /// </summary>
        /// <param name="source">Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Tanh(List<IExpression> source)
        {
            return Math.Tanh(Expression.GetDouble(source[0]));
        }

        /// <summary>
        /// calculate the math power  of a nomber
        /// </summary>
        /// <param name="source"> Must be a <see cref="Double"/> number.</param>
        /// <returns>A <see cref="Double"/> value.</returns>
        public static object Pow(List<IExpression> source)
        {
            return Math.Pow(Expression.GetDouble(source[0]), Expression.GetDouble(source[1]));
        }
    }
}
