/*
 * Resolves dotted field paths against a data source and reads their values by reflection. Setting
 * DataSource wraps it as an IDataCollection when it is one, an IBindingList, or any IEnumerable,
 * and otherwise treats the object as a single item. ResolvePropertyPath turns names into a
 * PropertyInfo chain, and GetValueAtPath walks that chain on the item at CurrentIndex. Field
 * properties are cached per data source.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using C1.DataCollection;
using C1.DataCollection.BindingList;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;

internal class BindingPathResolver
{
    private IDataCollection<object> dataCollection;
    private object dataSource;
    private IEnumerable<PropertyInfo> itemProperties;

	public object DataSource
	{
		get
		{
			return dataSource;
		}
		set
		{
			if (dataSource != value)
			{
				// Cleared so GetFieldNames recomputes the properties for the new source's item
				// type.
				itemProperties = null;
				dataSource = value;
				var collection = value as IDataCollection<object>;
				if(collection != null)
				{
					dataCollection = collection;
					return;
				}
				var bindingList = value as IBindingList;
				if (bindingList != null)
				{
					dataCollection = bindingList.AsDataCollection();
					return;
				}
				var enumerable = value as IEnumerable;
				if (enumerable != null) 
				{
					dataCollection = new C1DataCollection<object>(enumerable);
					return;
				}
				dataCollection = null;
			}
		}
	}

    private int currentIndex = -1;
	public int CurrentIndex
	{
		get
		{
			return currentIndex;
		}
		set
		{
			currentIndex = value;
		}
	}

    public object GetValueAtPath(IEnumerable<PropertyInfo> path)
	{
		var count = path.Count();
        if (dataSource == null && count > 0)
			return null;
		// A non-collection source is itself the item; for collections CurrentIndex must point at
		// an existing item.
		var item = dataSource;
		if (dataCollection != null)
            item = dataCollection[CurrentIndex];
        var value = path.ElementAt(0).GetValue(item);
		for (int i = 1; i < count; i++)
            value = path.ElementAt(i).GetValue(value);
		return value;
	}
	
    public IEnumerable<string> GetFieldNames()
    {
		// Properties are cached until DataSource changes; for collections they come from the item
		// type, not the collection type.
		if(itemProperties == null)
		{
			if (dataSource == null)
				itemProperties = new Collection<PropertyInfo>();
			else
			{
				var type = dataSource.GetType();
				if (dataCollection != null)
					type = dataCollection.GetItemType();
				itemProperties = type.GetRuntimeProperties();
			}
		}
		return itemProperties.Select(x => x.Name);
    }
		
    public int GetItemsCount()
    {
        if (dataCollection != null)
			return dataCollection.Count;
		// A non-collection source counts as a single item.
		return 1;
    }
	
    public IEnumerable<PropertyInfo> ResolvePropertyPath(IEnumerable<string> names)
	{
		var properties = names;
		if (properties.Count() > 0)
		{
			var mainName = properties.ElementAt(0);
			// Only the first name is checked against the item's fields; later names are looked up
			// on the previous property's type, e.g. Address.City finds Address on the item, then
			// City on Address's type, and any unknown segment returns null.
			if (GetFieldNames().Contains(mainName))
			{
				var path = new Collection<PropertyInfo>();
				var property = itemProperties.FirstOrDefault(p => p.Name == mainName);
				path.Add(property);
				var childProperties = property.PropertyType.GetRuntimeProperties();
				for (int i = 1; i < properties.Count(); i++)
				{
					property = childProperties.FirstOrDefault(s => s.Name == properties.ElementAt(i));
					if (property == null)
						return null;
					path.Add(property);
					childProperties = property.PropertyType.GetRuntimeProperties();
				}
				return path;
			}
		}
		return null;
	}
}
