namespace MidaVo.Core.Core.DynamicReports.ReportDefinition {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportFooterTextElement {
        
        private string elementIDField;
        
        private string contentField;
        
        private double startXField;
        
        private double startYField;
        
        private double endXField;
        
        private double endYField;
        
        private ReportFooterTextElementText[] textField;
        
        private bool suppressField;
        
        public string ElementID {
            get {
                return this.elementIDField;
            }
            set {
                this.elementIDField = value;
            }
        }
        
        public string Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
        
        public double StartX {
            get {
                return this.startXField;
            }
            set {
                this.startXField = value;
            }
        }
        
        public double StartY {
            get {
                return this.startYField;
            }
            set {
                this.startYField = value;
            }
        }
        
        public double EndX {
            get {
                return this.endXField;
            }
            set {
                this.endXField = value;
            }
        }
        
        public double EndY {
            get {
                return this.endYField;
            }
            set {
                this.endYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Text")]
        public ReportFooterTextElementText[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        public bool Suppress {
            get {
                return this.suppressField;
            }
            set {
                this.suppressField = value;
            }
        }
    }
}
