/*
 * Links an integer field index to a category set id and the set object itself.
 */
using Prisarix.Core.Entity;

namespace Prisarix.Core.Cate;

public class CateField_CateSet
{
    public int CateFieldIndex { get; set; }
    public int CateSetId { get; set; }
    public CategorySet CategorySet { get; set; }
}
