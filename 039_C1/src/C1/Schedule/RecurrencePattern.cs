/*
 * Holds the recurrence rule of a recurring appointment and turns it into concrete occurrences, a
 * localized description, XML and binary-serialized state. Setters clamp or validate their values
 * and raise PropertyChanged, which marks the pattern dirty. The next call to GetDescription,
 * GetDaysOfWeek or IsValidOccurrence then rebuilds cached state in UpdateDescription: the expanded
 * weekday list, the weekly anchor and, for count-limited patterns, the computed end date.
 * MatchesPattern tests one date against the rule alone. IsValidOccurrence also enforces the date
 * range and the occurrence count, counting matches as dates are checked. GetOccurrenceForDate uses
 * it to build or reuse the appointment for a day, honoring the exception and removed lists.
 */
using System;
using System.Text;
using System.Xml;
using System.Globalization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Security.Permissions;
using C1.Schedule.Localization;

namespace C1.Schedule
{
	/// <summary>
	/// Represents the <see cref="Appointment"/> recurrent pattern parameters.
	/// </summary>
	[Serializable]
	public class RecurrencePattern : INotifyPropertyChanged, ISerializable
	{
		#region fields

		/// <summary>
		/// Kept out of binary serialization, so subscribers are not carried along; the handler is
		/// reached only through the INotifyPropertyChanged event below.
		/// </summary>
		[NonSerialized]
		PropertyChangedEventHandler _propertyChanged;

		/// <summary>
		/// Sentinel end date: while a count-limited pattern still has this value, its last
		/// occurrence has not been computed. SetDirty writes it, and IsValidOccurrence replaces it
		/// once the count is reached.
		/// </summary>
		private static readonly DateTime _daysLimit = System.DateTime.MaxValue.Date;
		private Appointment _ap;

		private RecurrenceTypeEnum _type;

		private int _interval;
		private int _occur;
		/// <summary>
		/// Extra occurrences added to Occurrences when IsValidOccurrence tests the count limit; it
		/// is saved in both XML and binary form and reset to zero by SetDirty(true).
		/// </summary>
		internal int adjustedOccurrences;
		private WeekDaysEnum _dayOfWeek;
		private int _dayOfMonth;
		private int _monthOfYear;
		private bool _noEndDate;

		private AppointmentList _exceptions;
		private AppointmentList _removed;

		private WeekOfMonthEnum _instance;

		private DateTime _start;
		private TimeSpan _duration;
		private DateTime _patternStartDate;
		private DateTime _patternEndDate;

		/// <summary>
		/// Start of the week that contains PatternStartDate under the calendar's WeekStart; Weekly
		/// matching counts whole-week intervals from this date.
		/// </summary>
		private DateTime _firstDayOfWeek;
		/// <summary>
		/// Sorted days expanded from _dayOfWeek by UpdateDescription; empty until a rebuild and
		/// cleared whenever the mask changes.
		/// </summary>
		private List<DayOfWeek> _dayOfWeekList;
		/// <summary>
		/// True while cached state is stale; UpdateDescription clears it and rebuilds the weekday
		/// list, anchor, description and computed end date.
		/// </summary>
		private bool _isChanged;
		private const string _exceptionsNodeName = "Exceptions";
		/// <summary>
		/// Cached description text; an empty string makes GetDescription build the text again.
		/// </summary>
		private string _description;
		private CalendarInfo _calendar;
		/// <summary>
		/// Running count of occurrences accepted so far, compared by IsValidOccurrence with _occur
		/// plus adjustedOccurrences; SetDirty resets it to zero.
		/// </summary>
		private int _prevOccurrences;
		/// <summary>
		/// True only while UpdateDescription replays dates before the calendar's FirstDate, so
		/// IsValidOccurrence does not reject them as too early.
		/// </summary>
		private bool _exceptionsOnOccurrence;

		#endregion

		#region INotifyPropertyChanged implementation
		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		private event PropertyChangedEventHandler PropertyChanged
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		/// <summary>
		/// Implemented explicitly and forwarded to the private event, so handlers can only be
		/// attached through the interface.
		/// </summary>
		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
		{
			add { PropertyChanged += value; }
			remove { PropertyChanged -= value; }
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">The name of the changed property.</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Every call marks the pattern dirty. Exceptions, removed occurrences and
			// adjustedOccurrences are cleared as well only when the change is not Description and
			// the pattern was clean, i.e. on the first change after a rebuild; later changes made
			// while already dirty keep them.
			SetDirty(!_isChanged && propertyName != "Description");
			if (_propertyChanged != null)
				_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			// Any other property change invalidates the cached text and announces Description as
			// well; that nested call passes this test and stops there.
			if (propertyName != "Description")
			{
				_description = "";
				OnPropertyChanged("Description");
			}
		}		
		#endregion

		#region ctor

		/// <summary>
		/// Defaults to a weekly pattern with interval 1 and no end date, with an end date two
		/// months after the start kept ready for when an end is chosen. _isChanged starts true, so
		/// the first query rebuilds the cache.
		/// </summary>
		internal RecurrencePattern(Appointment ap)
		{
			_ap = ap;
			_type = RecurrenceTypeEnum.Weekly;
			_dayOfWeek = WeekDaysEnum.None;
			_interval = 1;
			_instance = WeekOfMonthEnum.First;
			_dayOfMonth = 1;
			_monthOfYear = 1;
			_noEndDate = true;

			_start = ap.Start;
			_patternStartDate = _start.Date;
			_patternEndDate = _patternStartDate.AddMonths(2);
			
			// The mask becomes the single weekday of the appointment's start, found by matching
			// the DayOfWeek name to the WeekDaysEnum member of the same name, ignoring case; a
			// Tuesday start yields the member named Tuesday.
			_dayOfWeek = (WeekDaysEnum)Enum.Parse(typeof(WeekDaysEnum), Enum.GetName(typeof(DayOfWeek), _start.DayOfWeek), true);

			_duration = ap.Duration;
			_occur = 0;
			// Both lists are bound to the appointment's parent collection; Owner rebinds them when
			// the pattern moves.
			_exceptions = new AppointmentList(ap.ParentCollection);
			_removed = new AppointmentList(ap.ParentCollection);
			// The Info getter copies the calendar from the parent collection when there is one and
			// marks the pattern dirty while doing so.
			_calendar = Info;
			_dayOfWeekList = new List<DayOfWeek>();
			_description = "";
			_isChanged = true;
		}

		#endregion 

		#region objects relationship

		internal Appointment Owner
		{
			get { return _ap; }
			set
			{
				_ap = value;
				// Rebinding repoints both lists at the new owner's collection, or at null when
				// detaching, and relinks every exception and removed occurrence to the new parent;
				// CreateCopy assigns null here to detach a copy.
				_exceptions.OwnerCollection = _removed.OwnerCollection = (_ap == null) ? null : _ap.ParentCollection;
				foreach (Appointment a in _exceptions)
				{
					a.ParentRecurrence = _ap;
				}
				foreach (Appointment a in _removed)
				{
					a.ParentRecurrence = _ap;	
				}
			}
		}

		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets the <see cref="CalendarInfo"/> object for this recurrence rule.
		/// </summary>
		/// <exclude/>
		public CalendarInfo Info
		{
			get
			{
				// Lazily takes the calendar from the parent collection; the weekday list, week
				// start and FirstDate all come from it, so taking it forces a rebuild.
				if (_calendar == null && _ap.ParentCollection != null)
				{
					_calendar = _ap.ParentCollection.CalendarInfo;
					SetDirty();
				}
				return _calendar;
			}
			set
			{
				// Assigning the same calendar keeps the cache; a different one forces a rebuild.
				if (_calendar != value)
				{
					_calendar = value;
					SetDirty();
				}
			}
		}

