using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xmlns.org/2002/ContactXML")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xmlns.org/2002/ContactXML", IsNullable=false)]
public partial class Image {
    
    private ImageItem[] imageItemField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ImageItem")]
    public ImageItem[] ImageItem {
        get {
            return this.imageItemField;
        }
        set {
            this.imageItemField = value;
        }
    }
}
