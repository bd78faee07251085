/*
 * Reads and writes a schedule's appointments as iCalendar text. Writing builds the whole calendar
 * in memory: a header, with a time zone block when FillCollections found a recurring appointment,
 * then each event and the closing line, and finally folds long lines into the output stream.
 * Reading unfolds lines into memory and consumes VTIMEZONE blocks through IcsTimeZone. Each VEVENT
 * becomes an Appointment carrying a temporary ImportBatch. The events are then grouped by UID, so
 * master series, overridden occurrences and repeated revisions merge into appointments whose
 * recurrence patterns hold removed occurrences and exceptions. The instance fields carry state
 * between these steps, so one import or export should run at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using C1.Schedule;
using C1.Schedule.Localization;

internal class VCalendarFormat : SchedulePersisterBase
{
  #region ** fields

  /// <summary>
  /// Set by FillCollections and read by GetICalHeader, so the header reflects the appointments seen
  /// at the last FillCollections call.
  /// </summary>
  private bool _hasRecurring;
  /// <summary>
  /// Set while reading when a time zone or VEVENT block fails to parse; ImportAppointmentInfo turns
  /// it into an exception.
  /// </summary>
  private bool _hasParseErrors;
  /// <summary>
  /// True when the first line after the calendar start carries this writer's own PRODID; it stops
  /// TRANSP from overriding busy status on re-import.
  /// </summary>
  private bool _isC1Format;

  #endregion

  #region ** ctor

  public VCalendarFormat(C1ScheduleStorage storage)
    : base(storage)
  {
  }

  #endregion

  #region ** overrides

  /// <summary>
  /// The StreamWriter targets a memory buffer so that IcsFormat.FoldLines can fold the complete
  /// text into the caller's stream in one pass.
  /// </summary>
  protected override void WriteData(Stream stream)
  {
    MemoryStream tempStream = new MemoryStream();
    StreamWriter writer = new StreamWriter(tempStream, Encoding.UTF8);
    GetICalHeader(writer);
    foreach (Appointment a in Appointments)
    {
      IcsFormat.WriteEvent(writer, a);
    }
    IcsFormat.WriteCalendarEnd(writer);//close vcalendar
    IcsFormat.FoldLines(tempStream, stream);//save file into stream
  }

  /// <summary>
  /// The input goes through three stages: unfold continuation lines, strip time zone blocks, then
  /// parse the remaining VEVENT data.
  /// </summary>
  protected override void ReadData(Stream stream)
  {
    MemoryStream tempStream = new MemoryStream();
    IcsFormat.UnfoldLines(stream, tempStream);//read stream into memory stream and unfold lines
    StreamReader reader = new StreamReader(tempStream);
    // GetVEvents returns a new stream, so it is rewound before a second reader parses it.
    tempStream = GetVEvents(reader);//get memory stream of vevents only
    tempStream.Seek(0, SeekOrigin.Begin);
    reader = new StreamReader(tempStream);
    ImportAppointmentInfo(reader);
    tempStream.Dispose();
  }

  protected override void FillCollections(bool recurring)
  {
    // Only the presence of a recurring appointment matters here, so the loop stops at the first
    // one; the recurring argument is not consulted.
    _hasRecurring = false;
    foreach (Appointment a in Appointments)
    {
      // Any recurring appointment in the collection decides that a time zone is written.
      if (a.IsRecurring == false)
        continue;
      _hasRecurring = true;
      break;
    }
  }

  #endregion

  #region ** private functions

  /// <summary>
  /// Writes the header of ICalendar
  /// </summary>
  private void GetICalHeader(StreamWriter writer)
  {
    writer.WriteLine("BEGIN:VCALENDAR");
    // ImportAppointmentInfo checks the first line it reads for PRODID plus part of this identifier
    // to set _isC1Format.
    writer.WriteLine("PRODID:-//VelteNor.com//ScheduleCore.1.0.20221.01//EN");
    writer.WriteLine("VERSION:2.0");
    writer.WriteLine("METHOD:PUBLISH");
    // The time zone is written only for recurring series, where occurrence times must be
    // interpreted in a zone.
    if (_hasRecurring)
      IcsTimeZone.Export(writer);//append timezone if there is recurring
  }

  /// <summary>
  /// Shared failure path for malformed calendar text; the message is localized, with the English
  /// text as fallback.
  /// </summary>
  private void _throwException()
  {
    throw new ApplicationException(C1Localizer.GetString("Exceptions", "InvalidVCALInformation",
      "It is not valid VCALENDAR information."));
  }

  /// <summary>
  /// Get vevents from stream.
  /// </summary>
  private MemoryStream GetVEvents(StreamReader reader)
  {
    // Copies every line except time zone blocks into a new stream. The opening BEGIN:VCALENDAR
    // line is checked but not copied, so the copy starts with the line after it.
    MemoryStream tempStream = new MemoryStream();
    StreamWriter writer = new StreamWriter(tempStream);
    _hasParseErrors = false;
    string lineInfo = reader.ReadLine();
    //start marker:BEGIN:VCALENDAR
    if (lineInfo == null || lineInfo.ToUpper().Contains("BEGIN:VCALENDAR") == false)
    {
      _throwException();
    }
    //read file
    while ((lineInfo = reader.ReadLine()) != null)
    {
      if (lineInfo.Length == 0)
        continue;
      string[] lineFields = lineInfo.Split(':');
      // Lines without a colon are dropped here rather than rejected; ImportAppointmentInfo applies
      // the stricter rule to the lines kept.
      if (lineFields.Length < 2)
        continue;
      if (lineFields[0].ToUpper() == "BEGIN" && lineFields[1].ToUpper() == "VTIMEZONE")//timezone
      {
        // IcsTimeZone.Import consumes the lines of the VTIMEZONE block from the same reader, so
        // none of them reach the copied stream.
        if (IcsTimeZone.Import(reader, Storage) == false)
          _hasParseErrors = true;
      }
      else
      {
        writer.WriteLine(lineInfo);
      }
    }
    // Flushing is needed before returning, or buffered lines would be missing when the caller
    // rewinds and reads the stream.
    writer.Flush();
    return tempStream;
  }

  private void ImportAppointmentInfo(StreamReader reader)
  {
    // Resetting here means only VEVENT failures found below decide the "not all information
    // imported" exception.
    _hasParseErrors = false;
    _isC1Format = false;
    // This is the line after BEGIN:VCALENDAR, usually PRODID, because GetVEvents dropped the
    // opening line.
    string lineInfo = reader.ReadLine();
    if (lineInfo.Contains("PRODID") && lineInfo.Contains("VelteNor"))
    {
      _isC1Format = true;
    }
    bool isEnded = false;
    while ((lineInfo = reader.ReadLine()) != null)
    {
      if (lineInfo.Length == 0)
        continue;

      string[] lineFields = lineInfo.Split(':');
      // Inside the calendar every non-empty line must have at least one colon, or the whole import
      // fails.
      if (lineFields.Length < 2)
        _throwException();

      switch (lineFields[0].ToUpper())
      {
        case "BEGIN":
          // ImportAppointmentExtraInfo reads the event's lines up to END:VEVENT from this same
          // reader, so the loop resumes after the event.
          if (lineFields[1].ToUpper() == "VEVENT" && ImportAppointmentExtraInfo(reader) == false)
          {
            _hasParseErrors = true;
          }
          break;
        case "END":
          if (lineFields[1].ToUpper() == "VCALENDAR")
          {
            isEnded = true;
          }
          break;
      }
      if (isEnded)
        break;
    }
    // Text that ends without END:VCALENDAR is rejected even if its events parsed.
    if (isEnded == false)
    {
      _throwException();
      return;
    }
    // The exception is thrown after all events are read, so the parsed appointments are not
    // grouped or cleaned up.
    if (_hasParseErrors)
    {
      throw new ApplicationException(C1Localizer.GetString("Exceptions", "NotAllInforImported",
        "Not all information was imported due to not valid data."));
    }
    // Groups events by the uppercased UID kept in _iCalTempInfo.label. An event without a UID gets
    // a fresh Guid key, so it always forms a group of its own.
    Dictionary<string, List<Appointment>> eventsInfo = new Dictionary<string, List<Appointment>>();
    foreach (Appointment a in Appointments)
    {
      string uid = a._iCalTempInfo.label;
      if (string.IsNullOrEmpty(uid))
      {
        uid = Guid.NewGuid().ToString();
      }
      if (eventsInfo.ContainsKey(uid) == false)
      {
        eventsInfo.Add(uid, new List<Appointment>());
      }
      eventsInfo[uid].Add(a);
    }
    // The collection is rebuilt from the groups, so events merged into a series or dropped as
    // older revisions disappear.
    Appointments.Clear();
    //Group info and do some operation, such as remove duplicate appointments
    foreach (string uid in eventsInfo.Keys)
    {
      List<Appointment> appointments = eventsInfo[uid];
      //Just one appointment, no duplicate
      if (appointments.Count == 1)
      {
        Appointment appointment = appointments[0];
        Appointments.Add(appointment);
        foreach (Appointment a in _getPatternExceptions(appointment, null))
        {
          Appointments.Add(a);
        }
      }
      else
      {
        Appointment appointmentMain = null;
        //Find out the main appointment
        foreach (Appointment a in appointments)
        {
          // The master is an event with SEQUENCE 0 and no RECURRENCE-ID. If several match, the
          // last one in the group wins because the loop does not stop.
          if (a._iCalTempInfo.flags == 0 && a._iCalTempInfo.anchor == DateTime.MinValue)
          {
            appointmentMain = a;
          }
        }

        //Found and remove it from collection
        if (appointmentMain != null)
        {
          appointments.Remove(appointmentMain);
        }

        // Without a recurring master the group is treated as revisions of one event, and only the
        // one with the highest SEQUENCE is kept.
        if (appointmentMain == null || (appointmentMain._iCalTempInfo.patterns.Count == 0 && appointmentMain._iCalTempInfo.addedDates.Count == 0))
        {
          if (appointmentMain == null)
          {
            appointmentMain = appointments[0];
            appointments.RemoveAt(0);
          }
          // Replacement needs a strictly higher SEQUENCE, so on ties the earlier event stays. For
          // example, with sequences 0, 2 and 2, the first event with 2 is kept.
          int sequence = appointmentMain._iCalTempInfo.flags;
          foreach (Appointment a in appointments)
          {
            if (sequence < a._iCalTempInfo.flags)
            {
              appointmentMain = a;
              sequence = a._iCalTempInfo.flags;
            }
          }

          Appointments.Add(appointmentMain);//just add appointment info
        }
        else
        {
          // With a recurring master the remaining events are overridden occurrences. They are
          // de-duplicated by RECURRENCE-ID, and for each anchor the highest SEQUENCE wins.
          List<Appointment> occurences = new List<Appointment>();
          occurences.Add(appointments[0]);
          appointments.RemoveAt(0);
          foreach (Appointment a in appointments)
          {
            int sequence = a._iCalTempInfo.flags;

            DateTime recurrenceID = a._iCalTempInfo.anchor;
            // Despite its name, this flag is true when an occurrence with the same anchor already
            // exists, and then the event is not appended.
            bool isNewOne = false;
            for (int occursIndex = 0; occursIndex < occurences.Count; occursIndex++)
            {
              //found one
              if (recurrenceID == occurences[occursIndex]._iCalTempInfo.anchor)
              {
                if (sequence > occurences[occursIndex]._iCalTempInfo.flags)
                {
                  occurences[occursIndex] = a;
                }
                isNewOne = true;
                break;
              }
            }
            if(isNewOne==false)
              occurences.Add(a);
          }
          Appointments.Add(appointmentMain);
          foreach (Appointment a in _getPatternExceptions(appointmentMain, occurences))
          {
            Appointments.Add(a);
          }
        }
      }
    }
  }


  /// <summary>
  /// Turns the ImportBatch of main into recurrence objects. It consumes the batch lists while doing
  /// so, so it can be used only once per appointment. It returns the appointments created besides
  /// main: extra series for additional RRULEs, or standalone copies when there is no pattern.
  /// </summary>
  private List<Appointment> _getPatternExceptions(Appointment main, List<Appointment> occurences)
  {
    List<Appointment> result = new List<Appointment>();
    ImportBatch apptInfo = main._iCalTempInfo;
    if (apptInfo.patterns.Count == 0 && apptInfo.addedDates.Count == 0)//Just normal appointment
    {
      return result;
    }
    List<RecurrencePattern> patterns = new List<RecurrencePattern>();
    RecurrencePattern pattern = null;
    //handle patterns
    while (apptInfo.patterns.Count > 1)//Only remain one pattern info
    {
      Appointment a = new Appointment();
      a.CopyFrom(main, false);//Not copy Id
      pattern = a.GetRecurrencePattern();
      apptInfo.patterns[1].SaveToPattern(pattern, Storage.Info);
      patterns.Add(pattern);
      result.Add(a);
      apptInfo.patterns.RemoveAt(1);
    }
    //handle the range
    List<Appointment> rangeOccurences = new List<Appointment>();//all of remaining info belong to this appointment.
    List<RecurrencePattern> rangePatterns = new List<RecurrencePattern>();
    // Each EXRULE is parsed into a pattern on a throwaway copy of main. It is used only to list
    // dates to exclude.
    while (apptInfo.appointments.Count > 0)
    {
      Appointment a = new Appointment();
      a.CopyFrom(main, false);
      pattern = a.GetRecurrencePattern();
      apptInfo.appointments[0].SaveToPattern(pattern, Storage.Info);
      rangePatterns.Add(pattern);
      rangeOccurences.Add(a);
      apptInfo.appointments.RemoveAt(0);
    }
    // After this, pattern is main's pattern when an RRULE existed. Otherwise it keeps the last
    // pattern assigned above, or stays null.
    if (apptInfo.patterns.Count > 0)
    {
      pattern = main.GetRecurrencePattern();
      apptInfo.patterns[0].SaveToPattern(pattern, Storage.Info);
      patterns.Add(pattern);
    }
    while (rangePatterns.Count > 0)
    {
      // Every EXRULE date inside the span of pattern, open-ended when NoEndDate is set, is added
      // once to removedDates.
      foreach (DateTime dt in rangePatterns[0].GetOccurrenceDates(pattern.PatternStartDate, pattern.NoEndDate ? DateTime.MaxValue : pattern.PatternEndDate, Storage.Info))
      {
        if (apptInfo.removedDates.Contains(dt) == false)
        {
          apptInfo.removedDates.Add(dt);
        }
      }
      rangePatterns.RemoveAt(0);
    }
    DateTime d1, d2;
    while (apptInfo.excludedRanges.Count > 0)
    {
      d1 = apptInfo.excludedRanges[0].Start;
      DateTime d1Date = d1.Date;
      d2 = apptInfo.excludedRanges[0].End;
      DateTime d2Date = d2.Date;
      // Each calendar day touched by an excluded period is removed, both ends included. For
      // example, 3rd 10:00 to 5th 09:00 removes the 3rd, 4th and 5th.
      while (d1Date <= d2Date)
      {
        if (apptInfo.removedDates.Contains(d1Date) == false)
        {
          apptInfo.removedDates.Add(d1Date);
        }
        d1Date = d1Date.AddDays(1);
      }
      apptInfo.excludedRanges.RemoveAt(0);
    }
    while (apptInfo.includedRanges.Count > 0)
    {
      d1 = apptInfo.includedRanges[0].Start;
      DateTime d1Date = d1.Date;
      d2 = apptInfo.includedRanges[0].End;
      DateTime d2Date = d2.Date;
      // Included periods are expanded day by day the same way, into addedDates.
      while (d1Date <= d2Date)
      {
        if (apptInfo.addedDates.Contains(d1Date) == false)
        {
          apptInfo.addedDates.Add(d1Date);
        }
        d1Date = d1Date.AddDays(1);
      }
      apptInfo.includedRanges.RemoveAt(0);
    }

    //remove dup ex date
    foreach (DateTime dt in apptInfo.removedDates)
    {
      if (apptInfo.addedDates.Contains(dt.Date))
      {
        apptInfo.addedDates.Remove(dt.Date);
      }
    }
    foreach (DateTime dt in apptInfo.removedDates)
    {
      // Removed dates are applied to every pattern, including the extra series split off from
      // additional RRULEs. They are applied only where the date is a valid occurrence of that
      // pattern.
      foreach (RecurrencePattern p in patterns)
      {
        if (p.IsValidOccurrence(dt, Storage.Info))
        {
          Appointment t = p.ParentAppointment.CopyForPattern();
          t.SetStart(dt);
          t.ParentRecurrence = p.ParentAppointment;
          t.RecurrenceState = RecurrenceStateEnum.Removed;
          p.RemovedOccurrences.Add(t);
        }
      }
    }

    if (pattern != null)
    {
      // An added date that the pattern would not produce anyway becomes an exception of main with
      // main's duration, and with a reminder when main has one.
      foreach (DateTime dt in apptInfo.addedDates)
      {
        if (pattern.IsValidOccurrence(dt, Storage.Info) == false)
        {
          Appointment t = main.CopyForPattern();
          t.SetStart(dt);
          t.SetDuration(main.Duration);
          t.ParentRecurrence = main;
          t.RecurrenceState = RecurrenceStateEnum.Exception;
          if (main.Reminder != null)
          {
            t.SetReminder();
          }
          pattern.Exceptions.Add(t);
        }
      }
      if (occurences != null)
      {
        foreach (Appointment a in occurences)
        {
          // An override moved to a different day also needs its original anchor marked as removed;
          // otherwise the series would still show it on the anchor day.
          if (a._iCalTempInfo.anchor.Date != a.Start.Date)
          {
            Appointment t = main.CopyForPattern();
            t.SetStart(a._iCalTempInfo.anchor);
            t.ParentRecurrence = main;
            t.RecurrenceState = RecurrenceStateEnum.Removed;
            pattern.RemovedOccurrences.Add(t);
          }
          a.ParentRecurrence = main;
          a.RecurrenceState = RecurrenceStateEnum.Exception;
          pattern.Exceptions.Add(a);
        }
      }
    }
    else
    {
      // Without any pattern, each RDATE becomes an independent non-recurring copy at main's time
      // of day. For example, date D with main at 14:30 starts at D 14:30.
      foreach (DateTime dt in apptInfo.addedDates)
      {
        Appointment t = main.CopyForPattern();
        t.SetStart(dt.Add(main.Start.TimeOfDay));
        t.SetDuration(main.Duration);
        t.RecurrenceState = RecurrenceStateEnum.NotRecurring;
        if (main.Reminder != null)
        {
          t.SetReminder();
        }
        result.Add(t);
      }
    }
    // Each pattern is marked dirty after the removed occurrences and exceptions have been added.
    foreach (RecurrencePattern rp in patterns)
    {
      rp.SetDirty();
    }
    return result;
  }

  /// <summary>
  /// Parses one VEVENT, starting after its BEGIN line, into a new Appointment added to
  /// Appointments. It returns false on a malformed property or when the stream ends before
  /// END:VEVENT. Recurrence data goes into an ImportBatch kept on the appointment for
  /// ImportAppointmentInfo.
  /// </summary>
  private bool ImportAppointmentExtraInfo(StreamReader reader)
  {
    Appointment a = new Appointment();
    a.ParentCollection = Storage.AppointmentStorage.Appointments;
    ImportBatch apptInfo = new ImportBatch();
    // An event without DTSTART keeps the start the new Appointment already has.
    DateTime dtStart = a.Start;
    DateTime dtEnd = DateTime.MinValue;

    bool isAllDayEvent = false;
    string lineInfo = reader.ReadLine();
    string strAllDayEventStauts=string.Empty;
    bool isBusyStatusDefined = false;
    string strStatus=string.Empty;
    while (lineInfo != null)
    {
      if (lineInfo.Length == 0)
      {
        lineInfo = reader.ReadLine();
        continue;
      }
      string[] lineFields;
      // Parameters are split off only when a semicolon comes before the first colon. Then field 1
      // holds the first parameter and the value usually sits in field 2, for example
      // DTSTART;VALUE=DATE:20230101.
      if (lineInfo.IndexOf(';') > 0 && lineInfo.IndexOf(';') < lineInfo.IndexOf(':'))
      {
        lineFields = lineInfo.Split(':', ';');
        if (lineFields.Length < 2)
          return false;
      }
      else
      {
        lineFields = lineInfo.Split(':');
        if (lineFields.Length < 2)
          return false;

        // Only unparameterized values are unescaped here. Properties whose text may contain colons
        // take the text after the first colon instead of field 1.
        lineFields[1] = Replace(lineFields[1]);
      }

      switch (lineFields[0].ToUpper())
      {
        case "UID":
          string strValue = lineFields[1].ToUpper();
          apptInfo.label = strValue;
          // The stored label is uppercased for grouping. The Guid is parsed from the text before
          // any "@", so an Id-style UID restores the appointment Id.
          strValue = strValue.Contains("@") ? lineFields[1].Remove(strValue.IndexOf('@')) : lineFields[1];
          Guid guidValue;
          if (Guid.TryParse(strValue, out guidValue))
          {
            a.Id = guidValue;
          }
          break;
        case "DTSTART":
          if (lineFields.Length == 2)
          {
            if (IcsFormat.TryParseDateTime(lineFields[1].ToUpper().Trim(), "", out dtStart) == false)
              return false;
          }
          else
          {
            // VALUE=DATE marks an all-day event; END:VEVENT uses this only when DTEND is missing.
            if (lineFields[1].ToUpper().Trim() == "VALUE=DATE")
            {
              isAllDayEvent = true;
            }
            if (IcsFormat.TryParseDateTime(lineFields[2].ToUpper().Trim(), lineFields[1], out dtStart) == false)
              return false;
          }
          break;
        case "DTEND":
          if (lineFields.Length == 2)
          {
            if (IcsFormat.TryParseDateTime(lineFields[1].ToUpper().Trim(), "", out dtEnd) == false)
              return false;
          }
          else
          {
            if (IcsFormat.TryParseDateTime(lineFields[2].ToUpper().Trim(), lineFields[1], out dtEnd) == false)
              return false;
          }
          break;
        case "DESCRIPTION":
          a.Body = Replace(lineInfo.Substring(lineInfo.IndexOf(':') + 1));
          break;
        case "SUMMARY":
          a.Subject = Replace(lineInfo.Substring(lineInfo.IndexOf(':') + 1));
          break;
        case "CLASS":
          // The comparison is case-sensitive, so any value other than exactly PUBLIC makes the
          // appointment private.
          if (lineFields[1] == "PUBLIC")
            a.Private = false;
          else
            a.Private = true;
          break;
        case "CATEGORIES":
          string[] strCategories = lineFields.Length == 2 ? lineFields[1].Split(',') : lineFields[2].Split(',');
          for (int nCategory = 0; nCategory < strCategories.Length; nCategory++)
          {
            string strCategory = strCategories[nCategory];
            Category category = new Category();
            // Backslashes are turned into spaces and the text trimmed. _fillStorage then reuses an
            // existing category with the same text instead of adding a duplicate.
            category.Text = strCategory.Replace('\\', ' ').Trim();
            category = _fillStorage(Storage.CategoryStorage, category);
            a.Categories.Add(category);
          }
          break;
        case "RESOURCES":
          string[] strResources = lineFields.Length == 2 ? lineFields[1].Split(',') : lineFields[2].Split(',');
          for (int nResource = 0; nResource < strResources.Length; nResource++)
          {
            string strResource = strResources[nResource];
            Resource resource = new Resource();
            resource.Text = strResource.Replace('\\', ' ').Trim();
            resource = _fillStorage(Storage.ResourceStorage, resource);
            a.Resources.Add(resource);
          }
          break;
        case "LOCATION":
          a.Location = Replace(lineInfo.Substring(lineInfo.IndexOf(':') + 1));
          break;
        case "X-C1-CUSTOMDATA":
          a.CustomData = Replace(lineInfo.Substring(lineInfo.IndexOf(':') + 1));
          break;
        case "X-C1-APPTYPE":
          a.AppointmentType = Replace(lineInfo.Substring(lineInfo.IndexOf(':') + 1));
          break;
        case "COMMENT":
          // COMMENT text is held until END:VEVENT and placed into CustomData or Tag, whichever is
          // still empty.
          strAllDayEventStauts = Replace(lineInfo.Substring(lineInfo.IndexOf(':') + 1));
          break;
        case "X-C1-LABEL":
          // Expects the form X-C1-LABEL;guid:text. The Guid lets a re-imported label match the
          // stored one by Id.
          Label label = new Label(lineFields[2]);
          label.SetId(new Guid(lineFields[1]));
          label = _fillStorage(Storage.LabelStorage, label);
          a.Label = label;
          break;
        case "PRIORITY":
          int niImportant = 5;
          if (int.TryParse(lineFields[1].Trim(), out niImportant) == false)
          {
            return false;
          }
          // Values below 5, including 0, map to High, exactly 5 to Normal, and above 5 to Low; for
          // example 1 gives High and 9 gives Low.
          if (niImportant < 5)
          {
            a.Importance = ImportanceEnum.High;
          }
          else if (niImportant == 5)
          {
            a.Importance = ImportanceEnum.Normal;
          }
          else
          {
            a.Importance = ImportanceEnum.Low;
          }
          break;
        case "X-C1-STATUS":
          Status status = new Status(lineFields[2]);
          status.SetId(new Guid(lineFields[1]));
          status = _fillStorage(Storage.StatusStorage, status);
          a.BusyStatus = status;
          // An explicit status from this writer suppresses the STATUS/TRANSP fallback applied at
          // END:VEVENT.
          isBusyStatusDefined = true;
          break;
        case "STATUS":
          strStatus = lineFields[1];
          break;
        case "TRANSP":
          // For other producers, TRANSP overwrites any STATUS seen so far; the last of the two
          // lines read decides the busy status text.
          if (_isC1Format == false )
          {
            if (lineFields[1].ToUpper() == "OPAQUE")
              strStatus = "Busy";
            else
              strStatus = "Free";
          }
          break;
        case "CONTACT":
          Contact contact = new Contact();
          if (lineFields.Length == 2)
          {
            contact.Text = lineFields[1];
          }
          else
          {
            contact.Text = lineFields[2];
          }
          contact = _fillStorage(Storage.ContactStorage, contact);
          a.Links.Add(contact);
          break;
        case "RRULE":
          if (RecurrenceRule.TryParseRule(lineFields[1], apptInfo.patterns) == false)
          {
            return false;
          }
          break;
        case "RDATE":
          // With parameters, a value containing "/" is a list of periods; otherwise it is a list
          // of dates parsed with the parameters.
          if (lineFields.Length == 3)
          {
            if (lineFields[2].Contains("/"))
            {
              if (DateRange.TryParseList(lineFields[2], apptInfo.includedRanges, lineFields[1]) == false)
                return false;
            }
            else
            {
              if (IcsFormat.TryParseDates(lineFields[2], apptInfo.addedDates, lineFields[1]) == false)
                return false;
            }
          }
          else
          {
            if (IcsFormat.TryParseDates(lineFields[1], apptInfo.addedDates, "") == false)
              return false;
          }
          break;
        case "EXDATE":
          if (lineFields.Length == 3)
          {
            if (lineFields[2].Contains("/"))
            {
              if (DateRange.TryParseList(lineFields[2], apptInfo.excludedRanges, lineFields[1]) == false)
                return false;
            }
            else
            {
              if (IcsFormat.TryParseDates(lineFields[2], apptInfo.removedDates, lineFields[1]) == false)
                return false;
            }
          }
          else
          {
            if (IcsFormat.TryParseDates(lineFields[1], apptInfo.removedDates, "") == false)
              return false;
          }
          // Excluded dates are cut to the date part, so later checks compare whole days.
          List<DateTime> dates = new List<DateTime>();
          foreach (DateTime dt in apptInfo.removedDates)
          {
            dates.Add(dt.Date);
          }
          apptInfo.removedDates = dates;
          break;
        case "EXRULE":
          if (RecurrenceRule.TryParseRule(lineFields[1], apptInfo.appointments) == false)
          {
            return false;
          }
          break;
        case "BEGIN":
          if (lineFields[1].ToUpper() == "VALARM" && IcsFormat.ReadAlarm(reader, a) == false)
            return false;
          break;
        case "SEQUENCE":
          // An unparsable SEQUENCE is ignored rather than failing the event, leaving it at the
          // ImportBatch default.
          int niSequence = 0;
          if (int.TryParse(lineFields[1].Trim(), out niSequence) == false)
          {
            break;
          }
          apptInfo.flags = niSequence;
          break;
        case "RECURRENCE-ID":
          // A RANGE parameter shifts the value one field to the right. "RECURRENCE-ID:X" reads
          // field 1. With a single TZID parameter, field 2 is read using field 1. With RANGE first
          // and then TZID, field 3 is read using field 2.
          bool bHasRange = lineFields[1].Contains("RANGE");
          if (lineFields[1].Contains("THISANDFUTURE"))
          {
            apptInfo.level = 1;
          }
          int niIndex = bHasRange ? 3 : 2;
          if (lineFields.Length == niIndex)
          {
            if (IcsFormat.TryParseDateTime(lineFields[niIndex - 1].ToUpper().Trim(), "", out apptInfo.anchor) == false)
              return false;
          }
          else
          {
            if (IcsFormat.TryParseDateTime(lineFields[niIndex].ToUpper().Trim(), lineFields[niIndex - 1], out apptInfo.anchor) == false)
              return false;
          }
          break;
        case "END":
          if (lineFields[1].ToUpper().Contains("VEVENT"))
          {
            a.Start = dtStart;
            // Without DTEND, an all-day event lasts one day and a timed event has zero length.
            if (dtEnd == DateTime.MinValue)
            {
              if (isAllDayEvent)
              {
                a.End = a.Start.AddDays(1);
              }
              else
              {
                a.End = a.Start;
              }
            }
            else
            {
              a.End = dtEnd;
            }
            // Midnight to midnight spanning at least one day is flagged all-day; for example, the
            // 1st 00:00 to the 2nd 00:00.
            if (a.Start.TimeOfDay.TotalMinutes==0)
            {
              if (a.End.TimeOfDay.TotalMinutes == 0)
              {
                if (a.Duration.TotalDays >= 1)
                {
                  a.AllDayEvent = true;
                }
              }
            }
            if (string.IsNullOrEmpty(strAllDayEventStauts)==false)
            {
              if (string.IsNullOrEmpty(a.CustomData))
              {
                a.CustomData = strAllDayEventStauts;
              }
              else if (a.Tag == null)
              {
                a.Tag = strAllDayEventStauts;
              }
            }
            // The busy status falls back to the STATUS/TRANSP text, resolved against stored
            // statuses by name.
            if (isBusyStatusDefined == false && string.IsNullOrEmpty(strStatus) == false)
            {
              Status busyStatus = new Status();
              busyStatus.Text = strStatus;
              busyStatus = _fillStorage(Storage.StatusStorage, busyStatus);
              a.BusyStatus = busyStatus;
            }

            a._iCalTempInfo = apptInfo;
            Appointments.Add(a);
            return true;
          }
          break;
      }
      lineInfo = reader.ReadLine();
    }
    return false;
  }

  /// <summary>
  /// Undoes iCalendar text escaping for commas, semicolons and \n, \r sequences; other backslashes
  /// stay as they are.
  /// </summary>
  private string Replace(string input)
  {
    return input.Replace("\\,", ",").Replace("\\" + ";", ";").Replace("\\n", "\n").Replace("\\r", "\r");
  }

  /// <summary>
  /// Returns the stored object matching input, otherwise adds input. The lookup tries the Id when
  /// it is not empty, then the Index when it is not -1, then a case-insensitive text match. When a
  /// match is found, input is discarded.
  /// </summary>
  private static T _fillStorage<T, M>(BaseStorage<T, M> storage, T input)
    where T : BaseObject, new()
    where M : MappingCollectionBase<T>, new()
  {
    T t = default(T);
    if (input.Id.Equals(Guid.Empty) == false && storage.Objects.Contains(input.Id))
    {
      t = storage.Objects[input.Id];
    }
    else if (input.Index != -1 && storage.Objects.Contains(input.Index))
    {
      t = storage.Objects.GetItem(input.Index);
    }
    else
    {
      foreach (T o in storage.Objects)
      {
        if (o.Text.ToUpper().Equals(input.Text.ToUpper()))
        {
          t = o;
          break;
        }
      }
    }
    if (t != null)//Found
    {
      return t;
    }
    // A new object without an Id gets a fresh Guid only when the storage maps Ids; otherwise it is
    // added with an empty Id.
    if (input.Id.Equals(Guid.Empty) && storage.Mappings.IdMapping.IsMapped)
      input.Id = Guid.NewGuid();

    storage.Objects.Add(input);
    return input;
  }
  #endregion
}