		/// <summary>
		/// Gets a recurring <see cref="Appointment"/> to which this <see cref="RecurrencePattern"/>
		/// is applied.
		/// </summary>
		public Appointment ParentAppointment
		{
			get { return _ap; }
		}

		/// <summary>
		/// Gets a human-readable description of the recurrence pattern.
		/// </summary>
		public string Description
		{
			// Falls back to the culture of a new CalendarInfo when no calendar is available.
			get { return GetDescription((Info != null) ? Info.CultureInfo : new CalendarInfo().CultureInfo); }
		}

		/// <summary>
		/// Gets a human-readable description of the recurrence pattern in the specified culture.
		/// </summary>
		/// <param name="culture">The culture in which to see the description.</param>
		public string GetDescription(CultureInfo culture)
		{

			// A rebuild empties _description, so the text below is regenerated; otherwise the
			// cached text stays in use until the next change.
			if (_isChanged) UpdateDescription();
			if (_description.Length == 0)
			{
				// Example: Weekly, interval 2, mask Monday and Wednesday fills the EveryNWeek
				// template with 2 and the joined day names, then the range suffix is appended.
				switch (RecurrenceType)
				{
					case RecurrenceTypeEnum.Daily:
						if (_interval == 1)
							_description = C1Localizer.GetString("MiscStrings", "Daily", "Occurs every day");
						else
							_description = string.Format(C1Localizer.GetString("MiscStrings", "EveryNDay", "Occurs every {0} days"), _interval.ToString(culture));
						break;
					case RecurrenceTypeEnum.Workdays:
						_description = C1Localizer.GetString("MiscStrings", "OnWorkingDays", "Occurs every week day");
						break;
					case RecurrenceTypeEnum.Monthly:
						if (_interval == 1)
							_description = string.Format(C1Localizer.GetString("MiscStrings", "Monthly", "Occurs day {0} of every 1 month"), _dayOfMonth.ToString(culture));
						else
							_description = string.Format(C1Localizer.GetString("MiscStrings", "EveryNMonth", "Occurs day {1} of every {0} months"), _interval.ToString(culture), _dayOfMonth.ToString(culture));
						break;
					case RecurrenceTypeEnum.MonthlyNth:
						// A Nth pattern with no expanded weekday returns the incorrect-pattern
						// text directly, without caching it and without the range suffix.
						if (_dayOfWeekList.Count == 0)
							return FindError(culture);
						if (_interval == 1)
							_description = string.Format(C1Localizer.GetString("MiscStrings", "MonthlyOnTheNWeekday", "Occurs the {0} {1} of every 1 month"), CalendarInfo.GetInstanceName(_instance, culture), GetDaysPhrase(culture));
						else
							_description = string.Format(C1Localizer.GetString("MiscStrings", "EveryNMonthOnTheNWeekday", "Occurs the {1} {2} of every {0} months"), _interval.ToString(culture), CalendarInfo.GetInstanceName(_instance, culture), GetDaysPhrase(culture));
						break;
					case RecurrenceTypeEnum.Weekly:
						if (_interval == 1)
							_description = string.Format(C1Localizer.GetString("MiscStrings", "Weekly", "Occurs every {0}"), GetWeekDaysPhrase(true, culture));
						else
							_description = string.Format(C1Localizer.GetString("MiscStrings", "EveryNWeek", "Occurs every {0} weeks on {1}"), _interval.ToString(culture), GetWeekDaysPhrase(true, culture));
						break;
					case RecurrenceTypeEnum.Yearly:
						_description = string.Format(C1Localizer.GetString("MiscStrings", "Yearly", "Occurs every {1} {0}"), _dayOfMonth.ToString(culture), CalendarInfo.GetMonthName(_monthOfYear, culture));
						break;
					case RecurrenceTypeEnum.YearlyNth:
						if (_dayOfWeekList.Count == 0)
							return FindError(culture);
						_description = string.Format(C1Localizer.GetString("MiscStrings", "YearlyNth", "Occurs the {0} {1} of {2}"), CalendarInfo.GetInstanceName(_instance, culture), GetDaysPhrase(culture), CalendarInfo.GetMonthName(_monthOfYear, culture));
						break;
				}
				// The suffix depends on how the pattern ends: no end date gives the start date and
				// times, a positive count adds the count, otherwise the end date is included.
				if (_noEndDate) _description += (string.Format(C1Localizer.GetString("MiscStrings", "Since", " effective {0} from {1} to {2}."), PatternStartDate.ToShortDateString(), StartTime.ToShortTimeString(), EndTime.ToShortTimeString()));
				else
					if (_occur > 0) _description += (string.Format(C1Localizer.GetString("MiscStrings", "SinceNTimes", " effective {0} from {1} to {2}, {3} times."),
						PatternStartDate.ToShortDateString(), StartTime.ToShortTimeString(), EndTime.ToShortTimeString(), _occur.ToString(culture)));
				else
					_description += (string.Format(C1Localizer.GetString("MiscStrings", "SinceUntil", " effective {0} until {1} from {2} to {3}."),
						PatternStartDate.ToShortDateString(), PatternEndDate.ToShortDateString(), StartTime.ToShortTimeString(), EndTime.ToShortTimeString()));
			}
			return _description;
		}
		/// <summary>
		/// Returns the localized incorrect-pattern message; the culture argument is not used.
		/// </summary>
		private string FindError(CultureInfo culture)
		{
			return C1Localizer.GetString("MiscStrings", "IncorrectPattern", "incorrect recurrence pattern");
		}
		/// <summary>
		/// Gets a human-readable description of the recurrence pattern relative to the specified calendar.
		/// </summary>
		/// <param name="calendarInfo">The <see cref="CalendarInfo"/> object.</param>
		public string GetDescription(CalendarInfo calendarInfo)
		{
			// Setting Info dirties the pattern only when the calendar differs, so repeated calls
			// with the same calendar reuse the cached text.
			Info = calendarInfo;
			return Description;
		}
		/// <summary>
		/// Short form used inside the Nth descriptions, where collective words such as day or
		/// weekend may replace the list of names.
		/// </summary>
		internal string GetDaysPhrase(CultureInfo culture)
		{
			return GetWeekDaysPhrase(false, culture);
		}

