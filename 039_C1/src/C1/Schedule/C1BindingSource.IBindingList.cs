/*
 * Forwards the IBindingList index calls to the attached list when that list is itself an
 * IBindingList, and otherwise throws NotSupportedException. It also supplies the designer's
 * ShouldSerialize checks for AllowNew, Filter and Sort.
 */
#region Import
using System;
using System.ComponentModel;
#endregion
namespace C1.Schedule
{
    partial class C1BindingSource : IBindingList
    {
        #region IBindingList
        void IBindingList.AddIndex(PropertyDescriptor property)
        {
            if (_listIBindingList != null)
            {
                _listIBindingList.AddIndex(property);
                return;
            }
            throw new NotSupportedException("AddIndex");
        }
        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
            if (_listIBindingList != null)
            {
                _listIBindingList.RemoveIndex(property);
                return;
            }
            throw new NotSupportedException("RemoveIndex");
        }
        #endregion

        #region Serialization
        /// <summary>
        /// AllowNew starts out true, so it is persisted only after it has been turned off.
        /// </summary>
        private bool ShouldSerializeAllowNew()
        {
            return !_allowNew;
        }

        private bool ShouldSerializeFilter()
        {
            // A null filter and an empty filter both count as unset, so neither is persisted.
            return !String.IsNullOrEmpty(_filter);
        }
        private bool ShouldSerializeSort()
        {
            return !String.IsNullOrEmpty(_sort);
        }
        #endregion
    }
}
