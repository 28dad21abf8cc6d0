namespace MidaVo.Core.Core.DynamicReports.ReportDefinition {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportFooterImageElementField {
        
        private string SQLCommandIDField;
        
        private string fieldNameField;
        
        private string fieldTypeField;
        
        private string tableNameField;
        
        private string multiplierField;
        
        private string fieldLengthField;
        
        private string paddingCharField;
        
        private string paddingDirectionField;
        
        private string formatField;
        
        private string formatOrigField;
        
        private bool wrapTextField;
        
        public string SQLCommandID {
            get {
                return this.SQLCommandIDField;
            }
            set {
                this.SQLCommandIDField = value;
            }
        }
        
        public string FieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
        
        public string FieldType {
            get {
                return this.fieldTypeField;
            }
            set {
                this.fieldTypeField = value;
            }
        }
        
        public string TableName {
            get {
                return this.tableNameField;
            }
            set {
                this.tableNameField = value;
            }
        }
        
        public string Multiplier {
            get {
                return this.multiplierField;
            }
            set {
                this.multiplierField = value;
            }
        }
        
        public string FieldLength {
            get {
                return this.fieldLengthField;
            }
            set {
                this.fieldLengthField = value;
            }
        }
        
        public string PaddingChar {
            get {
                return this.paddingCharField;
            }
            set {
                this.paddingCharField = value;
            }
        }
        
        public string PaddingDirection {
            get {
                return this.paddingDirectionField;
            }
            set {
                this.paddingDirectionField = value;
            }
        }
        
        public string Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        public string FormatOrig {
            get {
                return this.formatOrigField;
            }
            set {
                this.formatOrigField = value;
            }
        }
        
        public bool WrapText {
            get {
                return this.wrapTextField;
            }
            set {
                this.wrapTextField = value;
            }
        }
    }
}
