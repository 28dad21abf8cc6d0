#pragma warning disable 1591

namespace MidaVo.Droid.Core.Helpers.DynPages {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/X-FORM.xsd")]
    public partial class SkyFormFORMSOBJECTSFORM_OBJECT_LABEL {
        
        private string oBJ_IDField;
        
        private string oBJ_INTERNAL_IDField;
        
        private string oBJ_NAMEField;
        
        private string oBJ_SIZEField;
        
        private string oBJ_LOCATIONField;
        
        private string oBJ_TEXTField;
        
        private string oBJ_VALUEField;
        
        private string oBJ_HYPERLINK_LABELField;
        
        private string oBJ_FORMATField;
        
        private string oBJ_FONT_NAMEField;
        
        private decimal oBJ_FONT_SIZEField;
        
        private string oBJ_FONT_STYLEField;
        
        private string oBJ_TEXTALIGNField;
        
        private string oBJ_BACKCOLORField;
        
        private string oBJ_FORECOLORField;
        
        private bool oBJ_VISIBLEField;
        
        private bool oBJ_READONLYField;
        
        private bool oBJ_PRIMARYKEYField;
        
        private string oBJ_CLICK_FUNCTIONField;
        
        private bool oBJ_OBRIGField;
        
        private bool oBJ_MULTILINEField;
        
        private bool oBJ_MULTIVALUESField;
        
        private string oBJ_DATA_TYPEField;
        
        private string oBJ_DATA_MULTIPLOField;
        
        private string oBJ_DATA_TYPE1Field;
        
        private string oBJ_DATA_FORMATField;
        
        private OBJ_FAMILY oBJ_FAMILYField;
        
