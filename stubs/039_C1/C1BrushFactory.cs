// Stand-in for C1.Schedule.C1BrushFactory of the C1.Schedule assembly (part 039); no file of the
// part holds the class. Written from its callers: 039 creates its brushes through it, and 036
// (C1.WPF.Schedule) registers its WPF brush type with it.
using System;

namespace C1.Schedule
{
	/// <summary>
	/// Creates the brushes of the schedule objects, of the registered brush type.
	/// </summary>
	public static class C1BrushFactory
	{
		private static Type _brushType = typeof(C1Brush);

		/// <summary>
		/// Makes the factory create brushes of type <typeparamref name="T"/>.
		/// </summary>
		public static void Register<T>() where T : C1Brush, new()
		{
			_brushType = typeof(T);
		}

		internal static Type C1BrushType
		{
			get { return _brushType; }
		}

		internal static C1Brush Get()
		{
			return (C1Brush)Activator.CreateInstance(_brushType);
		}
	}
}
