/*
 * Builds and maintains a fixed set of twelve standard appointment labels, each with a hard-coded
 * Guid, an ARGB colour and a localized caption. LoadDefaults empties the collection and adds the
 * twelve labels in a fixed order, with the None label first. The internal constructor calls it, so
 * every new collection starts populated. RefreshDefaults finds the same labels again by those
 * Guids and rewrites only their Text and MenuCaption, so the Guid and resource-key pairs in both
 * methods must stay in step. LabelList is a list type over Label that can be built from a
 * collection or copied from another list.
 */
using C1.Schedule.Localization;
using System.Collections.Generic;
using System.Globalization;

namespace C1.Schedule
{
	// ************************************************** LabelCollection

	/// <summary>
	/// <b>LabelCollection</b> is the collection of label objects.
	/// </summary>
	public class LabelCollection : BaseCollection<Label>
	{
		#region ** fields

		/// <summary>
		/// Identifies <see cref="Label"/> without parameters (None) (at index 0 after <see cref="LoadDefaults"/> called).
		/// </summary>
		public static readonly System.Guid NoneLabelId = new System.Guid("{D3F876F9-881B-478c-8594-4941B92D6424}");

		#endregion end of ** fields.

		#region ** ctor
		
		/// <summary>
        /// Initializes a new instance of the <see cref="LabelCollection"/> class.
        /// </summary>
		public LabelCollection()
			: this(null)
		{
		}

		/// <summary>
		/// The owner is null when the public constructor is used. LoadDefaults runs before the
		/// constructor returns, so callers never see an empty collection unless they clear it
		/// themselves.
		/// </summary>
		internal LabelCollection(object owner)
			: base(owner)
		{
			this.LoadDefaults();
		}

		#endregion ** ctor

		#region ** public
		/// <summary>
		/// Populates collection with prepared array of standard labels.
		/// </summary>
		public void LoadDefaults()
		{
			LabelStorage ls = this.OwnerInternal as LabelStorage;
			// Takes the culture from the owning storage's schedule info when the owner is a
			// LabelStorage, and from CalendarInfo.Culture otherwise, for example when the owner is
			// null. The cast throws InvalidCastException if ScheduleStorage is not a
			// C1ScheduleStorage.
			CultureInfo ci = (ls != null) ? ((C1ScheduleStorage)ls.ScheduleStorage).Info.CultureInfo : CalendarInfo.Culture;

			// Clearing first means repeated calls never stack duplicates. It also discards any
			// custom labels the collection held.
			this.Clear();

			// The collection was just emptied, so this label lands at index 0, which the
			// NoneLabelId documentation relies on.
			this.Add(new Label(NoneLabelId,
				C1Brush.ColorFromArgb(0xFFFFFFFFu), C1Localizer.GetString("Labels", "None", "None")));

			// Each Guid here must match the one RefreshDefaults looks up with the same resource
			// key. If one is changed in only one method, that label stops being refreshed.
			this.Add(new Label(new System.Guid("{9EFA1881-A29D-461d-BC50-E8027B12DD4C}"),
				C1Brush.ColorFromArgb(0xFFFFB6C1u), C1Localizer.GetString("Labels", "Important", "Important")));

			this.Add(new Label(new System.Guid("{DA09A26C-5AB3-460a-BD2C-E992B9E86E2B}"),
				C1Brush.ColorFromArgb(0xFFB0C4DEu), C1Localizer.GetString("Labels", "Business", "Business")));

			this.Add(new Label(new System.Guid("{7669CE0F-888C-4c50-BB4C-52E592310DDB}"),
				C1Brush.ColorFromArgb(0xFF9ACD32u), C1Localizer.GetString("Labels", "Personal", "Personal")));

			this.Add(new Label(new System.Guid("{BF0B75A3-031C-457a-9A21-6B0C095AF673}"),
				C1Brush.ColorFromArgb(0xFFF5F5DCu), C1Localizer.GetString("Labels", "Vacation", "Vacation")));

			this.Add(new Label(new System.Guid("{002DFB0D-46D8-4b87-9B98-9B1D909B0249}"),
				C1Brush.ColorFromArgb(0xFFFF7F50u), C1Localizer.GetString("Labels", "Deadline", "Deadline")));

			this.Add(new Label(new System.Guid("{622D42F6-B114-4118-959A-E057DDD5C87E}"),
				C1Brush.ColorFromArgb(0xFFFFDEADu), C1Localizer.GetString("Labels", "MustAttend", "Must Attend")));

			this.Add(new Label(new System.Guid("{4AF15A3D-5D2E-4a3d-A3A0-F889DD7D3CAF}"),
				C1Brush.ColorFromArgb(0xFF00FFFFu), C1Localizer.GetString("Labels", "TravelRequired", "Travel Required")));

			this.Add(new Label(new System.Guid("{3AD374E6-D019-4dc8-BC80-3B40DF854F3B}"),
				C1Brush.ColorFromArgb(0xFFEEE8AAu), C1Localizer.GetString("Labels", "NeedsPreparation", "Needs Preparation")));
			
			this.Add(new Label(new System.Guid("{DE9AEF44-72B3-4787-97B8-FB6BC4AFF6A0}"),
				C1Brush.ColorFromArgb(0xFFDDA0DDu), C1Localizer.GetString("Labels", "Birthday", "Birthday")));

			this.Add(new Label(new System.Guid("{79DC5773-4DA2-465c-8CA0-A5842014D01A}"),
				C1Brush.ColorFromArgb(0xFFB0E0E6u), C1Localizer.GetString("Labels", "Anniversary", "Anniversary")));

            // This is the last of the twelve labels. Insertion order fixes each label's index, so
            // inserting a new label in the middle shifts every label after it.
            this.Add(new Label(new System.Guid("{49A25D47-AFB1-4128-802C-371BFB18E65C}"),
                C1Brush.ColorFromArgb(0xFFFFD700u), C1Localizer.GetString("Labels", "PhoneCall", "Phone Call")));
		}

