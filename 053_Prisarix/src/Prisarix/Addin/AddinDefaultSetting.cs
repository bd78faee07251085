/*
 * Holds 45 on/off switches, all false on a new instance: one for each of five entities (Group,
 * Person, Memo, InfoA, InfoB) per event name (Added, Loaded, Closed, Updating, Removing,
 * ButtonClicked), and one for each of their lists per Process, Adding and Removing. Each public
 * property reads its private bool and writes through SetField. SetField stores the value only when
 * it differs, then calls OnPropertyChanged with the property's own name, so a listener sees each
 * real change exactly once. XmlSerializer reads and writes the public properties, so loading a
 * file also goes through these setters and raises an event for every switch stored as true.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Prisarix.Addin
{
    /// <summary>
    /// Addinの基本的な動作を指定するクラス。
    /// </summary>
    public class AddinDefaultSetting :INotifyPropertyChanged
    {
        /// <summary>
        /// An attribute binds only to the declaration right after it. XmlSerializer handles public
        /// members only, so these private fields stay out of the XML whether or not they carry
        /// XmlIgnore. The element names come from the property names further down.
        /// </summary>
        [XmlIgnore]
        private bool _isAvailable_Group_Adding;
        [XmlIgnore]
        private bool _isAvailable_Person_Added;
        [XmlIgnore]
        private bool _isAvailable_Memo_Added;
        [XmlIgnore]
        private bool _isAvailable_InfoA_Added;
        [XmlIgnore]
        private bool _isAvailable_InfoB_Added;
        /// <summary>
        /// Backs IsAvailable_Group_Loaded even though this field is spelled with a lowercase g. A
        /// rename must change both the getter and the SetField call in that property.
        /// </summary>
        [XmlIgnore]
        private bool _isAvailable_group_Loaded;
        [XmlIgnore]
        private bool _isAvailable_Person_Loaded;
        private bool _isAvailable_Memo_Loaded;
        private bool _isAvailable_InfoA_Loaded;
        private bool _isAvailable_InfoB_Loaded;
        private bool _isAvailable_Group_Closed;
        private bool _isAvailable_Person_Closed;
        private bool _isAvailable_Memo_Closed;
        private bool _isAvailable_InfoA_Closed;
        private bool _isAvailable_InfoB_Closed;
        private bool _isAvailable_Group_Updating;
        private bool _isAvailable_Person_Updating;
        private bool _isAvailable_Memo_Updating;
        private bool _isAvailable_InfoA_Updating;
        private bool _isAvailable_InfoB_Updating;
        private bool _isAvailable_Group_Removing;
        private bool _isAvailable_Person_Removing;
        private bool _isAvailable_Memo_Removing;
        private bool _isAvailable_InfoA_Removing;
        private bool _isAvailable_InfoB_Removing;
        private bool _isAvailable_Group_ButtonClicked;
        private bool _isAvailable_Person_ButtonClicked;
        private bool _isAvailable_Memo_ButtonClicked;
        private bool _isAvailable_InfoA_ButtonClicked;  
        private bool _isAvailable_InfoB_ButtonClicked;
        /// <summary>
        /// The list-level fields start here: Process, then Adding, then Removing, each for
        /// GroupList, PersonList, MemoList, InfoAList and InfoBList. Each one backs the property of
        /// the same spelling.
        /// </summary>
        private bool _isAvailable_GroupList_Process;
        private bool _isAvailable_PersonList_Process;
        private bool _isAvailable_MemoList_Process;
        private bool _isAvailable_InfoAList_Process;
        private bool _isAvailable_InfoBList_Process;
        private bool _isAvailable_GroupList_Adding;
        private bool _isAvailable_PersonList_Adding;
        private bool _isAvailable_MemoList_Adding;
        private bool _isAvailable_InfoAList_Adding;
        private bool _isAvailable_InfoBList_Adding;
        private bool _isAvailable_GroupList_Removing;
        private bool _isAvailable_PersonList_Removing;
        private bool _isAvailable_MemoList_Removing;
        private bool _isAvailable_InfoAList_Removing;
        private bool _isAvailable_InfoBList_Removing;

        /// <summary>
        /// For Group this switch is named Adding, while Person, Memo, InfoA and InfoB use Added.
        /// The XML element and the PropertyChanged name both follow the property name, so any
        /// lookup by name must use this exact spelling.
        /// </summary>
        public bool IsAvailable_Group_Adding
        { 
            get
            {
                return _isAvailable_Group_Adding;
            }
            set
            {
                // CallerMemberName fills propertyName with IsAvailable_Group_Adding because the
                // call comes from this property's setter. The bool that SetField returns is not
                // used here.
                SetField(ref _isAvailable_Group_Adding, value);
            }
        }

        /// <summary>
        /// Each Added switch stands alone. Setting IsAvailable_Person_Added to true changes only
        /// its own field and raises one PropertyChanged carrying that name. The Memo, InfoA and
        /// InfoB switches keep their values.
        /// </summary>
        public bool IsAvailable_Person_Added
        {
            get
            {
                return _isAvailable_Person_Added;
            }
            set
            {
                SetField(ref _isAvailable_Person_Added, value);
            }
        }
        public bool IsAvailable_Memo_Added
        {
            get
            {
                return _isAvailable_Memo_Added;
            }
            set
            {
                SetField(ref _isAvailable_Memo_Added, value);
            }
        }
        public bool IsAvailable_InfoA_Added
        {
            get
            {
                return _isAvailable_InfoA_Added;
            }
            set
            {
                SetField(ref _isAvailable_InfoA_Added, value);
            }
        }
        public bool IsAvailable_InfoB_Added
        {
            get
            {
                return _isAvailable_InfoB_Added;
            }
            set
            {
                SetField(ref _isAvailable_InfoB_Added, value);
            }
        }
        /// <summary>
        /// Reads and writes _isAvailable_group_Loaded. Subscribers still receive the name
        /// IsAvailable_Group_Loaded, because the name comes from the property, not the field.
        /// </summary>
        public bool IsAvailable_Group_Loaded
        {
            get
            {
                return _isAvailable_group_Loaded;
            }
            set
            {
                SetField(ref _isAvailable_group_Loaded, value);
            }
        }
        public bool IsAvailable_Person_Loaded
        {
            get
            {
                return _isAvailable_Person_Loaded;
            }
            set
            {
                SetField(ref _isAvailable_Person_Loaded, value);
            }
        }
        public bool IsAvailable_Memo_Loaded
        {
            get
            {
                return _isAvailable_Memo_Loaded;
            }
            set
            {
                SetField(ref _isAvailable_Memo_Loaded, value);
            }
        }
        public bool IsAvailable_InfoA_Loaded
        {
            get
            {
                return _isAvailable_InfoA_Loaded;
            }
            set
            {
                SetField(ref _isAvailable_InfoA_Loaded, value);
            }
        }
        public bool IsAvailable_InfoB_Loaded
        {
            get
            {
                return _isAvailable_InfoB_Loaded;
            }
            set
            {
                SetField(ref _isAvailable_InfoB_Loaded, value);
            }
        }
        /// <summary>
        /// The Closed switches start false like all the others. Assigning false to one that is
        /// already false returns early in SetField, so no handler runs.
        /// </summary>
        public bool IsAvailable_Group_Closed
        {
            get
            {
                return _isAvailable_Group_Closed;
            }
            set
            {
                SetField(ref _isAvailable_Group_Closed, value);
            }
        }
        public bool IsAvailable_Person_Closed
        {
            get
            {
                return _isAvailable_Person_Closed;
            }
            set
            {
                SetField(ref _isAvailable_Person_Closed, value);
            }
        }
        public bool IsAvailable_Memo_Closed
        {
            get
            {
                return _isAvailable_Memo_Closed;
            }
            set
            {
                SetField(ref _isAvailable_Memo_Closed, value);
            }
        }
        public bool IsAvailable_InfoA_Closed
        {
            get
            {
                return _isAvailable_InfoA_Closed;
            }
            set
            {
                SetField(ref _isAvailable_InfoA_Closed, value);
            }
        }
        public bool IsAvailable_InfoB_Closed
        {
            get
            {
                return _isAvailable_InfoB_Closed;
            }
            set
            {
                SetField(ref _isAvailable_InfoB_Closed, value);
            }
        }
        /// <summary>
        /// Updating and the Removing group below cover the same five entities, one independent bool
        /// each. EqualityComparer&lt;bool&gt;.Default decides equality, so only a flip between true
        /// and false counts as a change.
        /// </summary>
        public bool IsAvailable_Group_Updating
        {
            get
            {
                return _isAvailable_Group_Updating;
            }
            set
            {
                SetField(ref _isAvailable_Group_Updating, value);
            }
        }
        public bool IsAvailable_Person_Updating
        {
            get
            {
                return _isAvailable_Person_Updating;
            }
            set
            {
                SetField(ref _isAvailable_Person_Updating, value);
            }
        }
        public bool IsAvailable_Memo_Updating
        {
            get
            {
                return _isAvailable_Memo_Updating;
            }
            set
            {
                SetField(ref _isAvailable_Memo_Updating, value);
            }
        }
        public bool IsAvailable_InfoA_Updating
        {
            get
            {
                return _isAvailable_InfoA_Updating;
            }
            set
            {
                SetField(ref _isAvailable_InfoA_Updating, value);
            }
        }
        public bool IsAvailable_InfoB_Updating
        {
            get
            {
                return _isAvailable_InfoB_Updating;
            }
            set
            {
                SetField(ref _isAvailable_InfoB_Updating, value);
            }
        }
        /// <summary>
        /// Item-level Removing, separate from the list-level IsAvailable_GroupList_Removing further
        /// down. Each has its own field, so setting one never changes the other.
        /// </summary>
        public bool IsAvailable_Group_Removing
        {
            get
            {
                return _isAvailable_Group_Removing;
            }
            set
            {
                SetField(ref _isAvailable_Group_Removing, value);
            }
        }
        public bool IsAvailable_Person_Removing
        {
            get
            {
                return _isAvailable_Person_Removing;
            }
            set
            {
                SetField(ref _isAvailable_Person_Removing, value);
            }
        }
        public bool IsAvailable_Memo_Removing
        {
            get
            {
                return _isAvailable_Memo_Removing;
            }
            set
            {
                SetField(ref _isAvailable_Memo_Removing, value);
            }
        }
        public bool IsAvailable_InfoA_Removing
        {
            get
            {
                return _isAvailable_InfoA_Removing;
            }
            set
            {
                SetField(ref _isAvailable_InfoA_Removing, value);
            }
        }
        public bool IsAvailable_InfoB_Removing
        {
            get
            {
                return _isAvailable_InfoB_Removing;
            }
            set
            {
                SetField(ref _isAvailable_InfoB_Removing, value);
            }
        }
        /// <summary>
        /// PropertyChanged handlers run synchronously inside the setter. A handler that assigns
        /// another switch on this object therefore runs that switch's SetField nested inside this
        /// one, before this assignment returns.
        /// </summary>
        public bool IsAvailable_Group_ButtonClicked
        {
            get
            {
                return _isAvailable_Group_ButtonClicked;
            }
            set
            {
                SetField(ref _isAvailable_Group_ButtonClicked, value);
            }
        }
        public bool IsAvailable_Person_ButtonClicked
        {
            get
            {
                return _isAvailable_Person_ButtonClicked;
            }
            set
            {
                SetField(ref _isAvailable_Person_ButtonClicked, value);
            }
        }
        public bool IsAvailable_Memo_ButtonClicked
        {
            get
            {
                return _isAvailable_Memo_ButtonClicked;
            }
            set
            {
                SetField(ref _isAvailable_Memo_ButtonClicked, value);
            }
        }
        public bool IsAvailable_InfoA_ButtonClicked
        {
            get
            {
                return _isAvailable_InfoA_ButtonClicked;
            }
            set
            {
                SetField(ref _isAvailable_InfoA_ButtonClicked, value);
            }
        }
        public bool IsAvailable_InfoB_ButtonClicked
        {
            get
            {
                return _isAvailable_InfoB_ButtonClicked;
            }
            set
            {
                SetField(ref _isAvailable_InfoB_ButtonClicked, value);
            }
        }
        /// <summary>
        /// The list-level Process switches are independent of the item-level ones above. For
        /// example, turning on IsAvailable_Group_ButtonClicked leaves IsAvailable_GroupList_Process
        /// false.
        /// </summary>
        public bool IsAvailable_GroupList_Process
        {
            get
            {
                return _isAvailable_GroupList_Process;
            }
            set
            {
                SetField(ref _isAvailable_GroupList_Process, value);
            }
        }
        public bool IsAvailable_PersonList_Process
        {
            get
            {
                return _isAvailable_PersonList_Process;
            }
            set
            {
                SetField(ref _isAvailable_PersonList_Process, value);
            }
        }
        public bool IsAvailable_MemoList_Process
        {
            get
            {
                return _isAvailable_MemoList_Process;
            }
            set
            {
                SetField(ref _isAvailable_MemoList_Process, value);
            }
        }
        public bool IsAvailable_InfoAList_Process
        {
            get
            {
                return _isAvailable_InfoAList_Process;
            }
            set
            {
                SetField(ref _isAvailable_InfoAList_Process, value);
            }
        }
        public bool IsAvailable_InfoBList_Process
        {
            get
            {
                return _isAvailable_InfoBList_Process;
            }
            set
            {
                SetField(ref _isAvailable_InfoBList_Process, value);
            }
        }
        /// <summary>
        /// List-level Adding for groups. It is a different property with its own field from the
        /// item-level IsAvailable_Group_Adding, despite the shared word Adding.
        /// </summary>
        public bool IsAvailable_GroupList_Adding
        {
            get
            {
                return _isAvailable_GroupList_Adding;
            }
            set
            {
                SetField(ref _isAvailable_GroupList_Adding, value);
            }
        }
        public bool IsAvailable_PersonList_Adding
        {
            get
            {
                return _isAvailable_PersonList_Adding;
            }
            set
            {
                SetField(ref _isAvailable_PersonList_Adding, value);
            }
        }
        public bool IsAvailable_MemoList_Adding
        {
            get
            {
                return _isAvailable_MemoList_Adding;
            }
            set
            {
                SetField(ref _isAvailable_MemoList_Adding, value);
            }
        }
        public bool IsAvailable_InfoAList_Adding
        {
            get
            {
                return _isAvailable_InfoAList_Adding;
            }
            set
            {
                SetField(ref _isAvailable_InfoAList_Adding, value);
            }
        }
        public bool IsAvailable_InfoBList_Adding
        {
            get
            {
                return _isAvailable_InfoBList_Adding;
            }
            set
            {
                SetField(ref _isAvailable_InfoBList_Adding, value);
            }
        }
        /// <summary>
        /// List-level Removing, last of the 45 switches. Like every switch here it is written only
        /// through SetField, so it notifies only on a real change.
        /// </summary>
        public bool IsAvailable_GroupList_Removing
        {
            get
            {
                return _isAvailable_GroupList_Removing;
            }
            set
            {
                SetField(ref _isAvailable_GroupList_Removing, value);
            }
        }
        public bool IsAvailable_PersonList_Removing
        {
            get
            {
                return _isAvailable_PersonList_Removing;
            }
            set
            {
                SetField(ref _isAvailable_PersonList_Removing, value);
            }
        }
        public bool IsAvailable_MemoList_Removing
        {
            get
            {
                return _isAvailable_MemoList_Removing;
            }
            set
            {
                SetField(ref _isAvailable_MemoList_Removing, value);
            }
        }
        public bool IsAvailable_InfoAList_Removing
        {
            get
            {
                return _isAvailable_InfoAList_Removing;
            }
            set
            {
                SetField(ref _isAvailable_InfoAList_Removing, value);
            }
        }
        public bool IsAvailable_InfoBList_Removing
        {
            get
            {
                return _isAvailable_InfoBList_Removing;
            }
            set
            {
                SetField(ref _isAvailable_InfoBList_Removing, value);
            }
        }

        /// <summary>
        /// This stays null until a handler subscribes. OnPropertyChanged copes with that through
        /// its null-conditional invoke.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with this object as sender and the given name, and does nothing
        /// when no handler is attached. It does no comparison of its own, so calling it directly
        /// signals a change even when no value changed.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Writes value into the referenced field only when the two differ, then notifies, and
        /// returns whether a change happened. Example: with IsAvailable_Memo_Closed false,
        /// assigning true stores true, raises PropertyChanged("IsAvailable_Memo_Closed") and
        /// returns true. Assigning true again finds the values equal, returns false and raises
        /// nothing. Being protected and generic, it can also back non-bool properties in a
        /// subclass.
        /// </summary>
        protected bool SetField<T>(ref T field, T value,  [CallerMemberName] string propertyName = null)
        {
            // EqualityComparer<T>.Default copes with null for reference types. Null against null
            // counts as equal, and null against any value counts as a change.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                //valueと同じフィールドなので、値を変更しない
                return false;
            }

            //valueは違うフィールドなので、変更する
            field = value;
            //変更を知らせる
            OnPropertyChanged(propertyName);
            // Reached only after the field was written and every handler returned. If a handler
            // throws, the exception skips this return, but the new value stays stored.
            return true;
        }

    }
}
