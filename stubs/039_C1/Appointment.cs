// Stand-in for C1.Schedule.Appointment of the C1.Schedule assembly (part 039); no file of the part
// holds the class. Written from its callers (AppointmentCollection, AppointmentList, Day,
// RecurrencePattern, Reminder, ReminderCollection, the iCalendar, XML and binary persisters): an
// appointment with its time, texts, references to labels, statuses, categories, resources and
// contacts, its reminder, and its place in a recurrence.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;
using C1.Schedule.Localization;

namespace C1.Schedule
{
	/// <summary>
	/// Represents an appointment of a schedule.
	/// </summary>
	[Serializable]
	public class Appointment : BasePersistableObject, ISerializable
	{
		private DateTime _start;
		private TimeSpan _duration;
		private string _subject = string.Empty;
		private string _body = string.Empty;
		private string _location = string.Empty;
		private string _customData = string.Empty;
		private string _appointmentType = string.Empty;
		private object _tag;
		private bool _private;
		private bool _allDayEvent;
		private ImportanceEnum _importance = ImportanceEnum.Normal;
		private Status _busyStatus;
		private Label _label;
		private Contact _owner;
		private List<Category> _categoryItems = new List<Category>();
		private List<Resource> _resourceItems = new List<Resource>();
		private List<Contact> _linkItems = new List<Contact>();
		[NonSerialized]
		private CategoryList _categories;
		[NonSerialized]
		private ResourceList _resources;
		[NonSerialized]
		private ContactList _links;
		private bool _reminderPlaySound;
		private TimeSpan _reminderTimeBeforeStart = TimeSpan.FromMinutes(15);
		private bool _reminderSet;
		[NonSerialized]
		private Reminder _reminder;
		[NonSerialized]
		private Action _action;
		private RecurrenceStateEnum _recurrenceState;
		private RecurrencePattern _pattern;
		private Appointment _parentRecurrence;
		[NonSerialized]
		private AppointmentCollection _parentCollection;
		[NonSerialized]
		private bool _inCollection;
		[NonSerialized]
		internal ImportBatch _iCalTempInfo;

		#region ctors

		/// <summary>
		/// Creates an appointment that starts at the next whole hour and lasts half an hour.
		/// </summary>
		public Appointment()
		{
			DateTime now = DateTime.Now;
			_start = now.Date.AddHours(now.Hour + 1);
			_duration = TimeSpan.FromMinutes(30);
		}

		public Appointment(DateTime start, DateTime end)
			: this(start, end - start)
		{
		}

		public Appointment(DateTime start, TimeSpan duration)
		{
			_start = start;
			SetDuration(duration);
		}

		public Appointment(DateTime start, DateTime end, string subject)
			: this(start, end)
		{
			_subject = GetValidString(subject);
		}

		public Appointment(DateTime start, TimeSpan duration, string subject)
			: this(start, duration)
		{
			_subject = GetValidString(subject);
		}

		#endregion

		#region time

		/// <summary>
		/// Gets or sets the start time; the duration is kept.
		/// </summary>
		public DateTime Start
		{
			get { return _start; }
			set
			{
				if (_start != value)
				{
					_start = value;
					OnPropertyChanged("Start");
					OnPropertyChanged("End");
					if (_reminder != null)
						_reminder.UpdateReminderTime();
				}
			}
		}

		/// <summary>
		/// Gets or sets the end time. It may not be before the start.
		/// </summary>
		public DateTime End
		{
			get { return _start + _duration; }
			set { Duration = value - _start; }
		}

