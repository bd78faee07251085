using C1.WPF.Document;
namespace C1.WPF.Report
{
	/// <summary>
	/// Represents a specialized <see cref="OwnedCollection{T}"/> designed for use within report
	/// definition hierarchies, providing notification when collection contents change.
	/// </summary>
	/// <remarks>
	/// <para>This class is an internal report collection and is not intended for direct use in applications.</para>
	/// <para>
	/// It extends the base ownership collection functionality by automatically notifying the associated
	/// <see cref="FlexReport"/> when items are added, removed, replaced, or cleared. This keeps the report
	/// definition synchronized with the collection state. Bulk updates are supported through
	/// the <see cref="Updating"/> state.
	/// </para>
	/// </remarks>
	/// <typeparam name="TItem">The type of items in the ownership hierarchy that implement <see cref="C1.WPF.Document.IOwnedObject"/>
	/// and <see cref="C1.WPF.Document.ICloneableObject"/>.</typeparam>
	public abstract class ReportOwnedCollection<TItem> : OwnedCollection<TItem>
		where TItem : C1.WPF.Document.IOwnedObject, C1.WPF.Document.ICloneableObject
	{
		#region object model

		/// <summary>
		/// Gets the owning report instance, if any.
		/// </summary>
		public abstract FlexReport Report
		{
			get;
		}

		#endregion

		#region implementation

		/// <summary>
		/// Nesting depth of BeginUpdate/EndUpdate calls; notifications are suppressed while it is
		/// non-zero, so every BeginUpdate must be paired with exactly one EndUpdate.
		/// </summary>
		private int _updateCounter;
		internal void BeginUpdate()
		{
			_updateCounter++;
		}

		internal void EndUpdate()
		{
			_updateCounter--;
		}

		/// <summary>
		/// Tells the owning report that its definition changed, unless a bulk update is in progress
		/// or the collection has no report.
		/// </summary>
		internal void OnPropertyChanged()
		{
			if (Updating)
				return;

			var r = Report;
			if (r != null)
				r.OnReportDefinitionChanged();
		}

		internal bool Updating
		{
			get
			{
				return _updateCounter != 0;
			}
		}

		protected override void ClearItems()
		{
			base.ClearItems();

			OnPropertyChanged();
		}

		protected override void InsertItem(int index, TItem item)
		{
			base.InsertItem(index, item);

			OnPropertyChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);

			OnPropertyChanged();
		}

		protected override void SetItem(int index, TItem item)
		{
			base.SetItem(index, item);

			OnPropertyChanged();
		}

		/// <summary>
		/// Copying from another collection raises no per-item notices because the update counter is
		/// held above zero for the whole copy.
		/// </summary>
		public override void AssignFrom(OwnedCollection<TItem> source)
		{
			BeginUpdate();

			base.AssignFrom(source);

			// EndUpdate does not raise a notice itself; only the next single change after the
			// counter returns to zero reaches the report.
			EndUpdate();
		}
		#endregion

	}

}
