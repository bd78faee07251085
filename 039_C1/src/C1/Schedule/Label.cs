using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace C1.Schedule
{
    /// <summary>
    /// A BaseObject with a colour, a text and a menu caption, used to mark appointments.
    /// </summary>
    [Serializable]
    public class Label : BaseObject
    {
        /// <summary>
        /// The key sets Index, after the parameterless constructor has run.
        /// </summary>
        public Label(int key)
            : this()
        {
            SetIndex(key);
        }

        /// <summary>
        /// The key sets Id, after the parameterless constructor has run.
        /// </summary>
        public Label(Guid key)
            : this()
        {
            SetId(key);
        }

        /// <summary>
        /// Initializes a new instance of the Label class.
        /// </summary>
        public Label()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Label class with text.
        /// </summary>
        /// <param name="text"></param>
        public Label(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Label class with text and menucaption.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="menuCaption"></param>
        public Label(string text, string menuCaption)
            : base(text, menuCaption)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Label class with color, text and menucaption.
        /// </summary>
        /// <param name="color"></param>
        /// <param name="text"></param>
        /// <param name="menuCaption"></param>
        public Label(Color color, string text, string menuCaption)
            : base(color, text, menuCaption)
        {
        }

        /// <summary>
        /// Gives the label a fixed Id, so it can be found again by that Id.
        /// </summary>
        internal Label(Guid id, Color c, string text, string menuCaption)
			: this(c, text, menuCaption)
		{
			this.SetId(id);
		}

		/// <summary>
		/// Uses the text as the menu caption as well.
		/// </summary>
		internal Label(Guid id, Color c, string text)
			: this(c, text, text)
		{
			this.SetId(id);
		}

        /// <summary>
        /// Restores the label through the base serialization constructor. The class itself adds no
        /// fields.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected Label(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
