namespace MidaVo.Core.Core.DynamicReports.ReportDefinition {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportFunctionField {
        
        private string nameField;
        
        private string functionTypeField;
        
        private string SQLCommandIDField;
        
        private string fieldNameField;
        
        private double multiplierField;
        
        private string fieldLengthField;
        
        private string paddingCharField;
        
        private string paddingDirectionField;
        
        private string formatField;
        
        private bool resetOnNewPageField;
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string FunctionType {
            get {
                return this.functionTypeField;
            }
            set {
                this.functionTypeField = value;
            }
        }
        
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
        
        public double Multiplier {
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
        
        public bool ResetOnNewPage {
            get {
                return this.resetOnNewPageField;
            }
            set {
                this.resetOnNewPageField = value;
            }
        }
    }
}
