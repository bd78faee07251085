/*
 * Base class that saves and loads a schedule storage by staging its objects in protected lists,
 * while a subclass writes and reads those lists to and from a stream. Saving fills the lists from
 * the storage, or only from the given appointments, then calls WriteData and clears them. Loading
 * clears the lists, points Appointments at a fresh List, calls ReadData, then merges the results
 * into the storage and raises its loaded event. The lists are shared state between these steps, so
 * an instance is suited to one operation at a time.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using C1.Schedule;

internal abstract class SchedulePersisterBase
{
    /// <summary>
    /// Staging lists shared with the subclass; the constructor creates them and they are only
    /// cleared afterwards, never replaced.
    /// </summary>
    protected List<Category> Categories = null;
    protected List<Label> Labels;
    protected List<Resource> Resources;
    protected List<Status> Statuses;
    protected List<Contact> Contacts;
    protected List<Contact> OwnerContacts;
    protected C1ScheduleStorage Storage;

    /// <summary>
    /// Set for each operation: to the storage's own collection or the caller's list when saving, to
    /// a new List when loading, and back to null by CleanUp.
    /// </summary>
    protected IList<Appointment> Appointments;

    protected abstract void WriteData(Stream stream);
    protected abstract void ReadData(Stream stream);

    public SchedulePersisterBase(C1ScheduleStorage storage)
    {
        Storage = storage;
        Categories = new List<Category>();
        Labels = new List<Label>();
        Resources = new List<Resource>();
        Statuses = new List<Status>();
        Contacts = new List<Contact>();
        OwnerContacts = new List<Contact>();
    }

    /// <summary>
    /// FileMode.Create overwrites an existing file.
    /// </summary>
    public void SaveToFile(string path)
    {
        using (FileStream oFileStream = new FileStream(path, FileMode.Create))
        {
            SaveToStream(oFileStream);
        }
    }

    public void SaveToStream(System.IO.Stream stream)
    {
        Appointments = Storage.AppointmentStorage.Appointments;
        FillCollections(true);

        WriteData(stream);

        CleanUp();
    }

    public void SaveAppointmentsToFile(string path, IList<Appointment> appointments)
    {
        using (FileStream oFileStream = new FileStream(path, FileMode.Create))
        {
            SaveAppointmentsToStream(oFileStream, appointments);
        }
    }

    /// <summary>
    /// Only the appointments given, plus the objects they refer to, are written; the storage's
    /// other objects are left out.
    /// </summary>
    public void SaveAppointmentsToStream(Stream stream, IList<Appointment> appointments)
    {
        Appointments = appointments;
        FillCollections(false);

        WriteData(stream);

        CleanUp();
    }

    public void LoadFromFile(string path)
    {
        // FileMode.Open requires the file to exist already.
        using (FileStream oFileStream = new FileStream(path, FileMode.Open))
        {
            LoadFromStream(oFileStream);
        }
    }


    /// <summary>
    /// CleanUp comes first so that nothing left in the lists from an earlier operation gets merged
    /// in.
    /// </summary>
    public void LoadFromStream(Stream stream)
    {
        CleanUp();

        // initialize collection.
        Appointments = new List<Appointment>();

        ReadData(stream);

        ProcessReceivedData();
    }

    /// <summary>
    /// Reads without merging anything into the storage and without clearing the lists before or
    /// after; only the appointment list is returned.
    /// </summary>
    public IList<Appointment> ReadAppointments(Stream stream)
    {
        // initialize collection.
        Appointments = new List<Appointment>();

        ReadData(stream);
        return Appointments;
    }

    protected virtual void FillCollections(bool saveAll)
    {
        Categories.Clear();
        Labels.Clear();
        Resources.Clear();
        Statuses.Clear();
        Contacts.Clear();
        OwnerContacts.Clear();

        // With saveAll, every object in the storage is written, whether or not any appointment
        // uses it.
        if (saveAll)
        {
            Categories.AddRange(Storage.CategoryStorage.Categories);
            Labels.AddRange(Storage.LabelStorage.Labels);
            Resources.AddRange(Storage.ResourceStorage.Resources);
            Statuses.AddRange(Storage.StatusStorage.Statuses);
            Contacts.AddRange(Storage.ContactStorage.Contacts);
            OwnerContacts.AddRange(Storage.OwnerStorage.Contacts);
        }
        else
        {
            // Otherwise each related object is collected once, tested with List.Contains. An
            // appointment with no owner adds nothing to OwnerContacts, so WriteData can leave that
            // array out.
            foreach (Appointment app in Appointments)
            {
                foreach (Category category in app.Categories)
                {
                    if (!Categories.Contains(category))
                    {
                        Categories.Add(category);
                    }
                }
                if (app.Label != null && !Labels.Contains(app.Label))
                {
                    Labels.Add(app.Label);
                }
                foreach (Resource resource in app.Resources)
                {
                    if (!Resources.Contains(resource))
                    {
                        Resources.Add(resource);
                    }
                }
                if (app.BusyStatus != null && !Statuses.Contains(app.BusyStatus))
                {
                    Statuses.Add(app.BusyStatus);
                }
                foreach (Contact contact in app.Links)
                {
                    if (!Contacts.Contains(contact))
                    {
                        Contacts.Add(contact);
                    }
                }
                if (app.Owner != null && !OwnerContacts.Contains(app.Owner))
                {
                    OwnerContacts.Add(app.Owner);
                }
            }
        }
    }

    private void CleanUp()
    {
        Categories.Clear();
        Labels.Clear();
        Resources.Clear();
        Statuses.Clear();
        Contacts.Clear();
        OwnerContacts.Clear();
        Appointments = null;
    }

    #region processing received data method
    /// <summary>
    /// Non-appointment objects are merged first, so that matching stored objects are already up to
    /// date or added before the appointments are.
    /// </summary>
    private void ProcessReceivedData()
    {
        #region processing non-appointments

        AddLabels<Label, BaseObjectMappingCollection<Label>>(Storage.LabelStorage, Labels);

        AddLabels<Resource, BaseObjectMappingCollection<Resource>>(Storage.ResourceStorage, Resources);

        AddLabels<Status, BaseObjectMappingCollection<Status>>(Storage.StatusStorage, Statuses);

        AddLabels<Contact, BaseObjectMappingCollection<Contact>>(Storage.ContactStorage, Contacts);
        AddLabels<Contact, BaseObjectMappingCollection<Contact>>(Storage.OwnerStorage, OwnerContacts);

        AddLabels<Category, BaseObjectMappingCollection<Category>>(Storage.CategoryStorage, Categories);

        #endregion

        #region processing appointments

        // Add appointments - now all that needed already added
        foreach (Appointment app in Appointments)
        {
            // Find for the loaded appointment exists- appointment with same Id or index
            Appointment dbApp = null;
            // An appointment is matched by non-empty Id first, then by Index, but only when the
            // storage maps an index and the loaded Index is not -1.
            if (!app.Id.Equals(Guid.Empty) && this.Storage.AppointmentStorage.Appointments.Contains(app.Id))
            {
                dbApp = Storage.AppointmentStorage.Appointments[app.Id];
            }
            else if (Storage.AppointmentStorage.Mappings.IndexMapping.IsMapped && 
                app.Index != -1 && this.Storage.AppointmentStorage.Appointments.Contains(app.Index))
            {
                dbApp = Storage.AppointmentStorage.Appointments.GetItem(app.Index);
            }

            if (dbApp != null)
            {
                // co-owner should not change
                app.ParentCollection = dbApp.ParentCollection;
                // A matched stored appointment is updated in place, and the loaded object itself
                // is not added.
                dbApp.CopyFrom(app, false);
            }
            else
            {
                // If the loaded app has empty Id guid, it must obtain the new value.
                if (app.Id.Equals(Guid.Empty) && Storage.AppointmentStorage.Mappings.IdMapping.IsMapped)
                {
                    // A new Id is given only when the storage maps Ids; otherwise an appointment
                    // with an empty Id is added as it is.
                    app.Id = Guid.NewGuid();
                }
                Storage.AppointmentStorage.Appointments.Add(app);
            }
        }
        #endregion

        // The event is raised after every appointment has been merged, and CleanUp follows it.
        this.Storage.RaiseAppointmentsLoaded();
        CleanUp();
    }

    /// <summary>
    /// Merges loaded objects of one kind into their storage, matching each against the stored
    /// objects; matched objects get only their color, brush, menu caption and text updated.
    /// </summary>
    private static void AddLabels<T, TMappingCollection>(BaseStorage<T, TMappingCollection> storage, List<T> labels) where T : BaseObject, new() where TMappingCollection : MappingCollectionBase<T>, new()
    {
        // Include labels
        foreach (T label in labels)
        {
            // Find for the loaded label exists- label with same Id or Text 
            T dbLabel = null;
            // The text fallback runs whenever neither Id nor Index finds a match, including when
            // the loaded Id is non-empty but unknown to the storage.
            if (!label.Id.Equals(Guid.Empty) && storage.Objects.Contains(label.Id))
            {
                dbLabel = storage.Objects[label.Id];
            }
            else if (storage.Mappings.IndexMapping.IsMapped && label.Index != -1 &&
                storage.Objects.Contains(label.Index))
            {
                dbLabel = storage.Objects.GetItem(label.Index);
            }
            else
            {
                foreach (T l in storage.Objects)
                {
                    // The comparison ignores case by comparing upper-cased text. Example: a loaded
                    // "Important" matches a stored "IMPORTANT", whose Text then becomes
                    // "Important".
                    if (l.Text.ToUpper().Equals(label.Text.ToUpper()))
                    {
                        dbLabel = l;
                        break;
                    }
                }
            }

            if (dbLabel != null)
            {
                // The four property changes are made inside one BeginEdit/EndEdit pair.
                dbLabel.BeginEdit();

                dbLabel.Color = label.Color;
                dbLabel.Brush = label.Brush;
                dbLabel.MenuCaption = label.MenuCaption;
                dbLabel.Text = label.Text;

                dbLabel.EndEdit();
            }
            else
            {
                // If the loaded label has empty Id guid, it must obtain the new value.
                if (label.Id.Equals(Guid.Empty) && storage.Mappings.IdMapping.IsMapped)
                {
                    label.Id = Guid.NewGuid();
                }
                storage.Objects.Add(label);
            }
        }
    }
    #endregion processing received data method
}
