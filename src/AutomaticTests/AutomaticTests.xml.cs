#pragma warning disable 1591

namespace JaldeMex.Automation.SoMachineBasic.AutomaticTests {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/TestParameters.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/TestParameters.xsd", IsNullable=false)]
    public class TestParameters {

        private string _outputDirectory;

        private bool _automaticResponse;

        private string _culture;

        private System.Collections.Generic.List<ActionTypeBase> _actions;
        
        public TestParameters() {
            this._actions = new System.Collections.Generic.List<ActionTypeBase>();
            this._automaticResponse = true;
            this._culture = "en-GB";
        }
        
        public string OutputDirectory {
            get {
                return this._outputDirectory;
            }
            set {
                this._outputDirectory = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool AutomaticResponse {
            get {
                return this._automaticResponse;
            }
            set {
                this._automaticResponse = value;
            }
        }
        
        public string Culture {
            get {
                return this._culture;
            }
            set {
                this._culture = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Actions")]
        public System.Collections.Generic.List<ActionTypeBase> Actions {
            get {
                return this._actions;
            }
            set {
                this._actions = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/TestParameters.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TestGeneratedBinaries))]
    public class ActionTypeBase {

        private string _nameOfTheAction;

        private string _cpuReference;

        private string _managementLevel;

        private System.Collections.Generic.List<InputDirectory> _inputsDirectories;

        private ConnectionConfiguration _connectionConfiguration;
        
        public ActionTypeBase() {
            this._connectionConfiguration = new ConnectionConfiguration();
            this._inputsDirectories = new System.Collections.Generic.List<InputDirectory>();
            this._managementLevel = "auto";
        }
        
        public string NameOfTheAction {
            get {
                return this._nameOfTheAction;
            }
            set {
                this._nameOfTheAction = value;
            }
        }
        
        public string CpuReference {
            get {
                return this._cpuReference;
            }
            set {
                this._cpuReference = value;
            }
        }
        
        public string ManagementLevel {
            get {
                return this._managementLevel;
            }
            set {
                this._managementLevel = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InputsDirectories")]
        public System.Collections.Generic.List<InputDirectory> InputsDirectories {
            get {
                return this._inputsDirectories;
            }
            set {
                this._inputsDirectories = value;
            }
        }
        
        public ConnectionConfiguration ConnectionConfiguration {
            get {
                return this._connectionConfiguration;
            }
            set {
                this._connectionConfiguration = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/TestParameters.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UsbConnectionConfiguration))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EthernetConnectionConfiguration))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ComConnectionConfiguration))]
    public class ConnectionConfiguration {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/TestParameters.xsd")]
    public class InputDirectory {

        private string _path;

        private bool _koFlag;
        
        public string Path {
            get {
                return this._path;
            }
            set {
                this._path = value;
            }
        }
        
        public bool KoFlag {
            get {
                return this._koFlag;
            }
            set {
                this._koFlag = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/TestParameters.xsd")]
    public class UsbConnectionConfiguration : ConnectionConfiguration {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/TestParameters.xsd")]
    public class EthernetConnectionConfiguration : ConnectionConfiguration {

        private string _ipAddress;
        
        public string IpAddress {
            get {
                return this._ipAddress;
            }
            set {
                this._ipAddress = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/TestParameters.xsd")]
    public class ComConnectionConfiguration : ConnectionConfiguration {

        private string _portNumber;

        private ComConnectionConfigurationBaudRate _baudRate;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string PortNumber {
            get {
                return this._portNumber;
            }
            set {
                this._portNumber = value;
            }
        }
        
        public ComConnectionConfigurationBaudRate BaudRate {
            get {
                return this._baudRate;
            }
            set {
                this._baudRate = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/TestParameters.xsd")]
    public class TestGeneratedBinaries : ActionTypeBase {

        private TestGeneratedBinariesDownloadUploadTest _downloadUploadTest;

        private TestGeneratedBinariesCodeConversionTest _codeConversionTest;

        private bool _includeMetadatas;

        private bool _cleanReferences;
        
        public TestGeneratedBinaries() {
            this._codeConversionTest = new TestGeneratedBinariesCodeConversionTest();
            this._downloadUploadTest = new TestGeneratedBinariesDownloadUploadTest();
            this._includeMetadatas = true;
            this._cleanReferences = false;
        }
        
        public TestGeneratedBinariesDownloadUploadTest DownloadUploadTest {
            get {
                return this._downloadUploadTest;
            }
            set {
                this._downloadUploadTest = value;
            }
        }
        
        public TestGeneratedBinariesCodeConversionTest CodeConversionTest {
            get {
                return this._codeConversionTest;
            }
            set {
                this._codeConversionTest = value;
            }
        }
        
        public bool IncludeMetadatas {
            get {
                return this._includeMetadatas;
            }
            set {
                this._includeMetadatas = value;
            }
        }
        
        public bool CleanReferences {
            get {
                return this._cleanReferences;
            }
            set {
                this._cleanReferences = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/TestParameters.xsd")]
    public class TestGeneratedBinariesDownloadUploadTest {

        private bool _used;
        
        public TestGeneratedBinariesDownloadUploadTest() {
            this._used = true;
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool used {
            get {
                return this._used;
            }
            set {
                this._used = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/TestParameters.xsd")]
    public class TestGeneratedBinariesCodeConversionTest {

        private bool _used;
        
        public TestGeneratedBinariesCodeConversionTest() {
            this._used = true;
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool used {
            get {
                return this._used;
            }
            set {
                this._used = value;
            }
        }
    }
}

#pragma warning restore 1591
