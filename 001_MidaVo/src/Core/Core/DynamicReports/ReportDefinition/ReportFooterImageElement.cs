namespace MidaVo.Core.Core.DynamicReports.ReportDefinition {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportFooterImageElement {
        
        private string elementIDField;
        
        private double startXField;
        
        private double startYField;
        
        private double widthField;
        
        private double heightField;
        
        private string pictureField;
        
        private bool keepAspectField;
        
        private bool keepAspectFieldSpecified;
        
        private ReportFooterImageElementField fieldField;
        
        private bool suppressField;
        
        public string ElementID {
            get {
                return this.elementIDField;
            }
            set {
                this.elementIDField = value;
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
        
        public double Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        public double Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        public string Picture {
            get {
                return this.pictureField;
            }
            set {
                this.pictureField = value;
            }
        }
        
        public bool KeepAspect {
            get {
                return this.keepAspectField;
            }
            set {
                this.keepAspectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KeepAspectSpecified {
            get {
                return this.keepAspectFieldSpecified;
            }
            set {
                this.keepAspectFieldSpecified = value;
            }
        }
        
        public ReportFooterImageElementField Field {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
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
