using System.ComponentModel;
using C1.Document;
using C1.Document.Serialization;
using C1.Report.ScriptEngine;
using C1.Report.Design;

namespace C1.Report
{
	/// <summary>
	/// Represents a sorting definition of <see cref="DataSource"/>.
	/// </summary>
	public partial class SortDefinition : IOwnedObject, ICloneableObject, IC1Serializable, IScriptContextProvider
	{
		/// <summary>
		/// The direction is not written out while it equals this default.
		/// </summary>
		internal const SortDirection DefaultDirection = SortDirection.Ascending;

		SortDefinitionCollection _owner;
		ScriptStringValue _property;
		ScriptEnumValue<SortDirection> _direction;

		/// <summary>
		/// Constructor.
		/// </summary>
		public SortDefinition()
		{
			// Setting Owner lets script values reach the report's script context and report
			// changes through OnChanged.
			_property = new ScriptStringValue { Owner = this };
			_direction = new ScriptEnumValue<SortDirection> { Owner = this, Value = DefaultDirection };
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="expression">Expression value source.</param>
		/// <param name="direction">Sort direction value source.</param>
		public SortDefinition(string expression, SortDirection direction) : this()
		{
			_property.Value = expression;
			_direction.Value = direction;
		}

		private void InvalidateReport()
		{
			FlexReport fr = ParentReport;
			if (fr != null) fr.OnReportDefinitionChanged();
		}

		internal void ReleaseScripts()
		{
			_property.Deinit();
			_direction.Deinit();
		}

		/// <summary>
		/// Unlike ReleaseScripts, this also resets both values before deinitialising them.
		/// </summary>
		internal void ResetScripts()
		{
			_property.ResetValue();
			_direction.ResetValue();
			_property.Deinit();
			_direction.Deinit();
		}

		/// <summary>
		/// Assign this object from a source object.
		/// </summary>
		/// <param name="source">Source object.</param>
		public void AssignFrom(SortDefinition source)
		{
			_property.AssignFrom(source._property);
			_direction.AssignFrom(source._direction);
		}

		/// <summary>
		/// Report object related with this <see cref="SortDefinition"/> object.
		/// </summary>
		[Browsable(false)]
		public FlexReport ParentReport
		{
			get
			{
				if (Owner != null)
				{
					return Owner.Report;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the collection which contains this <see cref="SortDefinition"/> object.
		/// </summary>
		[Browsable(false)]
		public SortDefinitionCollection Owner
		{
			get
			{
				return _owner;
			}
		}

		/// <summary>
		/// Gets or sets an expression string.
		/// </summary>
		public ScriptStringValue Expression
		{
			get { return _property; }
			// The report is marked changed only when SetProp reports a change.
			set { if (_property.SetProp(value)) InvalidateReport(); }
		}

		/// <summary>
		/// Gets sort direction of this <see cref="SortDefinition"/> object.
		/// </summary>
		public ScriptEnumValue<SortDirection> Direction
		{
			get { return _direction; }
			set { if (_direction.SetProp(value)) InvalidateReport(); }
		}

		#region IOwnedObject Members

		object IOwnedObject.Owner
		{
			get
			{
				return _owner;
			}
			set
			{
				_owner = (SortDefinitionCollection)value;
			}
		}

		#endregion

		#region ICloneableObject Members

		object ICloneableObject.CreateSame()
		{
			// Cloning first makes a new SortDefinition with default values, then copies the source
			// into it through AssignFrom.
			return new SortDefinition();
		}

		void ICloneableObject.AssignFrom(object src)
		{
			AssignFrom((SortDefinition)src);
		}

		#endregion

		#region Serialization

		private static readonly SortDefinitionPropsTable _propsTable = new SortDefinitionPropsTable();

		void C1.Document.Serialization.IC1Serializable.Serialize(C1WriterBase writer)
		{
			_propsTable.Serialize(writer, this);
		}

		void C1.Document.Serialization.IC1Serializable.Deserialize(C1ReaderBase reader)
		{
			_propsTable.Deserialize(reader, this);
		}

		void IC1Serializable.ReadProp(C1ReaderBase reader)
		{
		}

		#endregion

		private class SortDefinitionPropsTable : C1PropsTable<SortDefinition>
		{
			private const string prop_Expression = "Expression";
			private const string prop_Direction = "Direction";

			public SortDefinitionPropsTable()
			{
				RegisterProp(
					prop_Expression,
					(writer, obj) =>
					{
						// Expression is passed null as its default value; Direction is passed
						// DefaultDirection.
						if (obj._property.ShouldSerialize(null))
						{
							writer.WriteObject(prop_Expression, obj._property, false);
						}
					},
					(reader, obj) =>
					{
						reader.ReadObject(obj._property);
					});
				RegisterProp(
					prop_Direction,
					(writer, obj) =>
					{
						if (obj._direction.ShouldSerialize(DefaultDirection))
						{
							writer.WriteObject(prop_Direction, obj._direction, false);
						}
					},
					(reader, obj) =>
					{
						reader.ReadObject(obj._direction);
					});
			}
		}

		ReportScriptContextBase IScriptContextProvider.ScriptContext
		{
			// Throws a NullReferenceException when the definition is not in a collection owned by
			// a source inside a report, because ParentReport is null.
			get { return ParentReport.ScriptContext; }
		}

		void IScriptContextProvider.OnChanged(object sender)
		{
			InvalidateReport();
		}
	}

	/// <summary>
	/// Represents a collection of <see cref="SortDefinition"/>.
	/// </summary>
	public class SortDefinitionCollection : ReportOwnedCollection<SortDefinition>
	{
		internal SortDefinitionCollection(DataSource owner)
		{
			((IOwnedObject)this).Owner = owner;
		}

		/// <summary>
		/// The name suggests otherwise, but this only returns true when at least one definition has
		/// a non-empty expression.
		/// </summary>
		internal bool SuspendNotifications()
		{
			foreach (SortDefinition item in this)
			{
				if (!string.IsNullOrEmpty(item.Expression))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the <see cref="DataSource"/> object that contains the collection.
		/// </summary>
		public DataSource Owner
		{
			get
			{
				return (DataSource)((IOwnedObject)this).Owner;
			}
		}

		/// <summary>
		/// Gets the report that contains the collection.
		/// </summary>
		public override FlexReport Report
		{
			get
			{
				var owner = Owner;
				return owner == null ? null : owner.ParentReport;
			}
		}

	}
}
