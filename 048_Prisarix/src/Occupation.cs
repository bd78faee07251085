using System;
using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xmlns.org/2002/ContactXML")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xmlns.org/2002/ContactXML", IsNullable=false)]
public class Occupation {
    
    private OccupationItem[] occupationItemField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("OccupationItem")]
    public OccupationItem[] OccupationItem {
        get {
            return this.occupationItemField;
        }
        set {
            this.occupationItemField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xmlns.org/2002/ContactXML")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xmlns.org/2002/ContactXML", IsNullable=false)]
public class Phone {
    
    private PhoneItem[] phoneItemField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("PhoneItem")]
    public PhoneItem[] PhoneItem {
        get {
            return this.phoneItemField;
        }
        set {
            this.phoneItemField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xmlns.org/2002/ContactXML")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.xmlns.org/2002/ContactXML", IsNullable=false)]
public class Email {
    
    private EmailItem[] emailItemField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("EmailItem")]
    public EmailItem[] EmailItem {
        get {
            return this.emailItemField;
        }
        set {
            this.emailItemField = value;
        }
    }
}
