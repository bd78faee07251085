using System.ComponentModel;
using C1.Document;
using C1.Interop;

namespace C1.Report
{
    /// <summary>
    /// Serves as a base class for report named object collections, provides <see cref="ReportObject"/> related events.
    /// </summary>
    /// <typeparam name="TItem">The type of the elements in the collection.</typeparam>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public abstract class ReportNamedCollection<TItem> : NamedCollection<TItem>
		where TItem : INamedObject, IOwnedObject, ICloneableObject
    {
        /// <summary>
        /// A nesting counter. Each Suspend must be matched by one Resume before notifications are
        /// raised again.
        /// </summary>
        private int _activeBatches;

        internal void SuspendNotifications()
        {
            _activeBatches++;
        }

        internal void ResumeNotifications()
        {
            _activeBatches--;
        }

        internal void NotifyChanged()
        {
            // While suspended, changes raise no notification.
            if (IsSuspended) return;
            var report = Report;
            // A collection that does not belong to a report yet has no one to tell about the
            // change.
            if (report != null)
            {
                report.OnReportDefinitionChanged();
            }
        }

        internal bool IsSuspended
        {
            get { return _activeBatches != 0; }
        }

        /// <summary>
        /// Gets the <see cref="FlexReport" /> this collection belongs to.
        /// </summary>
        public abstract FlexReport Report { get; }

        #region Overrides

        protected override void ClearItems()
        {
            base.ClearItems();
            NotifyChanged();
        }

        protected override void InsertItem(int index, TItem item)
        {
            base.InsertItem(index, item);
            NotifyChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            NotifyChanged();
        }

        protected override void SetItem(int index, TItem item)
        {
            base.SetItem(index, item);
            NotifyChanged();
        }

        /// <summary>
        /// Assigns the contents of another collection to this collection.
        /// </summary>
        /// <param name="source">The source collection.</param>
        public override void AssignFrom(OwnedCollection<TItem> source)
        {
            // Notifications are off while the contents are replaced, so the per-item inserts and
            // removes raise no change.
            SuspendNotifications();
            base.AssignFrom(source);
            ResumeNotifications();
        }

        #endregion
    }

    /// <summary>
    /// Serves as a base class for report owned object collections, provides <see cref="ReportObject"/> related events.
    /// </summary>
    /// <typeparam name="TItem">The type of the elements in the collection.</typeparam>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public abstract class ReportOwnedCollection<TItem> : OwnedCollection<TItem>
		where TItem : IOwnedObject, ICloneableObject
    {
        /// <summary>
        /// A nesting counter. Each Suspend must be matched by one Resume before notifications are
        /// raised again.
        /// </summary>
        private int _activeBatches;

        internal void SuspendNotifications()
        {
            _activeBatches++;
        }

        internal void ResumeNotifications()
        {
            _activeBatches--;
        }

        internal void NotifyChanged()
        {
            // While suspended, changes raise no notification.
            if (IsSuspended) return;
            var report = Report;
            if (report != null)
            {
                report.OnReportDefinitionChanged();
            }
        }

        internal bool IsSuspended
        {
            get { return _activeBatches != 0; }
        }

        /// <summary>
        /// Gets the report this collection belongs to.
        /// </summary>
        public abstract FlexReport Report { get; }

        #region Overrides

        protected override void ClearItems()
        {
            base.ClearItems();
            NotifyChanged();
        }

        protected override void InsertItem(int index, TItem item)
        {
            base.InsertItem(index, item);
            NotifyChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            NotifyChanged();
        }

        protected override void SetItem(int index, TItem item)
        {
            base.SetItem(index, item);
            NotifyChanged();
        }

        /// <summary>
        /// Assigns the contents of another collection to this collection.
        /// </summary>
        /// <param name="source">The source collection.</param>
        public override void AssignFrom(OwnedCollection<TItem> source)
        {
            // Notifications are off while the contents are replaced, so the per-item inserts and
            // removes raise no change.
            SuspendNotifications();
            base.AssignFrom(source);
            ResumeNotifications();
        }

        #endregion
    }
}
