// Stand-in for the mapping collections of the C1.Schedule assembly (part 039) that no file of the
// part holds: MappingCollectionBase<T>, BaseObjectMappingCollection<T> and their entry type.
// Written from their callers in 039 (BaseStorage, the persisters): each entry ties a property of
// the schedule object to a property of the bound data source items, by name.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace C1.Schedule
{
	/// <summary>
	/// Maps a property of a schedule object to a property of the data source items.
	/// </summary>
	public class MappingInfo
	{
		private readonly string _propertyName;

		public MappingInfo(string propertyName)
		{
			_propertyName = propertyName;
		}

		/// <summary>
		/// Gets the name of the schedule object property.
		/// </summary>
		public string PropertyName
		{
			get { return _propertyName; }
		}

		/// <summary>
		/// Gets or sets the name of the data source property.
		/// </summary>
		public string MappingName { get; set; }

		/// <summary>
		/// Gets whether a data source property is set.
		/// </summary>
		public bool IsMapped
		{
			get { return !string.IsNullOrEmpty(MappingName); }
		}
	}

	/// <summary>
	/// The mappings of a storage; holds the Id and Index mappings.
	/// </summary>
	public class MappingCollectionBase<T> : Collection<MappingInfo> where T : BasePersistableObject, new()
	{
		private readonly Dictionary<string, PropertyDescriptor> _descriptors = new Dictionary<string, PropertyDescriptor>();

		public MappingCollectionBase()
		{
			IdMapping = AddMapping("Id");
			IndexMapping = AddMapping("Index");
		}

		protected MappingInfo AddMapping(string propertyName)
		{
			MappingInfo mapping = new MappingInfo(propertyName);
			Add(mapping);
			return mapping;
		}

		/// <summary>
		/// Gets or sets the site of the collection (its storage).
		/// </summary>
		public ISite Site { get; set; }

		/// <summary>
		/// Gets the mapping of the named schedule object property, or null.
		/// </summary>
		public MappingInfo this[string propertyName]
		{
			get
			{
				foreach (MappingInfo mapping in Items)
					if (mapping.PropertyName == propertyName)
						return mapping;
				return null;
			}
		}

		/// <summary>
		/// Gets or sets the mapping of the Id property.
		/// </summary>
		public MappingInfo IdMapping { get; set; }

		/// <summary>
		/// Gets or sets the mapping of the Index property.
		/// </summary>
		public MappingInfo IndexMapping { get; set; }

		internal void ClearDescriptors()
		{
			_descriptors.Clear();
		}

		internal T NewItem()
		{
			return new T();
		}

		/// <summary>
		/// Copies the mapped source values into the item; returns whether a value changed.
		/// With checkChanges false every mapped value is assigned.
		/// </summary>
		internal bool ReadObject(T item, object sourceItem, bool checkChanges)
		{
			bool changed = false;
			foreach (MappingInfo mapping in Items)
			{
				PropertyDescriptor source = GetDescriptor(sourceItem, mapping);
				PropertyInfo target = GetTarget(item, mapping);
				if (source == null || target == null || target.GetSetMethod(true) == null)
					continue;
				object value = source.GetValue(sourceItem);
				if (value == null || value == DBNull.Value)
					continue;
				value = ConvertValue(value, target.PropertyType);
				if (checkChanges && Equals(target.GetValue(item), value))
					continue;
				target.SetValue(item, value);
				changed = true;
			}
			return changed;
		}

		/// <summary>
		/// Copies the item values into the mapped source properties.
		/// </summary>
		internal void WriteObject(T item, object sourceItem)
		{
			foreach (MappingInfo mapping in Items)
			{
				PropertyDescriptor source = GetDescriptor(sourceItem, mapping);
				PropertyInfo target = GetTarget(item, mapping);
				if (source == null || target == null || source.IsReadOnly)
					continue;
				source.SetValue(sourceItem, ConvertValue(target.GetValue(item), source.PropertyType));
			}
		}

		private PropertyDescriptor GetDescriptor(object sourceItem, MappingInfo mapping)
		{
			if (!mapping.IsMapped || sourceItem == null)
				return null;
			PropertyDescriptor descriptor;
			if (!_descriptors.TryGetValue(mapping.MappingName, out descriptor))
			{
				descriptor = TypeDescriptor.GetProperties(sourceItem)[mapping.MappingName];
				_descriptors[mapping.MappingName] = descriptor;
			}
			return descriptor;
		}

		private static PropertyInfo GetTarget(T item, MappingInfo mapping)
		{
			return item.GetType().GetProperty(mapping.PropertyName,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		private static object ConvertValue(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
				return value;
			type = Nullable.GetUnderlyingType(type) ?? type;
			if (type == typeof(Guid))
				return value is Guid ? value : new Guid(value.ToString());
			if (value is Guid)
				return type == typeof(string) ? value.ToString() : value;
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// The mappings of a storage of <see cref="BaseObject"/> items: Id, Index, Text and MenuCaption.
	/// </summary>
	public class BaseObjectMappingCollection<T> : MappingCollectionBase<T> where T : BaseObject, new()
	{
		public BaseObjectMappingCollection()
		{
			AddMapping("Text");
			AddMapping("MenuCaption");
		}
	}
}
