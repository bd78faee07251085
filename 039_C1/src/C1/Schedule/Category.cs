/*
 * Maintains the built-in set of twenty categories, each tied to a fixed Guid and an index from 0
 * to 19 and given localized text. Construction calls LoadDefaults, which replaces the contents
 * with the result of GetDefaults. GetDefault reuses any item already present under the same Guid,
 * so object references held elsewhere survive a reload. RefreshDefaults only rewrites the captions
 * of built-ins that are still present. CategoryList is a BaseList whose Owner is typed as the
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;

namespace C1.Schedule
{
    public class CategoryCollection : BaseCollection<Category>
    {
        #region ctor
        /// <summary>
        /// Constructor.
        /// </summary>
        public CategoryCollection()
            : this(null)
        {
        }

        /// <summary>
        /// The public constructor passes a null owner; base(owner) runs before LoadDefaults, so the
        /// defaults are filled in only after the base collection is set up.
        /// </summary>
        internal CategoryCollection(object owner)
            : base(owner)
        {            
            LoadDefaults();
        }

        #endregion
        
        /// <summary>
        /// Restore setting of the collection to the default values.
        /// </summary>
        public void LoadDefaults()
        {
            // The defaults are built before Clear because GetDefault looks items up by Id in this
            // same collection; clearing first would make every lookup miss and replace existing
            // instances with new ones.
            List<Category> defaults = GetDefaults();
            this.Clear();
            // Items that are not among the twenty Guids are gone after Clear and are not added
            // back.
            this.AddRange(defaults.ToArray());
        }

        /// <summary>
        /// Get list of default items.
        /// </summary>
        /// <returns>returns the collection of default objects.</returns>
        public List<Category> GetDefaults()
        {
            // When the owner is a CategoryStorage, its ScheduleStorage is cast to
            // C1ScheduleStorage, and that cast throws InvalidCastException for any other storage
            // type.
            CategoryStorage storage = this.OwnerInternal as CategoryStorage;
            if (storage != null)
            {
                CalendarInfo info = ((C1ScheduleStorage)storage.ScheduleStorage).Info;
                var culture = info.CultureInfo;
            }
            else
            {
                var culture = CalendarInfo.Culture;
            }

            // Each entry pairs a fixed Guid and index with text from C1Localizer under the
            // "Categories" group; the same Guids are repeated in RefreshDefaults, so changing one
            // here without the other stops that category from being refreshed.
            List<Category> res = new List<Category>()
            {
                GetDefault(new Category(new Guid("{F958FC94-4592-416d-8D7A-02D58D729E96}"), 0,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "Business", "Business"))),
                GetDefault(new Category(new Guid("{DF734D68-F1FE-4702-8ED6-FC97F5449F39}"), 1,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "Competition", "Competition"))),
                GetDefault(new Category(new Guid("{B5E3EB3C-3DA3-429d-B7D7-0134F0F623C0}"), 2,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "Favorites", "Favorites"))),
                GetDefault(new Category(new Guid("{9DBE4448-5A10-446a-9AA4-90FCCFC9ED66}"), 3,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "Gifts", "Gifts"))),
                GetDefault(new Category(new Guid("{095B80E4-FDB3-44ad-83FF-1B1F0892B1F3}"), 4,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "Goals", "Goals/Objectives"))),
                GetDefault(new Category(new Guid("{9EC4A041-AD4A-47ea-A9E6-86945E14EB15}"), 5,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "Holiday", "Holiday"))),
                GetDefault(new Category(new Guid("{AF9B1B04-BF73-46f7-9E64-CA956FF7D8CC}"), 6,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "HolidayCards", "Holiday Cards"))),
                GetDefault(new Category(new Guid("{F687E97A-9570-4b35-821A-011FD6CC69CF}"), 7,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "HotContacts", "Hot Contacts"))),
                GetDefault(new Category(new Guid("{DFC83FD4-052A-4a56-8532-5C1958F20962}"), 8,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "Ideas", "Ideas"))),
                GetDefault(new Category(new Guid("{780A68B2-D156-48b9-AD8A-429BF1DEE602}"), 9,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "International", "International"))),
                GetDefault(new Category(new Guid("{0996DC5E-D62F-42af-83FE-7C73177CEDAA}"), 10,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "KeyCustomer", "Key Customer"))),
                GetDefault(new Category(new Guid("{2F669DEC-4CA9-45cb-AC0E-7CD9A90658E3}"), 11,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "Miscellanneous", "Miscellaneous"))),
                GetDefault(new Category(new Guid("{2A638FEC-2C50-40db-92AE-B6DD365094EC}"), 12,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "Personal", "Personal"))),
                GetDefault(new Category(new Guid("{F1217A0B-43AD-4f44-B11A-637673E71E9D}"), 13,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "PhoneCalls", "Phone Calls"))),
                GetDefault(new Category(new Guid("{5274D772-1EBC-43ba-B249-2AA02FE9ADCE}"), 14,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "Status", "Status"))),
                GetDefault(new Category(new Guid("{79B8A685-EA58-4cd8-AC51-5D87674E004F}"), 15,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "Strategies", "Strategies"))),
                GetDefault(new Category(new Guid("{113A6732-1002-4b45-9944-D80252096F38}"), 16,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "Suppliers", "Suppliers"))),
                GetDefault(new Category(new Guid("{BA2E9460-8F47-45df-BA0A-D3CE9FA20967}"), 17,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "Time", "Time & Expenses"))),
                GetDefault(new Category(new Guid("{87A9BF82-2024-4c40-8AEA-D9B7E11AF6B5}"), 18,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "VIP", "VIP"))),
                GetDefault(new Category(new Guid("{D5032327-1388-4552-A072-25C67218E938}"), 19,
                    C1.Schedule.Localization.C1Localizer.GetString("Categories", "Waiting", "Waiting")))
            };
            // The list always holds twenty entries in index order, whether they are reused items
            // or newly created ones.
            return res;
        }

        /// <summary>
        /// Updates only the captions of the built-in categories in place, leaving their order,
        /// their indexes and any other items untouched; unlike LoadDefaults it never adds a missing
        /// category back.
        /// </summary>
        public void RefreshDefaults()
        {
            var storage = OwnerInternal as CategoryStorage;

            if (storage != null)
            {
                CalendarInfo info = ((C1ScheduleStorage)storage.ScheduleStorage).Info;
                var culture = info.CultureInfo;
            }
            else
            {
                var culture = CalendarInfo.Culture;
            }

            // The null check treats a Guid that is absent from the collection as a removed
            // category and skips it.
            var current = this[new Guid("{F958FC94-4592-416d-8D7A-02D58D729E96}")];
            if (current != null)
            {
                // The chained assignment puts the same localized string in both Text and
                // MenuCaption.
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "Business", "Business");
            }
            current = this[new Guid("{DF734D68-F1FE-4702-8ED6-FC97F5449F39}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "Competition", "Competition");
            }
            current = this[new Guid("{B5E3EB3C-3DA3-429d-B7D7-0134F0F623C0}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "Favorites", "Favorites");
            }
            current = this[new Guid("{9DBE4448-5A10-446a-9AA4-90FCCFC9ED66}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "Gifts", "Gifts");
            }
            current = this[new Guid("{095B80E4-FDB3-44ad-83FF-1B1F0892B1F3}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "Goals", "Goals/Objectives");
            }
            current = this[new Guid("{9EC4A041-AD4A-47ea-A9E6-86945E14EB15}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "Holiday", "Holiday");
            }
            current = this[new Guid("{AF9B1B04-BF73-46f7-9E64-CA956FF7D8CC}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "HolidayCards", "Holiday Cards");
            }
            current = this[new Guid("{F687E97A-9570-4b35-821A-011FD6CC69CF}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "HotContacts", "Hot Contacts");
            }
            current = this[new Guid("{DFC83FD4-052A-4a56-8532-5C1958F20962}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "Ideas", "Ideas");
            }
            current = this[new Guid("{780A68B2-D156-48b9-AD8A-429BF1DEE602}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "International", "International");
            }
            current = this[new Guid("{0996DC5E-D62F-42af-83FE-7C73177CEDAA}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "KeyCustomer", "Key Customer");
            }
            current = this[new Guid("{2F669DEC-4CA9-45cb-AC0E-7CD9A90658E3}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "Miscellanneous", "Miscellaneous");
            }
            current = this[new Guid("{2A638FEC-2C50-40db-92AE-B6DD365094EC}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "Personal", "Personal");
            }
            current = this[new Guid("{F1217A0B-43AD-4f44-B11A-637673E71E9D}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "PhoneCalls", "Phone Calls");
            }
            current = this[new Guid("{5274D772-1EBC-43ba-B249-2AA02FE9ADCE}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "Status", "Status");
            }
            current = this[new Guid("{79B8A685-EA58-4cd8-AC51-5D87674E004F}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "Strategies", "Strategies");
            }
            current = this[new Guid("{113A6732-1002-4b45-9944-D80252096F38}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "Suppliers", "Suppliers");
            }
            current = this[new Guid("{BA2E9460-8F47-45df-BA0A-D3CE9FA20967}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "Time", "Time & Expenses");
            }
            current = this[new Guid("{87A9BF82-2024-4c40-8AEA-D9B7E11AF6B5}")];
            if (current != null)
            {
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "VIP", "VIP");
            }
            current = this[new Guid("{D5032327-1388-4552-A072-25C67218E938}")];
            if (current != null)
            {
                // This is the last of the twenty lookups; each one repeats the same
                // find-then-rename step for one Guid from GetDefaults.
                current.Text = current.MenuCaption
                    = C1.Schedule.Localization.C1Localizer.GetString("Categories", "Waiting", "Waiting");
            }

        }

        /// <summary>
        /// For a Guid that is already present, the existing object is returned with only Index and
        /// Text copied from the fresh instance; its MenuCaption and other settings are kept, and
        /// the fresh instance is discarded.
        /// </summary>
        private Category GetDefault(Category cat)
        {
            if (this.Contains(cat.Id))
            {
                Category ae = this[cat.Id];
                ae.Index = cat.Index;
                ae.Text = cat.Text;
                return ae;
            }
            return cat;
        }
    }

    /// <summary>
    /// Typed list of categories that belong to one CategoryCollection, built from an owner or
    /// copied from another list.
    /// </summary>
    public class CategoryList : BaseList<Category>
    {
        public CategoryList(CategoryCollection owner)
            : base(owner)
        {
        }

        public CategoryList(CategoryList list)
            : base(list)
        {
        }


        /// <summary>
        /// Hides the base Owner with a typed version; the cast throws InvalidCastException if the
        /// base owner is some other collection type.
        /// </summary>
        new public CategoryCollection Owner
        {
            get
            {
                return (CategoryCollection)base.Owner;
            }
        }
    }
}
