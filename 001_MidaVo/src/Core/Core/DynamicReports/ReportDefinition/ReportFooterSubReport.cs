namespace MidaVo.Core.Core.DynamicReports.ReportDefinition {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportFooterSubReport {
        
        private string subReportIDField;
        
        private bool suppressField;
        
        private double startXField;
        
        private double startYField;
        
        private string reportFileLocationField;
        
        private string reportFileField;
        
        private ReportFooterSubReportRelation[] relationField;
        
        private double widthField;
        
        private double heightField;
        
        public string SubReportID {
            get {
                return this.subReportIDField;
            }
            set {
                this.subReportIDField = value;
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
        
        public string ReportFileLocation {
            get {
                return this.reportFileLocationField;
            }
            set {
                this.reportFileLocationField = value;
            }
        }
        
        public string ReportFile {
            get {
                return this.reportFileField;
            }
            set {
                this.reportFileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Relation")]
        public ReportFooterSubReportRelation[] Relation {
            get {
                return this.relationField;
            }
            set {
                this.relationField = value;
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
    }
}
