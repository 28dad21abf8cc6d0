namespace MidaVo.Core.Core.DynamicReports.ReportDefinition {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReportSettings {
        
        private string printTypeField;
        
        private string fontNameField;
        
        private double fontSizeField;
        
        private double fontZoomFactorField;
        
        private double lineZoomFactorField;
        
        private double pageWidthField;
        
        private double pageHeightField;
        
        private double zoomFactorField;
        
        private bool repeatHeaderField;
        
        private double marginLeftField;
        
        private double marginRightField;
        
        private double headerHeightField;
        
        private double footerHeightField;
        
        private bool repeatFooterField;
        
        private double pageJumpField;
        
        private string pageNumberFormatField;
        
        private string pageNumberLocationField;
        
        private bool footerToPageBottomField;
        
        private double lineFeedField;
        
        private bool feedToEndField;
        
        private string boldSeqField;
        
        private string underlineSeqField;
        
        private string italicSeqField;
        
        private string condensedSeqField;
        
        private string expandedSeqField;
        
        private string normalSeqField;
        
        private string lineCharField;
        
        public string PrintType {
            get {
                return this.printTypeField;
            }
            set {
                this.printTypeField = value;
            }
        }
        
        public string FontName {
            get {
                return this.fontNameField;
            }
            set {
                this.fontNameField = value;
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
        
        public double FontZoomFactor {
            get {
                return this.fontZoomFactorField;
            }
            set {
                this.fontZoomFactorField = value;
            }
        }
        
        public double LineZoomFactor {
            get {
                return this.lineZoomFactorField;
            }
            set {
                this.lineZoomFactorField = value;
            }
        }
        
        public double PageWidth {
            get {
                return this.pageWidthField;
            }
            set {
                this.pageWidthField = value;
            }
        }
        
        public double PageHeight {
            get {
                return this.pageHeightField;
            }
            set {
                this.pageHeightField = value;
            }
        }
        
        public double ZoomFactor {
            get {
                return this.zoomFactorField;
            }
            set {
                this.zoomFactorField = value;
            }
        }
        
        public bool RepeatHeader {
            get {
                return this.repeatHeaderField;
            }
            set {
                this.repeatHeaderField = value;
            }
        }
        
        public double MarginLeft {
            get {
                return this.marginLeftField;
            }
            set {
                this.marginLeftField = value;
            }
        }
        
        public double MarginRight {
            get {
                return this.marginRightField;
            }
            set {
                this.marginRightField = value;
            }
        }
        
        public double HeaderHeight {
            get {
                return this.headerHeightField;
            }
            set {
                this.headerHeightField = value;
            }
        }
        
        public double FooterHeight {
            get {
                return this.footerHeightField;
            }
            set {
                this.footerHeightField = value;
            }
        }
        
        public bool RepeatFooter {
            get {
                return this.repeatFooterField;
            }
            set {
                this.repeatFooterField = value;
            }
        }
        
        public double PageJump {
            get {
                return this.pageJumpField;
            }
            set {
                this.pageJumpField = value;
            }
        }
        
        public string PageNumberFormat {
            get {
                return this.pageNumberFormatField;
            }
            set {
                this.pageNumberFormatField = value;
            }
        }
        
        public string PageNumberLocation {
            get {
                return this.pageNumberLocationField;
            }
            set {
                this.pageNumberLocationField = value;
            }
        }
        
        public bool FooterToPageBottom {
            get {
                return this.footerToPageBottomField;
            }
            set {
                this.footerToPageBottomField = value;
            }
        }
        
        public double LineFeed {
            get {
                return this.lineFeedField;
            }
            set {
                this.lineFeedField = value;
            }
        }
        
        public bool FeedToEnd {
            get {
                return this.feedToEndField;
            }
            set {
                this.feedToEndField = value;
            }
        }
        
        public string BoldSeq {
            get {
                return this.boldSeqField;
            }
            set {
                this.boldSeqField = value;
            }
        }
        
        public string UnderlineSeq {
            get {
                return this.underlineSeqField;
            }
            set {
                this.underlineSeqField = value;
            }
        }
        
        public string ItalicSeq {
            get {
                return this.italicSeqField;
            }
            set {
                this.italicSeqField = value;
            }
        }
        
        public string CondensedSeq {
            get {
                return this.condensedSeqField;
            }
            set {
                this.condensedSeqField = value;
            }
        }
        
        public string ExpandedSeq {
            get {
                return this.expandedSeqField;
            }
            set {
                this.expandedSeqField = value;
            }
        }
        
        public string NormalSeq {
            get {
                return this.normalSeqField;
            }
            set {
                this.normalSeqField = value;
            }
        }
        
        public string LineChar {
            get {
                return this.lineCharField;
            }
            set {
                this.lineCharField = value;
            }
        }
    }
}
