using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using C1.Schedule.Localization;

namespace C1.Schedule
{
	/// <summary>
	/// Defines the <see cref="C1.Schedule.C1ScheduleStorage"/> component which keeps appointments
	/// and the related resources, contacts, labels, categories and statuses.
	/// </summary>
	[DesignTimeVisible(false)]
	[DesignerCategory("Data")]
	[ToolboxItem(false)]
	[System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]	
	public class C1ScheduleStorage : StorageComponent
	{
		/// <summary>
		/// Occurs after appointments are loaded into the storage manually.
		/// </summary>
		public event EventHandler AppointmentsLoaded;

		internal void RaiseAppointmentsLoaded()
		{
			// Raised with null event args, not EventArgs.Empty.
			if (AppointmentsLoaded != null)
				AppointmentsLoaded(this, null);
		}

		#region Containers
		private System.ComponentModel.IContainer components = null;	
		#endregion

		#region Storages
		private AppointmentStorage m_AppointmentStorage;
		private ResourceStorage m_ResourceStorage;
		private StatusStorage m_StatusStorage;
		private LabelStorage m_LabelStorage;
		private CategoryStorage m_CategoryStorage;
		private ContactStorage m_StaffStorage;
		private ContactStorage m_OwnerStorage;
		#endregion

		#region Fields
		private ReminderCollection m_Reminders;
		private ActionCollection m_Actions;
		private CalendarInfo m_Info;
		private DayCollection m_Days;
		#endregion


		#region Constructors
		/// <summary>
		/// Create an instance of the <see cref="C1.Schedule.C1ScheduleStorage"/> component. 
		/// </summary>
		public C1ScheduleStorage()
		{
			// The license is checked before any child storage is created.
			SA3.LicenseHelper.Validate(typeof(C1ScheduleStorage), this);

			// InitializeComponent creates all child storages; the Site assignment below depends on
			// them existing.
			InitializeComponent();

            // Every child storage is sited on this component, so they share its container and
            // design mode.
            m_AppointmentStorage.Site =
                m_ResourceStorage.Site = 
                m_StatusStorage.Site = 
                m_LabelStorage.Site = 
                m_CategoryStorage.Site = 
                m_StaffStorage.Site = 
                m_OwnerStorage.Site = this; 
		}
		#endregion
        
		#region Storage properties
		
		/// <summary>
		/// Gets the <see cref="C1.Schedule.ContactStorage">ContactStorage</see> object. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[C1Description("Storage.ContactStorage", "The ContactStorage object.")]
		public ContactStorage ContactStorage
		{
			get 
			{ 
				// ContactStorage returns the staff storage; owners are kept in the separate
				// OwnerStorage.
				return m_StaffStorage; 
			}
		}

		/// <summary>
		/// Gets the <see cref="C1.Schedule.ContactStorage">ContactStorage</see> object which keeps owners. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[C1Description("Storage.OwnerStorage", "The ContactStorage object to keep appointment owners.")]
		public ContactStorage OwnerStorage
		{
			get 
			{ 
				return m_OwnerStorage; 
			}
		}

		/// <summary>
		/// Gets the <see cref="C1.Schedule.AppointmentStorage">AppointmentStorage</see> object. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[C1Description("Storage.AppointmentStorage", "The AppointmentStorage object.")]
		public AppointmentStorage AppointmentStorage
		{
			get 
			{ 
				return this.m_AppointmentStorage; 
			}
		}

		/// <summary>
		/// Gets the <see cref="C1.Schedule.LabelStorage">LabelStorage</see> object. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[C1Description("Storage.LabelStorage", "The LabelStorage object.")]
		public LabelStorage LabelStorage
		{
			get 
			{ 
				return m_LabelStorage; 
			}
		}

		/// <summary>
		/// Gets the <see cref="C1.Schedule.ResourceStorage">ResourceStorage</see> object. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[C1Description("Storage.ResourceStorage", "The ResourceStorage object.")]
		public ResourceStorage ResourceStorage
		{
			get 
			{ 
				return m_ResourceStorage; 
			}
		}

