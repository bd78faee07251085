/*
 * Per-key list of font file paths in FontHolder's map; Raw returns this list itself.
 */
using C1.Util;
using System.Collections.Generic;

internal class ListEx : List<string>
{
  internal List<string> Raw
  {
    get { return this; }
  }

  internal void AddFile(string a)
  {
    Add(a);
  }

  internal void Dispose()
  {
  }

  public ListEx()
  {
  }
}