        public SkyFormFORMSOBJECTSFORM_OBJECT_LABEL() {
            this.oBJ_FONT_NAMEField = "Tahoma";
            this.oBJ_FONT_SIZEField = System.Convert.ToDecimal(10);
            this.oBJ_FONT_STYLEField = "Regular";
            this.oBJ_TEXTALIGNField = "Left";
            this.oBJ_BACKCOLORField = "255;255;255";
            this.oBJ_FORECOLORField = "0;0;0";
            this.oBJ_VISIBLEField = true;
            this.oBJ_READONLYField = false;
            this.oBJ_PRIMARYKEYField = false;
            this.oBJ_OBRIGField = false;
            this.oBJ_MULTILINEField = false;
            this.oBJ_MULTIVALUESField = false;
            this.oBJ_HYPERLINK_LABELField = "";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string OBJ_ID {
            get {
                return this.oBJ_IDField;
            }
            set {
                this.oBJ_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string OBJ_INTERNAL_ID {
            get {
                return this.oBJ_INTERNAL_IDField;
            }
            set {
                this.oBJ_INTERNAL_IDField = value;
            }
        }
        
        public string OBJ_NAME {
            get {
                return this.oBJ_NAMEField;
            }
            set {
                this.oBJ_NAMEField = value;
            }
        }
        
        public string OBJ_SIZE {
            get {
                return this.oBJ_SIZEField;
            }
            set {
                this.oBJ_SIZEField = value;
            }
        }
        
        public string OBJ_LOCATION {
            get {
                return this.oBJ_LOCATIONField;
            }
            set {
                this.oBJ_LOCATIONField = value;
            }
        }
        
        public string OBJ_TEXT {
            get {
                return this.oBJ_TEXTField;
            }
            set {
                this.oBJ_TEXTField = value;
            }
        }
        
        public string OBJ_VALUE {
            get {
                return this.oBJ_VALUEField;
            }
            set {
                this.oBJ_VALUEField = value;
            }
        }
        
        
        public string OBJ_FORMAT {
            get {
                return this.oBJ_FORMATField;
            }
            set {
                this.oBJ_FORMATField = value;
            }
        }
        
        public string OBJ_FONT_NAME {
            get {
                return this.oBJ_FONT_NAMEField;
            }
            set {
                this.oBJ_FONT_NAMEField = value;
            }
        }
        
        public decimal OBJ_FONT_SIZE {
            get {
                return this.oBJ_FONT_SIZEField;
            }
            set {
                this.oBJ_FONT_SIZEField = value;
            }
        }
        
        public string OBJ_FONT_STYLE {
            get {
                return this.oBJ_FONT_STYLEField;
            }
            set {
                this.oBJ_FONT_STYLEField = value;
            }
        }
        
        public string OBJ_TEXTALIGN {
            get {
                return this.oBJ_TEXTALIGNField;
            }
            set {
                this.oBJ_TEXTALIGNField = value;
            }
        }
        
        public string OBJ_BACKCOLOR {
            get {
                return this.oBJ_BACKCOLORField;
            }
            set {
                this.oBJ_BACKCOLORField = value;
            }
        }
        
        public string OBJ_FORECOLOR {
            get {
                return this.oBJ_FORECOLORField;
            }
            set {
                this.oBJ_FORECOLORField = value;
            }
        }
        
        public bool OBJ_VISIBLE {
            get {
                return this.oBJ_VISIBLEField;
            }
            set {
                this.oBJ_VISIBLEField = value;
            }
        }
        
        public bool OBJ_READONLY {
            get {
                return this.oBJ_READONLYField;
            }
            set {
                this.oBJ_READONLYField = value;
            }
        }
        
        public bool OBJ_PRIMARYKEY {
            get {
                return this.oBJ_PRIMARYKEYField;
            }
            set {
                this.oBJ_PRIMARYKEYField = value;
            }
        }
        
        public string OBJ_CLICK_FUNCTION {
            get {
                return this.oBJ_CLICK_FUNCTIONField;
            }
            set {
                this.oBJ_CLICK_FUNCTIONField = value;
            }
        }
        
        public bool OBJ_OBRIG {
            get {
                return this.oBJ_OBRIGField;
            }
            set {
                this.oBJ_OBRIGField = value;
            }
        }
        
        public bool OBJ_MULTILINE {
            get {
                return this.oBJ_MULTILINEField;
            }
            set {
                this.oBJ_MULTILINEField = value;
            }
        }
        
        public string OBJ_DATA_TYPE {
            get {
                return this.oBJ_DATA_TYPEField;
            }
            set {
                this.oBJ_DATA_TYPEField = value;
            }
        }
        
        public string OBJ_DATA_MULTIPLO {
            get {
                return this.oBJ_DATA_MULTIPLOField;
            }
            set {
                this.oBJ_DATA_MULTIPLOField = value;
            }
        }
        
        public string OBJ_DATA_TYPE1 {
            get {
                return this.oBJ_DATA_TYPE1Field;
            }
            set {
                this.oBJ_DATA_TYPE1Field = value;
            }
        }
        
        public string OBJ_DATA_FORMAT {
            get {
                return this.oBJ_DATA_FORMATField;
            }
            set {
                this.oBJ_DATA_FORMATField = value;
            }
        }
        
        public OBJ_FAMILY OBJ_FAMILY {
            get {
                return this.oBJ_FAMILYField;
            }
            set {
                this.oBJ_FAMILYField = value;
            }
        }
        
        public bool OBJ_MULTIVALUES {
            get {
                return this.oBJ_MULTIVALUESField;
            }
            set {
                this.oBJ_MULTIVALUESField = value;
            }
        }
        
        public string OBJ_HYPERLINK_LABEL {
            get {
                return this.oBJ_HYPERLINK_LABELField;
            }
            set {
                this.oBJ_HYPERLINK_LABELField = value;
            }
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/X-FORM.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/X-FORM.xsd", IsNullable=false)]
    public partial class OBJ_FAMILY {
        
        private string oBJ_PARENTField;
        
        private string[] oBJ_CHILDField;
        
        public string OBJ_PARENT {
            get {
                return this.oBJ_PARENTField;
            }
            set {
                this.oBJ_PARENTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OBJ_CHILD")]
        public string[] OBJ_CHILD {
            get {
                return this.oBJ_CHILDField;
            }
            set {
                this.oBJ_CHILDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/X-FORM.xsd")]
    public partial class SkyFormFORMSOBJECTSFORM_OBJECT_TEXTBOX {
        
        private string oBJ_IDField;
        
        private string oBJ_INTERNAL_IDField;
        
        private string oBJ_NAMEField;
        
        private string oBJ_SIZEField;
        
        private string oBJ_LOCATIONField;
        
        private string oBJ_TEXTField;
        
        private string oBJ_VALUEField;
        
        private string oBJ_FORMATField;
        
        private string oBJ_FONT_NAMEField;
        
        private decimal oBJ_FONT_SIZEField;
        
        private string oBJ_FONT_STYLEField;
        
        private string oBJ_TEXTALIGNField;
        
        private string oBJ_BACKCOLORField;
        
        private string oBJ_FORECOLORField;
        
        private bool oBJ_VISIBLEField;
        
        private bool oBJ_READONLYField;
        
        private bool oBJ_PRIMARYKEYField;
        
        private string oBJ_CLICK_FUNCTIONField;
        
        private bool oBJ_OBRIGField;
        
        private bool oBJ_MULTILINEField;
        
        private int oBJ_NUMBER_OF_LINESField;
        
        private bool oBJ_MULTIVALUESField;
        
        private string oBJ_DATA_TYPEField;
        
        private string oBJ_DATA_MULTIPLOField;
        
        private string oBJ_DATA_FORMATField;
        
        private OBJ_FAMILY oBJ_FAMILYField;
        
        public SkyFormFORMSOBJECTSFORM_OBJECT_TEXTBOX() {
            this.oBJ_FONT_NAMEField = "Tahoma";
            this.oBJ_FONT_SIZEField = System.Convert.ToDecimal(10);
            this.oBJ_FONT_STYLEField = "Regular";
            this.oBJ_TEXTALIGNField = "Left";
            this.oBJ_BACKCOLORField = "255;255;255";
            this.oBJ_FORECOLORField = "0;0;0";
            this.oBJ_VISIBLEField = true;
            this.oBJ_READONLYField = false;
            this.oBJ_PRIMARYKEYField = false;
            this.oBJ_OBRIGField = false;
            this.oBJ_MULTILINEField = false;
            this.oBJ_MULTIVALUESField = false;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string OBJ_ID {
            get {
                return this.oBJ_IDField;
            }
            set {
                this.oBJ_IDField = value;
            }
        }
        
        public string OBJ_INTERNAL_ID {
            get {
                return this.oBJ_INTERNAL_IDField;
            }
            set {
                this.oBJ_INTERNAL_IDField = value;
            }
        }
        
        public string OBJ_NAME {
            get {
                return this.oBJ_NAMEField;
            }
            set {
                this.oBJ_NAMEField = value;
            }
        }
        
        public string OBJ_SIZE {
            get {
                return this.oBJ_SIZEField;
            }
            set {
                this.oBJ_SIZEField = value;
            }
        }
        
        public string OBJ_LOCATION {
            get {
                return this.oBJ_LOCATIONField;
            }
            set {
                this.oBJ_LOCATIONField = value;
            }
        }
        
        public string OBJ_TEXT {
            get {
                return this.oBJ_TEXTField;
            }
            set {
                this.oBJ_TEXTField = value;
            }
        }
        
        public string OBJ_VALUE {
            get {
                return this.oBJ_VALUEField;
            }
            set {
                this.oBJ_VALUEField = value;
            }
        }

        public string OBJ_FORMAT {
            get {
                return this.oBJ_FORMATField;
            }
            set {
                this.oBJ_FORMATField = value;
            }
        }
        
        public string OBJ_FONT_NAME {
            get {
                return this.oBJ_FONT_NAMEField;
            }
            set {
                this.oBJ_FONT_NAMEField = value;
            }
        }
        
        public decimal OBJ_FONT_SIZE {
            get {
                return this.oBJ_FONT_SIZEField;
            }
            set {
                this.oBJ_FONT_SIZEField = value;
            }
        }
        
        public string OBJ_FONT_STYLE {
            get {
                return this.oBJ_FONT_STYLEField;
            }
            set {
                this.oBJ_FONT_STYLEField = value;
            }
        }
        
        public string OBJ_TEXTALIGN {
            get {
                return this.oBJ_TEXTALIGNField;
            }
            set {
                this.oBJ_TEXTALIGNField = value;
            }
        }
        
        public string OBJ_BACKCOLOR {
            get {
                return this.oBJ_BACKCOLORField;
            }
            set {
                this.oBJ_BACKCOLORField = value;
            }
        }
        
        public string OBJ_FORECOLOR {
            get {
                return this.oBJ_FORECOLORField;
            }
            set {
                this.oBJ_FORECOLORField = value;
            }
        }
        
        public bool OBJ_VISIBLE {
            get {
                return this.oBJ_VISIBLEField;
            }
            set {
                this.oBJ_VISIBLEField = value;
            }
        }
        
        public bool OBJ_READONLY {
            get {
                return this.oBJ_READONLYField;
            }
            set {
                this.oBJ_READONLYField = value;
            }
        }
        
        public bool OBJ_PRIMARYKEY {
            get {
                return this.oBJ_PRIMARYKEYField;
            }
            set {
                this.oBJ_PRIMARYKEYField = value;
            }
        }
        
        public string OBJ_CLICK_FUNCTION {
            get {
                return this.oBJ_CLICK_FUNCTIONField;
            }
            set {
                this.oBJ_CLICK_FUNCTIONField = value;
            }
        }
        
        public bool OBJ_OBRIG {
            get {
                return this.oBJ_OBRIGField;
            }
            set {
                this.oBJ_OBRIGField = value;
            }
        }
        
        public bool OBJ_MULTILINE {
            get {
                return this.oBJ_MULTILINEField;
            }
            set {
                this.oBJ_MULTILINEField = value;
            }
        }
        
        public int OBJ_NUMBER_OF_LINES {
            get {
                return this.oBJ_NUMBER_OF_LINESField;
            }
            set {
                this.oBJ_NUMBER_OF_LINESField = value;
            }
        }
        
        public string OBJ_DATA_TYPE {
            get {
                return this.oBJ_DATA_TYPEField;
            }
            set {
                this.oBJ_DATA_TYPEField = value;
            }
        }
        
        public string OBJ_DATA_MULTIPLO {
            get {
                return this.oBJ_DATA_MULTIPLOField;
            }
            set {
                this.oBJ_DATA_MULTIPLOField = value;
            }
        }
        
        public string OBJ_DATA_FORMAT {
            get {
                return this.oBJ_DATA_FORMATField;
            }
            set {
                this.oBJ_DATA_FORMATField = value;
            }
        }
        
        public OBJ_FAMILY OBJ_FAMILY {
            get {
                return this.oBJ_FAMILYField;
            }
            set {
                this.oBJ_FAMILYField = value;
            }
        }
        
        public bool OBJ_MULTIVALUES {
            get {
                return this.oBJ_MULTIVALUESField;
            }
            set {
                this.oBJ_MULTIVALUESField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/X-FORM.xsd")]
    public partial class SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX {
        
        private string oBJ_IDField;
        
        private string oBJ_INTERNAL_IDField;
        private string oBJ_SELECT_VALUE_READField = "";
        private string oBJ_NAMEField;
        
        private string oBJ_SIZEField;
        
        private string oBJ_LOCATIONField;
        
        private string oBJ_TEXTField;
        
        private string oBJ_SELECT_VALUEField;
        
        private string oBJ_FORMATField;
        
        private string oBJ_FONT_NAMEField;
        
        private decimal oBJ_FONT_SIZEField;
        
        private string oBJ_FONT_STYLEField;
        
        private string oBJ_TEXTALIGNField;
        
        private string oBJ_BACKCOLORField;
        
        private string oBJ_FORECOLORField;
        
        private bool oBJ_VISIBLEField;
        
        private bool oBJ_READONLYField;
        
        private bool oBJ_PRIMARYKEYField;
        
        private string oBJ_CLICK_FUNCTIONField;
        
        private bool oBJ_OBRIGField;
        
        private bool oBJ_IS_DATAID_IQUAL_DATAField;
        
        private string oBJ_AUTOCOMPLETE_MODEField;
        
        private bool oBJ_IS_TOUCH_COMBOField;
        
        private bool oBJ_IS_MULTISELECTField;
        
        private SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOXOBJ_DATA oBJ_DATAField;
        
        private SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOXOBJ_DATAID oBJ_DATAIDField;
        
        private OBJ_FAMILY oBJ_FAMILYField;
        
        public SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX() {
            this.oBJ_SELECT_VALUEField = "-1";
            this.oBJ_FONT_NAMEField = "Tahoma";
            this.oBJ_FONT_SIZEField = System.Convert.ToDecimal(10);
            this.oBJ_FONT_STYLEField = "Regular";
            this.oBJ_TEXTALIGNField = "Left";
            this.oBJ_BACKCOLORField = "255;255;255";
            this.oBJ_FORECOLORField = "0;0;0";
            this.oBJ_VISIBLEField = true;
            this.oBJ_READONLYField = false;
            this.oBJ_PRIMARYKEYField = false;
            this.oBJ_OBRIGField = false;
            this.oBJ_IS_DATAID_IQUAL_DATAField = true;
            this.oBJ_IS_TOUCH_COMBOField = false;
            this.oBJ_IS_MULTISELECTField = false;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string OBJ_ID {
            get {
                return this.oBJ_IDField;
            }
            set {
                this.oBJ_IDField = value;
            }
        }
        
        public string OBJ_INTERNAL_ID {
            get {
                return this.oBJ_INTERNAL_IDField;
            }
            set {
                this.oBJ_INTERNAL_IDField = value;
            }
        }
        public string OBJ_SELECT_VALUE_READ {
            get {
                return this.oBJ_SELECT_VALUE_READField;
            }
            set {
                this.oBJ_SELECT_VALUE_READField = value;
            }
        }

        public string OBJ_NAME {
            get {
                return this.oBJ_NAMEField;
            }
            set {
                this.oBJ_NAMEField = value;
            }
        }
        
        public string OBJ_SIZE {
            get {
                return this.oBJ_SIZEField;
            }
            set {
                this.oBJ_SIZEField = value;
            }
        }
        
        public string OBJ_LOCATION {
            get {
                return this.oBJ_LOCATIONField;
            }
            set {
                this.oBJ_LOCATIONField = value;
            }
        }
        
        public string OBJ_TEXT {
            get {
                return this.oBJ_TEXTField;
            }
            set {
                this.oBJ_TEXTField = value;
            }
        }
        
        public string OBJ_SELECT_VALUE {
            get {
                return this.oBJ_SELECT_VALUEField;
            }
            set {
                this.oBJ_SELECT_VALUEField = value;
            }
        }

        public string OBJ_FORMAT {
            get {
                return this.oBJ_FORMATField;
            }
            set {
                this.oBJ_FORMATField = value;
            }
        }
        
        public string OBJ_FONT_NAME {
            get {
                return this.oBJ_FONT_NAMEField;
            }
            set {
                this.oBJ_FONT_NAMEField = value;
            }
        }
        
        public decimal OBJ_FONT_SIZE {
            get {
                return this.oBJ_FONT_SIZEField;
            }
            set {
                this.oBJ_FONT_SIZEField = value;
            }
        }
        
        public string OBJ_FONT_STYLE {
            get {
                return this.oBJ_FONT_STYLEField;
            }
            set {
                this.oBJ_FONT_STYLEField = value;
            }
        }
        
        public string OBJ_TEXTALIGN {
            get {
                return this.oBJ_TEXTALIGNField;
            }
            set {
                this.oBJ_TEXTALIGNField = value;
            }
        }
        
        public string OBJ_BACKCOLOR {
            get {
                return this.oBJ_BACKCOLORField;
            }
            set {
                this.oBJ_BACKCOLORField = value;
            }
        }
        
        public string OBJ_FORECOLOR {
            get {
                return this.oBJ_FORECOLORField;
            }
            set {
                this.oBJ_FORECOLORField = value;
            }
        }
        
        public bool OBJ_VISIBLE {
            get {
                return this.oBJ_VISIBLEField;
            }
            set {
                this.oBJ_VISIBLEField = value;
            }
        }
        
        public bool OBJ_READONLY {
            get {
                return this.oBJ_READONLYField;
            }
            set {
                this.oBJ_READONLYField = value;
            }
        }
        
        public bool OBJ_PRIMARYKEY {
            get {
                return this.oBJ_PRIMARYKEYField;
            }
            set {
                this.oBJ_PRIMARYKEYField = value;
            }
        }
        
        public string OBJ_CLICK_FUNCTION {
            get {
                return this.oBJ_CLICK_FUNCTIONField;
            }
            set {
                this.oBJ_CLICK_FUNCTIONField = value;
            }
        }
        
        public bool OBJ_OBRIG {
            get {
                return this.oBJ_OBRIGField;
            }
            set {
                this.oBJ_OBRIGField = value;
            }
        }
        
        public bool OBJ_IS_DATAID_IQUAL_DATA {
            get {
                return this.oBJ_IS_DATAID_IQUAL_DATAField;
            }
            set {
                this.oBJ_IS_DATAID_IQUAL_DATAField = value;
            }
        }
        
        public string OBJ_AUTOCOMPLETE_MODE {
            get {
                return this.oBJ_AUTOCOMPLETE_MODEField;
            }
            set {
                this.oBJ_AUTOCOMPLETE_MODEField = value;
            }
        }
        
        public bool OBJ_IS_TOUCH_COMBO {
            get {
                return this.oBJ_IS_TOUCH_COMBOField;
            }
            set {
                this.oBJ_IS_TOUCH_COMBOField = value;
            }
        }
        
        public bool OBJ_IS_MULTISELECT {
            get {
                return this.oBJ_IS_MULTISELECTField;
            }
            set {
                this.oBJ_IS_MULTISELECTField = value;
            }
        }
        
        public SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOXOBJ_DATA OBJ_DATA {
            get {
                return this.oBJ_DATAField;
            }
            set {
                this.oBJ_DATAField = value;
            }
        }
        
        public SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOXOBJ_DATAID OBJ_DATAID {
            get {
                return this.oBJ_DATAIDField;
            }
            set {
                this.oBJ_DATAIDField = value;
            }
        }
        
        public OBJ_FAMILY OBJ_FAMILY {
            get {
                return this.oBJ_FAMILYField;
            }
            set {
                this.oBJ_FAMILYField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/X-FORM.xsd")]
    public partial class SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOXOBJ_DATA {
        
        private string oBJ_DATA_VALUEField;
        
        private string[] oBJ_DATA_VALUE_READField;
        
        private string oBJ_DATA_TYPEField;
        
        private string oBJ_DATA_MULTIPLOField;
        
        private string oBJ_DATA_FORMATField;
        
        public string OBJ_DATA_VALUE {
            get {
                return this.oBJ_DATA_VALUEField;
            }
            set {
                this.oBJ_DATA_VALUEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OBJ_DATA_VALUE_READ")]
        public string[] OBJ_DATA_VALUE_READ {
            get {
                return this.oBJ_DATA_VALUE_READField;
            }
            set {
                this.oBJ_DATA_VALUE_READField = value;
            }
        }
        
        public string OBJ_DATA_TYPE {
            get {
                return this.oBJ_DATA_TYPEField;
            }
            set {
                this.oBJ_DATA_TYPEField = value;
            }
        }
        
        public string OBJ_DATA_MULTIPLO {
            get {
                return this.oBJ_DATA_MULTIPLOField;
            }
            set {
                this.oBJ_DATA_MULTIPLOField = value;
            }
        }
        
        public string OBJ_DATA_FORMAT {
            get {
                return this.oBJ_DATA_FORMATField;
            }
            set {
                this.oBJ_DATA_FORMATField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/X-FORM.xsd")]
    public partial class SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOXOBJ_DATAID {
        
        private string oBJ_DATA_VALUEField;
        
        private string[] oBJ_DATA_VALUE_READField;
        
        private string oBJ_DATA_TYPEField;
        
        private string oBJ_DATA_MULTIPLOField;
        
        private string oBJ_DATA_FORMATField;
        
        public string OBJ_DATA_VALUE {
            get {
                return this.oBJ_DATA_VALUEField;
            }
            set {
                this.oBJ_DATA_VALUEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OBJ_DATA_VALUE_READ")]
        public string[] OBJ_DATA_VALUE_READ {
            get {
                return this.oBJ_DATA_VALUE_READField;
            }
            set {
                this.oBJ_DATA_VALUE_READField = value;
            }
        }
        
        public string OBJ_DATA_TYPE {
            get {
                return this.oBJ_DATA_TYPEField;
            }
            set {
                this.oBJ_DATA_TYPEField = value;
            }
        }
        
        public string OBJ_DATA_MULTIPLO {
            get {
                return this.oBJ_DATA_MULTIPLOField;
            }
            set {
                this.oBJ_DATA_MULTIPLOField = value;
            }
        }
        
        public string OBJ_DATA_FORMAT {
            get {
                return this.oBJ_DATA_FORMATField;
            }
            set {
                this.oBJ_DATA_FORMATField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/X-FORM.xsd")]
    public partial class SkyFormFORMSOBJECTSFORM_OBJECT_CHECKBOX {
        
        private string oBJ_IDField;
        
        private string oBJ_INTERNAL_IDField;
        
        private string oBJ_NAMEField;
        
        private string oBJ_SIZEField;
        
        private string oBJ_LOCATIONField;
        
        private string oBJ_TEXTField;
        
        private string oBJ_VALUEField;
        
        private string oBJ_VALUE_READField;
        
        private string oBJ_FORMATField;
        
        private string oBJ_FONT_NAMEField;
        
        private decimal oBJ_FONT_SIZEField;
        
        private string oBJ_FONT_STYLEField;
        
        private string oBJ_TEXTALIGNField;
        
        private string oBJ_BACKCOLORField;
        
        private string oBJ_FORECOLORField;
        
        private bool oBJ_VISIBLEField;
        
        private bool oBJ_READONLYField;
        
        private string oBJ_CLICK_FUNCTIONField;
        
        private bool oBJ_OBRIGField;
        
        private bool oBJ_IS_TOUCH_CHECKBOXField;
        
        private OBJ_FAMILY oBJ_FAMILYField;

        public SkyFormFORMSOBJECTSFORM_OBJECT_CHECKBOX() {
            this.oBJ_FONT_NAMEField = "Tahoma";
            this.oBJ_FONT_SIZEField = System.Convert.ToDecimal(10);
            this.oBJ_FONT_STYLEField = "Regular";
            this.oBJ_TEXTALIGNField = "Left";
            this.oBJ_BACKCOLORField = "255;255;255";
            this.oBJ_FORECOLORField = "0;0;0";
            this.oBJ_VISIBLEField = true;
            this.oBJ_READONLYField = false;
            this.oBJ_OBRIGField = false;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string OBJ_ID {
            get {
                return this.oBJ_IDField;
            }
            set {
                this.oBJ_IDField = value;
            }
        }
        
        public string OBJ_INTERNAL_ID {
            get {
                return this.oBJ_INTERNAL_IDField;
            }
            set {
                this.oBJ_INTERNAL_IDField = value;
            }
        }
        
        public string OBJ_NAME {
            get {
                return this.oBJ_NAMEField;
            }
            set {
                this.oBJ_NAMEField = value;
            }
        }
        
        public string OBJ_SIZE {
            get {
                return this.oBJ_SIZEField;
            }
            set {
                this.oBJ_SIZEField = value;
            }
        }
        
        public string OBJ_LOCATION {
            get {
                return this.oBJ_LOCATIONField;
            }
            set {
                this.oBJ_LOCATIONField = value;
            }
        }
        
        public string OBJ_TEXT {
            get {
                return this.oBJ_TEXTField;
            }
            set {
                this.oBJ_TEXTField = value;
            }
        }
        
        public string OBJ_VALUE {
            get {
                return this.oBJ_VALUEField;
            }
            set {
                this.oBJ_VALUEField = value;
            }
        }

        public string OBJ_VALUE_READ {
            get {
                return this.oBJ_VALUE_READField;
            }
            set {
                this.oBJ_VALUE_READField = value;
            }
        }
        
        public string OBJ_FORMAT {
            get {
                return this.oBJ_FORMATField;
            }
            set {
                this.oBJ_FORMATField = value;
            }
        }
        
        public string OBJ_FONT_NAME {
            get {
                return this.oBJ_FONT_NAMEField;
            }
            set {
                this.oBJ_FONT_NAMEField = value;
            }
        }
        
        public decimal OBJ_FONT_SIZE {
            get {
                return this.oBJ_FONT_SIZEField;
            }
            set {
                this.oBJ_FONT_SIZEField = value;
            }
        }
        
        public string OBJ_FONT_STYLE {
            get {
                return this.oBJ_FONT_STYLEField;
            }
            set {
                this.oBJ_FONT_STYLEField = value;
            }
        }
        
        public string OBJ_TEXTALIGN {
            get {
                return this.oBJ_TEXTALIGNField;
            }
            set {
                this.oBJ_TEXTALIGNField = value;
            }
        }
        
        public string OBJ_BACKCOLOR {
            get {
                return this.oBJ_BACKCOLORField;
            }
            set {
                this.oBJ_BACKCOLORField = value;
            }
        }
        
        public string OBJ_FORECOLOR {
            get {
                return this.oBJ_FORECOLORField;
            }
            set {
                this.oBJ_FORECOLORField = value;
            }
        }
        
        public bool OBJ_VISIBLE {
            get {
                return this.oBJ_VISIBLEField;
            }
            set {
                this.oBJ_VISIBLEField = value;
            }
        }
        
        public bool OBJ_READONLY {
            get {
                return this.oBJ_READONLYField;
            }
            set {
                this.oBJ_READONLYField = value;
            }
        }
        
        public string OBJ_CLICK_FUNCTION {
            get {
                return this.oBJ_CLICK_FUNCTIONField;
            }
            set {
                this.oBJ_CLICK_FUNCTIONField = value;
            }
        }
        
        public bool OBJ_OBRIG {
            get {
                return this.oBJ_OBRIGField;
            }
            set {
                this.oBJ_OBRIGField = value;
            }
        }
        
        public OBJ_FAMILY OBJ_FAMILY {
            get {
                return this.oBJ_FAMILYField;
            }
            set {
                this.oBJ_FAMILYField = value;
            }
        }
        
        public bool OBJ_IS_TOUCH_CHECKBOX {
            get {
                return this.oBJ_IS_TOUCH_CHECKBOXField;
            }
            set {
                this.oBJ_IS_TOUCH_CHECKBOXField = value;
            }
        }
    }
}

#pragma warning restore 1591
