using C1.Report.Rendering;
using System;

namespace C1.Report
{
    /// <summary>
    /// Defines a collection of Report fields.
    /// </summary>
    public abstract class FieldCollection : ReportObjectCollection<FieldBase>
    {
        internal override bool IsReadOnlyCore()
        {
            return false;
        }

        /// <summary>
        /// Creates a new field with the specified parameters and adds it to the collection of fields.
        /// </summary>
        /// <remarks>
        /// The Field object type returned by this method is the lowest-level and most verbose. You may want to consider
        /// creating a more specialized type of field for your specific scenario (such as TextField) and adding it to the
        /// <i>Section.Fields</i> collection directly, which would result in less verbose code.<br/>
        /// An additional benefit of using verbose specialized types is that more options may be available to you at design time.
        /// </remarks>
		/// <param name="name">The Name of the new field object.</param>
		/// <param name="text">The Text property or the new field object.</param>
		/// <param name="left">The Left property of position of the new field object.</param>
		/// <param name="top">The Top property position of the new field object.</param>
		/// <param name="width">The Width of the new field object.</param>
		/// <param name="height">The Height of the new field object.</param>
        /// <returns>Reference to the created field</returns>
        [Obsolete("This method adds a field of the legacy 'do-it-all' Field type, which usually is sub-optimal. In most situations it is better to create a suitable specialized field type (such as TextField) and add it to the Fields collection instead.")]
        public Field Add(string name, string text, double left, double top, double width, double height)
        {
			// Zero width or height is accepted; only negative dimensions are rejected, and this
			// check runs before any field is created.
			if (width < 0 || height < 0)
			{
				throw new ArgumentException(Strings.InvalidFieldDimensions);
			}
            // The cast yields null if CreateField returns some other type, and the property
            // assignments that follow would then throw.
            Field fd = Report.CreateField(null, "Field") as Field;
            fd.Name = name;
            fd.Text = text;
            fd.Left = left;
            fd.Top = top;
            fd.Width = width;
            fd.Height = height;
			// Adds the field and raises the collection's change notification in one step, so
			// listeners see the field only after all its properties are set.
			AddAndNotify(fd);
            return fd;
        }

        /// <summary>
        /// Creates a new field with the specified parameters and adds it to the collection of fields.
        /// </summary>
        /// <param name="name">The Name of the new field object.</param>
		/// <param name="text">The Text property or the new field object.</param>
		/// <param name="rc">The rectangle with the left, top, requested width and height for the new field.</param>
        /// <returns>Reference to the created field</returns>
        [Obsolete]
        public Field Add(string name, string text, C1.Interop.Rect rc)
        {
            // Forwards to the overload above, so the same negative-size check applies to the
            // rectangle's width and height.
            return Add(name, text, rc.Left, rc.Top, rc.Width, rc.Height);
        }

        /// <summary>
        /// Adds a field to the Fields collection. If the argument already belongs to a report, a clone is added instead.
        /// </summary>
        public FieldBase Add(FieldBase field)
        {
            FieldBase fd;
            // A field can belong to only one report, so one that already has a parent report is
            // cloned and the clone is added. The caller's instance is left where it was.
            if (field.ParentReport != null)
            {
                fd = field.Clone();
            }
            else
            {
                fd = field;
            }
            AddAndNotify(fd);
            // Returns the instance actually stored, which is a clone when the argument already had
            // a parent, so callers should keep the returned reference.
            return fd;
        }

        /// <summary>
        /// Removes a field from the Fields collection by its index.
        /// </summary>
        /// <param name="index">The index of the field to be removed.</param>
        public void RemoveAt(int index)
        {
            RemoveAtAndNotify(index);
        }

        /// <summary>
        /// Removes a field from the Fields collection by its index.
        /// </summary>
        /// <param name="index">The index of the field to be removed.</param>
        public void Remove(int index)
        {
            // Same as RemoveAt; both index-based removals go through the same notifying path.
            RemoveAtAndNotify(index);
        }

        /// <summary>
        /// Removes a field from the Fields collection by its name.
        /// </summary>
        /// <param name="name">The name of the field to be removed.</param>
        public void Remove(String name)
        {
            int fd = IndexByName(name);
            // An unknown name removes nothing and raises no error.
            if (fd >= 0)
            {
                RemoveAtAndNotify(fd);
            }
        }

        /// <summary>
        /// Removes a field from the Fields collection if the collection contains it.
        /// </summary>
        /// <param name="item">The field object to remove.</param>
        public void Remove(FieldBase item)
        {
            int fd = IndexOf(item);
            // A field not in this collection is ignored rather than raising an error.
            if (fd >= 0)
            {
                RemoveAtAndNotify(fd);
            }
        }
    }
}
