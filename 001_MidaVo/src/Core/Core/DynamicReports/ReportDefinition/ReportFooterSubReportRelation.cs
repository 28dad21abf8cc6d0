namespace MidaVo.Core.Core.DynamicReports.ReportDefinition {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportFooterSubReportRelation {
        
        private string SQLCommandIDField;
        
        private string mainParameterNameField;
        
        private string subParameterNameField;
        
        /// <remarks/>
        public string SQLCommandID {
            get {
                return this.SQLCommandIDField;
            }
            set {
                this.SQLCommandIDField = value;
            }
        }
        
        /// <remarks/>
        public string MainParameterName {
            get {
                return this.mainParameterNameField;
            }
            set {
                this.mainParameterNameField = value;
            }
        }
        
        /// <remarks/>
        public string SubParameterName {
            get {
                return this.subParameterNameField;
            }
            set {
                this.subParameterNameField = value;
            }
        }
    }
}
