using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Threading;

namespace C1.Report.Util
{
	/// <summary>
	/// Dictionary that maintains the insertion order of items. Items can be accessed by 
	/// indexes and may be added and removed at any position.
	/// </summary>
	/// <typeparam name="TKey">Key type.</typeparam>
	/// <typeparam name="TValue">Value type.</typeparam>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class OrderedDictionary<TKey, TValue> : IOrderedDictionary<TKey, TValue>
	{
		/// <summary>
		/// The dictionary gives key lookups and the list keeps insertion order. Every change must
		/// update both so they hold the same pairs.
		/// </summary>
		private Dictionary<TKey, TValue> _dictionary;
		private List<KeyValuePair<TKey, TValue>> _list;
		private IEqualityComparer<TKey> _equalityComparer;
		private Object _syncRoot;
		private int _capacity;

		/// <summary>
		/// The type names are cached once per closed generic type and used only in the exception
		/// messages of GetKey and GetValue.
		/// </summary>
		private static readonly string s_keyTypeName = typeof(TKey).FullName;
		private static readonly string s_valueTypeName = typeof(TValue).FullName;
		/// <summary>
		/// Null values are allowed only for reference types. A Nullable value type still counts as
		/// a ValueType here, so a null value is rejected for it.
		/// </summary>
		private static readonly bool s_allowNullValue = !typeof(ValueType).IsAssignableFrom(typeof(TValue));

		private const int DefaultCapacity = 0;

		/// <summary>
		/// Initializes a new instance of the <see cref="OrderedDictionary{TKey,TValue}"/> class 
		/// that is empty, has the default initial capacity, and uses the default 
		/// equality comparer for the key type.
		/// </summary>
		public OrderedDictionary()
			: this(DefaultCapacity, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OrderedDictionary{TKey,TValue}"/> class that is empty, 
		/// has the default initial capacity, and uses the specified 
		/// equality comparer for the key type.
		/// </summary>
		/// <param name="comparer">The equality comparer.</param>
		public OrderedDictionary(IEqualityComparer<TKey> comparer)
			: this(DefaultCapacity, comparer)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OrderedDictionary{TKey,TValue}"/> class
		/// that is empty, has the specified initial capacity, and uses the specified 
		/// equality comparer for the key type.
		/// </summary>
		/// <param name="capacity">The initial capacity that the OrderedDictionary is created with.</param>
		/// <param name="comparer">The equality comparer.</param>
		/// <exception cref="System.ArgumentOutOfRangeException"><paramref name="capacity"/> is less than 0.</exception>
		public OrderedDictionary(int capacity, IEqualityComparer<TKey> comparer = null)
		{
			// The capacity is only stored here; the collections are created later, on first
			// access, with this capacity.
			if (capacity < 0)
				throw new ArgumentOutOfRangeException("capacity", Strings.ExceptionCapacityNonNegative);
			_capacity = capacity;
			_equalityComparer = comparer;
		}

		#region IDictionary
		/// <summary>
		/// Returns false.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets a collection containing the keys of a OrderedDictionary.
		/// </summary>
		public ICollection<TKey> Keys
		{
			get
			{
				// Keys and Values come from the hash dictionary, so their order is not guaranteed
				// to match insertion order.
				return HashDict.Keys;
			}
		}

		/// <summary>
		/// Gets a collection containing the values of a OrderedDictionary.
		/// </summary>
		public ICollection<TValue> Values
		{
			get
			{
				return HashDict.Values;
			}
		}

		bool IDictionary.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		ICollection IDictionary.Keys
		{
			get
			{
				// This cast works because Dictionary's key and value collections also implement
				// the non-generic ICollection.
				return (ICollection)Keys;
			}
		}

		ICollection IDictionary.Values
		{
			get
			{
				return (ICollection)Values;
			}
		}
		#endregion

		#region ICollection

		/// <summary>
		/// Number of items in the OrderedDictionary.
		/// </summary>
		public int Count
		{
			get
			{
				return List.Count;
			}
		}

		bool ICollection.IsSynchronized
		{
			get
			{
				return false;
			}
		}

		Object ICollection.SyncRoot
		{
			get
			{
				// CompareExchange makes sure only one lock object is ever published, even if two
				// threads reach this point at the same time.
				if (_syncRoot == null)
					Interlocked.CompareExchange(ref _syncRoot, new Object(), null);
				return _syncRoot;
			}
		}
		#endregion

		/// <summary>
		/// Created on first use with the stored capacity and comparer.
		/// </summary>
		private Dictionary<TKey, TValue> HashDict
		{
			get
			{
				if (_dictionary == null)
					_dictionary = new Dictionary<TKey, TValue>(_capacity, _equalityComparer);
				return _dictionary;
			}
		}

		private List<KeyValuePair<TKey, TValue>> List
		{
			get
			{
				if (_list == null)
					_list = new List<KeyValuePair<TKey, TValue>>(_capacity);
				return _list;
			}
		}

		/// <summary>
		/// Gets the value positioned by <paramref name="index"/>.
		/// <para>Gets or sets the value associated with the provided index.</para>
		/// </summary>
		/// <param name="index">The index of the value to be returned.</param>
		public TValue this[int index]
		{
			get
			{
				return List[index].Value;
			}
			set
			{
				// The getter gets its range check from List; the setter checks first so that
				// HashDict is never written for a bad index.
				if (index >= Count || index < 0)
					throw new ArgumentOutOfRangeException("index", Strings.ExceptionIndexNonNegative);				
				TKey key = List[index].Key;
				List[index] = new KeyValuePair<TKey, TValue>(key, value);
				// Replacing a value by index keeps its key and position and changes the value in
				// both collections.
				HashDict[key] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value associated with the specified <paramref name="key"/>.
		/// <para>Gets and sets the value associated with the provided key.</para>
		/// </summary>
		/// <param name="key">The key of the value to be returned.</param>
		/// <exception cref="System.ArgumentNullException"> key  is null.</exception>
		/// <exception cref="System.Collections.Generic.KeyNotFoundException">The specified key is not found.</exception>
		public TValue this[TKey key]
		{
			get
			{
				return HashDict[key];
			}
			set
			{
				if (HashDict.ContainsKey(key))
				{
					HashDict[key] = value;
					// IndexOfKey is a linear scan, so updating an existing key costs O(n).
					List[IndexOfKey(key)] = new KeyValuePair<TKey, TValue>(key, value);
					return;
				}
				Add(key, value);
			}
		}

		/// <summary>
		/// Gets or sets the value positioned by <paramref name="index"/>.
		/// <para>Gets or sets the value associated with the provided index.</para>
		/// </summary>
		/// <param name="index">The index of the value to be returned.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">index parameter is out of the range of valid indexes for this OrderedDictionary.
		/// -or-Inputindex is less than 0 or greater than the number of items in the OrderedDictionary.</exception>
		object IOrderedDictionary.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				this[index] = GetValue(value);
			}
		}

		/// <summary>
		/// Gets or sets the value associated with the specified <paramref name="key"/>.
		/// <para>Gets or sets the value associated with the provided key.</para>
		/// </summary>
		/// <param name="key">The key of the value to be returned.</param>
		/// <exception cref="System.ArgumentException">inputvalue parameter is not assignable to object that key is of.</exception>
		object IDictionary.this[object key]
		{
			get
			{
				return this[GetKey(key)];
			}
			set
			{
				this[GetKey(key)] = GetValue(value);
			}
		}

		/// <summary>
		/// Adds the specified value to the collection with the specified key. Positioned at the end.
		/// If the key value exist in dictionary throws exception.
		/// </summary>
		/// <param name="key">The value to be added to the collection.</param>
		/// <param name="value">The value to be added to the collection.</param>
		/// <returns>Returns the index at which the value has been added.</returns>
		/// <exception cref="System.ArgumentNullException">The specified key is  null reference.</exception>
		/// <exception cref="System.ArgumentException">An element with the same key already exists in the HashDictionary.</exception>
		public int Add(TKey key, TValue value)
		{
			// HashDict.Add runs first, so a duplicate or null key throws before the list is
			// changed.
			HashDict.Add(key, value);
			List.Add(new KeyValuePair<TKey, TValue>(key, value));
			return Count - 1;
		}

		/// <summary>
		/// Removes the value with the specified key from a OrderedDictionary disposing index.
		/// </summary>
		/// <param name="key">The value int the collection to remove</param>
		/// <exception cref="System.ArgumentNullException">The specified key is null.</exception>
		/// <returns>
		/// true if key is found in the OrderedDictionary and removed;
		/// otherwise, false. This method also returns false if <paramref name="key"/>
		/// was not found in the original OrderedDictionary.
		/// </returns>
		public bool Remove(TKey key)
		{
			// This null check runs first because IndexOfKey throws for null anyway.
			if (key == null)
				throw new ArgumentNullException("key");
			int index = IndexOfKey(key);
			// The list slot is removed only when both collections agree that the key is present.
			if(index >= 0 && HashDict.Remove(key))
			{
				List.RemoveAt(index);
				return true;
			}
			return false;
		}
	
		/// <summary>
		/// Inserts the value at the specified index into the OrderedDictionary.
		/// </summary>
		/// <param name="key">The key to add to the collection.</param>
		/// <param name="value">The value to add to the collection.</param>
		/// <param name="index">The zero-based index at which the value should be inserted.</param>
		/// <exception cref="System.ArgumentOutOfRangeException"><paramref name="index"/> is out of range.</exception>	
		public void Insert(int index, TKey key, TValue value)
		{
			// An index equal to Count is allowed and appends at the end.
			if (index > Count || index < 0)
				throw new ArgumentOutOfRangeException("index");
			// The hash dictionary is added first so that a duplicate key throws before the list is
			// touched.
			HashDict.Add(key, value);
			List.Insert(index, new KeyValuePair<TKey, TValue>(key, value));
		}

		/// <summary>
		/// Removes the value at at the specified index from the OrderedDictionary.
		/// <para>Method removes the value from the OrderedDictionary and positions the following positions ahead.</para>
		/// </summary>
		/// <param name="index">The index of the object to remove.</param>
		/// <exception cref="System.ArgumentOutOfRangeException"><paramref name="index"/> is out of range.</exception>		
		public void RemoveAt(int index)
		{
			if (index >= Count || index < 0)
				throw new ArgumentOutOfRangeException("index", Strings.ExceptionIndexNonNegative);
			TKey key = List[index].Key;
			// The key is read from the list before removal because the hash dictionary can only be
			// searched by key.
			List.RemoveAt(index);
			HashDict.Remove(key);
		}

		/// <summary>
		/// Removes all values from the OrderedDictionary.
		/// </summary>
		public void Clear()
		{
			HashDict.Clear();
			List.Clear();
		}

		/// <summary>
		/// Determines whether the OrderedDictionary has specific key.
		/// </summary>
		/// <param name="key">Input key to verify. </param>
		/// <returns>Returns true if key is in the OrderedDictionary, false otherwise.</returns>
		public bool ContainsKey(TKey key)
		{
			return HashDict.ContainsKey(key);
		}

		/// <summary>
		/// Searches for the specified key and returns the index of the first value containing in the OrderedDictioanry.
		/// </summary>
		/// <param name="key">The key int he OrderedDictionary to locate. </param>
		/// <returns>Index of the key in the OrderedDictionary. If specified key was not found -1 returns.</returns>
		/// <exception cref="System.ArgumentNullException">The specified key is  null.</exception>
		public int IndexOfKey(TKey key)
		{
			if (key == null)
				throw new ArgumentNullException("key");
			// This is a linear scan that uses the same comparer as the hash dictionary, so it
			// finds keys the same way the hash dictionary does.
			for (int i = 0; i < List.Count; i++)
			{
				KeyValuePair<TKey, TValue> pair = List[i];
				TKey tKey = pair.Key;
				if(_equalityComparer != null)
				{
					if(_equalityComparer.Equals(tKey, key))
						return i;
				}
				else if (tKey.Equals(key))
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Gets the value associated with the specified key.
		/// </summary>
		/// <param name="key">The key to get the associated value of.</param>
		/// <param name="value">
		/// The param is passed uninitialized. When this method returns, 
		/// if the key is found, contains the value associated with 
		/// the specified key; otherwise the default value of TValue is set.
		/// </param>
		/// <returns>true if the OrderedDictionary contains the specified key; otherwise, false.</returns>
		public bool TryGetValue(TKey key, out TValue value)
		{
			return HashDict.TryGetValue(key, out value);
		}

		#region explicit

		IDictionaryEnumerator IOrderedDictionary.GetEnumerator()
		{
			// The non-generic enumerators walk the hash dictionary, not the list, so the order may
			// differ from index order; the generic enumerators below do follow the list.
			return HashDict.GetEnumerator();
		}

		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			return HashDict.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return List.GetEnumerator();
		}

		IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator()
		{
			return List.GetEnumerator();
		}
	
		void IOrderedDictionary.Insert(int index, object key, object value)
		{
			Insert(index, GetKey(key), GetValue(value));
		}

		void IDictionary<TKey, TValue>.Add(TKey key, TValue value)
		{
			Add(key, value);
		}

		void IDictionary.Add(object key, object value)
		{
			Add(GetKey(key), GetValue(value));
		}

		bool IDictionary.Contains(object key)
		{
			return ContainsKey(GetKey(key));
		}

		void IDictionary.Remove(object key)
		{
			Remove(GetKey(key));
		}

		void ICollection.CopyTo(Array array, int index)
		{
			((ICollection)List).CopyTo(array, index);
		}

		void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
		{
			Add(item.Key, item.Value);
		}

		bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
		{
			// Contains and CopyTo go through the hash dictionary, so CopyTo may write pairs in a
			// different order than the indexer gives.
			return ((ICollection<KeyValuePair<TKey, TValue>>)HashDict).Contains(item);
		}

		void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			((ICollection<KeyValuePair<TKey, TValue>>)HashDict).CopyTo(array, arrayIndex);
		}

		bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
		{
			// Only the key is compared, so the pair is removed even if its value does not match
			// the item's value.
			return Remove(item.Key);
		}
		#endregion
	
		private static TKey GetKey(object keyObject)
		{
			if (keyObject == null)
				throw new ArgumentNullException("keyObject");

			// A key of the wrong type is rejected here with a message naming TKey, instead of
			// failing with an InvalidCastException.
			if (!(keyObject is TKey))
				throw new ArgumentException(string.Format(Strings.ExceptionKeyType, s_keyTypeName), "keyObject");

			return (TKey)keyObject;
		}

		private static TValue GetValue(object valueObject)
		{
			if (valueObject == null)
			{
				if (s_allowNullValue)
				{
					// Store null valueObject in the underlying dictionary.
					return default(TValue);
				}
				// A null value for a value-type TValue is rejected here rather than being silently
				// turned into default(TValue).
				throw new ArgumentNullException("valueObject");
			}

			if (!(valueObject is TValue))
				throw new ArgumentException(string.Format(Strings.ExceptionValueType, s_valueTypeName), "valueObject");

			return (TValue)valueObject;
		}
	}

	/// <summary>
	/// Defines methods and properties that are common for all IOrderedDictionary{TKey, TValue}.
	/// <para> IDictionary</para>
	/// <para> IDictionaryEnumerator</para>
	/// <para> IEdumerator</para>
	/// <para> IEnumerable</para>
	/// </summary>
	/// <typeparam name="TKey">Key</typeparam>
	/// <typeparam name="TValue">Value</typeparam>
	public interface IOrderedDictionary<TKey, TValue> : IDictionary<TKey, TValue>, IOrderedDictionary
	{
		/// <summary>
		/// Gets the value positioned by <paramref name="index"/>.
		/// <para>Gets or sets the value associated with the provided index.</para>
		/// </summary>
		/// <param name="index">The index of the value to be returned.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">index parameter is out of the range of valid indexes for this OrderedDictionary.
		/// -or-Inputindex is less than 0 or greater than the number of items in the OrderedDictionary.</exception>
		new TValue this[int index] { get;set; }

		/// <summary>
		/// Inserts the value at the specified index into the OrderedDictionary.
		/// </summary>
		/// <param name="key">The key to add to the collection.</param>
		/// <param name="value">The value to add to the collection.</param>
		/// <param name="index">The zero-based index at which the value should be inserted.</param>
		/// <exception cref="System.ArgumentOutOfRangeException"><paramref name="index"/> is out of range.</exception>
		void Insert(int index, TKey key, TValue value);
	}
}
