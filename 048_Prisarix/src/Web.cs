using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xmlns.org/2002/ContactXML")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xmlns.org/2002/ContactXML", IsNullable=false)]
public partial class Web {
    
    private WebItem[] webItemField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("WebItem")]
    public WebItem[] WebItem {
        get {
            return this.webItemField;
        }
        set {
            this.webItemField = value;
        }
    }
}
