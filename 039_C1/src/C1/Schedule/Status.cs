using System;
using System.ComponentModel;
using System.Text;
using C1.Schedule.Localization;
using System.Globalization;

namespace C1.Schedule
{
	/// <summary>
	/// Represents a status of a properties.
	/// </summary>
	[Serializable]
	[DefaultProperty("Text")]
	public class Status : BaseObject
	{
		#region fields

		StatusTypeEnum _statusType = StatusTypeEnum.Custom;
		#endregion fields

		#region ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="Status"/> class.
		/// </summary>
		/// <param name="key">The index of the status.</param>
		public Status(int key) : this()
		{
			SetIndex(key);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Status"/> class.
		/// </summary>
		/// <param name="key">The unique identifier of the status.</param>
		public Status(Guid key)
			: this()
		{
			SetId(key);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Status"/> class.
		/// </summary>
		public Status()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Status"/> class.
		/// </summary>
		/// <param name="type">The system status type.</param>
		public Status(StatusTypeEnum type)
			: this(type, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Status"/> class.
		/// </summary>
		/// <param name="type">The system status type.</param>
		/// <param name="culture">The culture to use for localization.</param>
		public Status(StatusTypeEnum type, System.Globalization.CultureInfo culture)
		{
			// A null culture falls back to CalendarInfo.Culture. The texts below are looked up
			// through C1Localizer without this culture.
			culture = culture ?? CalendarInfo.Culture;
			_statusType = type;
			C1Brush brush = C1BrushFactory.Get();
			switch (type)
			{
				case StatusTypeEnum.Busy:
					this.Color = C1.Schedule.C1Brush.ColorFromArgb(0xFF0000FF);
					this.Text = this.MenuCaption = C1Localizer.GetString("Statuses", "Busy", "Busy");
					brush.BackColor = Color;
					brush.Style = C1BrushStyleEnum.Solid;
					// Fixed Guids identify the built-in statuses, so StatusCollection.GetDefault
					// can match the ones already stored by Id.
					this.Id = new Guid("{ED87F852-8590-4aab-B728-A02203730791}");
					break;
				case StatusTypeEnum.Free:
					Color = C1.Schedule.C1Brush.ColorFromArgb(0xFFFFFFFF);
					this.Text = this.MenuCaption = C1Localizer.GetString("Statuses", "Free", "Free");
					brush.BackColor = Color;
					brush.Style = C1BrushStyleEnum.Solid;
					this.Id = new Guid("{BDA8B713-2EB9-4f34-AE9C-5D0C7ABC22D7}");
					break;
				case StatusTypeEnum.OutOfOffice:
					this.Color = C1.Schedule.C1Brush.ColorFromArgb(0xFFEE82EE);
					this.Text = this.MenuCaption = C1Localizer.GetString("Statuses", "OutOfOffice", "Out of Office");
					brush.BackColor = Color;
					brush.Style = C1BrushStyleEnum.Solid;
					this.Id = new Guid("{7A18315F-8290-4c2c-AB0C-60FB527DC3E8}");
					break;
				case StatusTypeEnum.Tentative:
					this.Color = C1.Schedule.C1Brush.ColorFromArgb(0xFF0000FF);
					this.Text = this.MenuCaption = C1Localizer.GetString("Statuses", "Tentative", "Tentative");
					// Tentative and WorkingElsewhere draw a patterned brush in Color over a white
					// background; the other types use a solid fill.
					brush.BackColor = C1.Schedule.C1Brush.ColorFromArgb(0xFFFFFFFF);
					brush.ForeColor = Color;
					brush.Style = C1BrushStyleEnum.BackwardDiagonal;
					this.Id = new Guid("{E6569EEF-845E-41fe-8772-C7A252D467F9}");
					break;
				case StatusTypeEnum.WorkingElsewhere:
					this.Color = C1.Schedule.C1Brush.ColorFromArgb(0xFF735BB1);
					this.Text = this.MenuCaption = C1Localizer.GetString("Statuses", "WorkingElsewhere", "Working Elsewhere");
					brush.BackColor = C1.Schedule.C1Brush.ColorFromArgb(0xFFFFFFFF);
					brush.ForeColor = Color;
					brush.Style = C1BrushStyleEnum.Percent20;
					this.Id = new Guid("{7FF75614-AFB8-4967-BAF6-AD475626C8E6}");
					break;
			}
			// An unknown type leaves Color, Text and Id unset but still receives a default brush.
			Brush = brush;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Status"/> class.
		/// </summary>
		/// <param name="text">The status name.</param>
		public Status(string text)
			: this(C1.Schedule.C1Brush.ColorFromArgb(0u), text, string.Empty, C1BrushFactory.Get())
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Status"/> class.
		/// </summary>
		/// <param name="text">The status text.</param>
		/// <param name="menuCaption">The status menu caption.</param>
		public Status(string text, string menuCaption)
			: this(C1.Schedule.C1Brush.ColorFromArgb(0u), text, menuCaption, C1BrushFactory.Get())
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Status"/> class.
		/// </summary>
		/// <param name="color">The status color.</param>
		/// <param name="text">The status text.</param>
		/// <param name="menuCaption">The status menu caption.</param>
		public Status(System.Drawing.Color color, string text, string menuCaption)
			: this(color, text, menuCaption, C1BrushFactory.Get())
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Status"/> class.
		/// </summary>
		/// <param name="color">The status color.</param>
		/// <param name="text">The status text.</param>
		/// <param name="menuCaption">The status menu caption.</param>
		/// <param name="brush">The status brush.</param>
		public Status(System.Drawing.Color color, string text, string menuCaption, C1Brush brush)
			: base(color, text, menuCaption, brush)
		{
			// Statuses built from color and text are always Custom; only the type constructor
			// creates built-in types.
			_statusType = StatusTypeEnum.Custom;
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected Status(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		#endregion ctor

		#region public

		/// <summary>
		/// Gets the system status type.
		/// </summary>
		public StatusTypeEnum StatusType
		{
			get { return _statusType; }
		}
		#endregion public

		#region internal

		internal override bool SetColorInternal(System.Drawing.Color color)
		{
			// Changing the color replaces the brush with a solid one, so any pattern is lost. The
			// return value tells whether anything changed.
			if (Color != color)
			{
				Color = color;
				C1Brush c1Brush = C1BrushFactory.Get();
				c1Brush.BackColor = color;
				c1Brush.Style = C1BrushStyleEnum.Solid;
				Brush = c1Brush;
				return true;
			} 
			return false;
		}
		#endregion internal
	}
}