		/// <summary>
		/// Joins day names from the expanded list with a comma, or with a slash for Japanese
		/// cultures. With full false, an EveryDay mask or seven listed days gives the word day,
		/// WorkDays gives week day and WeekendDays gives weekend; any other mask falls back to the
		/// full list. An empty list gives an empty string.
		/// </summary>
		internal string GetWeekDaysPhrase(bool full, CultureInfo culture)
		{
			string s = "";
			if (_dayOfWeekList.Count == 0) return s;
			string sep = ", ";
			if (culture.TwoLetterISOLanguageName == "ja")
				sep = "/";
			if (!full && (_dayOfWeek == WeekDaysEnum.EveryDay || _dayOfWeekList.Count == 7))
				s = C1Localizer.GetString("MiscStrings", "Day", "day");
			else if (!full && _dayOfWeek == WeekDaysEnum.WorkDays)
				s = C1Localizer.GetString("MiscStrings", "Weekday", "week day");
			else if (!full && _dayOfWeek == WeekDaysEnum.WeekendDays)
				s = C1Localizer.GetString("MiscStrings", "Weekend", "weekend");
			else
				full = true;
			if (full)
			{
				foreach (DayOfWeek dow in _dayOfWeekList)
				{
					s += CalendarInfo.GetDayOfWeekName(dow, culture) + sep;
				}
				// The list is non-empty here, so exactly one trailing separator is cut off.
				s = s.Substring(0, s.Length - sep.Length);
			}
			return s;
		}

		/// <summary>
		/// Gets or sets a value which specifies the type of recurrence pattern.
		/// </summary>
		public RecurrenceTypeEnum RecurrenceType
		{
			get { return _type; }
			set
			{
				if (_type != value)
				{
					_type = value;
					OnPropertyChanged("RecurrenceType");
				}
			}
		}

		/// <summary>
		/// Gets or sets the interval for recurrence patterns.
		/// </summary>
		public int Interval
		{
			get { return _interval; }
			set
			{
				if (_interval != value)
				{
					// Clamps to 1 through 999: 0 becomes 1 and 1500 becomes 999. The event fires
					// whenever the requested value differed, even if clamping leaves the stored
					// value as it was.
					_interval = (value < 1) ? 1 : value;
					if (_interval > 999) _interval = 999;
					OnPropertyChanged("Interval");
				}
			}
		}

		/// <summary>
		/// Gets or sets the end time of recurring occurrence.
		/// </summary>
		public DateTime EndTime
		{
			// Derived from the start and duration; nothing stores the end separately.
			get { return _start + _duration; }
			set
			{
				// An end before the start throws; an end equal to it gives a zero duration. Both
				// events are raised even when the value is unchanged.
				if (value < _start) ThrowStartEndException();
				_duration = value - _start;
				OnPropertyChanged("EndTime");
				OnPropertyChanged("Duration");
			}
		}

		/// <summary>
		/// Shared by EndTime and PatternEndDate for ranges that end before they start.
		/// </summary>
		private void ThrowStartEndException()
		{
			throw new ArgumentException(C1Localizer.GetString("Exceptions", "StartEndValidationFailed", "The End value should be greater than Start value."));
		}

		/// <summary>
		/// Gets or sets the start time of recurring occurrence.
		/// </summary>
		public DateTime StartTime
		{
			get { return _start; }
			set
			{
				if (_start != value)
				{
					// The duration is kept, so moving the start moves the end by the same amount,
					// hence the EndTime event.
					_start = value;
					OnPropertyChanged("StartTime");
					OnPropertyChanged("EndTime");
				}
			}
		}

		/// <summary>
		/// Gets or sets the duration of recurring occurrence.
		/// </summary>
		public TimeSpan Duration
		{
			get { return _duration; }
			set
			{
				if (_duration != value)
				{
					// The sum is computed only to see whether DateTime addition overflows; an
					// overflow is rethrown as ArgumentException and the old duration is kept.
					try
					{
						DateTime temp = _start + value;
					}
					catch (ArgumentOutOfRangeException)
					{
						throw new ArgumentException(C1Localizer.GetString("Exceptions", "IncorrectDuration", "The duration is incorrect."));
					}
					_duration = value;
					OnPropertyChanged("Duration");
					OnPropertyChanged("EndTime");
				}
			}
		}

