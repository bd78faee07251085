/*
 * Holds shared category data in static members and looks up a category by the string form of its
 * type name. CategoryLists keeps an int-keyed dictionary and a list for each category type, plus
 * several plain string lists. This state is process-wide and is filled by code outside these
 * classes. CategoryUtils reads the in-memory lists to turn a 名前 into an ID or to list all 名前
 * values. It queries the database through PrisarixEntities for a table's highest 順番. The lists
 * must be assigned before the lookup methods run, because only the dictionaries and string lists
 * start initialized.
 */
using System.Collections.Generic;
using System.Linq;

namespace Prisarix
{
    /// <summary>
    /// Static-only holder. Nothing here fills or clears the collections, so they hold whatever
    /// other code last assigned, and every caller sees the same instances.
    /// </summary>
    public class CategoryLists
    {
        /// <summary>
        /// Each dictionary starts empty rather than null, so reading or adding works before any
        /// load. The meaning of the int key is set by whoever fills the dictionary.
        /// </summary>
        public static Dictionary<int, Category000> DicCategory000 { get; set; } = new Dictionary<int, Category000>();
        public static Dictionary<int, Category010> DicCategory010 { get; set; } = new Dictionary<int, Category010>();
        public static Dictionary<int, Category020> DicCategory020 { get; set; } = new Dictionary<int, Category020>();
        public static Dictionary<int, Category030> DicCategory030 { get; set; } = new Dictionary<int, Category030>();
        public static Dictionary<int, Category040> DicCategory040 { get; set; } = new Dictionary<int, Category040>();
        public static Dictionary<int, Category050> DicCategory050 { get; set; } = new Dictionary<int, Category050>();
        public static Dictionary<int, Category100> DicCategory100 { get; set; } = new Dictionary<int, Category100>();
        public static Dictionary<int, Category110> DicCategory110 { get; set; } = new Dictionary<int, Category110>();
        public static Dictionary<int, Category120> DicCategory120 { get; set; } = new Dictionary<int, Category120>();
        public static Dictionary<int, Category130> DicCategory130 { get; set; } = new Dictionary<int, Category130>();
        public static Dictionary<int, Category140> DicCategory140 { get; set; } = new Dictionary<int, Category140>();
        public static Dictionary<int, Category200> DicCategory200 { get; set; } = new Dictionary<int, Category200>();
        public static Dictionary<int, Category210> DicCategory210 { get; set; } = new Dictionary<int, Category210>();
        public static Dictionary<int, Category220> DicCategory220 { get; set; } = new Dictionary<int, Category220>();
        public static Dictionary<int, Category230> DicCategory230 { get; set; } = new Dictionary<int, Category230>();
        public static Dictionary<int, Category240> DicCategory240 { get; set; } = new Dictionary<int, Category240>();
        public static Dictionary<int, Category300> DicCategory300 { get; set; } = new Dictionary<int, Category300>();
        public static Dictionary<int, Category310> DicCategory310 { get; set; } = new Dictionary<int, Category310>();
        public static Dictionary<int, Category320> DicCategory320 { get; set; } = new Dictionary<int, Category320>();
        public static Dictionary<int, Category330> DicCategory330 { get; set; } = new Dictionary<int, Category330>();
        public static Dictionary<int, Category340> DicCategory340 { get; set; } = new Dictionary<int, Category340>();
        public static Dictionary<int, Category400> DicCategory400 { get; set; } = new Dictionary<int, Category400>();
        /// <summary>
        /// Unlike the dictionaries, these lists have no initializer and stay null until assigned.
        /// CategoryUtils uses them directly, so a lookup on a category whose list is unset throws
        /// NullReferenceException instead of returning null.
        /// </summary>
        public static List<Category000> Category000List { get; set; }
        public static List<Category010> Category010List { get; set; }
        public static List<Category020> Category020List { get; set; }
        public static List<Category030> Category030List { get; set; }
        public static List<Category040> Category040List { get; set; }
        public static List<Category050> Category050List { get; set; }
        public static List<Category100> Category100List { get; set; }
        public static List<Category110> Category110List { get; set; }
        public static List<Category120> Category120List { get; set; }
        public static List<Category130> Category130List { get; set; }
        public static List<Category140> Category140List { get; set; }
        public static List<Category200> Category200List { get; set; }
        public static List<Category210> Category210List { get; set; }
        public static List<Category220> Category220List { get; set; }
        public static List<Category230> Category230List { get; set; }
        public static List<Category240> Category240List { get; set; }
        public static List<Category300> Category300List { get; set; }
        public static List<Category310> Category310List { get; set; }
        public static List<Category320> Category320List { get; set; }
        public static List<Category330> Category330List { get; set; }
        public static List<Category340> Category340List { get; set; }
        public static List<Category400> Category400List { get; set; }
        /// <summary>
        /// Category500 has a filtered list and a full list. It is not one of the names
        /// CategoryUtils switches on, so all three of its methods return null for "Category500".
        /// </summary>
        public static List<Category500> Category500FilterList { get; set; }
        public static List<Category500> Category500List { get; set; }
        /// <summary>
        /// These string lists start empty, so callers can bind or enumerate them before load
        /// without a null check.
        /// </summary>
        public static List<string> 該当年List { get; set; } = new List<string>();
        public static List<string> 性別List { get; set; } = new List<string>();
        public static List<string> 敬称List { get; set; } = new List<string>();
        public static List<string> 団体種別List { get; set; } = new List<string>();
        public static List<string> 年度List { get; set; } = new List<string>();
        public static List<string> 用語表示List { get; set; } = new List<string>();
        public static List<string> アクセス権List { get; set; } = new List<string>();
        public static List<string> 書類種類List { get; set; } = new List<string>();
    }

