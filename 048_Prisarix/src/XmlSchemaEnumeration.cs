#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xmlns.org/2002/ContactXML")]
public enum PersonIDItemCodeDomain {
    
    Passport,
    
    DrivingLicense,
    
    InsuranceCertificate,
    
    UserDefined,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xmlns.org/2002/ContactXML")]
public enum PhoneItemPhoneDevice {
    
    Phone,
    
    Fax,
    
    Cellular,
    
    Pager,
    
    Others,
    
    Unknown,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xmlns.org/2002/ContactXML")]
public enum PhoneItemUsage {
    
    Official,
    
    Private,
    
    Others,
    
    Unknown,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xmlns.org/2002/ContactXML")]
public enum PhoneItemPreference {
    
    True,
    
    False,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xmlns.org/2002/ContactXML")]
public enum WebItemUsage {
    
    Official,
    
    Private,
    
    Others,
    
    Unknown,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xmlns.org/2002/ContactXML")]
public enum WebItemPreference {
    
    True,
    
    False,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.xmlns.org/2002/ContactXML")]
public enum OccupationItemPreference {
    
    True,
    
    False,
}

#pragma warning restore 1591