		/// <summary>
		/// Updates localizable properties of the default labels.
		/// </summary>
		/// <remarks>
		/// Call this method if language has changed at runtime.
		/// </remarks>
		public void RefreshDefaults()
		{
			LabelStorage ls = this.OwnerInternal as LabelStorage;
			CultureInfo ci = (ls != null) ? ((C1ScheduleStorage)ls.ScheduleStorage).Info.CultureInfo : CalendarInfo.Culture;

			// Looks up by Guid rather than by index, so refreshing works even if labels were
			// reordered or custom labels were added. Colours and any other properties stay
			// untouched.
			Label label = this[NoneLabelId];
			// A null lookup result means the label is no longer present, and it is skipped rather
			// than re-added.
			if (label != null)
				label.Text = label.MenuCaption = C1Localizer.GetString("Labels", "None", "None");

			// The key passed as the second argument to C1Localizer.GetString is the same one
			// LoadDefaults used for this Guid.
			label = this[new System.Guid("{9EFA1881-A29D-461d-BC50-E8027B12DD4C}")];
			if (label != null)
				label.Text = label.MenuCaption = C1Localizer.GetString("Labels", "Important", "Important");

			label = this[new System.Guid("{DA09A26C-5AB3-460a-BD2C-E992B9E86E2B}")];
			if (label != null)
				label.Text = label.MenuCaption = C1Localizer.GetString("Labels", "Business", "Business");

			label = this[new System.Guid("{7669CE0F-888C-4c50-BB4C-52E592310DDB}")];
			if (label != null)
				label.Text = label.MenuCaption = C1Localizer.GetString("Labels", "Personal", "Personal");

			label = this[new System.Guid("{BF0B75A3-031C-457a-9A21-6B0C095AF673}")];
			if (label != null)
				label.Text = label.MenuCaption = C1Localizer.GetString("Labels", "Vacation", "Vacation");

			label = this[new System.Guid("{002DFB0D-46D8-4b87-9B98-9B1D909B0249}")];
			if (label != null)
				label.Text = label.MenuCaption = C1Localizer.GetString("Labels", "Deadline", "Deadline");

			label = this[new System.Guid("{622D42F6-B114-4118-959A-E057DDD5C87E}")];
			if (label != null)
				label.Text = label.MenuCaption = C1Localizer.GetString("Labels", "MustAttend", "Must Attend");

			label = this[new System.Guid("{4AF15A3D-5D2E-4a3d-A3A0-F889DD7D3CAF}")];
			if (label != null)
				label.Text = label.MenuCaption = C1Localizer.GetString("Labels", "TravelRequired", "Travel Required");

			label = this[new System.Guid("{3AD374E6-D019-4dc8-BC80-3B40DF854F3B}")];
			if (label != null)
				label.Text = label.MenuCaption = C1Localizer.GetString("Labels", "NeedsPreparation", "Needs Preparation");

			label = this[new System.Guid("{DE9AEF44-72B3-4787-97B8-FB6BC4AFF6A0}")];
			if (label != null)
				label.Text = label.MenuCaption = C1Localizer.GetString("Labels", "Birthday", "Birthday");

			label = this[new System.Guid("{79DC5773-4DA2-465c-8CA0-A5842014D01A}")];
			if (label != null)
				label.Text = label.MenuCaption = C1Localizer.GetString("Labels", "Anniversary", "Anniversary");

			label = this[new System.Guid("{49A25D47-AFB1-4128-802C-371BFB18E65C}")];
			if (label != null)
                label.Text = label.MenuCaption = C1Localizer.GetString("Labels", "PhoneCall", "Phone Call");
		}
		#endregion end of ** public
	}

	// ************************************************** LabelList

	/// <summary>
	/// An efficient <see cref="C1.Schedule.Label"/> list.
	/// </summary>
	public class LabelList : BaseList<Label>
	{
		#region ** ctor
		/// <summary>
		/// Initializes a new instance of the <see cref="LabelList"/> class.
		/// </summary>
        /// <param name="collection">Create list for this collection.</param>
		internal LabelList(LabelCollection collection) : base(collection)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LabelList"/> class.
		/// </summary>
        /// <param name="list">List to copy from.</param>
		internal LabelList(LabelList list) : base(list)
		{
		}
		#endregion ** ctor

		#region ** private
		// collection which owns the list
		internal LabelCollection OwnerCollection
		{
			// Casts the base Owner back to the concrete collection type. The cast throws
			// InvalidCastException if Owner holds any other type.
			get { return (LabelCollection)base.Owner; }
		}
		#endregion end of ** private
	}
}