		/// <summary>
		/// Gets or sets the starting day for the recurrence pattern.
		/// </summary>
		public DateTime PatternStartDate
		{
			get { return _patternStartDate; }
			set
			{
				// Only the date part is stored. When the new start passes the end date, the end
				// moves to two months after the new start through SetPatternEndDate.
				if (_patternStartDate != value.Date)
				{
					_patternStartDate = value.Date;
					OnPropertyChanged("PatternStartDate");
					if (value > PatternEndDate)
					{
						SetPatternEndDate(_patternStartDate.AddMonths(2));
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the ending day for the recurrence pattern.
		/// </summary>
		public DateTime PatternEndDate
		{
			get { 
				// For a count-limited pattern whose end is still the sentinel, reading it runs
				// UpdateDescription, which walks dates until the count is reached and stores the
				// real last date.
				if (_occur > 0 && !_noEndDate && _patternEndDate == _daysLimit)
					UpdateDescription();
				return _patternEndDate; 
			}
			set
			{
				// An end before the pattern start throws before anything changes. Setting an end
				// date drops any occurrence count and clears NoEndDate; Occurrences is announced
				// whenever a count was dropped, NoEndDate only when it flipped with a date change.
				if (value < _patternStartDate) ThrowStartEndException();
				bool ignoreOccur = _occur != 0;
				_occur = 0;
				if (_patternEndDate != value.Date)
				{
					bool change = _noEndDate;
					_noEndDate = false;
					_patternEndDate = value.Date;
					OnPropertyChanged("PatternEndDate");
					if (change) OnPropertyChanged("NoEndDate");
				}
				if (ignoreOccur)
					OnPropertyChanged("Occurrences");
			}
		}

		/// <summary>
		/// Updates the end date and raises PropertyChanged directly, bypassing OnPropertyChanged,
		/// so it neither dirties the pattern nor touches NoEndDate, Occurrences or the description.
		/// </summary>
		private void SetPatternEndDate(DateTime value)
		{
			if (_patternEndDate != value.Date)
			{
				_patternEndDate = value.Date;
				if (_propertyChanged != null)
					_propertyChanged(this, new PropertyChangedEventArgs("PatternEndDate"));
			}
		}

		/// <summary>
		/// Gets or sets the number of Recurring Appointment occurrences.
		/// </summary>
		public int Occurrences
		{
			get { return _occur; }
			set
			{
				// A positive count turns NoEndDate off, zero or below turns it on, and NoEndDate
				// is announced only if it flipped. The end date is recomputed later, since
				// OnPropertyChanged resets it to the sentinel for count-limited patterns.
				if (_occur != value)
				{
					_occur = value;
					bool prevNoEndDate = _noEndDate;
					if (_occur <= 0) _noEndDate = true;
					else _noEndDate = false; 
					bool change = !(prevNoEndDate == _noEndDate);
					OnPropertyChanged("Occurrences");
					if (change)
					OnPropertyChanged("NoEndDate");
				}
			}
		}

		/// <summary>
		/// Gets or sets the week of month that a recurring <see cref="Appointment"/> occurs.
		/// </summary>
		public WeekOfMonthEnum Instance
		{
			get { return _instance; }
			set
			{
				if (_instance != value)
				{
					_instance = value;
					OnPropertyChanged("Instance");
				}
			}
		}

		/// <summary>
		/// Gets or sets the days of the week that a recurring appointment occurs
		/// </summary>
		public WeekDaysEnum DayOfWeekMask
		{
			get { return _dayOfWeek; }
			set
			{
				if (_dayOfWeek != value)
				{
					// The expanded list is cleared immediately so stale days cannot be used before
					// the next rebuild fills it from the new mask.
					_dayOfWeekList.Clear();
					_dayOfWeek = value;
					OnPropertyChanged("DayOfWeekMask");
				}
			}
		}

		/// <summary>
		/// Gets or sets the day of the month that a recurring appointment occurs.
		/// </summary>
		public int DayOfMonth
		{
			get { return _dayOfMonth; }
			set
			{
				if (_dayOfMonth != value)
				{
					// Clamps to 1 through 31; shorter months are handled at match time, where 31
					// matches April 30.
					_dayOfMonth = (value < 1) ? 1 : value;
					if (_dayOfMonth > 31) _dayOfMonth = 31;
					OnPropertyChanged("DayOfMonth");
				}
			}
		}

		/// <summary>
		/// Gets or sets the month that a recurring appointment occurs.
		/// </summary>
		public int MonthOfYear
		{
			get { return _monthOfYear; }
			set
			{
				if (_monthOfYear != value)
				{
					// Clamps to 1 through 12, so 0 becomes January and 13 becomes December.
					_monthOfYear = (value < 1) ? 1 : value;
					if (_monthOfYear > 12) _monthOfYear = 12;
					OnPropertyChanged("MonthOfYear");
				}
			}
		}

		/// <summary>
		/// Indicates whether the recurrence pattern has no specified end date.
		/// </summary>
		public bool NoEndDate
		{
			get { return _noEndDate; }
			set
			{
				if (_noEndDate != value)
				{
					// Turning NoEndDate on also drops the count and announces Occurrences if one
					// was set; turning it off leaves the count at zero, so the pattern ends at
					// PatternEndDate.
					bool ignoreOccur = false;
					if (value)
					{
						ignoreOccur = _occur != 0;
						_occur = 0;
					}
					_noEndDate = value;
					OnPropertyChanged("NoEndDate");
					if (ignoreOccur) OnPropertyChanged("Occurrences");
				}
			}
		}

		/// <summary>
		/// Gets the exception list of child occurrence appointments within this recurring pattern.
		/// </summary>
		public AppointmentList Exceptions
		{
			get { return _exceptions; }
		}

		/// <summary>
		/// Gets the removed list of child occurrence appointments within this recurring pattern.
		/// </summary>
		public AppointmentList RemovedOccurrences
		{
			get { return _removed; }
		}
		#endregion

		#region internal funs

		/// <summary>
		/// Resolves the appointment for one day in a fixed order: a removed occurrence on that date
		/// gives null, an instance already registered on the day is reused, then a stored exception
		/// for that date is registered and returned, and only then is a new occurrence built if the
		/// rule accepts the date. Any result gets the collection as its parent when it has none,
		/// and its reminder and action are added to the collection's lists.
		/// </summary>
		internal Appointment GetOccurrenceForDate(DateTime start, CalendarInfo calendar)
		{
			start = start.Date;
			foreach (Appointment p in _removed)
			{
				if (p.Start.Date == start) return null;
			}

			Appointment occurrence = null;

			AppointmentCollection list = _ap.ParentCollection;

			DayCollection days = list.Days;
			occurrence = days[start].FindRecurrenceInstance(ParentAppointment);

			if (occurrence == null)
			{
				foreach (Appointment p in _exceptions)
				{
					if (p.Start.Date == start)
					{
						days.AddAppointment(p);
						occurrence = p;
						break;
					}
				}
			}

			if (occurrence == null && IsValidOccurrence(start, calendar))
			{
				Appointment occ = ParentAppointment.CopyForPattern();
				// The occurrence keeps the pattern's time of day on the requested date: a pattern
				// starting at 09:30 asked for the 5th gives the 5th at 09:30.
				occ.SetStart(start.Add(_start.TimeOfDay));
				occ.SetDuration(_duration);
				occ.RecurrenceState = RecurrenceStateEnum.Occurrence;
				if (ParentAppointment.Reminder != null)
					occ.SetReminder();
				occ.SetAction(ParentAppointment.Action);
				occ.ParentRecurrence = ParentAppointment;
				days.AddAppointment(occ);
				occurrence = occ;
			}

			if (occurrence != null)
			{
				occurrence.ParentCollection = occurrence.ParentCollection ?? list;
				if (occurrence.Reminder != null)
					list.Reminders.Add(occurrence.Reminder);
				if (occurrence.Action != null)
				list.Actions.Add(occurrence.Action);
			}


			return occurrence;
		}

		/// <summary>
		/// Re-reads the node's outer XML with the storage reader settings, so ReadFromXml starts at
		/// the pattern element itself.
		/// </summary>
		internal bool LoadFromXmlNode(XmlNode xmlInformation)
		{
			using (System.IO.TextReader tr = new System.IO.StringReader(xmlInformation.OuterXml))
			{
				using (XmlReader r = XmlReader.Create(tr, XmlScheduleStorage.ReaderSettings))
				{
					return ReadFromXml(r);
				}
			}
		}

		/// <summary>
		/// Replaces the pattern from a RecurrencePattern element and returns whether any value
		/// changed. Existing exceptions and removals are unregistered and dropped first. Scalar
		/// elements that are absent fall back to the defaults that WriteToXml omits, so a missing
		/// Interval means 1, while absent Start, Duration, StartDate and EndDate keep their current
		/// values.
		/// </summary>
		internal bool ReadFromXml(XmlReader r)
		{
			bool result = false;
			ClearExceptionsAndRemovals();

			r.Read();
			RecurrenceTypeEnum type = RecurrenceTypeEnum.Weekly;
			int interval = 1;
			int occur = 0;
			WeekDaysEnum dayOfWeek = WeekDaysEnum.None;
			int dayOfMonth = 1;
			int monthOfYear = 1;
			int adjusted = 0;
			bool noEndDate = true;
			WeekOfMonthEnum instance = WeekOfMonthEnum.First;


			// The loop stops at the first node that is not an element start, such as the pattern's
			// end tag.
			while (r.Read() && r.NodeType == XmlNodeType.Element)
			{
				switch (r.Name)
				{
					case "RecurrenceType":
						type = (RecurrenceTypeEnum)Int32.Parse(XmlScheduleStorage.ReadElementText(r), CultureInfo.InvariantCulture);
						break;
					case "Interval":
						interval = Int32.Parse(XmlScheduleStorage.ReadElementText(r), CultureInfo.InvariantCulture);
						break;
					case "Occurrences":
						occur = Int32.Parse(XmlScheduleStorage.ReadElementText(r), CultureInfo.InvariantCulture);
						break;
					case "DayOfWeekMask":
						dayOfWeek = (WeekDaysEnum)Int32.Parse(XmlScheduleStorage.ReadElementText(r), CultureInfo.InvariantCulture);
						break;
					case "DayOfMonth":
						dayOfMonth = Int32.Parse(XmlScheduleStorage.ReadElementText(r), CultureInfo.InvariantCulture);
						break;
					case "MonthOfYear":
						monthOfYear = Int32.Parse(XmlScheduleStorage.ReadElementText(r), CultureInfo.InvariantCulture);
						break;
					case "NoEndDate":
						noEndDate = Boolean.Parse(XmlScheduleStorage.ReadElementText(r));
						break;
					case "Instance":
						instance = (WeekOfMonthEnum)Int32.Parse(XmlScheduleStorage.ReadElementText(r), CultureInfo.InvariantCulture);
						break;
					case "Start":
						// Unlike the enum and count fields, which are compared after the loop, the
						// time and date fields are applied as soon as they are read.
						DateTime st = CalendarInfo.ParseTime(XmlScheduleStorage.ReadElementText(r));
						if (st != _start)
						{
							_start = st;
							result = true;
						}
						break;
					case "Duration":
						long ticks = Int64.Parse(XmlScheduleStorage.ReadElementText(r), System.Globalization.CultureInfo.InvariantCulture);
						if (_duration.Ticks != ticks)
						{
							_duration = TimeSpan.FromTicks(ticks);
							result = true;
						}
						break;
					case "StartDate":
						DateTime psd = DateTime.Parse(XmlScheduleStorage.ReadElementText(r), CultureInfo.InvariantCulture);
						if (psd.Date != _patternStartDate)
						{
							_patternStartDate = psd.Date;
							result = true;
						}
						break;
					case "EndDate":
						DateTime ped = DateTime.Parse(XmlScheduleStorage.ReadElementText(r), CultureInfo.InvariantCulture);
						if (ped.Date != _patternEndDate)
						{
							_patternEndDate = ped.Date;
							result = true;
						}
						break;
					case "AdjustedOccurrences":
						adjusted = Int32.Parse(XmlScheduleStorage.ReadElementText(r), CultureInfo.InvariantCulture);
						break;
					case _exceptionsNodeName:
						using (XmlReader exl = r.ReadSubtree())
						{
							exl.Read();
							while (exl.Read() && exl.NodeType == XmlNodeType.Element)
							{
								// Each child element becomes an exception appointment linked to
								// the parent appointment and collection before its own XML is
								// read.
								Appointment op = new Appointment();
								op.BeginEdit();
								op.ParentCollection = ParentAppointment.ParentCollection;
								op.ParentRecurrence = ParentAppointment;
								op.RecurrenceState = RecurrenceStateEnum.Exception;
								using (XmlReader ro = exl.ReadSubtree())
								{
									op.FromXml(ro);
								}
								//if exceptions of this recurrence parent exist with the same date - remove them
								for (int j = _exceptions.Count - 1; j >= 0; j--)
								{
									// Matching exceptions are also removed from the day
									// collection; walking backwards keeps RemoveAt from skipping
									// items.
									if (_exceptions[j].Start.Date == op.Start.Date && ReferenceEquals(_exceptions[j].ParentRecurrence, ParentAppointment))
									{
										ParentAppointment.ParentCollection.Days.RemoveAppointment(_exceptions[j]);
										_exceptions.RemoveAt(j);
									}
								}

								_exceptions.Add(op);
								ParentAppointment.ParentCollection.Days.AddAppointment(op);
							}
						}
						break;
					case "Removed":
						using (XmlReader rem = r.ReadSubtree())
						{
							rem.Read();
							while (rem.Read() && rem.NodeType == XmlNodeType.Element)
							{
								// Removed entries are stored as appointments in the Removed state
								// and registered on their days, with no same-date filtering.
								Appointment op = new Appointment();
								op.BeginEdit();
								op.RecurrenceState = RecurrenceStateEnum.Removed;
								op.ParentCollection = ParentAppointment.ParentCollection;
								op.ParentRecurrence = ParentAppointment;
								using (XmlReader rr = rem.ReadSubtree())
								{
									op.FromXml(rr);
								}
								_removed.Add(op);
								ParentAppointment.ParentCollection.Days.AddAppointment(op);
							}
						}
						break;
				}
			}

			// Each scalar is compared separately, so the result reports a change in any one of
			// them.
			if (type != _type)
			{
				_type = type;
				result = true;
			}
			if (interval != _interval)
			{
				_interval = interval;
				result = true;
			}
			if (occur != _occur)
			{
				_occur = occur;
				result = true;
			}
			if (dayOfWeek != _dayOfWeek)
			{
				_dayOfWeek = dayOfWeek;
				result = true;
			}
			if (dayOfMonth != _dayOfMonth)
			{
				_dayOfMonth = dayOfMonth;
				result = true;
			}
			if (monthOfYear != _monthOfYear)
			{
				_monthOfYear = monthOfYear;
				result = true;
			}
			if (noEndDate != _noEndDate)
			{
				_noEndDate = noEndDate;
				result = true;
			}
			if (instance != _instance)
			{
				_instance = instance;
				result = true;
			}
			if (adjusted != adjustedOccurrences)
			{
				adjustedOccurrences = adjusted;
				result = true;
			}

			// Nothing is announced for loaded values; OnDeserialized only resets the weekday list
			// and marks the pattern dirty for a lazy rebuild.
			if (result) OnDeserialized(default(StreamingContext));
			return result;
		}

		/// <summary>
		/// Writes only values that differ from the defaults ReadFromXml assumes, so both must keep
		/// the same defaults; NoEndDate appears only when false. Start, Duration, StartDate and
		/// EndDate are always written, followed by Exceptions and Removed when non-empty.
		/// </summary>
		internal void WriteToXml(System.Xml.XmlWriter r)
		{
			r.WriteStartElement("RecurrencePattern");
			if (_type != RecurrenceTypeEnum.Weekly) r.WriteElementString("RecurrenceType", ((int)_type).ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (_interval != 1) r.WriteElementString("Interval", ((int)_interval).ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (_occur != 0) r.WriteElementString("Occurrences", ((int)_occur).ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (_dayOfWeek != WeekDaysEnum.None) r.WriteElementString("DayOfWeekMask", ((int)_dayOfWeek).ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (_dayOfMonth != 1) r.WriteElementString("DayOfMonth", ((int)_dayOfMonth).ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (_monthOfYear != 1) r.WriteElementString("MonthOfYear", ((int)_monthOfYear).ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (!_noEndDate) r.WriteElementString("NoEndDate", ((bool)_noEndDate).ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (_instance != WeekOfMonthEnum.First) r.WriteElementString("Instance", ((int)_instance).ToString(System.Globalization.CultureInfo.InvariantCulture));
			// Reading Info first may fill _calendar from the parent collection before it is used.
			// With a UTC calendar the start is written as UTC in RFC1123 form; otherwise as
			// invariant local text.
			if (Info != null && _calendar.DateTimeKind == DateTimeKind.Utc)
				r.WriteElementString("Start", _calendar.GetUtcTime(_start).ToString("r", CultureInfo.InvariantCulture));
			else
				r.WriteElementString("Start", _start.ToString(System.Globalization.CultureInfo.InvariantCulture));
			r.WriteElementString("Duration", _duration.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
			r.WriteElementString("StartDate", _patternStartDate.ToString(System.Globalization.CultureInfo.InvariantCulture));
			r.WriteElementString("EndDate", _patternEndDate.ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (adjustedOccurrences > 0)
				r.WriteElementString("AdjustedOccurrences", adjustedOccurrences.ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (_exceptions.Count > 0)
			{
				r.WriteStartElement(_exceptionsNodeName);
				foreach (Appointment p in _exceptions)
				{
					p.ToXml(r);
				}
				r.WriteEndElement();
			}
			if (_removed.Count > 0)
			{
				r.WriteStartElement("Removed");
				foreach (Appointment p in _removed)
				{
					p.ToXml(r);
				}
				r.WriteEndElement();
			}
			r.WriteEndElement();
		}

		/// <summary>
		/// Runs after binary deserialization and after an XML load that changed something: the
		/// weekday list is not serialized, so a new empty one is made and the pattern is marked
		/// dirty so it gets rebuilt.
		/// </summary>
		[OnDeserialized]
		void OnDeserialized(StreamingContext context)
		{
			_dayOfWeekList = new List<DayOfWeek>();
			SetDirty();
		}

		/// <summary>
		/// Restores the fields written by GetObjectData; a start stored as UTC is turned back into
		/// local time. The owner appointment, calendar and description are not part of the stream.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected RecurrencePattern(SerializationInfo info, StreamingContext context)
		{
			_type = (RecurrenceTypeEnum)info.GetValue("_recurrenceType", typeof(RecurrenceTypeEnum));
			_interval = info.GetInt32("_interval");
			_occur = info.GetInt32("_occurrences");

			_dayOfWeek = (WeekDaysEnum)info.GetValue("_dayOfWeekMask", typeof(WeekDaysEnum));

			_dayOfMonth = info.GetInt32("_dayOfMonth");
			_monthOfYear = info.GetInt32("_monthOfYear");

			_noEndDate = info.GetBoolean("_noEndDate");

			_exceptions = (AppointmentList)info.GetValue("_exceptions", typeof(AppointmentList));
			_removed = (AppointmentList)info.GetValue("_removed", typeof(AppointmentList));
			_instance = (WeekOfMonthEnum)info.GetValue("_instance", typeof(WeekOfMonthEnum));
			DateTime start = info.GetDateTime("_start");
			if (start.Kind == DateTimeKind.Utc)
				start = start.ToLocalTime();
			_start = start;
			_duration = (TimeSpan)info.GetValue("_duration", typeof(TimeSpan));
			_patternStartDate = info.GetDateTime("_patternStartDate").Date;
			_patternEndDate = info.GetDateTime("_patternEndDate").Date;
			try
			{
				// Streams without this entry throw SerializationException, which is swallowed,
				// leaving the count at zero.
				adjustedOccurrences = info.GetInt32("_adjustedOccurrences");
			}
			catch (SerializationException)
			{ }
		}

		/// <summary>
		/// The start is stored as UTC when a calendar is known, matching the conversion back in the
		/// deserializing constructor.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("_recurrenceType", _type, typeof(RecurrenceTypeEnum));
			info.AddValue("_interval", _interval);
			info.AddValue("_occurrences", _occur);

			info.AddValue("_dayOfWeekMask", _dayOfWeek, typeof(WeekDaysEnum));

			info.AddValue("_dayOfMonth", _dayOfMonth);
			info.AddValue("_monthOfYear", _monthOfYear);

			info.AddValue("_noEndDate", _noEndDate);

			info.AddValue("_exceptions", _exceptions, typeof(AppointmentList));
			info.AddValue("_removed", _removed, typeof(AppointmentList));
			info.AddValue("_instance", _instance, typeof(WeekOfMonthEnum));
			if (Info != null)
				info.AddValue("_start", _calendar.GetUtcTime(_start));
			else
				info.AddValue("_start", _start);
			info.AddValue("_duration", _duration, typeof(TimeSpan));
			info.AddValue("_patternStartDate", _patternStartDate);
			info.AddValue("_patternEndDate", _patternEndDate);
			info.AddValue("_adjustedOccurrences", adjustedOccurrences);
		}
		#endregion

		#region occurrence calculation

		/// <summary>
		/// Gets a list of week days in this recurrence pattern.
		/// </summary>
		public List<DayOfWeek> GetDaysOfWeek()
		{
			// Returns the cached list itself, rebuilt first when dirty; it is cleared on the next
			// mask change or rebuild.
			if (_isChanged) UpdateDescription();
			return _dayOfWeekList;
		}

		/// <summary>
		/// Unlike MatchesPattern, this enforces the pattern range, skips dates before the
		/// calendar's FirstDate except during UpdateDescription's replay, and counts accepted dates
		/// for count-limited patterns. When the count reaches Occurrences plus adjustedOccurrences,
		/// that date becomes the end. Example: Occurrences 3, daily from the 1st, no exceptions,
		/// FirstDate on or before the 1st: the 1st, 2nd and 3rd are accepted, the end becomes the
		/// 3rd, and the 4th fails.
		/// </summary>
		internal bool IsValidOccurrence(DateTime start, CalendarInfo calendar)
		{
			Info = calendar;
			start = start.Date;

			if (_isChanged) UpdateDescription();

			if (start < PatternStartDate.Date || (!_noEndDate && start > _patternEndDate.Date)) return false;
			if (!_exceptionsOnOccurrence && start < calendar.FirstDate) return false;
			// Once the count is used up, any further date fails even inside the range.
			if (_occur > 0 && !_noEndDate && _prevOccurrences >= _occur + adjustedOccurrences) return false;

			bool result = MatchesPattern(start, calendar);
			if (result && _occur > 0 && !_noEndDate)
			{
				_prevOccurrences++;
				if (_occur + adjustedOccurrences == _prevOccurrences)
					_patternEndDate = start.Date;
			}
			return result;
		}

		/// <summary>
		/// Tests the rule for one date without counting. Daily uses the day distance from the
		/// pattern start modulo Interval, Monthly and MonthlyNth use the month distance, and Yearly
		/// and YearlyNth check only the month, ignoring Interval. It reads _dayOfWeekList and
		/// _firstDayOfWeek without rebuilding them, so they must already be current.
		/// </summary>
		internal bool MatchesPattern(DateTime start, CalendarInfo calendar)
		{
			Info = calendar;
			start = start.Date;
			if (start < PatternStartDate.Date || (!_noEndDate && start > _patternEndDate.Date)) return false;
			bool result = false;
			switch (RecurrenceType)
			{
				case RecurrenceTypeEnum.Daily:
					// Example: pattern start on the 1st with interval 3: the 1st, 4th and 7th give
					// remainder 0.
					if ((start - PatternStartDate.Date).TotalDays % _interval == 0)
						result = true;
					break;
				case RecurrenceTypeEnum.Workdays:
					result = calendar.IsWorkingDay(start);
					break;
				case RecurrenceTypeEnum.Monthly:
					if (((start.Year - PatternStartDate.Year) * 12 + start.Month - PatternStartDate.Month) % _interval == 0)
					{
						int max = calendar.CultureInfo.Calendar.GetDaysInMonth(start.Year, start.Month);
						// A day past the month's length falls back to its last day: DayOfMonth 31
						// matches February 28 in a common Gregorian year.
						int n = (_dayOfMonth > max) ? max : _dayOfMonth;
						if (start.Day == n) result = true;
					}
					break;
				case RecurrenceTypeEnum.MonthlyNth:
					if (((start.Year - PatternStartDate.Year) * 12 + start.Month - PatternStartDate.Month) % _interval == 0)
					{
						if (_dayOfWeek == WeekDaysEnum.WorkDays)
							result = calendar.IsWorkingDay(start) && IsWhatOccurrence(start, calendar);
						else if (_dayOfWeek == WeekDaysEnum.WeekendDays)
							result = !calendar.IsWorkingDay(start) && IsWhatOccurrence(start, calendar);
						else
							result = (_dayOfWeekList.Count > 0) && _dayOfWeekList.Contains(start.DayOfWeek) && IsWhatOccurrence(start, calendar);
					}
					break;
				case RecurrenceTypeEnum.Weekly:
					// The date matches only within every Interval-th week counted from
					// _firstDayOfWeek. Example: interval 2, anchor on the 1st: days 0 to 6 and 14
					// to 20 after it leave remainders below 7, days 7 to 13 do not.
					if (((start - _firstDayOfWeek).TotalDays) % (7 * _interval) < 7.0)
					{
						result = _dayOfWeekList.Contains(start.DayOfWeek);
					}
					break;
				case RecurrenceTypeEnum.Yearly:
					if (start.Month == _monthOfYear)
					{
						int max = calendar.CultureInfo.Calendar.GetDaysInMonth(start.Year, start.Month);
						int n = (_dayOfMonth > max) ? max : _dayOfMonth;
						if (start.Day == n) result = true;
					}
					break;
				case RecurrenceTypeEnum.YearlyNth:
					if (start.Month == _monthOfYear)
					{
						if (_dayOfWeek == WeekDaysEnum.WorkDays)
							result = calendar.IsWorkingDay(start) && IsWhatOccurrence(start, calendar);
						else if (_dayOfWeek == WeekDaysEnum.WeekendDays)
							result = !calendar.IsWorkingDay(start) && IsWhatOccurrence(start, calendar);
						else
							result = _dayOfWeekList.Count > 0 && _dayOfWeekList.Contains(start.DayOfWeek) && IsWhatOccurrence(start, calendar);
					}
					break;
				default:
					break;
			}
			return result;
		}

		/// <summary>
		/// Clips the requested range to the pattern's dates; a clipped end equal to
		/// DateTime.MaxValue's date is replaced by one year after the clipped start. Days are
		/// tested in ascending order through IsValidOccurrence, so a count-limited pattern builds
		/// up its count across the walk.
		/// </summary>
		internal List<DateTime> GetOccurrenceDates(DateTime start, DateTime end, CalendarInfo calendar)
		{
			List<DateTime> list = new List<DateTime>();
			DateTime occ;
			DateTime ps = start.Date < _patternStartDate ? _patternStartDate : start.Date;
			DateTime pe = (!_noEndDate && end.Date > _patternEndDate) ? _patternEndDate : end.Date;
			if (pe == _daysLimit)
				pe = ps.AddYears(1);
			// Both the start and the end day are checked.
			for (occ = ps; occ <= pe; occ = occ.AddDays(1))
			{
				if (IsValidOccurrence(occ, calendar)) list.Add(occ);
			}
			return list;
		}
		/// <summary>
		/// Decides whether a matching date is the Instance-th matching day of its month. For Last,
		/// the date must fall in the month's final seven days with no later matching day after it.
		/// Otherwise, with n the integer value of Instance, a window is set: day n for EveryDay,
		/// the n-th working or non-working day for WorkDays and WeekendDays, or days (n-1)*7+1 to
		/// n*7 for a weekday list; the date must lie in it with no earlier matching day in the
		/// window. A second Tuesday must therefore fall on days 8 to 14.
		/// </summary>
		private bool IsWhatOccurrence(DateTime start, CalendarInfo calendar)
		{
			bool result = false;
			if (_instance == WeekOfMonthEnum.Last)
			{
				// First day of the following month; the final seven days begin seven days before
				// it.
				DateTime monthEnd = new DateTime(start.AddMonths(1).Year, start.AddMonths(1).Month, 1);
				DateTime curr = monthEnd.Subtract(TimeSpan.FromDays(7));
				if (start >= curr)
				{
					result = true;
					curr = start.AddDays(1);
				}
				for (; curr < monthEnd; curr = curr.AddDays(1))
				{
					if (_dayOfWeek == WeekDaysEnum.WorkDays)
					{
						if (calendar.IsWorkingDay(curr))
						{
							result = false;
							break;
						}
					}
					else if (_dayOfWeek == WeekDaysEnum.WeekendDays)
					{
						if (!calendar.IsWorkingDay(curr))
						{
							result = false;
							break;
						}
					}
					else if (_dayOfWeekList.Contains(curr.DayOfWeek))
					{
						result = false;
						break;
					}
				}
			}
			else
			{
				DateTime curr;
				DateTime monthEnd;
				if (_dayOfWeek == WeekDaysEnum.EveryDay)
				{
					curr = new DateTime(start.Year, start.Month, (int)_instance);
					monthEnd = curr.AddDays(1);
				}
				else if (_dayOfWeek == WeekDaysEnum.WorkDays)
				{
					int c = 0;
					// Starts the day before the 1st and steps forward until n qualifying days have
					// been counted, landing on the n-th one.
					curr = new DateTime(start.Year, start.Month, 1).AddDays(-1);
					while (c < (int)_instance)
					{
						curr = curr.AddDays(1);
						if (calendar.IsWorkingDay(curr)) c++;
					}
					monthEnd = curr.AddDays(1);
				}
				else if (_dayOfWeek == WeekDaysEnum.WeekendDays)
				{
					int c = 0;
					curr = new DateTime(start.Year, start.Month, 1).AddDays(-1);
					while (c < (int)_instance)
					{
						curr = curr.AddDays(1);
						if (!calendar.IsWorkingDay(curr)) c++;
					}
					monthEnd = curr.AddDays(1);
				}
				else
				{
					curr = new DateTime(start.Year, start.Month, 1).AddDays(((int)_instance - 1) * 7);
					monthEnd = curr.AddDays(7);
				}
				if (start >= curr && start < monthEnd)
				{
					result = true;
					monthEnd = start.AddDays(-1);
				}
				for (; curr <= monthEnd; monthEnd = monthEnd.AddDays(-1))
				{
					if (_dayOfWeek == WeekDaysEnum.WorkDays)
					{
						if (calendar.IsWorkingDay(monthEnd))
						{
							result = false;
							break;
						}
					}
					else if (_dayOfWeek == WeekDaysEnum.WeekendDays)
					{
						if (!calendar.IsWorkingDay(monthEnd))
						{
							result = false;
							break;
						}
					}
					else if (_dayOfWeekList.Contains(monthEnd.DayOfWeek))
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}

		#endregion

		#region internal

		/// <summary>
		/// Rebuilds cached state: it clears _isChanged and _description, expands the mask into a
		/// sorted weekday list, using the calendar's WorkDays for the WorkDays and WeekendDays
		/// masks, sets the weekly anchor and, for count-limited patterns, computes the end date.
		/// Clearing _isChanged first keeps the IsValidOccurrence calls below from re-entering it
		/// while the calendar stays the same.
		/// </summary>
		private void UpdateDescription()
		{
			_isChanged = false;
			CalendarInfo calendar = Info ?? new CalendarInfo();
			_description = "";
			// Counting starts from the number of stored exceptions and removed occurrences.
			_prevOccurrences = Exceptions.Count + RemovedOccurrences.Count;
			_dayOfWeekList.Clear();
			switch (_dayOfWeek)
			{
				case WeekDaysEnum.EveryDay:
					for (int i = 0; i < 7; i++)
					{
						_dayOfWeekList.Add((DayOfWeek)i);
					}
					break;
				case WeekDaysEnum.WorkDays:
					foreach (DayOfWeek dow in calendar.WorkDays)
					{
						_dayOfWeekList.Add(dow);
					}
					break;
				case WeekDaysEnum.WeekendDays:
					for (int i = 0; i < 7; i++)
					{
						if (!calendar.WorkDays.Contains((DayOfWeek)i))
							_dayOfWeekList.Add((DayOfWeek)i);
					}
					break;
				default:
					Type t = typeof(DayOfWeek);
					foreach (DayOfWeek dow in Enum.GetValues(t))
					{
						// Each DayOfWeek is mapped to the WeekDaysEnum flag with the same name and
						// tested against the mask.
						if ((_dayOfWeek & ((WeekDaysEnum)Enum.Parse(typeof(WeekDaysEnum), Enum.GetName(t, dow), true))) != 0)
							_dayOfWeekList.Add(dow);
					}
					break;
			}
			// Sorting by DayOfWeek value gives Sunday-first order whatever the mask or calendar.
			_dayOfWeekList.Sort();

			if (RecurrenceType == RecurrenceTypeEnum.Workdays || RecurrenceType == RecurrenceTypeEnum.Weekly)
			{
				// This subtracts (DayOfWeek - WeekStart) days, taken modulo 7, so the anchor never
				// lies after the pattern start.
				_firstDayOfWeek = PatternStartDate.Date.Subtract(TimeSpan.FromDays(((int)PatternStartDate.DayOfWeek - (int)calendar.WeekStart + 7) % 7));
				// A count-limited weekly pattern with no days could never reach its count, so its
				// end is pinned to the start date, which also keeps the end-date walk below from
				// running.
				if (_occur > 0 && !_noEndDate && _dayOfWeekList.Count == 0 && RecurrenceType == RecurrenceTypeEnum.Weekly)
					_patternEndDate = PatternStartDate.Date;
			}

			// When the pattern starts before the calendar's FirstDate, those earlier days are
			// replayed once so their matches count toward the limit; the flag lets
			// IsValidOccurrence accept them and keeps this block from running again meanwhile.
			if (_occur > 0 && PatternStartDate.Date < calendar.FirstDate && !_exceptionsOnOccurrence)
			{
				_exceptionsOnOccurrence = true;
				for (DateTime f = PatternStartDate.Date, l = calendar.FirstDate; f < l; f = f.AddDays(1))
				{
					IsValidOccurrence(f, calendar);
				}
				_exceptionsOnOccurrence = false;
			}

			if (_occur > 0 && !_noEndDate)
			{
				// Walks forward from the later of the pattern start and FirstDate until
				// IsValidOccurrence replaces the sentinel with the last counted date. The count is
				// first reduced by the exceptions and removed occurrences, and the saved count is
				// restored afterwards so later queries start from it.
				int prevOccurrences = _prevOccurrences;
				_prevOccurrences -= (Exceptions.Count + RemovedOccurrences.Count);
				DateTime f = (PatternStartDate.Date < calendar.FirstDate) ? calendar.FirstDate : PatternStartDate.Date;
				while (_patternEndDate == _daysLimit)
				{
					IsValidOccurrence(f, calendar);
					f = f.AddDays(1);
				}
				_prevOccurrences = prevOccurrences;
			}
		}

		internal RecurrencePattern CreateCopy()
		{
			// The shallow copy gets its own weekday list. The exception
			// lists are cloned, and the copy is detached from the owner.
			RecurrencePattern rc = (RecurrencePattern)MemberwiseClone();
			rc._dayOfWeekList = new List<DayOfWeek>(_dayOfWeekList);
			rc._exceptions = Exceptions.CreateCopy();
			rc._removed = RemovedOccurrences.CreateCopy();
			rc.Owner = null;
			// The copy is dirtied so its cache rebuilds on first use; for a count-limited pattern
			// its end date also returns to the sentinel.
			rc.SetDirty();
			return rc;
		}

		/// <summary>
		/// Copies every setting through the source's getters; reading PatternEndDate may compute
		/// the source's end first. Current exceptions and removals are unregistered from the days
		/// before copies of the source lists replace them. Only one Description event is raised, at
		/// the end, rather than one per property.
		/// </summary>
		internal void CopyFrom(RecurrencePattern source)
		{
			_dayOfWeekList = new List<DayOfWeek>();
			_calendar = source.Info;
			_type = source.RecurrenceType;
			_interval = source.Interval;
			_occur = source.Occurrences;
			adjustedOccurrences = source.adjustedOccurrences;
			_dayOfWeek = source.DayOfWeekMask;
			_dayOfMonth = source.DayOfMonth;
			_monthOfYear = source.MonthOfYear;
			_noEndDate = source.NoEndDate;
			_instance = source.Instance;
			_start = source.StartTime;
			_duration = source.Duration;
			_patternStartDate = source.PatternStartDate;
			_patternEndDate = source.PatternEndDate;
			ClearExceptionsAndRemovals();
			_exceptions = source.Exceptions.CreateCopy();
			_removed = source.RemovedOccurrences.CreateCopy();
			SetDirty();
			OnPropertyChanged("Description");
		}

		/// <summary>
		/// Refresh the recurrence pattern calculations and remove all recurrence occurrences.
		/// </summary>
		public void SetDirty()
		{
			// Resets the running count and, for count-limited patterns, puts the end date back to
			// the sentinel so the next rebuild recomputes it; other patterns keep their stored end
			// date.
			_isChanged = true;
			_prevOccurrences = 0;
			if (_occur > 0 && !_noEndDate)
				_patternEndDate = _daysLimit;
		}

		/// <summary>
		///  Refresh the recurrence pattern calculations and remove exceptions, if required.
		/// </summary>
		/// <param name="cleanupExceptions">true to remove exceptions if any</param>
		public void SetDirty(bool cleanupExceptions)
		{
			// Passing true also drops all exceptions, removed occurrences and the adjusted count;
			// OnPropertyChanged passes true on the first change after a rebuild.
			if (cleanupExceptions)
			{
				adjustedOccurrences = 0;
				ClearExceptionsAndRemovals();
			}
			SetDirty();
		}

		internal void ClearExceptionsAndRemovals()
		{
			// Unregisters each exception and removed occurrence from the days only when there is
			// an owner with a collection, then empties both lists while keeping the same list
			// objects.
			if (_ap != null)
			{
				AppointmentCollection pc = _ap.ParentCollection;
				if (pc != null)
				{
					DayCollection days = pc.Days;
					foreach (Appointment p in _exceptions)
						days.RemoveAppointment(p);
					foreach (Appointment p in _removed)
						days.RemoveAppointment(p);
				}
			}
			_exceptions.Clear();
			_removed.Clear();
		}
		#endregion
	}
}
