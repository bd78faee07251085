/*
 * Saves and loads a schedule storage's collections as a run of separate BinaryFormatter graphs in
 * a fixed order: labels, resources, statuses, contacts and categories, then owner contacts if
 * there are any, then appointments. ReadData must take the graphs in that same order, and it tells
 * whether owner contacts are present by the type of the sixth graph. The nested binder steers each
 * type the stream names to the executing assembly, renames the legacy namespace and refuses any
 * type outside the schedule's own set. After loading, each appointment finishes its edit and loses
 * a recurrence state that has no pattern.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using C1.Schedule;

internal class BinarySchedulePersister : SchedulePersisterBase
{
    /// <summary>
    /// Used only while reading, so that data saved by related schedule assemblies resolves to the
    /// types in this one.
    /// </summary>
    private sealed class SerializationTypeBinder : SerializationBinder
    {
        /// <summary>
        /// A stream assembly name that merely contains any of these strings is treated as this
        /// assembly.
        /// </summary>
        public static string[] KnownAssemblyNames = new string[] { 
            "C1.Win.C1Schedule", "C1.Win.Schedule", "C1.WPF.Schedule", 
            "C1.Web.UI.Controls", "C1.WPF.C1Schedule", "C1.Web.C1Schedule",
            "C1.ScheduleCore", "C1.Win.ScheduleCore", "C1.WPF.ScheduleCore" };

        public override System.Type BindToType(string assemblyName, string typeName)
        {
            System.Type typeToDeserialize = null;
            AssemblyName currName = Assembly.GetExecutingAssembly().GetName();

            // The match is a substring test, so a full name with another version or culture but
            // the same simple name is also rewritten to this assembly's full name.
            if (assemblyName.Contains(currName.Name))
            {
                // fix for the cross desktop scheduler suite usage - here we have to convert
                // an assembly name, because wpf and winforms versions have different assembly
                // names.
                assemblyName = Assembly.GetExecutingAssembly().FullName;
            }
            else
                // WPF Schedule supports suite saved properties
                foreach (string assemblyNameToReplace in KnownAssemblyNames)
                {
                    if (assemblyName.Contains(assemblyNameToReplace))
                    {
                        assemblyName = Assembly.GetExecutingAssembly().FullName;
                        break;
                    }
                }

            // Winforms names of custom types use the legacy namespace
            if (typeName.Contains("C1.C1Schedule"))
            {
                // For example "C1.C1Schedule.Appointment" becomes "C1.Schedule.Appointment".
                typeName = typeName.Replace("C1.C1Schedule", "C1.Schedule");
            }

            // convert custom brush type
            if (typeName.EndsWith("C1Brush"))
            {
                // Any type name ending in C1Brush maps to the factory's brush type, whatever
                // assembly the stream names.
                typeToDeserialize = C1BrushFactory.C1BrushType;
            }
            else if (typeName.Contains("System.Collections.Generic.List"))
            {
                // Every generic list name is read as a list of appointments, whatever element type
                // the stream gives.
                typeName = "System.Collections.Generic.List`1[[C1.Schedule.Appointment]]";
                typeToDeserialize = System.Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
            }
            else
            {
                typeToDeserialize = System.Type.GetType(
                    string.Format("{0}, {1}", typeName, assemblyName));
            }

            // Only the schedule's own types, its brush, the Guid of their ids and the appointment
            // list are read; any other type the stream names is refused (null would let the
            // formatter resolve it itself).
            if (typeToDeserialize == null || (typeToDeserialize.Assembly != Assembly.GetExecutingAssembly()
                && typeToDeserialize != C1BrushFactory.C1BrushType && typeToDeserialize != typeof(Guid)
                && typeToDeserialize != typeof(List<Appointment>)))
            {
                throw new SerializationException(string.Format("The type {0} is not part of a schedule.", typeName));
            }

            return typeToDeserialize;
        }
    }

    public BinarySchedulePersister(C1ScheduleStorage storage)
        : base(storage)
    {
    }

    protected override void WriteData(System.IO.Stream stream)
    {
        var formatter = new BinaryFormatter();
        // Type information is written only where the formatter needs it.
        formatter.TypeFormat = FormatterTypeStyle.TypesWhenNeeded;

        formatter.Serialize(stream, Labels.ToArray());
        formatter.Serialize(stream, Resources.ToArray());
        formatter.Serialize(stream, Statuses.ToArray());
        formatter.Serialize(stream, Contacts.ToArray());
        formatter.Serialize(stream, Categories.ToArray());

        // An empty owner list is not written, so the stream holds six graphs instead of seven.
        if (OwnerContacts.Count > 0)
        {
            formatter.Serialize(stream, OwnerContacts.ToArray());
        }

        // The appointments are copied into an array so that they are written as a single array
        // graph, which ReadData casts back to Appointment[].
        Appointment[] apps = new Appointment[Appointments.Count];
        Appointments.CopyTo(apps, 0);
        formatter.Serialize(stream, apps);
    }

    protected override void ReadData(System.IO.Stream stream)
    {
        var formatter = new BinaryFormatter();
        formatter.Binder = new SerializationTypeBinder();

        Labels.AddRange((Label[])formatter.Deserialize(stream));
        Resources.AddRange((Resource[])formatter.Deserialize(stream));
        Statuses.AddRange((Status[])formatter.Deserialize(stream));
        Contacts.AddRange((Contact[])formatter.Deserialize(stream));
        Categories.AddRange((Category[])formatter.Deserialize(stream));

        // The sixth graph is either the owner contacts or, when none were saved, the appointment
        // array.
        var so = formatter.Deserialize(stream);
        if (so is Contact[])
        {
            OwnerContacts.AddRange((Contact[])so);
            so = formatter.Deserialize(stream);
        }

        ((List<Appointment>)Appointments).AddRange((Appointment[])so);

        foreach (var appointment in Appointments)
        {
            appointment.EndEdit();
            if (appointment.RecurrenceState == RecurrenceStateEnum.Exception || appointment.RecurrenceState == RecurrenceStateEnum.Occurrence)
            {
                // An exception or occurrence whose recurrence pattern cannot be found becomes
                // non-recurring.
                if (appointment.GetRecurrencePattern() == null)
                    appointment.RecurrenceState = RecurrenceStateEnum.NotRecurring;
            }
        }
    }
}
