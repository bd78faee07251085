/*
 * Extension helpers used by FontHolder; CloneFont copies a Font, keeping its style.
 */
using C1.Util;

internal static class FontExtenders
{
  internal static void Release(this string a)
  {
  }

  internal static Font CloneFont(this Font a)
  {
    return new Font(a, a.Style);
  }
}
