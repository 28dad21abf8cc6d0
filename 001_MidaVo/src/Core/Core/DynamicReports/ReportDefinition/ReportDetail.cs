#pragma warning disable 1591

namespace MidaVo.Core.Core.DynamicReports.ReportDefinition {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetail {
        
        private ReportDetailTextMultiLineElement[] textMultiLineElementField;

        private ReportDetailSQLCommand[] SQLQueriesField;
        
        private ReportDetailTextElement[] textElementField;

        private ReportDetailImageElement[] imageElementField;

        private ReportDetailLineElement[] lineElementField;

        private ReportDetailBorderElement[] borderElementField;

        private ReportDetailSubReport[] subReportField;

        private ReportDetailDetailSettings detailSettingsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TextMultiLineElement")]
        public ReportDetailTextMultiLineElement[] TextMultiLineElement {
            get {
                return this.textMultiLineElementField;
            }
            set {
                this.textMultiLineElementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("SQLCommand", IsNullable=false)]
        public ReportDetailSQLCommand[] SQLQueries {
            get {
                return this.SQLQueriesField;
            }
            set {
                this.SQLQueriesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TextElement")]
        public ReportDetailTextElement[] TextElement {
            get {
                return this.textElementField;
            }
            set {
                this.textElementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ImageElement")]
        public ReportDetailImageElement[] ImageElement {
            get {
                return this.imageElementField;
            }
            set {
                this.imageElementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LineElement")]
        public ReportDetailLineElement[] LineElement {
            get {
                return this.lineElementField;
            }
            set {
                this.lineElementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BorderElement")]
        public ReportDetailBorderElement[] BorderElement {
            get {
                return this.borderElementField;
            }
            set {
                this.borderElementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SubReport")]
        public ReportDetailSubReport[] SubReport {
            get {
                return this.subReportField;
            }
            set {
                this.subReportField = value;
            }
        }
        
        /// <remarks/>
        public ReportDetailDetailSettings DetailSettings {
            get {
                return this.detailSettingsField;
            }
            set {
                this.detailSettingsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailTextMultiLineElement {
        
        private string elementIDField;
        
        private double startXField;
        
        private double startYField;
        
        private double endXField;
        
        private double endYField;
        
        private ReportDetailTextMultiLineElementText[] textField;

        private bool suppressField;

        private int subRowField;
        
        /// <remarks/>
        public string ElementID {
            get {
                return this.elementIDField;
            }
            set {
                this.elementIDField = value;
            }
        }
        
        /// <remarks/>
        public double StartX {
            get {
                return this.startXField;
            }
            set {
                this.startXField = value;
            }
        }
        
        /// <remarks/>
        public double StartY {
            get {
                return this.startYField;
            }
            set {
                this.startYField = value;
            }
        }
        
        /// <remarks/>
        public double EndX {
            get {
                return this.endXField;
            }
            set {
                this.endXField = value;
            }
        }
        
        /// <remarks/>
        public double EndY {
            get {
                return this.endYField;
            }
            set {
                this.endYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Text")]
        public ReportDetailTextMultiLineElementText[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        /// <remarks/>
        public bool Suppress {
            get {
                return this.suppressField;
            }
            set {
                this.suppressField = value;
            }
        }
        
        /// <remarks/>
        public int SubRow {
            get {
                return this.subRowField;
            }
            set {
                this.subRowField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailTextMultiLineElementText {
        
        private string textIDField;
        
        private string textField;
        
        private ReportDetailTextMultiLineElementTextField fieldField;
        
        private double fontSizeField;
        
        private string styleField;
        
        private string alignmentField;
        
        private string fillColorField;
        
        private string fillStyleField;
        
        private bool autoGrowField;
        
        /// <remarks/>
        public string TextID {
            get {
                return this.textIDField;
            }
            set {
                this.textIDField = value;
            }
        }
        
        /// <remarks/>
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        /// <remarks/>
        public ReportDetailTextMultiLineElementTextField Field {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
        
        /// <remarks/>
        public double FontSize {
            get {
                return this.fontSizeField;
            }
            set {
                this.fontSizeField = value;
            }
        }
        
        /// <remarks/>
        public string Style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }

        /// <remarks/>
        public string Alignment {
            get {
                return this.alignmentField;
            }
            set {
                this.alignmentField = value;
            }
        }

        /// <remarks/>
        public string FillColor {
            get {
                return this.fillColorField;
            }
            set {
                this.fillColorField = value;
            }
        }

        /// <remarks/>
        public string FillStyle {
            get {
                return this.fillStyleField;
            }
            set {
                this.fillStyleField = value;
            }
        }

        /// <remarks/>
        public bool AutoGrow {
            get {
                return this.autoGrowField;
            }
            set {
                this.autoGrowField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailTextMultiLineElementTextField {
        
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
        public string FieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
        
        /// <remarks/>
        public string FieldType {
            get {
                return this.fieldTypeField;
            }
            set {
                this.fieldTypeField = value;
            }
        }
        
        /// <remarks/>
        public string TableName {
            get {
                return this.tableNameField;
            }
            set {
                this.tableNameField = value;
            }
        }
        
        /// <remarks/>
        public string Multiplier {
            get {
                return this.multiplierField;
            }
            set {
                this.multiplierField = value;
            }
        }
        
        /// <remarks/>
        public string FieldLength {
            get {
                return this.fieldLengthField;
            }
            set {
                this.fieldLengthField = value;
            }
        }
        
        /// <remarks/>
        public string PaddingChar {
            get {
                return this.paddingCharField;
            }
            set {
                this.paddingCharField = value;
            }
        }
        
        /// <remarks/>
        public string PaddingDirection {
            get {
                return this.paddingDirectionField;
            }
            set {
                this.paddingDirectionField = value;
            }
        }
        
        /// <remarks/>
        public string Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        /// <remarks/>
        public string FormatOrig {
            get {
                return this.formatOrigField;
            }
            set {
                this.formatOrigField = value;
            }
        }
        
        /// <remarks/>
        public bool WrapText {
            get {
                return this.wrapTextField;
            }
            set {
                this.wrapTextField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailSQLCommand {
        
        private string SQLCommandIDField;

        private string sQLCommandTextField;

        private string sQLiteCommandTextField;
        
        private ReportDetailSkyDBCommandParameter[] parameterField;

        private bool isActionField;

        private bool proceedIfErrorField;
        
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
        public string SQLCommandText {
            get {
                return this.sQLCommandTextField;
            }
            set {
                this.sQLCommandTextField = value;
            }
        }
        
        /// <remarks/>
        public string SQLiteCommandText {
            get {
                return this.sQLiteCommandTextField;
            }
            set {
                this.sQLiteCommandTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SQLCommandParameter")]
        public ReportDetailSkyDBCommandParameter[] SkyDBCommandParameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
        
        /// <remarks/>
        public bool IsAction {
            get {
                return this.isActionField;
            }
            set {
                this.isActionField = value;
            }
        }
        
        /// <remarks/>
        public bool ProceedIfError {
            get {
                return this.proceedIfErrorField;
            }
            set {
                this.proceedIfErrorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailSkyDBCommandParameter {
        
        private string parameterNameField;
        
        private string parameterTypeField;
        
        private double parameterSizeField;
        
        private string parameterValueField;
        
        /// <remarks/>
        public string ParameterName {
            get {
                return this.parameterNameField;
            }
            set {
                this.parameterNameField = value;
            }
        }
        
        /// <remarks/>
        public string ParameterType {
            get {
                return this.parameterTypeField;
            }
            set {
                this.parameterTypeField = value;
            }
        }
        
        /// <remarks/>
        public double ParameterSize {
            get {
                return this.parameterSizeField;
            }
            set {
                this.parameterSizeField = value;
            }
        }
        
        /// <remarks/>
        public string ParameterValue {
            get {
                return this.parameterValueField;
            }
            set {
                this.parameterValueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailTextElement {
        
        private string elementIDField;
        
        private string contentField;
        
        private double startXField;
        
        private double startYField;
        
        private double endXField;
        
        private double endYField;
        
        private ReportDetailTextElementText[] textField;

        private bool suppressField;

        private int subRowField;
        
        /// <remarks/>
        public string ElementID {
            get {
                return this.elementIDField;
            }
            set {
                this.elementIDField = value;
            }
        }
        
        /// <remarks/>
        public string Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
        
        /// <remarks/>
        public double StartX {
            get {
                return this.startXField;
            }
            set {
                this.startXField = value;
            }
        }
        
        /// <remarks/>
        public double StartY {
            get {
                return this.startYField;
            }
            set {
                this.startYField = value;
            }
        }
        
        /// <remarks/>
        public double EndX {
            get {
                return this.endXField;
            }
            set {
                this.endXField = value;
            }
        }
        
        /// <remarks/>
        public double EndY {
            get {
                return this.endYField;
            }
            set {
                this.endYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Text")]
        public ReportDetailTextElementText[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        /// <remarks/>
        public bool Suppress {
            get {
                return this.suppressField;
            }
            set {
                this.suppressField = value;
            }
        }
        
        /// <remarks/>
        public int SubRow {
            get {
                return this.subRowField;
            }
            set {
                this.subRowField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailTextElementText {
        
        private string textIDField;
        
        private string textField;
        
        private ReportDetailTextElementTextField fieldField;
        
        private double fontSizeField;
        
        private string styleField;
        
        private string alignmentField;
        
        private string fillColorField;
        
        private string fillStyleField;
        
        private bool autoGrowField;
        
        /// <remarks/>
        public string TextID {
            get {
                return this.textIDField;
            }
            set {
                this.textIDField = value;
            }
        }
        
        /// <remarks/>
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        /// <remarks/>
        public ReportDetailTextElementTextField Field {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
        
        /// <remarks/>
        public double FontSize {
            get {
                return this.fontSizeField;
            }
            set {
                this.fontSizeField = value;
            }
        }
        
        /// <remarks/>
        public string Style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }

        /// <remarks/>
        public string Alignment {
            get {
                return this.alignmentField;
            }
            set {
                this.alignmentField = value;
            }
        }

        /// <remarks/>
        public string FillColor {
            get {
                return this.fillColorField;
            }
            set {
                this.fillColorField = value;
            }
        }

        /// <remarks/>
        public string FillStyle {
            get {
                return this.fillStyleField;
            }
            set {
                this.fillStyleField = value;
            }
        }

        /// <remarks/>
        public bool AutoGrow {
            get {
                return this.autoGrowField;
            }
            set {
                this.autoGrowField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailTextElementTextField {
        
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
        public string FieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
        
        /// <remarks/>
        public string FieldType {
            get {
                return this.fieldTypeField;
            }
            set {
                this.fieldTypeField = value;
            }
        }
        
        /// <remarks/>
        public string TableName {
            get {
                return this.tableNameField;
            }
            set {
                this.tableNameField = value;
            }
        }
        
        /// <remarks/>
        public string Multiplier {
            get {
                return this.multiplierField;
            }
            set {
                this.multiplierField = value;
            }
        }
        
        /// <remarks/>
        public string FieldLength {
            get {
                return this.fieldLengthField;
            }
            set {
                this.fieldLengthField = value;
            }
        }
        
        /// <remarks/>
        public string PaddingChar {
            get {
                return this.paddingCharField;
            }
            set {
                this.paddingCharField = value;
            }
        }
        
        /// <remarks/>
        public string PaddingDirection {
            get {
                return this.paddingDirectionField;
            }
            set {
                this.paddingDirectionField = value;
            }
        }
        
        /// <remarks/>
        public string Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        /// <remarks/>
        public string FormatOrig {
            get {
                return this.formatOrigField;
            }
            set {
                this.formatOrigField = value;
            }
        }
        
        /// <remarks/>
        public bool WrapText {
            get {
                return this.wrapTextField;
            }
            set {
                this.wrapTextField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailImageElement {
        
        private string elementIDField;
        
        private double startXField;
        
        private double startYField;
        
        private double widthField;
        
        private double heightField;
        
        private string pictureField;
        
        private bool keepAspectField;
        
        private bool keepAspectFieldSpecified;
        
        private ReportDetailImageElementField fieldField;

        private bool suppressField;

        private int subRowField;
        
        /// <remarks/>
        public string ElementID {
            get {
                return this.elementIDField;
            }
            set {
                this.elementIDField = value;
            }
        }
        
        /// <remarks/>
        public double StartX {
            get {
                return this.startXField;
            }
            set {
                this.startXField = value;
            }
        }
        
        /// <remarks/>
        public double StartY {
            get {
                return this.startYField;
            }
            set {
                this.startYField = value;
            }
        }
        
        /// <remarks/>
        public double Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        public double Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        public string Picture {
            get {
                return this.pictureField;
            }
            set {
                this.pictureField = value;
            }
        }
        
        /// <remarks/>
        public bool KeepAspect {
            get {
                return this.keepAspectField;
            }
            set {
                this.keepAspectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KeepAspectSpecified {
            get {
                return this.keepAspectFieldSpecified;
            }
            set {
                this.keepAspectFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ReportDetailImageElementField Field {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
        
        /// <remarks/>
        public bool Suppress {
            get {
                return this.suppressField;
            }
            set {
                this.suppressField = value;
            }
        }
        
        /// <remarks/>
        public int SubRow {
            get {
                return this.subRowField;
            }
            set {
                this.subRowField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailImageElementField {
        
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
        public string FieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
        
        /// <remarks/>
        public string FieldType {
            get {
                return this.fieldTypeField;
            }
            set {
                this.fieldTypeField = value;
            }
        }
        
        /// <remarks/>
        public string TableName {
            get {
                return this.tableNameField;
            }
            set {
                this.tableNameField = value;
            }
        }
        
        /// <remarks/>
        public string Multiplier {
            get {
                return this.multiplierField;
            }
            set {
                this.multiplierField = value;
            }
        }
        
        /// <remarks/>
        public string FieldLength {
            get {
                return this.fieldLengthField;
            }
            set {
                this.fieldLengthField = value;
            }
        }
        
        /// <remarks/>
        public string PaddingChar {
            get {
                return this.paddingCharField;
            }
            set {
                this.paddingCharField = value;
            }
        }
        
        /// <remarks/>
        public string PaddingDirection {
            get {
                return this.paddingDirectionField;
            }
            set {
                this.paddingDirectionField = value;
            }
        }
        
        /// <remarks/>
        public string Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        /// <remarks/>
        public string FormatOrig {
            get {
                return this.formatOrigField;
            }
            set {
                this.formatOrigField = value;
            }
        }
        
        /// <remarks/>
        public bool WrapText {
            get {
                return this.wrapTextField;
            }
            set {
                this.wrapTextField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailLineElement {
        
        private string elementIDField;
        
        private double startXField;
        
        private double startYField;
        
        private double endXField;
        
        private double endYField;
        
        private string lineColorField;
        
        private double lineWidthField;

        private bool suppressField;
        
        private int subRowField;

        /// <remarks/>
        public string ElementID {
            get {
                return this.elementIDField;
            }
            set {
                this.elementIDField = value;
            }
        }
        
        /// <remarks/>
        public double StartX {
            get {
                return this.startXField;
            }
            set {
                this.startXField = value;
            }
        }
        
        /// <remarks/>
        public double StartY {
            get {
                return this.startYField;
            }
            set {
                this.startYField = value;
            }
        }
        
        /// <remarks/>
        public double EndX {
            get {
                return this.endXField;
            }
            set {
                this.endXField = value;
            }
        }
        
        /// <remarks/>
        public double EndY {
            get {
                return this.endYField;
            }
            set {
                this.endYField = value;
            }
        }
        
        /// <remarks/>
        public string LineColor {
            get {
                return this.lineColorField;
            }
            set {
                this.lineColorField = value;
            }
        }
        
        /// <remarks/>
        public double LineWidth {
            get {
                return this.lineWidthField;
            }
            set {
                this.lineWidthField = value;
            }
        }
        
        /// <remarks/>
        public bool Suppress {
            get {
                return this.suppressField;
            }
            set {
                this.suppressField = value;
            }
        }
        
        /// <remarks/>
        public int SubRow {
            get {
                return this.subRowField;
            }
            set {
                this.subRowField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailBorderElement {
        
        private string elementIDField;
        
        private bool suppressField;
        
        private double startXField;
        
        private double startYField;
        
        private double endXField;
        
        private double endYField;
        
        private string fillColorField;
        
        private string fillStyleField;

        private int subRowField;
        
        /// <remarks/>
        public string ElementID {
            get {
                return this.elementIDField;
            }
            set {
                this.elementIDField = value;
            }
        }
        
        /// <remarks/>
        public bool Suppress {
            get {
                return this.suppressField;
            }
            set {
                this.suppressField = value;
            }
        }
        
        /// <remarks/>
        public double StartX {
            get {
                return this.startXField;
            }
            set {
                this.startXField = value;
            }
        }
        
        /// <remarks/>
        public double StartY {
            get {
                return this.startYField;
            }
            set {
                this.startYField = value;
            }
        }
        
        /// <remarks/>
        public double EndX {
            get {
                return this.endXField;
            }
            set {
                this.endXField = value;
            }
        }
        
        /// <remarks/>
        public double EndY {
            get {
                return this.endYField;
            }
            set {
                this.endYField = value;
            }
        }
        
        /// <remarks/>
        public string FillColor {
            get {
                return this.fillColorField;
            }
            set {
                this.fillColorField = value;
            }
        }
        
        /// <remarks/>
        public string FillStyle {
            get {
                return this.fillStyleField;
            }
            set {
                this.fillStyleField = value;
            }
        }
        
        /// <remarks/>
        public int SubRow {
            get {
                return this.subRowField;
            }
            set {
                this.subRowField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailSubReport {
        
        private string subReportIDField;
        
        private bool suppressField;
        
        private double startXField;
        
        private double startYField;
        
        private string reportFileLocationField;
        
        private string reportFileField;
        
        private ReportDetailSubReportRelation[] relationField;
        
        private double widthField;
        
        private double heightField;

        private int subRowField;
        
        /// <remarks/>
        public string SubReportID {
            get {
                return this.subReportIDField;
            }
            set {
                this.subReportIDField = value;
            }
        }
        
        /// <remarks/>
        public bool Suppress {
            get {
                return this.suppressField;
            }
            set {
                this.suppressField = value;
            }
        }
        
        /// <remarks/>
        public double StartX {
            get {
                return this.startXField;
            }
            set {
                this.startXField = value;
            }
        }
        
        /// <remarks/>
        public double StartY {
            get {
                return this.startYField;
            }
            set {
                this.startYField = value;
            }
        }
        
        /// <remarks/>
        public string ReportFileLocation {
            get {
                return this.reportFileLocationField;
            }
            set {
                this.reportFileLocationField = value;
            }
        }
        
        /// <remarks/>
        public string ReportFile {
            get {
                return this.reportFileField;
            }
            set {
                this.reportFileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Relation")]
        public ReportDetailSubReportRelation[] Relation {
            get {
                return this.relationField;
            }
            set {
                this.relationField = value;
            }
        }
        
        /// <remarks/>
        public double Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        public double Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        public int SubRow {
            get {
                return this.subRowField;
            }
            set {
                this.subRowField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailSubReportRelation {
        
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportDetailDetailSettings {
        
        private double rowHeightField;
        
        private int maxRowsField;
        
        private double startPositionField;
        
        private bool canGrowField;
        
        private bool rowSeparatorField;
        
        private int subRowsField;
        
        /// <remarks/>
        public double RowHeight {
            get {
                return this.rowHeightField;
            }
            set {
                this.rowHeightField = value;
            }
        }
        
        /// <remarks/>
        public int MaxRows {
            get {
                return this.maxRowsField;
            }
            set {
                this.maxRowsField = value;
            }
        }
        
        /// <remarks/>
        public double StartPosition {
            get {
                return this.startPositionField;
            }
            set {
                this.startPositionField = value;
            }
        }
        
        /// <remarks/>
        public bool CanGrow {
            get {
                return this.canGrowField;
            }
            set {
                this.canGrowField = value;
            }
        }
        
        /// <remarks/>
        public bool RowSeparator {
            get {
                return this.rowSeparatorField;
            }
            set {
                this.rowSeparatorField = value;
            }
        }
        
        /// <remarks/>
        public int SubRows {
            get {
                return this.subRowsField;
            }
            set {
                this.subRowsField = value;
            }
        }
    }
}

#pragma warning restore 1591