    public class CategoryUtils
    {
        /// <summary>
        /// Finds the ID of the first entry in the named category's cached list whose 名前 equals
        /// name. categoryName must match a type-name string exactly: "Category110" selects
        /// Category110List, while a different case or any other string falls to the default.
        /// </summary>
        public static int? GetCategoryID(string categoryName, string name)
        {
            // All three methods switch on the same category names in the same order. A new
            // category type has to be added to each switch, or its lookups return null.
            switch (categoryName)
            {
                case "Category000":
                    // FirstOrDefault yields null when no entry matches, and ?. turns that into a
                    // null ID. With duplicate names, the entry earliest in list order wins, and
                    // string == compares ordinally and case-sensitively. Example: for [{ID 3,
                    // "A"}, {ID 7, "A"}], name "A" gives 3 and "a" gives null.
                    return CategoryLists.Category000List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category010":
                    return CategoryLists.Category010List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category020":
                    return CategoryLists.Category020List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category030":
                    return CategoryLists.Category030List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category040":
                    return CategoryLists.Category040List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category050":
                    return CategoryLists.Category050List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category100":
                    return CategoryLists.Category100List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category110":
                    return CategoryLists.Category110List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category120":
                    return CategoryLists.Category120List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category130":
                    return CategoryLists.Category130List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category140":
                    return CategoryLists.Category140List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category200":
                    return CategoryLists.Category200List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category210":
                    return CategoryLists.Category210List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category220":
                    return CategoryLists.Category220List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category230":
                    return CategoryLists.Category230List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category240":
                    return CategoryLists.Category240List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category300":
                    return CategoryLists.Category300List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category310":
                    return CategoryLists.Category310List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category320":
                    return CategoryLists.Category320List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category330":
                    return CategoryLists.Category330List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category340":
                    return CategoryLists.Category340List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                case "Category400":
                    return CategoryLists.Category400List.Where(x => x.名前 == name).FirstOrDefault()?.ID;
                // An unknown category name gives null, the same result as a name that is not
                // found, so callers cannot tell the two cases apart from the return value alone.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the 名前 values of the named category's cached list in list order, or null for an
        /// unrecognized categoryName. Like GetCategoryID, it throws if the matching list has not
        /// been assigned yet.
        /// </summary>
        public static List<string> GetCategoryList(string categoryName)
        {
            switch (categoryName)
            {
                case "Category000":
                    // ToList builds a new list on every call. Callers may add to or sort the
                    // result without changing the cached category list. Later changes to the cache
                    // do not show up in a result already returned.
                    return CategoryLists.Category000List.Select(x => x.名前).ToList();
                case "Category010":
                    return CategoryLists.Category010List.Select(x => x.名前).ToList();
                case "Category020":
                    return CategoryLists.Category020List.Select(x => x.名前).ToList();
                case "Category030":
                    return CategoryLists.Category030List.Select(x => x.名前).ToList();
                case "Category040":
                    return CategoryLists.Category040List.Select(x => x.名前).ToList();
                case "Category050":
                    return CategoryLists.Category050List.Select(x => x.名前).ToList();
                case "Category100":
                    return CategoryLists.Category100List.Select(x => x.名前).ToList();
                case "Category110":
                    return CategoryLists.Category110List.Select(x => x.名前).ToList();
                case "Category120":
                    return CategoryLists.Category120List.Select(x => x.名前).ToList();
                case "Category130":
                    return CategoryLists.Category130List.Select(x => x.名前).ToList();
                case "Category140":
                    return CategoryLists.Category140List.Select(x => x.名前).ToList();
                case "Category200":
                    return CategoryLists.Category200List.Select(x => x.名前).ToList();
                case "Category210":
                    return CategoryLists.Category210List.Select(x => x.名前).ToList();
                case "Category220":
                    return CategoryLists.Category220List.Select(x => x.名前).ToList();
                case "Category230":
                    return CategoryLists.Category230List.Select(x => x.名前).ToList();
                case "Category240":
                    return CategoryLists.Category240List.Select(x => x.名前).ToList();
                case "Category300":
                    return CategoryLists.Category300List.Select(x => x.名前).ToList();
                case "Category310":
                    return CategoryLists.Category310List.Select(x => x.名前).ToList();
                case "Category320":
                    return CategoryLists.Category320List.Select(x => x.名前).ToList();
                case "Category330":
                    return CategoryLists.Category330List.Select(x => x.名前).ToList();
                case "Category340":
                    return CategoryLists.Category340List.Select(x => x.名前).ToList();
                case "Category400":
                    return CategoryLists.Category400List.Select(x => x.名前).ToList();
                // An empty list is returned for a known category with no entries. Null only marks
                // an unrecognized name, so callers can use that difference.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Asks the database, not the cached lists, for the largest 順番 in the table matching
        /// categoryName. The result therefore includes rows saved since the cache was loaded. Each
        /// call opens and disposes its own context, so calls share no database state.
        /// </summary>
        public static int? GetMax順番(string categoryName)
        {
            // Max runs as soon as it is called inside the using block, so the value is read before
            // the context is disposed at the end of the block.
            using (var db = PrisarixEntities.Create())
            {
                switch (categoryName)
                {
                    case "Category000":
                        // Each case runs one aggregate query on the server over that table's 順番
                        // column. The int? return type lets the default case report an
                        // unrecognized name as null, in line with the other two methods.
                        return db.Category000.Max(x => x.順番);
                    case "Category010":
                        return db.Category010.Max(x => x.順番);
                    case "Category020":
                        return db.Category020.Max(x => x.順番);
                    case "Category030":
                        return db.Category030.Max(x => x.順番);
                    case "Category040":
                        return db.Category040.Max(x => x.順番);
                    case "Category050":
                        return db.Category050.Max(x => x.順番);
                    case "Category100":
                        return db.Category100.Max(x => x.順番);
                    case "Category110":
                        return db.Category110.Max(x => x.順番);
                    case "Category120":
                        return db.Category120.Max(x => x.順番);
                    case "Category130":
                        return db.Category130.Max(x => x.順番);
                    case "Category140":
                        return db.Category140.Max(x => x.順番);
                    case "Category200":
                        return db.Category200.Max(x => x.順番);
                    case "Category210":
                        return db.Category210.Max(x => x.順番);
                    case "Category220":
                        return db.Category220.Max(x => x.順番);
                    case "Category230":
                        return db.Category230.Max(x => x.順番);
                    case "Category240":
                        return db.Category240.Max(x => x.順番);
                    case "Category300":
                        return db.Category300.Max(x => x.順番);
                    case "Category310":
                        return db.Category310.Max(x => x.順番);
                    case "Category320":
                        return db.Category320.Max(x => x.順番);
                    case "Category330":
                        return db.Category330.Max(x => x.順番);
                    case "Category340":
                        return db.Category340.Max(x => x.順番);
                    case "Category400":
                        return db.Category400.Max(x => x.順番);
                    // An unrecognized categoryName returns null without running a query, but the
                    // context has already been created and is still disposed when the using block
                    // ends.
                    default:
                        return null;
                }
            }
        }
    }
}
