namespace MidaVo.Core.Core.DynamicReports.ReportDefinition {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportFooterTextMultiLineElementText {
        
        private string textIDField;
        
        private string textField;
        
        private ReportFooterTextMultiLineElementTextField fieldField;
        
        private double fontSizeField;
        
        private string styleField;
        
        private string alignmentField;
        
        private string fillColorField;
        
        private string fillStyleField;
        
        private bool autoGrowField;
        
        public string TextID {
            get {
                return this.textIDField;
            }
            set {
                this.textIDField = value;
            }
        }
        
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        public ReportFooterTextMultiLineElementTextField Field {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
        
        public double FontSize {
            get {
                return this.fontSizeField;
            }
            set {
                this.fontSizeField = value;
            }
        }
        
        public string Style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }
        
        public string Alignment {
            get {
                return this.alignmentField;
            }
            set {
                this.alignmentField = value;
            }
        }
        
        public string FillColor {
            get {
                return this.fillColorField;
            }
            set {
                this.fillColorField = value;
            }
        }
        
        public string FillStyle {
            get {
                return this.fillStyleField;
            }
            set {
                this.fillStyleField = value;
            }
        }
        
        public bool AutoGrow {
            get {
                return this.autoGrowField;
            }
            set {
                this.autoGrowField = value;
            }
        }
    }
}
