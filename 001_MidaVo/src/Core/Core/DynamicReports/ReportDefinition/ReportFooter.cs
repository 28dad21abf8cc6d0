#pragma warning disable 1591

namespace MidaVo.Core.Core.DynamicReports.ReportDefinition {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportFooter {
        
        private ReportFooterSQLCommand[] SQLQueriesField;
        
        private ReportFooterTextMultiLineElement[] textMultiLineElementField;
        
        private ReportFooterTextElement[] textElementField;
        
        private ReportFooterImageElement[] imageElementField;
        
        private ReportFooterLineElement[] lineElementField;
        
        private ReportFooterSubReport[] subReportField;
        
        private ReportFooterBorderElement[] borderElementField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("SQLCommand", IsNullable=false)]
        public ReportFooterSQLCommand[] SQLQueries {
            get {
                return this.SQLQueriesField;
            }
            set {
                this.SQLQueriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TextMultiLineElement")]
        public ReportFooterTextMultiLineElement[] TextMultiLineElement {
            get {
                return this.textMultiLineElementField;
            }
            set {
                this.textMultiLineElementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TextElement")]
        public ReportFooterTextElement[] TextElement {
            get {
                return this.textElementField;
            }
            set {
                this.textElementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ImageElement")]
        public ReportFooterImageElement[] ImageElement {
            get {
                return this.imageElementField;
            }
            set {
                this.imageElementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LineElement")]
        public ReportFooterLineElement[] LineElement {
            get {
                return this.lineElementField;
            }
            set {
                this.lineElementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SubReport")]
        public ReportFooterSubReport[] SubReport {
            get {
                return this.subReportField;
            }
            set {
                this.subReportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BorderElement")]
        public ReportFooterBorderElement[] BorderElement {
            get {
                return this.borderElementField;
            }
            set {
                this.borderElementField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportFooterSQLCommand {
        
        private string SQLCommandIDField;
        
        private string sQLCommandTextField;
        
        private string sQLiteCommandTextField;
        
        private ReportFooterSkyDBCommandParameter[] parameterField;
        
        private bool isActionField;
        
        private bool proceedIfErrorField;
        
        public string SQLCommandID {
            get {
                return this.SQLCommandIDField;
            }
            set {
                this.SQLCommandIDField = value;
            }
        }
        
        public string SQLCommandText {
            get {
                return this.sQLCommandTextField;
            }
            set {
                this.sQLCommandTextField = value;
            }
        }
        
        public string SQLiteCommandText {
            get {
                return this.sQLiteCommandTextField;
            }
            set {
                this.sQLiteCommandTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SQLCommandParameter")]
        public ReportFooterSkyDBCommandParameter[] SkyDBCommandParameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
        
        public bool IsAction {
            get {
                return this.isActionField;
            }
            set {
                this.isActionField = value;
            }
        }
        
        public bool ProceedIfError {
            get {
                return this.proceedIfErrorField;
            }
            set {
                this.proceedIfErrorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportFooterSkyDBCommandParameter {
        
        private string parameterNameField;
        
        private string parameterTypeField;
        
        private double parameterSizeField;
        
        private string parameterValueField;
        
        public string ParameterName {
            get {
                return this.parameterNameField;
            }
            set {
                this.parameterNameField = value;
            }
        }
        
        public string ParameterType {
            get {
                return this.parameterTypeField;
            }
            set {
                this.parameterTypeField = value;
            }
        }
        
        public double ParameterSize {
            get {
                return this.parameterSizeField;
            }
            set {
                this.parameterSizeField = value;
            }
        }
        
        public string ParameterValue {
            get {
                return this.parameterValueField;
            }
            set {
                this.parameterValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportFooterTextMultiLineElement {
        
        private string elementIDField;
        
        private double startXField;
        
        private double startYField;
        
        private double endXField;
        
        private double endYField;
        
        private ReportFooterTextMultiLineElementText[] textField;
        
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
        public ReportFooterTextMultiLineElementText[] Text {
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

#pragma warning restore 1591