		/// <summary>
		/// Gets the <see cref="C1.Schedule.StatusStorage">StatusStorage</see> object. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[C1Description("Storage.StatusStorage", "The StatusStorage object.")]
		public StatusStorage StatusStorage
		{
			get
			{
				return m_StatusStorage;
			}
		}

		/// <summary>
		/// Gets the <see cref="C1.Schedule.CategoryStorage">CategoryStorage</see> object. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[C1Description("Storage.CategoryStorage", "The CategoryStorage object.")]
		public CategoryStorage CategoryStorage
		{
			get { return m_CategoryStorage; }
		}

		/// <summary>
		/// Gets a reminder collection object.
		/// </summary>
		[Browsable(false)]
		public ReminderCollection Reminders
		{
			get 
			{ 
				return m_Reminders; 
			}
		}

		/// <summary>
		/// Gets an action collection object.
		/// </summary>
		[Browsable(false)]
		public ActionCollection Actions
		{
			get { return m_Actions; }
		}

		/// <summary>
		/// Gets a <see cref="C1.Schedule.CalendarInfo">CalendarInfo</see> object.
		/// </summary>
		[Browsable(false)]
		public CalendarInfo Info
		{
			get { return m_Info; }
		}

		/// <summary>
		/// Gets a <see cref="C1.Schedule.DayCollection">DayCollection</see> object.
		/// </summary>
		[Browsable(false)]
		public DayCollection Days
		{
			get { return m_Days; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Clears storage. 
		/// </summary>
		public void Clear()
		{
            // Day appointment caches are always cleared. Each collection is cleared only in
            // unbound mode, because bound data belongs to its source.
            m_Days.ClearAppointments();
			if (!m_AppointmentStorage.BoundMode)
				m_AppointmentStorage.Appointments.Clear();
			if (!m_CategoryStorage.BoundMode)
				m_CategoryStorage.Categories.LoadDefaults();
			if (!m_StaffStorage.BoundMode)
				m_StaffStorage.Contacts.Clear();
			if (!m_OwnerStorage.BoundMode)
				m_OwnerStorage.Contacts.Clear();
			if (!m_LabelStorage.BoundMode)
				m_LabelStorage.Labels.LoadDefaults();
			if (!m_ResourceStorage.BoundMode)
				m_ResourceStorage.Resources.Clear();
			if (!m_StatusStorage.BoundMode)
				m_StatusStorage.Statuses.LoadDefaults();
		}

		#region Import and Export

		/// <summary>
		/// Exports all appointments to a file.
		/// </summary>
		/// <param name="path">The path to the target file.</param>
		/// <param name="format"><see cref="C1.Schedule.FileFormatEnum">FileFormat</see> value that sets a format for the target file.</param>
		public void Export(string path, FileFormatEnum format)
		{
			GetHandler(format).SaveToFile(path);
		}

		/// <summary>
		/// Exports all appointments to a stream.
		/// </summary>
		/// <param name="stream">The stream where all appointments will be saved.</param>
		/// <param name="format"><see cref="C1.Schedule.FileFormatEnum">FileFormat</see> value that sets a format for the target file.</param>
		public void Export(Stream stream, FileFormatEnum format)
		{
			GetHandler(format).SaveToStream(stream);
		}

		/// <summary>
		/// Exports a list of appointments to a file.
		/// </summary>
		/// <param name="path">The path to the target file.</param>
		/// <param name="appointments">The appointment list.</param>
		/// <param name="format"><see cref="C1.Schedule.FileFormatEnum">FileFormat</see> value that sets a format for the target file.</param>
		public void Export(string path, IList<Appointment> appointments, FileFormatEnum format)
		{
			GetHandler(format).SaveAppointmentsToFile(path, appointments);
		}

		/// <summary>
		/// Exports a list of appointments to a stream.
		/// </summary>
		/// <param name="stream">The stream where all appointments will be saved.</param>
		/// <param name="appointments">The appointment list.</param>
		/// <param name="format"><see cref="C1.Schedule.FileFormatEnum">FileFormat</see> value that sets a format for the target file.</param>
		public void Export(Stream stream, IList<Appointment> appointments, FileFormatEnum format)
		{
			GetHandler(format).SaveAppointmentsToStream(stream, appointments);
		}

		/// <summary>
		/// Imports a file to an appointment storage.
		/// </summary>
		/// <param name="path">The path to the target file.</param>
		/// <param name="format"><see cref="C1.Schedule.FileFormatEnum">FileFormat</see> value that sets a format for the target file.</param>
		public void Import(string path, FileFormatEnum format)
		{
			// Days stays in update mode during the load, so day caches are rebuilt once and
			// EndUpdate still runs if the load throws.
			try
			{
				Days.BeginUpdate();
				GetHandler(format).LoadFromFile(path);
			}
			finally
			{
				Days.EndUpdate();
			}
		}

		/// <summary>
		/// Imports a file to an appointment storage.
		/// </summary>
		/// <param name="stream">The stream which the file can be read from.</param>
		/// <param name="format"><see cref="C1.Schedule.FileFormatEnum">FileFormat</see> value that sets a format for the target file.</param>
		public void Import(Stream stream, FileFormatEnum format)
		{
			try
			{
				Days.BeginUpdate();
				GetHandler(format).LoadFromStream(stream);
			}
			finally
			{
				Days.EndUpdate();
			}
		}

		/// <summary>
		/// Reads a file and gets a list of appointments.
		/// </summary>
		/// <param name="stream">The stream which the file can be read from.</param>
		/// <param name="format"><see cref="C1.Schedule.FileFormatEnum">FileFormat</see> value that sets a format for the target file.</param>
		public IList<Appointment> ReadAppointments(Stream stream, FileFormatEnum format)
		{
			return GetHandler(format).ReadAppointments(stream);
		}

		/// <summary>
		/// A new persister is created for each call; formats other than iCal, XML and Binary throw
		/// ArgumentException.
		/// </summary>
		private SchedulePersisterBase GetHandler(FileFormatEnum aValue)
		{
			SchedulePersisterBase result = null;
			switch (aValue)
			{
				case FileFormatEnum.iCal:
					result = new VCalendarFormat(this);
					break;
				case FileFormatEnum.XML:
					result = new XmlScheduleStorage(this);
					break;
				case FileFormatEnum.Binary:
					result = new BinarySchedulePersister(this);
					break;
				default:
					throw new ArgumentException(Localization.C1Localizer.GetString("Exceptions", "FormatNotSupported", "Format {0} is not supported."), aValue.ToString());
			}
			return result;
		}
		#endregion
		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child objects are disposed only at run time; at design time the designer owns their
			// lifetime.
			if(disposing && components != null && !DesignMode)
			{
				m_Actions.Dispose();
				m_Reminders.Dispose();
				m_ResourceStorage.Dispose();
				m_StatusStorage.Dispose();
				m_StaffStorage.Dispose();
				m_OwnerStorage.Dispose();
				m_LabelStorage.Dispose();
				m_CategoryStorage.Dispose();
				// The appointment storage is disposed last, after the storages whose collections
				// it was constructed with.
				m_AppointmentStorage.Dispose();

				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
            m_Reminders = new ReminderCollection();
            m_Actions = new ActionCollection();
            m_Info = new CalendarInfo();
            m_Days = new DayCollection(m_Info);
            m_ResourceStorage = new ResourceStorage(this);
			m_StatusStorage = new StatusStorage(this);
			m_StaffStorage = new ContactStorage(this);
			m_OwnerStorage = new ContactStorage(this);
			m_LabelStorage = new LabelStorage(this);
			m_CategoryStorage = new CategoryStorage(this);
			m_AppointmentStorage = new AppointmentStorage(
				this,
				m_Reminders,
				m_StatusStorage.Statuses,
				m_LabelStorage.Labels,
				m_CategoryStorage.Categories,
				m_ResourceStorage.Resources,
				m_StaffStorage.Contacts,
				m_OwnerStorage.Contacts,
				m_Info,
				m_Actions);
            m_Days._parentCollection = m_AppointmentStorage.Appointments;
		}
		#endregion
	}
}
