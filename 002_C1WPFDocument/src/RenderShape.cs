using System;
using System.ComponentModel;
using System.Linq;

namespace C1.WPF.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderShape : RenderObject
	{
		#region Private / protected
		ShapeBase _shape;
		#endregion Private / protected

		#region Public

		///<summary>
        ///Assigns values from <paramref name="source" /> to this DocumentObject.
        ///</summary>
        ///<param name="source">Object whose values must be assigned to this DocumentObject.</param>
		public override void AssignFrom(object source)
        {
            base.AssignFrom(source);
            var s = source as RenderShape;
            if (s != null)
            {
                if (s._shape != null)
                {
                    // The shape is cloned, so source and copy never share one mutable shape.
                    _shape = s.Shape.Clone();
                }
                else
                {
                    _shape = null;
                }
            }
        }
        
		public override object CreateSame()
		{
			return new RenderShape();
		}

		/// <summary>
		/// Gets the shape type of the <see cref="Shape"/>.
		/// </summary>
		public ShapeType ShapeType
		{
			get
			{
				// With no shape, the type is None, matching what CreateShape(None) returns.
				return _shape == null ? ShapeType.None : _shape.ShapeType;
			}
		}

		/// <summary>
		/// Gets or sets the shape.
		/// </summary>
        public ShapeBase Shape
        {
            get { return _shape; }
            set { _shape = value; }
        }
		#endregion
	}
}
