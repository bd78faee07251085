using System.Xml.Serialization;
using C1.Document;
using System.ComponentModel;
using C1.Document.Serialization;
using C1.Report.Serialization;

namespace C1.Report.FlexChart
{
	/// <summary>Base class for <see cref="FlexChartField"/> and <see cref="Axis"/>.</summary>
	/// <seealso cref="FlexChartField"/>
	/// <seealso cref="Axis"/>
	public abstract class ChartNamedObject : ChartObject, INamedObject
	{
		string m_name;

		/// <summary>Set the name of chart object.</summary>
		protected virtual void SetName(string value)
		{
			// An owner, when present, checks the new name against the old one before it is stored,
			// so a check that throws leaves the current name unchanged.
			var owner = base.Owner as INamedObjectOwner;
			if (owner != null)
			{
				owner.CheckName(this, m_name, value);
			}

			m_name = value;
		}

		/// <summary>Copies all values to a new instance of the same class.</summary>
		public ChartNamedObject Clone()
		{
			// CreateSame passes a null field, so the clone starts without an owner and AssignFrom
			// fills in the values.
			var result = (ChartNamedObject)CreateSame();
			result.AssignFrom(this);
			return result;
		}

		/// <summary>Gets or sets a name of Flex object which is used to reference a field in code </summary>
		[DefaultValue(null)]
		[C1Category("Design")]
		[C1Description("FlexChartNamedObject.Name", "Specifies the name of the object.")]
		[ParenthesizePropertyName(true)]
		[MergableProperty(false)]
		public string Name
		{
			get { return m_name; }
			set
			{
				// Reassigning the same name returns early, so the owner check runs only for a real
				// change.
				if (m_name == value)
				{
					return;
				}

				SetName(value);
			}
		}

		/// <summary>Serialization.</summary>
		protected ChartNamedObject()
		{
		}

		#region Serialization

		private static readonly NamedObjectPropsTable<ChartNamedObject> n = new NamedObjectPropsTable<ChartNamedObject>();

		internal class NamedObjectPropsTable<T> : C1PropsTable<T> where T : ChartNamedObject
		{
			public const string Name2 = "Name";
			public NamedObjectPropsTable()
			{
				// Reading assigns the field directly, bypassing SetName and the owner's name
				// check; a null or empty name is not written.
				RegisterProp(Name2, (w, o) => w.WriteIfNotNullOrEmpty(Name2, o.m_name), (r, o) => o.m_name = r.ReadString());
			}
		}
		#endregion
	}
}
