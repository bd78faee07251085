/*
 * Saves and loads the storage's collections as XML under a C1Schedule root whose version attribute
 * holds the executing assembly's full name. WriteData emits a wrapper element for each non-empty
 * collection and fills it through each item's ToXml. ReadData checks the root, then hands each
 * child element, chosen by its name, to a typed loader through a subtree reader. The loaders
 * append to the current collections and build each item with FromXml. The reader and writer
 * settings are static and shared by every instance.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using C1.Schedule;

internal class XmlScheduleStorage : SchedulePersisterBase
{
    internal static XmlWriterSettings WriterSettings;
    internal static XmlReaderSettings ReaderSettings;
    static XmlScheduleStorage()
    {
        WriterSettings = new XmlWriterSettings();
        ReaderSettings = new XmlReaderSettings();
        WriterSettings.OmitXmlDeclaration = true;
        // Skipping whitespace, comments and processing instructions makes each Read in the loaders
        // land on an element or an end tag. The loops stop at the first non-element node, so those
        // nodes would end them early. A document with a DTD makes the reader throw.
        ReaderSettings.DtdProcessing = DtdProcessing.Prohibit;
        ReaderSettings.IgnoreWhitespace = true;
        ReaderSettings.IgnoreComments = true;
        ReaderSettings.IgnoreProcessingInstructions = true;
    }
    /// <summary>
    /// Returns the text of the current element and leaves the reader after that text. An empty
    /// element, an element that closes at once, or a reader that is not interactive gives an empty
    /// string. Content that is not a plain Text node, such as CDATA, also gives an empty string and
    /// is not skipped.
    /// </summary>
    public static String ReadElementText(XmlReader xr)
    {
        if (xr.ReadState != ReadState.Interactive) return String.Empty;
        if (xr.NodeType == XmlNodeType.Element)
        {
            if (xr.IsEmptyElement || !xr.Read() || xr.NodeType == XmlNodeType.EndElement) return String.Empty;
        }
        String sb = String.Empty;
        if (xr.NodeType == XmlNodeType.Text)
        {
            sb = xr.Value;
            xr.Read();
        }
        return sb;
    }

    public XmlScheduleStorage(C1ScheduleStorage storage)
        : base(storage)
    {
    }

    //Call this function to export to .c1s (new format)
    protected override void WriteData(Stream s)
    {
        using (XmlWriter xw = XmlWriter.Create(s, WriterSettings))
        {
            OpenXmlFile(xw);
            // save categories
            if (Categories.Count > 0)
            {
                xw.WriteStartElement("Categories");
                foreach (Category category in Categories)
                    category.ToXml(xw);
                xw.WriteEndElement();
            }
            // save labels
            if (Labels.Count > 0)
            {
                xw.WriteStartElement("Labels");
                foreach (Label label in Labels)
                    label.ToXml(xw);
                xw.WriteEndElement();
            }
            // save resources
            if (Resources.Count > 0)
            {
                xw.WriteStartElement("Resources");
                foreach (Resource resource in Resources)
                    resource.ToXml(xw);
                xw.WriteEndElement();
            }
            // save statuses
            if (Statuses.Count > 0)
            {
                xw.WriteStartElement("Statuses");
                foreach (Status status in Statuses)
                    status.ToXml(xw);
                xw.WriteEndElement();
            }
            // save contacts
            if (Contacts.Count > 0)
            {
                xw.WriteStartElement("Contacts");
                foreach (Contact contact in Contacts)
                    contact.ToXml(xw);
                xw.WriteEndElement();
            }
            // save owners
            if (OwnerContacts.Count > 0)
            {
                xw.WriteStartElement("Owners");
                foreach (Contact contact in OwnerContacts)
                    contact.ToXml(xw);
                xw.WriteEndElement();
            }

            if (Appointments.Count > 0)
            {
                xw.WriteStartElement("Appointments");
                foreach (Appointment appointment in Appointments)
                    appointment.ToXml(xw);
                xw.WriteEndElement();
            }

            CloseXmlFile(xw);
        }
    }

    //Call this function to import (new format)
    protected override void ReadData(Stream s)
    {
        using (XmlReader xr = XmlReader.Create(s, ReaderSettings))
        {
            // The first node read must be the C1Schedule element. WriteData omits the XML
            // declaration, and a file that begins with one, or with any other node, throws here.
            if (!(xr.Read() && xr.Name == "C1Schedule")) {
                throw new ApplicationException(C1.Schedule.Localization.C1Localizer.GetString("Exceptions", "XmlImportError", "Cannot find C1Schedule node."));
            }
            
            // After the subtree reader is disposed, the outer reader rests on the end of that
            // child, so the next Read reaches the following sibling. The loop stops at the root's
            // end tag, and elements with unknown names are skipped whole.
            while (xr.Read() && xr.NodeType == XmlNodeType.Element)
            {
                using (XmlReader xrInner = xr.ReadSubtree())
                {
                    switch (xr.Name)
                    {
                        case "Categories":
                            LoadListsFromXml<Category>(xrInner, Categories);
                            break;
                        case "Labels":
                            LoadListsFromXml<Label>(xrInner, Labels);
                            break;
                        case "Resources":
                            LoadListsFromXml<Resource>(xrInner, Resources);
                            break;
                        case "Statuses":
                            LoadListsFromXml<Status>(xrInner, Statuses);
                            break;
                        case "Contacts":
                            LoadListsFromXml<Contact>(xrInner, Contacts);
                            break;
                        case "Owners":
                            LoadListsFromXml<Contact>(xrInner, OwnerContacts);
                            break;
                        case "Appointments":
                            LoadAppointmentsFromXml(xrInner);
                            break;
                    }
                }
            }
        }
    }

    void LoadListsFromXml<T>(XmlReader xr, List<T> list)
        where T : BaseObject, new()
    {
        // This Read puts the subtree reader on the wrapper element itself. Each later Read reaches
        // one child, which the item reads through its own subtree, until the wrapper's end tag
        // ends the loop. Items are appended to the list as it stands.
        xr.Read();
        while (xr.Read() && xr.NodeType == XmlNodeType.Element)
        {
            using (XmlReader sub = xr.ReadSubtree())
            {
                T obj = new T();
                obj.FromXml(sub);
                list.Add(obj);
            }
        }
    }

    void LoadAppointmentsFromXml(XmlReader xr)
    {
        xr.Read();
        while (xr.Read() && xr.NodeType == XmlNodeType.Element)
        {
            using (XmlReader sub = xr.ReadSubtree())
            {
                Appointment app = new Appointment();
                // The parent collection is assigned before FromXml runs, so the appointment
                // already refers to the storage's appointment collection while its data is read.
                app.ParentCollection = Storage.AppointmentStorage.Appointments;
                app.FromXml(sub);
                Appointments.Add(app);
            }
        }
    }

    void OpenXmlFile(XmlWriter xw)
    {
        xw.WriteStartElement("C1Schedule");
        xw.WriteAttributeString("version", Assembly.GetExecutingAssembly().FullName);
    }
    static void CloseXmlFile(XmlWriter xw)
    {
        // Closes the root element and flushes; the using block in WriteData disposes the writer
        // afterwards.
        xw.WriteEndElement();
        xw.Flush();
    }
}
