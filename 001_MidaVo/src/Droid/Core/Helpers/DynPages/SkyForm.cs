// The root and containers of the X-FORM page definition (namespace http://tempuri.org/X-FORM.xsd),
// in the xsd style of the object classes beside it. An absent repeated container element reads as an empty array.
namespace MidaVo.Droid.Core.Helpers.DynPages
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://tempuri.org/X-FORM.xsd", IsNullable = false)]
    public class SkyForm
    {
        private SkyFormFORMS[] fORMSField;
        private SkyFormFORM_DATA fORM_DATAField;
        private SkyFormFORM_DEF fORM_DEFField;

        [System.Xml.Serialization.XmlElementAttribute("FORMS")]
        public SkyFormFORMS[] FORMS { get { return this.fORMSField ?? (this.fORMSField = new SkyFormFORMS[0]); } set { this.fORMSField = value; } }
        public SkyFormFORM_DATA FORM_DATA { get { return this.fORM_DATAField; } set { this.fORM_DATAField = value; } }
        public SkyFormFORM_DEF FORM_DEF { get { return this.fORM_DEFField; } set { this.fORM_DEFField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    public class SkyFormFORMS
    {
        private SkyFormFORMSOBJECTS oBJECTSField;
        private SkyFormFORMSOPTIONS oPTIONSField;

        public SkyFormFORMSOBJECTS OBJECTS { get { return this.oBJECTSField; } set { this.oBJECTSField = value; } }
        public SkyFormFORMSOPTIONS OPTIONS { get { return this.oPTIONSField; } set { this.oPTIONSField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    public class SkyFormFORMSOPTIONS
    {
        private string pG_TITULOField;

        public string PG_TITULO { get { return this.pG_TITULOField; } set { this.pG_TITULOField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    public class SkyFormFORMSOBJECTS
    {
        private SkyFormFORMSOBJECTSFORM_OBJECT_TEXTBOX[] fORM_OBJECT_TEXTBOXField;
        private SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX[] fORM_OBJECT_COMBOBOXField;
        private SkyFormFORMSOBJECTSFORM_OBJECT_CHECKBOX[] fORM_OBJECT_CHECKBOXField;
        private SkyFormFORMSOBJECTSFORM_OBJECT_LABEL[] fORM_OBJECT_LABELField;
        private SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEW[] fORM_OBJECT_LISTVIEWField;
        private SkyFormFORMSOBJECTSFORM_OBJECT_PICTUREBOX[] fORM_OBJECT_PICTUREBOXField;
        private SkyFormFORMSOBJECTSFORM_OBJECT_DATETIMEPICKER[] fORM_OBJECT_DATETIMEPICKERField;
        private SkyFormFORMSOBJECTSFORM_OBJECT_CHART[] fORM_OBJECT_CHARTField;

        [System.Xml.Serialization.XmlElementAttribute("FORM_OBJECT_TEXTBOX")]
        public SkyFormFORMSOBJECTSFORM_OBJECT_TEXTBOX[] FORM_OBJECT_TEXTBOX { get { return this.fORM_OBJECT_TEXTBOXField ?? (this.fORM_OBJECT_TEXTBOXField = new SkyFormFORMSOBJECTSFORM_OBJECT_TEXTBOX[0]); } set { this.fORM_OBJECT_TEXTBOXField = value; } }
        [System.Xml.Serialization.XmlElementAttribute("FORM_OBJECT_COMBOBOX")]
        public SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX[] FORM_OBJECT_COMBOBOX { get { return this.fORM_OBJECT_COMBOBOXField ?? (this.fORM_OBJECT_COMBOBOXField = new SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX[0]); } set { this.fORM_OBJECT_COMBOBOXField = value; } }
        [System.Xml.Serialization.XmlElementAttribute("FORM_OBJECT_CHECKBOX")]
        public SkyFormFORMSOBJECTSFORM_OBJECT_CHECKBOX[] FORM_OBJECT_CHECKBOX { get { return this.fORM_OBJECT_CHECKBOXField ?? (this.fORM_OBJECT_CHECKBOXField = new SkyFormFORMSOBJECTSFORM_OBJECT_CHECKBOX[0]); } set { this.fORM_OBJECT_CHECKBOXField = value; } }
        [System.Xml.Serialization.XmlElementAttribute("FORM_OBJECT_LABEL")]
        public SkyFormFORMSOBJECTSFORM_OBJECT_LABEL[] FORM_OBJECT_LABEL { get { return this.fORM_OBJECT_LABELField ?? (this.fORM_OBJECT_LABELField = new SkyFormFORMSOBJECTSFORM_OBJECT_LABEL[0]); } set { this.fORM_OBJECT_LABELField = value; } }
        [System.Xml.Serialization.XmlElementAttribute("FORM_OBJECT_LISTVIEW")]
        public SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEW[] FORM_OBJECT_LISTVIEW { get { return this.fORM_OBJECT_LISTVIEWField ?? (this.fORM_OBJECT_LISTVIEWField = new SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEW[0]); } set { this.fORM_OBJECT_LISTVIEWField = value; } }
        [System.Xml.Serialization.XmlElementAttribute("FORM_OBJECT_PICTUREBOX")]
        public SkyFormFORMSOBJECTSFORM_OBJECT_PICTUREBOX[] FORM_OBJECT_PICTUREBOX { get { return this.fORM_OBJECT_PICTUREBOXField ?? (this.fORM_OBJECT_PICTUREBOXField = new SkyFormFORMSOBJECTSFORM_OBJECT_PICTUREBOX[0]); } set { this.fORM_OBJECT_PICTUREBOXField = value; } }
        [System.Xml.Serialization.XmlElementAttribute("FORM_OBJECT_DATETIMEPICKER")]
        public SkyFormFORMSOBJECTSFORM_OBJECT_DATETIMEPICKER[] FORM_OBJECT_DATETIMEPICKER { get { return this.fORM_OBJECT_DATETIMEPICKERField ?? (this.fORM_OBJECT_DATETIMEPICKERField = new SkyFormFORMSOBJECTSFORM_OBJECT_DATETIMEPICKER[0]); } set { this.fORM_OBJECT_DATETIMEPICKERField = value; } }
        [System.Xml.Serialization.XmlElementAttribute("FORM_OBJECT_CHART")]
        public SkyFormFORMSOBJECTSFORM_OBJECT_CHART[] FORM_OBJECT_CHART { get { return this.fORM_OBJECT_CHARTField ?? (this.fORM_OBJECT_CHARTField = new SkyFormFORMSOBJECTSFORM_OBJECT_CHART[0]); } set { this.fORM_OBJECT_CHARTField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    public class SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEWOBJ_COLUMNS
    {
        private string cOL_VALUEField;
        private string[] cOL_VALUE_READField;
        private int cOL_WIDTHField;
        private bool cOL_IS_CHECKBOXField;
        private string cOL_BACKCOLORField;
        private string cOL_ALIGNField;
        private string cOL_MULTIPLOField = "";
        private string cOL_FORMATField = "";

        public string COL_VALUE { get { return this.cOL_VALUEField; } set { this.cOL_VALUEField = value; } }
        [System.Xml.Serialization.XmlElementAttribute("COL_VALUE_READ")]
        public string[] COL_VALUE_READ { get { return this.cOL_VALUE_READField; } set { this.cOL_VALUE_READField = value; } }
        public int COL_WIDTH { get { return this.cOL_WIDTHField; } set { this.cOL_WIDTHField = value; } }
        public bool COL_IS_CHECKBOX { get { return this.cOL_IS_CHECKBOXField; } set { this.cOL_IS_CHECKBOXField = value; } }
        public string COL_BACKCOLOR { get { return this.cOL_BACKCOLORField; } set { this.cOL_BACKCOLORField = value; } }
        public string COL_ALIGN { get { return this.cOL_ALIGNField; } set { this.cOL_ALIGNField = value; } }
        public string COL_MULTIPLO { get { return this.cOL_MULTIPLOField; } set { this.cOL_MULTIPLOField = value; } }
        public string COL_FORMAT { get { return this.cOL_FORMATField; } set { this.cOL_FORMATField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    public class SkyFormFORM_DATA
    {
        private SkyFormFORM_DATAQR_READ[] qR_READField;

        [System.Xml.Serialization.XmlElementAttribute("QR_READ")]
        public SkyFormFORM_DATAQR_READ[] QR_READ { get { return this.qR_READField ?? (this.qR_READField = new SkyFormFORM_DATAQR_READ[0]); } set { this.qR_READField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    public class SkyFormFORM_DATAQR_READ
    {
        private string qR_TABLEField;
        private SkyFormFORM_DATAQR_READQR_FIELD[] qR_FIELDField;
        private SkyFormFORM_DATAQR_READQR_WHERE[] qR_WHEREField;
        private string qR_ORDERBYField;
        private string qR_SQLCOMMANDField;

        public string QR_TABLE { get { return this.qR_TABLEField; } set { this.qR_TABLEField = value; } }
        [System.Xml.Serialization.XmlElementAttribute("QR_FIELD")]
        public SkyFormFORM_DATAQR_READQR_FIELD[] QR_FIELD { get { return this.qR_FIELDField ?? (this.qR_FIELDField = new SkyFormFORM_DATAQR_READQR_FIELD[0]); } set { this.qR_FIELDField = value; } }
        [System.Xml.Serialization.XmlElementAttribute("QR_WHERE")]
        public SkyFormFORM_DATAQR_READQR_WHERE[] QR_WHERE { get { return this.qR_WHEREField ?? (this.qR_WHEREField = new SkyFormFORM_DATAQR_READQR_WHERE[0]); } set { this.qR_WHEREField = value; } }
        public string QR_ORDERBY { get { return this.qR_ORDERBYField; } set { this.qR_ORDERBYField = value; } }
        public string QR_SQLCOMMAND { get { return this.qR_SQLCOMMANDField; } set { this.qR_SQLCOMMANDField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    public class SkyFormFORM_DATAQR_READQR_FIELD
    {
        private string qR_CAMPO_ALIASField;

        public string QR_CAMPO_ALIAS { get { return this.qR_CAMPO_ALIASField; } set { this.qR_CAMPO_ALIASField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    public class SkyFormFORM_DATAQR_READQR_WHERE
    {
        private string qRW_CAMPO_ALIASField;
        private string qRW_CAMPO_SINALField;
        private string qRW_CAMPO_VALUEField;
        private string qRW_CAMPO_TYPEField;

        public string QRW_CAMPO_ALIAS { get { return this.qRW_CAMPO_ALIASField; } set { this.qRW_CAMPO_ALIASField = value; } }
        public string QRW_CAMPO_SINAL { get { return this.qRW_CAMPO_SINALField; } set { this.qRW_CAMPO_SINALField = value; } }
        public string QRW_CAMPO_VALUE { get { return this.qRW_CAMPO_VALUEField; } set { this.qRW_CAMPO_VALUEField = value; } }
        public string QRW_CAMPO_TYPE { get { return this.qRW_CAMPO_TYPEField; } set { this.qRW_CAMPO_TYPEField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    public class SkyFormFORM_DEF
    {
        private string rETURN_VALUEField;
        private string rETURN_VALUE_READField;

        public string RETURN_VALUE { get { return this.rETURN_VALUEField; } set { this.rETURN_VALUEField = value; } }
        public string RETURN_VALUE_READ { get { return this.rETURN_VALUE_READField; } set { this.rETURN_VALUE_READField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    public enum SkyFormFORMSOBJECTSFORM_OBJECT_PICTUREBOXOBJ_SIZEMODE
    {
        Normal, StretchImage, AutoSize, CenterImage, Zoom
    }
}
