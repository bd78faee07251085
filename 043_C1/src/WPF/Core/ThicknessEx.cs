/*
 * Helpers that build, combine, test and parse WPF Thickness values. Every builder and arithmetic
 * helper ends in the four-side Create. TryParse maps one, two or four parsed numbers to the
 * matching Create overload.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace C1.WPF.Core
{
  static class ThicknessEx
  {
    public static Thickness Create(double uniformLength)
    {
      return Create(uniformLength, uniformLength, uniformLength, uniformLength);
    }
    /// <summary>
    /// The horizontal value sets the left and right sides and the vertical value sets top and
    /// bottom, so Create(4, 8) gives 4,8,4,8.
    /// </summary>
    public static Thickness Create(double horizontal, double vertical)
    {
      return Create(horizontal, vertical, horizontal, vertical);
    }
    public static Thickness Create(double left, double top, double right, double bottom)
    {
      return new Thickness(left, top, right, bottom);
    }

    public static Thickness Opposite(this Thickness thickness)
    {
      return Create(-thickness.Left, -thickness.Top, -thickness.Right, -thickness.Bottom);
    }

    /// <summary>
    /// Each side is multiplied separately rather than scaled by one factor: (1,2,3,4) times
    /// (2,2,0,1) gives (2,4,0,4).
    /// </summary>
    public static Thickness Multiply(this Thickness thickness1, Thickness thickness2)
    {
      return Create(thickness1.Left * thickness2.Left, thickness1.Top * thickness2.Top, thickness1.Right * thickness2.Right, thickness1.Bottom * thickness2.Bottom);
    }

    public static Thickness Sum(this Thickness thickness1, Thickness thickness2)
    {
      return Create(thickness1.Left + thickness2.Left, thickness1.Top + thickness2.Top, thickness1.Right + thickness2.Right, thickness1.Bottom + thickness2.Bottom);
    }

    public static bool Equals(Thickness thickness1, Thickness thickness2)
    {
      return thickness1 == thickness2;
    }

    internal static bool TryParse(string text, out Thickness thickness)
    {
      // Splitting on commas and spaces leaves empty tokens, so "4, 8" gives "4", "" and "8".
      // Tokens that double.TryParse rejects under the current culture are skipped, which leaves 4
      // and 8 and a result of 4,8,4,8.
      var s = text?.Split(new char[] { ',', ' ' });
      if (s != null)
      {
        var numbers = new System.Collections.Generic.List<double>();
        foreach (var str in s)
        {
          if (double.TryParse(str, out var parsed))
          {
            numbers.Add(parsed);
          }
        }

        if (numbers.Count == 1)
        {
          thickness = Create(numbers[0]);
          return true;
        }
        if (numbers.Count == 2)
        {
          thickness = Create(numbers[0], numbers[1]);
          return true;
        }
        if (numbers.Count == 4)
        {
          thickness = Create(numbers[0], numbers[1], numbers[2], numbers[3]);
          return true;
        }
      }
      // Null text and any other count of numbers (none, three, or more than four) end here with
      // false and an all-zero thickness.
      thickness = Create(0);
      return false;
    }

    public static bool IsUniform(this Thickness thickness)
    {
      // The comparisons are exact, so a NaN side always makes the thickness non-uniform.
      return thickness.Top == thickness.Right && thickness.Top == thickness.Bottom && thickness.Top == thickness.Left;
    }

    public static bool IsZero(this Thickness thickness)
    {
      return thickness.Left == 0 && thickness.Top == 0 && thickness.Right == 0 && thickness.Bottom == 0;
    }
  }
}
