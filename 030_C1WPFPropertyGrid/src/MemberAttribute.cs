using C1.WPF.Core;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Describes how a member of a class is shown in a <see cref="C1PropertyGrid"/>
    /// </summary>
    public class MemberAttribute
    {
        private string _displayName;

        #region ctor
        /// <summary>
        /// Create a new instance of the <see cref="MemberAttribute"/>.
        /// </summary>
        public MemberAttribute()
        {
        }

        /// <summary>
        /// Copy constructor. SelectedObject is not copied and stays null in the new instance.
        /// </summary>
        public MemberAttribute(MemberAttribute memberAttribute)
        {
            // Reads the getter, so a display name derived from MemberName is stored as an explicit
            // value in the copy.
            this.DisplayName = memberAttribute.DisplayName;
            this.MemberName = memberAttribute.MemberName;
            this.Browsable = memberAttribute.Browsable;
            this.Category = memberAttribute.Category;
            this.Tag = memberAttribute.Tag;
        }
        #endregion ctor

        #region object model

        /// <summary>
        /// Gets the selected object for the member.
        /// </summary>
        public object SelectedObject { get; internal set; }

        /// <summary>
        /// Gets or sets the name of the member.
        /// </summary>
        public string MemberName { get; set; }

        /// <summary>
        /// Gets or sets the display name of the member.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Falls back to MemberName split at camel-case boundaries; this throws if both are
                // unset.
                return !string.IsNullOrEmpty(_displayName) ? _displayName : MemberName.SplitCamel(true);
            }
            set
            {
                _displayName = value;
            }
        }

        /// <summary>
        /// Gets or sets the category of the member.
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets whether the member is browsable.
        /// </summary>
        public bool Browsable { get; set; }

        /// <summary>
        /// Gets or sets the tag of the member.
        /// </summary>
        public object Tag { get; set; }
        #endregion object model
    }
}
