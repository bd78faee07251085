using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xmlns.org/2002/ContactXML")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xmlns.org/2002/ContactXML", IsNullable=false)]
public partial class InstantMessaging {
    
    private InstantMessagingItem[] instantMessagingItemField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("InstantMessagingItem")]
    public InstantMessagingItem[] InstantMessagingItem {
        get {
            return this.instantMessagingItemField;
        }
        set {
            this.instantMessagingItemField = value;
        }
    }
}
