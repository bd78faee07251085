using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace C1.Schedule
{
    /// <summary>
    /// A BaseObject with no data of its own. Designers show it by its Text property.
    /// </summary>
    [Serializable]
    [DefaultProperty("Text")]
    public class Contact : BaseObject
    {
        /// <summary>
        /// The key sets Index. The constructor chains to the parameterless one first.
        /// </summary>
        public Contact(int key)
            : this()
        {
            SetIndex(key);
        }

        /// <summary>
        /// The key sets Id. The constructor chains to the parameterless one first.
        /// </summary>
        public Contact(Guid key)
            : this()
        {
            SetId(key);
        }

        /// <summary>
        /// Initializes a new instance of the Contact class.
        /// </summary>
        public Contact()
        {
        }


        /// <summary>
        /// Used by Serialization process to create objects.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected Contact(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Contains Contact objects.
    /// </summary>
    public class ContactCollection : BaseCollection<Contact>
    {
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public ContactCollection()
            : this(null)
        {
        }

        /// <summary>
        /// The owner is passed through to the base collection.
        /// </summary>
        internal ContactCollection(object owner)
            : base(owner)
        {
        }

    }
    /// <summary>
    /// A list of contacts tied to an owning ContactCollection.
    /// </summary>
    public class ContactList
        : BaseList<Contact>
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public ContactList(ContactCollection owner)
            :
            base(owner)
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="list">The list.</param>
        public ContactList(ContactList list)
            : base(list)
        {
        }


        /// <summary>
        /// Gets the owner.
        /// </summary>
        /// <value>The collection that owned the item.</value>
        new public ContactCollection Owner
        {
            get
            {
                // Throws if the base owner is not a ContactCollection.
                return (ContactCollection)base.Owner;
            }
        }
    }
}
