// Stand-in for the object-model helpers of the suite's document engine (C1.Document): owned,
// named and cloneable objects and their collections, written from the report engine's classes
// that derive from or implement them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace C1.Document
{
    /// <summary>
    /// An object that makes an empty object of its own type and copies another one's values.
    /// </summary>
    public interface ICloneableObject
    {
        object CreateSame();
        void AssignFrom(object source);
    }

    public interface IOwnedObject
    {
        object Owner { get; set; }
    }

    public interface INamedObject
    {
        string Name { get; set; }
    }

    /// <summary>
    /// An object that belongs to one owner.
    /// </summary>
    public abstract class OwnedObject : IOwnedObject, ICloneableObject
    {
        public virtual object CreateSame() => Activator.CreateInstance(GetType(), true);

        public virtual void AssignFrom(object source)
        {
        }

        object _owner;

        public object Owner
        {
            get { return _owner; }
            set { SetOwner(value); }
        }

        protected virtual void SetOwner(object value)
        {
            _owner = value;
        }
    }

    /// <summary>
    /// An owned object with a name.
    /// </summary>
    public abstract class NamedObject : OwnedObject, INamedObject, ICloneableObject
    {
        public override void AssignFrom(object source)
        {
            if (source is NamedObject n)
                _name = n._name;
        }

        string _name;

        public string Name
        {
            get { return _name; }
            set { SetName(value); }
        }

        protected virtual void SetName(string value)
        {
            _name = value;
        }
    }

    /// <summary>
    /// A list of owned items; adding an item makes the collection's owner its owner.
    /// </summary>
    /// <summary>
    /// The owner of named objects: it checks that a new name can be taken.
    /// </summary>
    public interface INamedObjectOwner
    {
        void CheckName(INamedObject obj, string oldName, string newName);
    }

    public abstract class OwnedCollectionBase<TItem> : Collection<TItem>, IOwnedObject
    {
        public abstract object Owner { get; set; }
    }

    public class OwnedCollection<TItem> : OwnedCollectionBase<TItem>
        where TItem : IOwnedObject, ICloneableObject
    {
        object _owner;

        public OwnedCollection()
        {
        }

        public OwnedCollection(object owner)
        {
            _owner = owner;
        }

        public override object Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        protected override void InsertItem(int index, TItem item)
        {
            base.InsertItem(index, item);
            if (item != null)
                item.Owner = _owner;
        }

        protected override void SetItem(int index, TItem item)
        {
            base.SetItem(index, item);
            if (item != null)
                item.Owner = _owner;
        }

        public virtual void AssignFrom(OwnedCollection<TItem> source)
        {
            Clear();
            if (source == null)
                return;
            foreach (var item in source)
            {
                var copy = (TItem)item.CreateSame();
                copy.AssignFrom(item);
                Add(copy);
            }
        }
    }

    /// <summary>
    /// An owned collection whose items can be found by name.
    /// </summary>
    public class NamedCollection<TItem> : OwnedCollection<TItem>
        where TItem : INamedObject, IOwnedObject, ICloneableObject
    {
        public NamedCollection()
        {
        }

        public NamedCollection(object owner) : base(owner)
        {
        }

        public TItem FindByName(string name)
        {
            int i = IndexOfName(name);
            return i >= 0 ? this[i] : default(TItem);
        }

        public int IndexOfName(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (string.Equals(this[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        public TItem this[string name] => FindByName(name);
    }

    /// <summary>
    /// A list that raises CollectionChanged and PropertyChanged.
    /// </summary>
    public class NotifyCollection<T> : ObservableCollection<T>
    {
    }
}
