#pragma warning disable 1591

namespace MidaVo.Core.Core.DynamicReports.ReportDefinition {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportPageFooter {
        
        private ReportPageFooterSQLCommand[] SQLQueriesField;
        
        private ReportPageFooterTextMultiLineElement[] textMultiLineElementField;
        
        private ReportPageFooterTextElement[] textElementField;
        
        private ReportPageFooterImageElement[] imageElementField;
        
        private ReportPageFooterLineElement[] lineElementField;
        
        private ReportPageFooterSubReport[] subReportField;
        
        private ReportPageFooterBorderElement[] borderElementField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("SQLCommand", IsNullable=false)]
        public ReportPageFooterSQLCommand[] SQLQueries {
            get {
                return this.SQLQueriesField;
            }
            set {
                this.SQLQueriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TextMultiLineElement")]
        public ReportPageFooterTextMultiLineElement[] TextMultiLineElement {
            get {
                return this.textMultiLineElementField;
            }
            set {
                this.textMultiLineElementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TextElement")]
        public ReportPageFooterTextElement[] TextElement {
            get {
                return this.textElementField;
            }
            set {
                this.textElementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ImageElement")]
        public ReportPageFooterImageElement[] ImageElement {
            get {
                return this.imageElementField;
            }
            set {
                this.imageElementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LineElement")]
        public ReportPageFooterLineElement[] LineElement {
            get {
                return this.lineElementField;
            }
            set {
                this.lineElementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SubReport")]
        public ReportPageFooterSubReport[] SubReport {
            get {
                return this.subReportField;
            }
            set {
                this.subReportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BorderElement")]
        public ReportPageFooterBorderElement[] BorderElement {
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
    public class ReportPageFooterSQLCommand {
        
        private string SQLCommandIDField;
        
        private string sQLCommandTextField;
        
        private string sQLiteCommandTextField;
        
        private ReportPageFooterSkyDBCommandParameter[] parameterField;
        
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
        public ReportPageFooterSkyDBCommandParameter[] SkyDBCommandParameter {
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
    public class ReportPageFooterSkyDBCommandParameter {
        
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
    public class ReportPageFooterTextMultiLineElement {
        
        private string elementIDField;
        
        private double startXField;
        
        private double startYField;
        
        private double endXField;
        
        private double endYField;
        
        private ReportPageFooterTextMultiLineElementText[] textField;
        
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
        public ReportPageFooterTextMultiLineElementText[] Text {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportPageFooterTextMultiLineElementText {
        
        private string textIDField;
        
        private string textField;
        
        private ReportPageFooterTextMultiLineElementTextField fieldField;
        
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
        
        public ReportPageFooterTextMultiLineElementTextField Field {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportPageFooterTextMultiLineElementTextField {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportPageFooterTextElement {
        
        private string elementIDField;
        
        private string contentField;
        
        private double startXField;
        
        private double startYField;
        
        private double endXField;
        
        private double endYField;
        
        private ReportPageFooterTextElementText[] textField;
        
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
        public ReportPageFooterTextElementText[] Text {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportPageFooterTextElementText {
        
        private string textIDField;
        
        private string textField;
        
        private ReportPageFooterTextElementTextField fieldField;
        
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
        
        public ReportPageFooterTextElementTextField Field {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportPageFooterTextElementTextField {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportPageFooterImageElement {
        
        private string elementIDField;
        
        private double startXField;
        
        private double startYField;
        
        private double widthField;
        
        private double heightField;
        
        private string pictureField;
        
        private bool keepAspectField;
        
        private bool keepAspectFieldSpecified;
        
        private ReportPageFooterImageElementField fieldField;
        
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
        
        public ReportPageFooterImageElementField Field {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportPageFooterImageElementField {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportPageFooterLineElement {
        
        private string elementIDField;
        
        private double startXField;
        
        private double startYField;
        
        private double endXField;
        
        private double endYField;
        
        private string lineColorField;
        
        private double lineWidthField;
        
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
        
        public string LineColor {
            get {
                return this.lineColorField;
            }
            set {
                this.lineColorField = value;
            }
        }
        
        public double LineWidth {
            get {
                return this.lineWidthField;
            }
            set {
                this.lineWidthField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportPageFooterSubReport {
        
        private string subReportIDField;
        
        private bool suppressField;
        
        private double startXField;
        
        private double startYField;
        
        private string reportFileLocationField;
        
        private string reportFileField;
        
        private ReportPageFooterSubReportRelation[] relationField;
        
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
        public ReportPageFooterSubReportRelation[] Relation {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportPageFooterSubReportRelation {
        
        private string SQLCommandIDField;
        
        private string mainParameterNameField;
        
        private string subParameterNameField;
        
        public string SQLCommandID {
            get {
                return this.SQLCommandIDField;
            }
            set {
                this.SQLCommandIDField = value;
            }
        }
        
        public string MainParameterName {
            get {
                return this.mainParameterNameField;
            }
            set {
                this.mainParameterNameField = value;
            }
        }
        
        public string SubParameterName {
            get {
                return this.subParameterNameField;
            }
            set {
                this.subParameterNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ReportPageFooterBorderElement {
        
        private string elementIDField;
        
        private bool suppressField;
        
        private double startXField;
        
        private double startYField;
        
        private double endXField;
        
        private double endYField;
        
        private string fillColorField;
        
        private string fillStyleField;
        
        public string ElementID {
            get {
                return this.elementIDField;
            }
            set {
                this.elementIDField = value;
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
    }
}

#pragma warning restore 1591
