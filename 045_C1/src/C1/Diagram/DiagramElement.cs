/*
 * Base class for diagram items. It holds the owning diagram, an arbitrary Data payload and a
 * PropertyChanged event. It routes the explicit IStyleProvider members to protected virtual
 * GetStyle/SetStyle hooks that subclasses can override. By default no style is kept: GetStyle
 * yields null and SetStyle ignores its argument.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using C1.Chart;

namespace C1.Diagram
{
    /// <include file='..\ControlDoc.xml' path='doc/members/member[@name="T:Elements.DiagramElement"]/*'/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class DiagramElement: IDiagramElement, IStyleProvider, INotifyPropertyChanged
    {
        /// <include file='..\ControlDoc.xml' path='doc/members/member[@name="E:Elements.DiagramElement.PropertyChanged"]/*'/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <include file='..\ControlDoc.xml' path='doc/members/member[@name="M:Elements.DiagramElement.GetStyle(System.String)"]/*'/>
        protected virtual _Style GetStyle(string name)
        {
            // The base element keeps no styles, so every name yields null until a subclass
            // overrides this.
            return null;
        }

        /// <include file='..\ControlDoc.xml' path='doc/members/member[@name="M:Elements.DiagramElement.SetStyle(C1.Chart._Style,System.String)"]/*'/>
        protected virtual void SetStyle(_Style style, string name)
        {
        }

        /// <summary>
        /// Explicit implementation, so these members are reachable only through IStyleProvider;
        /// they defer to the virtual overloads so subclass overrides take effect.
        /// </summary>
        _Style IStyleProvider.GetStyle(string name)
        {
            return GetStyle(name);
        }

        void IStyleProvider.SetStyle(_Style style, string name)
        {
            SetStyle(style, name);
        }

        /// <include file='..\ControlDoc.xml' path='doc/members/member[@name="M:Elements.DiagramElement.Diagram"]/*'/>
        protected IDiagram diagram;

        /// <include file='..\ControlDoc.xml' path='doc/members/member[@name="M:Elements.DiagramElement.Diagram"]/*'/>
        IDiagram IDiagramElement.Diagram 
        {
            // The class exposes no public setter for its owner; it changes only through this
            // interface member or the protected field.
            get { return diagram; }
            set { diagram = value; }
        }

        /// <include file='..\ControlDoc.xml' path='doc/members/member[@name="P:Elements.DiagramElement.Data"]/*'/>
        [DefaultValue(null)]
        public object Data { get; set; }

        /// <include file='..\ControlDoc.xml' path='doc/members/member[@name="M:Elements.DiagramElement.NotifyPropertyChanged(System.String)"]/*'/>
        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // The null-conditional call makes raising a no-op when nobody has subscribed; the
            // caller's member name is filled in when no name is passed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
