/*
 * Abstract base for hyperlink targets. Each subclass supplies its own property table, its render
 * hooks and a fresh instance of its own type. The owner reference links a target to the hyperlink
 * that holds it: change notices and script-context lookups pass up through it, and both are
 * skipped or yield null while no owner is set. Both the internal and the interface serialization
 * routes delegate to the subclass's property table.
 */
using System.ComponentModel;

using C1.Document;
using C1.Document.Serialization;

namespace C1.Report
{
	/// <summary>
	/// Abstract base class for report's hyperlink targets.
	/// </summary>
	[TypeConverter(typeof(ReportExpandableObjectConverter))]
	public abstract class ReportLinkTargetBase : ICloneableObject, IScriptContextProvider, IC1Serializable
	{
		private IScriptContextProvider _owner;

		internal abstract bool ShouldSerialize();
		internal abstract IC1PropsTable GetPropsTable();
		internal abstract void ResetValues();
		internal abstract void BeforeRender();
		internal abstract void AfterRender();

		internal abstract ReportLinkTargetBase CreateSame();

		#region Serialization
		internal virtual void Serialize(C1WriterBase a)
		{
			GetPropsTable().Serialize(a, this);
		}

		internal virtual void Deserialize(C1ReaderBase a)
		{
			GetPropsTable().Deserialize(a, this);
		}

		/// <summary>
		/// Does nothing while no owner is attached, so edits made before the target is placed in a
		/// hyperlink raise no notice.
		/// </summary>
		internal void NotifyChanged()
		{
			if (_owner != null)
			{
				_owner.OnChanged(this);
			}
		}
		#endregion

		internal class LinkTargetPropsTable<T> : C1PropsTable<T> where T : ReportLinkTargetBase
		{ }

		/// <summary>
		/// When the types differ, a is replaced by a new instance of b's type before copying, so
		/// the caller's reference changes. For example, assigning a bookmark target over a URL
		/// target yields a new bookmark target. The owner is moved to the replacement so notices
		/// still reach the hyperlink. a must be non-null.
		/// </summary>
		internal static void AssignTarget(ref ReportLinkTargetBase a, ReportLinkTargetBase b)
		{
			if (a.GetType() != b.GetType())
			{
				var owner = a.HyperlinkOwner;
				a = b.CreateSame();
				a.HyperlinkOwner = owner;
			}
			a.AssignFrom(b);
		}

		internal IScriptContextProvider HyperlinkOwner
		{
			get
			{
				return _owner;
			}
			set
			{
				_owner = value;
			}
		}

		/// <summary>
		/// Assigns the members from another <see cref="C1.Report.ReportLinkTargetBase" />.
		/// </summary>
		/// <param name="source"></param>
		public virtual void AssignFrom(ReportLinkTargetBase source)
		{
		}

		#region ICloneableObject interface
		object ICloneableObject.CreateSame()
		{
			return CreateSame();
		}

		void ICloneableObject.AssignFrom(object a)
		{
			AssignFrom((ReportLinkTargetBase) a);
		}
		#endregion

		#region IScriptContextProvider interface
		C1.Report.ScriptEngine.ReportScriptContextBase IScriptContextProvider.ScriptContext
		{
			get
			{
				// Yields null when there is no owner, and otherwise returns whatever context the
				// owning hyperlink reports.
				return _owner == null ? null : _owner.ScriptContext;
			}
		}

		void IScriptContextProvider.OnChanged(object sender)
		{
			NotifyChanged();
		}
		#endregion

		#region IC1Serializable impl
		void IC1Serializable.Serialize(C1WriterBase a)
		{
			GetPropsTable().Serialize(a, this);
		}

		void IC1Serializable.Deserialize(C1ReaderBase a)
		{
			GetPropsTable().Deserialize(a, this);
		}

		void IC1Serializable.ReadProp(C1ReaderBase a)
		{
		}
		#endregion
	}
}
