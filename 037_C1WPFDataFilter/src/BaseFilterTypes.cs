using System;

namespace C1.WPF.DataFilter
{
	/// <summary>
	///  Specifies the function to use to calculate total values of column.
	/// </summary>
	public enum AggregateType : int
	{
		/// <summary>
		/// No aggregate.
		/// </summary>
		None = 0,
		/// <summary>
		/// Calculate minimum value of column. 
		/// </summary>
		Min = 1,
		/// <summary>
		/// Calculate maximum value of column. 
		/// </summary>
		Max = 2,
		/// <summary>
		/// Calculate sum value of column.
		/// </summary>
		Sum = 3,
		/// <summary>
		/// Calculate count of column. 
		/// </summary>
		Count = 4
	}

	/// <summary>
	/// Defines values specifying the state of attached <see cref="ConditionalFilter"/>. 
	/// </summary>
	public enum AttachedFilterState : byte
	{
		/// <summary>
		/// <see cref="ConditionalFilter"/> is not attached to Filter.
		/// </summary>
		None,
		/// <summary>
		/// <see cref="ConditionalFilter"/> is attached to Filter.
		/// </summary>
		Attached,
		/// <summary>
		/// <see cref="ConditionalFilter"/> is detached from Filter.
		/// </summary>
		Detached
	}

	/// <summary>
	/// Defines values specifying how the width of the value panel is adjusted.
	/// </summary>
	public enum AutoWidthMode : int
	{
		/// <summary>
		/// The width is not adjusted automatically.
		/// </summary>
		None = 0,
		/// <summary>
		/// The width grows to fit the content.
		/// </summary>
		Grow = 1
	}

	/// <summary>
	/// Specifies the editor type to build filtering.
	/// </summary>
	public enum EditorsType : int
	{
		/// <summary>
		/// TextBox control used as default editor for filtering panel.
		/// </summary>
		TextBox = 0,
		/// <summary>
		/// SpinEditor control used as default editor for filtering panel.
		/// </summary>
		SpinEditor = 1
	}

	/// <summary>
	/// Specifies how empty filters are treated.
	/// </summary>
	public enum EmptyFilterBehavior : int
	{
		/// <summary>
		/// The default behavior is used.
		/// </summary>
		Default = 0,
		/// <summary>
		/// Empty filters are treated as those displaying all records.
		/// </summary>
		All = 1,
		/// <summary>
		/// Empty filters are treated as those matching nothing.
		/// </summary>
		None = 2,
		/// <summary>
		/// Empty filters are not treated as empty: the filter stays in force.
		/// </summary>
		NotEmpty = 3
	}

	/// <summary>
	/// Specifies the selection mode.
	/// </summary>
	public enum SelectionMode : int
	{
		/// <summary>
		/// Multiple items can be selected at the same time.
		/// </summary>
		Multiple = 0,
		/// <summary>
		/// Only one item can be selected at the same time.
		/// </summary>
		Single = 1
	}
}