		/// <summary>
		/// Gets or sets the duration. It may not be negative.
		/// </summary>
		public TimeSpan Duration
		{
			get { return _duration; }
			set
			{
				if (_duration != value)
				{
					SetDuration(value);
					OnPropertyChanged("Duration");
					OnPropertyChanged("End");
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the appointment lasts whole days.
		/// </summary>
		public bool AllDayEvent
		{
			get { return _allDayEvent; }
			set
			{
				if (_allDayEvent != value)
				{
					_allDayEvent = value;
					OnPropertyChanged("AllDayEvent");
				}
			}
		}

		internal void SetStart(DateTime start)
		{
			_start = start;
		}

		internal void SetDuration(TimeSpan duration)
		{
			if (duration < TimeSpan.Zero)
				throw new ArgumentException(C1Localizer.GetString("Exceptions", "StartEndValidationFailed", "The End value should be greater than Start value."));
			_duration = duration;
		}

		#endregion

		#region texts and references

		public string Subject
		{
			get { return _subject; }
			set { SetText(ref _subject, value, "Subject"); }
		}

		public string Body
		{
			get { return _body; }
			set { SetText(ref _body, value, "Body"); }
		}

		public string Location
		{
			get { return _location; }
			set { SetText(ref _location, value, "Location"); }
		}

		/// <summary>
		/// Gets or sets custom data kept with the appointment.
		/// </summary>
		public string CustomData
		{
			get { return _customData; }
			set { SetText(ref _customData, value, "CustomData"); }
		}

		/// <summary>
		/// Gets or sets the name of the appointment type.
		/// </summary>
		public string AppointmentType
		{
			get { return _appointmentType; }
			set { SetText(ref _appointmentType, value, "AppointmentType"); }
		}

		/// <summary>
		/// Gets or sets an object kept with the appointment; it is not saved.
		/// </summary>
		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		public bool Private
		{
			get { return _private; }
			set
			{
				if (_private != value)
				{
					_private = value;
					OnPropertyChanged("Private");
				}
			}
		}

		public ImportanceEnum Importance
		{
			get { return _importance; }
			set
			{
				if (_importance != value)
				{
					_importance = value;
					OnPropertyChanged("Importance");
				}
			}
		}

		public Status BusyStatus
		{
			get { return _busyStatus; }
			set
			{
				if (_busyStatus != value)
				{
					_busyStatus = value;
					OnPropertyChanged("BusyStatus");
				}
			}
		}

		public Label Label
		{
			get { return _label; }
			set
			{
				if (_label != value)
				{
					_label = value;
					OnPropertyChanged("Label");
				}
			}
		}

		/// <summary>
		/// Gets or sets the contact that owns the appointment.
		/// </summary>
		public Contact Owner
		{
			get { return _owner; }
			set
			{
				if (_owner != value)
				{
					_owner = value;
					OnPropertyChanged("Owner");
				}
			}
		}

		public CategoryList Categories
		{
			get
			{
				if (_categories == null)
				{
					_categories = new CategoryList(_parentCollection?.Categories);
					foreach (Category item in _categoryItems)
						_categories.Add(item);
				}
				return _categories;
			}
		}

		public ResourceList Resources
		{
			get
			{
				if (_resources == null)
				{
					_resources = new ResourceList(_parentCollection?.Resources);
					foreach (Resource item in _resourceItems)
						_resources.Add(item);
				}
				return _resources;
			}
		}

		/// <summary>
		/// Gets the contacts linked to the appointment.
		/// </summary>
		public ContactList Links
		{
			get
			{
				if (_links == null)
				{
					_links = new ContactList(_parentCollection?.Contacts);
					foreach (Contact item in _linkItems)
						_links.Add(item);
				}
				return _links;
			}
		}

		/// <summary>
		/// Returns whether the appointment belongs to the group: groupBy names the appointment
		/// property (Owner, Label, BusyStatus, Categories, Resources or Links) and groupOwner the
		/// object it should hold.
		/// </summary>
		public bool IsGroupMember(BaseObject groupOwner, string groupBy)
		{
			switch (groupBy)
			{
				case "Owner":
					return Owner == groupOwner;
				case "Label":
					return Label == groupOwner;
				case "BusyStatus":
					return BusyStatus == groupOwner;
				case "Categories":
					return groupOwner == null ? Categories.Count == 0 : Categories.Contains(groupOwner as Category);
				case "Resources":
					return groupOwner == null ? Resources.Count == 0 : Resources.Contains(groupOwner as Resource);
				case "Links":
					return groupOwner == null ? Links.Count == 0 : Links.Contains(groupOwner as Contact);
				default:
					return false;
			}
		}

		#endregion

		#region reminder and action

		/// <summary>
		/// Gets the reminder of the appointment, or null.
		/// </summary>
		public Reminder Reminder
		{
			get { return _reminder; }
		}

		/// <summary>
		/// Gets or sets whether the appointment has a reminder.
		/// </summary>
		public bool ReminderSet
		{
			get { return _reminderSet; }
			set
			{
				if (_reminderSet != value)
				{
					if (value)
					{
						SetReminder();
						if (_inCollection && _parentCollection != null && !IsRecurring)
							_parentCollection.Reminders.Add(_reminder);
					}
					else
					{
						if (_reminder != null && _reminder.parentCollection != null)
							_reminder.parentCollection.Remove(_reminder);
						_reminder = null;
						_reminderSet = false;
					}
					OnPropertyChanged("ReminderSet");
				}
			}
		}

		public bool ReminderPlaySound
		{
			get { return _reminderPlaySound; }
			set
			{
				if (_reminderPlaySound != value)
				{
					_reminderPlaySound = value;
					OnPropertyChanged("ReminderPlaySound");
				}
			}
		}

		/// <summary>
		/// Gets or sets how long before the start the reminder fires.
		/// </summary>
		public TimeSpan ReminderTimeBeforeStart
		{
			get { return _reminderTimeBeforeStart; }
			set
			{
				if (_reminderTimeBeforeStart != value)
				{
					_reminderTimeBeforeStart = value;
					OnPropertyChanged("ReminderTimeBeforeStart");
					if (_reminder != null)
						_reminder.UpdateReminderTime();
				}
			}
		}

		/// <summary>
		/// Gives the appointment a reminder of its own.
		/// </summary>
		internal void SetReminder()
		{
			_reminderSet = true;
			_reminder = new Reminder(this);
		}

		/// <summary>
		/// The reminder moved its next date; the appointment reports the change so that the date
		/// is saved with it.
		/// </summary>
		internal void DirtyReminderNextDate()
		{
			if (_reminder != null)
				OnPropertyChanged("Reminder");
		}

		/// <summary>
		/// Gets the action of the appointment, or null.
		/// </summary>
		public Action Action
		{
			get { return _action; }
		}

		/// <summary>
		/// Gives the appointment an action of its own when the source has one.
		/// </summary>
		internal void SetAction(Action action)
		{
			_action = action == null ? null : new Action(this);
		}

		#endregion

		#region recurrence

		/// <summary>
		/// Gets or sets the place of the appointment in a recurrence.
		/// </summary>
		public RecurrenceStateEnum RecurrenceState
		{
			get { return _recurrenceState; }
			set
			{
				if (_recurrenceState != value)
				{
					_recurrenceState = value;
					if (value != RecurrenceStateEnum.Master)
						_pattern = null;
					OnPropertyChanged("RecurrenceState");
				}
			}
		}

		/// <summary>
		/// Gets whether the appointment is the master of a recurrence.
		/// </summary>
		public bool IsRecurring
		{
			get { return _recurrenceState == RecurrenceStateEnum.Master; }
		}

		/// <summary>
		/// Gets the master appointment of an occurrence, exception or removed occurrence.
		/// </summary>
		public Appointment ParentRecurrence
		{
			get { return _parentRecurrence; }
			internal set { _parentRecurrence = value; }
		}

		/// <summary>
		/// Returns the recurrence pattern. An occurrence, exception or removed occurrence returns
		/// the pattern of its master (null without one); any other appointment becomes the master
		/// of a new recurrence if it is not one yet.
		/// </summary>
		public RecurrencePattern GetRecurrencePattern()
		{
			switch (_recurrenceState)
			{
				case RecurrenceStateEnum.Occurrence:
				case RecurrenceStateEnum.Exception:
				case RecurrenceStateEnum.Removed:
					return _parentRecurrence == null ? null : _parentRecurrence._pattern;
			}
			if (_pattern == null)
				_pattern = new RecurrencePattern(this);
			if (_recurrenceState != RecurrenceStateEnum.Master)
			{
				_recurrenceState = RecurrenceStateEnum.Master;
				OnPropertyChanged("RecurrenceState");
				if (_inCollection && _parentCollection != null)
					_parentCollection.OnAppointmentRecurrenceStateChanged(_parentCollection, new AppointmentEventArgs(this));
			}
			return _pattern;
		}

		/// <summary>
		/// Creates an appointment with the same data and time, for an occurrence of this one.
		/// </summary>
		internal Appointment CopyForPattern()
		{
			Appointment copy = new Appointment(_start, _duration);
			copy.CopyData(this);
			copy._parentCollection = _parentCollection;
			return copy;
		}

		/// <summary>
		/// Takes over the data, time and recurrence of the source; its Id only with copyId.
		/// </summary>
		internal void CopyFrom(Appointment source, bool copyId)
		{
			BeginEditInternal();
			try
			{
				if (copyId)
					SetId(source.Id);
				CopyData(source);
				Start = source.Start;
				Duration = source.Duration;
				if (source.IsRecurring)
				{
					GetRecurrencePattern().CopyFrom(source.GetRecurrencePattern());
					_pattern.Owner = this;
				}
				else
				{
					RecurrenceState = source.RecurrenceState;
					_parentRecurrence = source._parentRecurrence;
				}
			}
			finally
			{
				EndEdit();
			}
		}

		private void CopyData(Appointment source)
		{
			Subject = source.Subject;
			Body = source.Body;
			Location = source.Location;
			CustomData = source.CustomData;
			AppointmentType = source.AppointmentType;
			Tag = source.Tag;
			Private = source.Private;
			AllDayEvent = source.AllDayEvent;
			Importance = source.Importance;
			BusyStatus = source.BusyStatus;
			Label = source.Label;
			Owner = source.Owner;
			ReminderPlaySound = source.ReminderPlaySound;
			ReminderTimeBeforeStart = source.ReminderTimeBeforeStart;
			Categories.Clear();
			foreach (Category item in source.Categories)
				Categories.Add(item);
			Resources.Clear();
			foreach (Resource item in source.Resources)
				Resources.Add(item);
			Links.Clear();
			foreach (Contact item in source.Links)
				Links.Add(item);
		}

		#endregion

		#region collection

		internal AppointmentCollection ParentCollection
		{
			get { return _parentCollection; }
			set { _parentCollection = value; }
		}

		internal bool InCollection
		{
			get { return _inCollection; }
			set { _inCollection = value; }
		}

		#endregion

		private void SetText(ref string field, string value, string propertyName)
		{
			value = GetValidString(value);
			if (field != value)
			{
				field = value;
				OnPropertyChanged(propertyName);
			}
		}

		#region Serialization

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected Appointment(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_start = info.GetDateTime("start");
			_duration = (TimeSpan)info.GetValue("duration", typeof(TimeSpan));
			_subject = info.GetString("subject");
			_body = info.GetString("body");
			_location = info.GetString("location");
			_customData = info.GetString("customData");
			_appointmentType = info.GetString("appointmentType");
			_private = info.GetBoolean("private");
			_allDayEvent = info.GetBoolean("allDayEvent");
			_importance = (ImportanceEnum)info.GetValue("importance", typeof(ImportanceEnum));
			_busyStatus = (Status)info.GetValue("busyStatus", typeof(Status));
			_label = (Label)info.GetValue("label", typeof(Label));
			_owner = (Contact)info.GetValue("owner", typeof(Contact));
			_categoryItems = new List<Category>((Category[])info.GetValue("categories", typeof(Category[])));
			_resourceItems = new List<Resource>((Resource[])info.GetValue("resources", typeof(Resource[])));
			_linkItems = new List<Contact>((Contact[])info.GetValue("links", typeof(Contact[])));
			_reminderSet = info.GetBoolean("reminderSet");
			_reminderPlaySound = info.GetBoolean("reminderPlaySound");
			_reminderTimeBeforeStart = (TimeSpan)info.GetValue("reminderTimeBeforeStart", typeof(TimeSpan));
			_recurrenceState = (RecurrenceStateEnum)info.GetValue("recurrenceState", typeof(RecurrenceStateEnum));
			_pattern = (RecurrencePattern)info.GetValue("pattern", typeof(RecurrencePattern));
			_parentRecurrence = (Appointment)info.GetValue("parentRecurrence", typeof(Appointment));
		}

		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			if (_pattern != null)
				_pattern.Owner = this;
			if (_reminderSet)
				SetReminder();
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
			info.AddValue("start", _start);
			info.AddValue("duration", _duration, typeof(TimeSpan));
			info.AddValue("subject", _subject);
			info.AddValue("body", _body);
			info.AddValue("location", _location);
			info.AddValue("customData", _customData);
			info.AddValue("appointmentType", _appointmentType);
			info.AddValue("private", _private);
			info.AddValue("allDayEvent", _allDayEvent);
			info.AddValue("importance", _importance, typeof(ImportanceEnum));
			info.AddValue("busyStatus", _busyStatus, typeof(Status));
			info.AddValue("label", _label, typeof(Label));
			info.AddValue("owner", _owner, typeof(Contact));
			info.AddValue("categories", new List<Category>(Categories).ToArray(), typeof(Category[]));
			info.AddValue("resources", new List<Resource>(Resources).ToArray(), typeof(Resource[]));
			info.AddValue("links", new List<Contact>(Links).ToArray(), typeof(Contact[]));
			info.AddValue("reminderSet", _reminderSet);
			info.AddValue("reminderPlaySound", _reminderPlaySound);
			info.AddValue("reminderTimeBeforeStart", _reminderTimeBeforeStart, typeof(TimeSpan));
			info.AddValue("recurrenceState", _recurrenceState, typeof(RecurrenceStateEnum));
			info.AddValue("pattern", _pattern, typeof(RecurrencePattern));
			info.AddValue("parentRecurrence", _parentRecurrence, typeof(Appointment));
		}

		#endregion

		#region Xml

		/// <summary>
		/// Reads the appointment from XML written by <see cref="ToXml(XmlWriter)"/>. Labels,
		/// statuses, contacts, categories and resources are found by Id in the collections of the
		/// parent collection; one not found there is kept as a new object with that Id.
		/// </summary>
		public override bool FromXml(XmlReader reader)
		{
			bool hasChanges = false;
			bool isNew = !IsEdit;
			if (isNew)
				BeginEditInternal();
			try
			{
				if (reader.Read() && reader.IsStartElement() && reader.HasAttributes)
				{
					SetId(new Guid(reader.GetAttribute("Id")));
					SetIndex(Int32.Parse(reader.GetAttribute("Index"), CultureInfo.InvariantCulture));
				}
				else
				{
					return false;
				}
				DateTime start = _start;
				TimeSpan duration = _duration;
				while (reader.Read() && reader.NodeType == XmlNodeType.Element)
				{
					switch (reader.Name)
					{
						case "Subject":
							Subject = Changed(XmlScheduleStorage.ReadElementText(reader), Subject, ref hasChanges);
							break;
						case "Body":
							Body = Changed(XmlScheduleStorage.ReadElementText(reader), Body, ref hasChanges);
							break;
						case "Location":
							Location = Changed(XmlScheduleStorage.ReadElementText(reader), Location, ref hasChanges);
							break;
						case "CustomData":
							CustomData = Changed(XmlScheduleStorage.ReadElementText(reader), CustomData, ref hasChanges);
							break;
						case "AppointmentType":
							AppointmentType = Changed(XmlScheduleStorage.ReadElementText(reader), AppointmentType, ref hasChanges);
							break;
						case "Start":
							start = CalendarInfo.ParseTime(XmlScheduleStorage.ReadElementText(reader));
							break;
						case "Duration":
							duration = TimeSpan.FromTicks(Int64.Parse(XmlScheduleStorage.ReadElementText(reader), CultureInfo.InvariantCulture));
							break;
						case "AllDayEvent":
							AllDayEvent = Changed(Boolean.Parse(XmlScheduleStorage.ReadElementText(reader)), AllDayEvent, ref hasChanges);
							break;
						case "Private":
							Private = Changed(Boolean.Parse(XmlScheduleStorage.ReadElementText(reader)), Private, ref hasChanges);
							break;
						case "Importance":
							Importance = Changed((ImportanceEnum)Int32.Parse(XmlScheduleStorage.ReadElementText(reader), CultureInfo.InvariantCulture), Importance, ref hasChanges);
							break;
						case "ReminderSet":
							_reminderSet = Changed(Boolean.Parse(XmlScheduleStorage.ReadElementText(reader)), _reminderSet, ref hasChanges);
							break;
						case "ReminderPlaySound":
							ReminderPlaySound = Changed(Boolean.Parse(XmlScheduleStorage.ReadElementText(reader)), ReminderPlaySound, ref hasChanges);
							break;
						case "ReminderTimeBeforeStart":
							ReminderTimeBeforeStart = Changed(TimeSpan.FromTicks(Int64.Parse(XmlScheduleStorage.ReadElementText(reader), CultureInfo.InvariantCulture)), ReminderTimeBeforeStart, ref hasChanges);
							break;
						case "Label":
							Label = Changed(Find(_parentCollection?.Labels, XmlScheduleStorage.ReadElementText(reader), id => new Label(id)), Label, ref hasChanges);
							break;
						case "BusyStatus":
							BusyStatus = Changed(Find(_parentCollection?.Statuses, XmlScheduleStorage.ReadElementText(reader), id => new Status(id)), BusyStatus, ref hasChanges);
							break;
						case "Owner":
							Owner = Changed(Find(_parentCollection?.Owners, XmlScheduleStorage.ReadElementText(reader), id => new Contact(id)), Owner, ref hasChanges);
							break;
						case "Categories":
							hasChanges |= ReadList(reader, Categories, _parentCollection?.Categories, id => new Category(id));
							break;
						case "Resources":
							hasChanges |= ReadList(reader, Resources, _parentCollection?.Resources, id => new Resource(id));
							break;
						case "Links":
							hasChanges |= ReadList(reader, Links, _parentCollection?.Contacts, id => new Contact(id));
							break;
						case "RecurrenceState":
							RecurrenceStateEnum state = (RecurrenceStateEnum)Int32.Parse(XmlScheduleStorage.ReadElementText(reader), CultureInfo.InvariantCulture);
							if (state != _recurrenceState)
							{
								_recurrenceState = state;
								hasChanges = true;
							}
							break;
						case "RecurrencePattern":
							if (_pattern == null)
							{
								_pattern = new RecurrencePattern(this);
								hasChanges = true;
							}
							_recurrenceState = RecurrenceStateEnum.Master;
							using (XmlReader sub = reader.ReadSubtree())
							{
								hasChanges |= _pattern.ReadFromXml(sub);
							}
							break;
					}
				}
				if (start != _start || duration != _duration)
				{
					Start = start;
					Duration = duration;
					hasChanges = true;
				}
				if (_reminderSet && _reminder == null)
					SetReminder();
			}
			finally
			{
				if (isNew)
					EndEdit();
			}
			return hasChanges;
		}

		public override bool FromXml(XmlNode node)
		{
			using (System.IO.TextReader textReader = new System.IO.StringReader(node.OuterXml))
			using (XmlReader reader = XmlReader.Create(textReader, XmlScheduleStorage.ReaderSettings))
			{
				return FromXml(reader);
			}
		}

		/// <summary>
		/// Writes the appointment as an "Appointment" element.
		/// </summary>
		public override void ToXml(XmlWriter writer)
		{
			writer.WriteStartElement("Appointment");
			writer.WriteAttributeString("Id", Id.ToString());
			writer.WriteAttributeString("Index", Index.ToString(CultureInfo.InvariantCulture));
			writer.WriteElementString("Subject", Subject);
			writer.WriteElementString("Body", Body);
			writer.WriteElementString("Location", Location);
			writer.WriteElementString("CustomData", CustomData);
			writer.WriteElementString("AppointmentType", AppointmentType);
			writer.WriteElementString("Start", _start.ToString(CultureInfo.InvariantCulture));
			writer.WriteElementString("Duration", _duration.Ticks.ToString(CultureInfo.InvariantCulture));
			writer.WriteElementString("AllDayEvent", AllDayEvent.ToString(CultureInfo.InvariantCulture));
			writer.WriteElementString("Private", Private.ToString(CultureInfo.InvariantCulture));
			writer.WriteElementString("Importance", ((int)Importance).ToString(CultureInfo.InvariantCulture));
			writer.WriteElementString("ReminderSet", _reminderSet.ToString(CultureInfo.InvariantCulture));
			writer.WriteElementString("ReminderPlaySound", ReminderPlaySound.ToString(CultureInfo.InvariantCulture));
			writer.WriteElementString("ReminderTimeBeforeStart", ReminderTimeBeforeStart.Ticks.ToString(CultureInfo.InvariantCulture));
			if (Label != null)
				writer.WriteElementString("Label", Label.Id.ToString());
			if (BusyStatus != null)
				writer.WriteElementString("BusyStatus", BusyStatus.Id.ToString());
			if (Owner != null)
				writer.WriteElementString("Owner", Owner.Id.ToString());
			WriteList(writer, "Categories", Categories);
			WriteList(writer, "Resources", Resources);
			WriteList(writer, "Links", Links);
			writer.WriteElementString("RecurrenceState", ((int)_recurrenceState).ToString(CultureInfo.InvariantCulture));
			if (IsRecurring)
				_pattern.WriteToXml(writer);
			writer.WriteEndElement();
		}

		private static T Changed<T>(T value, T current, ref bool hasChanges)
		{
			if (!Equals(value, current))
				hasChanges = true;
			return value;
		}

		private static T Find<T>(BaseCollection<T> collection, string id, Func<Guid, T> create) where T : BasePersistableObject
		{
			Guid key = new Guid(id);
			T item = collection == null ? null : collection[key];
			return item ?? create(key);
		}

		private static bool ReadList<T>(XmlReader reader, IList<T> list, BaseCollection<T> collection, Func<Guid, T> create) where T : BasePersistableObject
		{
			List<T> items = new List<T>();
			using (XmlReader sub = reader.ReadSubtree())
			{
				sub.Read();
				while (sub.Read() && sub.NodeType == XmlNodeType.Element)
					items.Add(Find(collection, XmlScheduleStorage.ReadElementText(sub), create));
			}
			bool changed = items.Count != list.Count;
			for (int i = 0; !changed && i < items.Count; i++)
				changed = items[i] != list[i];
			if (changed)
			{
				list.Clear();
				foreach (T item in items)
					list.Add(item);
			}
			return changed;
		}

		private static void WriteList<T>(XmlWriter writer, string name, IList<T> list) where T : BasePersistableObject
		{
			writer.WriteStartElement(name);
			foreach (T item in list)
				writer.WriteElementString("Id", item.Id.ToString());
			writer.WriteEndElement();
		}

		#endregion
	}
}
