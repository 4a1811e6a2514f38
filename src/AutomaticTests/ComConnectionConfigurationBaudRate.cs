namespace JaldeMex.Automation.SoMachineBasic.AutomaticTests
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/TestParameters.xsd")]
    public enum ComConnectionConfigurationBaudRate {
        
        [System.Xml.Serialization.XmlEnumAttribute("1200")]
        Item1200,
        
        [System.Xml.Serialization.XmlEnumAttribute("2400")]
        Item2400,
        
        [System.Xml.Serialization.XmlEnumAttribute("4800")]
        Item4800,
        
        [System.Xml.Serialization.XmlEnumAttribute("9600")]
        Item9600,
        
        [System.Xml.Serialization.XmlEnumAttribute("19200")]
        Item19200,
        
        [System.Xml.Serialization.XmlEnumAttribute("38400")]
        Item38400,
        
        [System.Xml.Serialization.XmlEnumAttribute("57600")]
        Item57600,
        
        [System.Xml.Serialization.XmlEnumAttribute("115200")]
        Item115200,
    }
}
