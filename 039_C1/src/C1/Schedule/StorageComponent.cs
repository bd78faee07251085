using System;
using System.ComponentModel;

namespace C1.Schedule
{
	/// <summary>
	/// Storage Component.
	/// </summary>
	[DesignTimeVisible(false)]
	[DesignerCategory("Data")]
	[ToolboxItem(false)]
	public class StorageComponent : Component, ISite
	{
		private IContainer components = null;
		
		#region Constructors
		/// <summary>
		/// Creates an instance of the <see cref="StorageComponent"/>.
		/// </summary>
		public StorageComponent()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Creates an instance of the <see cref="StorageComponent"/>.
		/// </summary>
		/// <param name="container">The <see cref="IContainer"/> object.</param>
		public StorageComponent(IContainer container)
		{
			// A null container throws here, before any initialization happens.
			container.Add(this);

			InitializeComponent();
		}
		#endregion

		#region ISite members
		[Browsable(false)]
		IComponent ISite.Component
		{
			// The component acts as its own site, so child storages sited on it reach its
			// container and design mode through this interface.
			get { return this; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		IContainer ISite.Container
		{
			get { return Container; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		bool ISite.DesignMode
		{
			get { return DesignMode; }
		}

		/// <summary>
		/// Gets a value that indicates whether the component is currently in design mode.
		/// </summary>
		protected internal new bool DesignMode
		{
			// Exposes design mode to derived and internal classes; it reads the component's real
			// site, not this self-site.
			get { return base.DesignMode; }
		}

		/// <summary>
		/// Gets or sets the site name.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		string ISite.Name
		{
			// The site has no name, and assigned names are discarded.
			get { return null; }
			set { }
		}
		#endregion

        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        /// <param name="serviceType">The type of the service.</param>
		object IServiceProvider.GetService(Type serviceType)
		{
			// The site supplies no services; every request returns null.
			return null;
		}

		#region Methods
		/// <summary>
		/// Releases the unmanaged resources used by an object and, optionally, releases the managed resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
