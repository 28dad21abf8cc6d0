namespace MidaVo.Droid.Core.Helpers.DynPages
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    public class SkyFormFORMSOBJECTSFORM_OBJECT_CHART
    {

        private string oBJ_IDField;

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

        private string oBJ_OBJ_LAST_REFRESH_DATEField;

        private string oBJ_BACKCOLORField;

        private string oBJ_FORECOLORField;

        private bool oBJ_VISIBLEField;

        private bool oBJ_READONLYField;

        private string oBJ_CLICK_FUNCTIONField;

        private bool oBJ_AUTOLOAD_DATAField;

        private OBJ_FAMILY oBJ_FAMILYField;

        public SkyFormFORMSOBJECTSFORM_OBJECT_CHART()
        {
            this.oBJ_FONT_NAMEField = "Tahoma";
            this.oBJ_FONT_SIZEField = System.Convert.ToDecimal(10);
            this.oBJ_FONT_STYLEField = "Regular";
            this.oBJ_OBJ_LAST_REFRESH_DATEField = "1900-01-01T00:00:000";
            this.oBJ_BACKCOLORField = "255;255;255";
            this.oBJ_FORECOLORField = "0;0;0";
            this.oBJ_VISIBLEField = true;
            this.oBJ_READONLYField = false;
            this.oBJ_AUTOLOAD_DATAField = true;
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string OBJ_ID
        {
            get
            {
                return this.oBJ_IDField;
            }
            set
            {
                this.oBJ_IDField = value;
            }
        }

        public string OBJ_NAME
        {
            get
            {
                return this.oBJ_NAMEField;
            }
            set
            {
                this.oBJ_NAMEField = value;
            }
        }

        public string OBJ_SIZE
        {
            get
            {
                return this.oBJ_SIZEField;
            }
            set
            {
                this.oBJ_SIZEField = value;
            }
        }

        public string OBJ_LOCATION
        {
            get
            {
                return this.oBJ_LOCATIONField;
            }
            set
            {
                this.oBJ_LOCATIONField = value;
            }
        }

        public string OBJ_TEXT
        {
            get
            {
                return this.oBJ_TEXTField;
            }
            set
            {
                this.oBJ_TEXTField = value;
            }
        }

        public string OBJ_VALUE
        {
            get
            {
                return this.oBJ_VALUEField;
            }
            set
            {
                this.oBJ_VALUEField = value;
            }
        }

        public string OBJ_VALUE_READ
        {
            get
            {
                return this.oBJ_VALUE_READField;
            }
            set
            {
                this.oBJ_VALUE_READField = value;
            }
        }

        public string OBJ_FORMAT
        {
            get
            {
                return this.oBJ_FORMATField;
            }
            set
            {
                this.oBJ_FORMATField = value;
            }
        }

        public string OBJ_FONT_NAME
        {
            get
            {
                return this.oBJ_FONT_NAMEField;
            }
            set
            {
                this.oBJ_FONT_NAMEField = value;
            }
        }

        public decimal OBJ_FONT_SIZE
        {
            get
            {
                return this.oBJ_FONT_SIZEField;
            }
            set
            {
                this.oBJ_FONT_SIZEField = value;
            }
        }

        public string OBJ_FONT_STYLE
        {
            get
            {
                return this.oBJ_FONT_STYLEField;
            }
            set
            {
                this.oBJ_FONT_STYLEField = value;
            }
        }

        public string OBJ_OBJ_LAST_REFRESH_DATE
        {
            get
            {
                return this.oBJ_OBJ_LAST_REFRESH_DATEField;
            }
            set
            {
                this.oBJ_OBJ_LAST_REFRESH_DATEField = value;
            }
        }

        public string OBJ_BACKCOLOR
        {
            get
            {
                return this.oBJ_BACKCOLORField;
            }
            set
            {
                this.oBJ_BACKCOLORField = value;
            }
        }

        public string OBJ_FORECOLOR
        {
            get
            {
                return this.oBJ_FORECOLORField;
            }
            set
            {
                this.oBJ_FORECOLORField = value;
            }
        }

        public bool OBJ_VISIBLE
        {
            get
            {
                return this.oBJ_VISIBLEField;
            }
            set
            {
                this.oBJ_VISIBLEField = value;
            }
        }

        public bool OBJ_READONLY
        {
            get
            {
                return this.oBJ_READONLYField;
            }
            set
            {
                this.oBJ_READONLYField = value;
            }
        }

        public string OBJ_CLICK_FUNCTION
        {
            get
            {
                return this.oBJ_CLICK_FUNCTIONField;
            }
            set
            {
                this.oBJ_CLICK_FUNCTIONField = value;
            }
        }

        public bool OBJ_AUTOLOAD_DATA
        {
            get
            {
                return this.oBJ_AUTOLOAD_DATAField;
            }
            set
            {
                this.oBJ_AUTOLOAD_DATAField = value;
            }
        }

        public OBJ_FAMILY OBJ_FAMILY
        {
            get
            {
                return this.oBJ_FAMILYField;
            }
            set
            {
                this.oBJ_FAMILYField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    public class SkyFormFORMSOBJECTSFORM_OBJECT_PICTUREBOX
    {

        private string oBJ_IDField;

        private string oBJ_INTERNAL_IDField;

        private string oBJ_NAMEField;

        private string oBJ_SIZEField;

        private string oBJ_LOCATIONField;

        private string oBJ_IMAGE_PATHField;

        private SkyFormFORMSOBJECTSFORM_OBJECT_PICTUREBOXOBJ_SIZEMODE oBJ_SIZEMODEField;

        private string oBJ_BACKCOLORField;

        private bool oBJ_VISIBLEField;

        private bool oBJ_READONLYField;

        private string oBJ_CLICK_FUNCTIONField;
        
        private OBJ_FAMILY oBJ_FAMILYField;

        public SkyFormFORMSOBJECTSFORM_OBJECT_PICTUREBOX()
        {
            this.oBJ_SIZEMODEField = SkyFormFORMSOBJECTSFORM_OBJECT_PICTUREBOXOBJ_SIZEMODE.Normal;
            this.oBJ_BACKCOLORField = "255;255;255";
            this.oBJ_VISIBLEField = true;
            this.oBJ_READONLYField = false;
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string OBJ_ID
        {
            get
            {
                return this.oBJ_IDField;
            }
            set
            {
                this.oBJ_IDField = value;
            }
        }

        public string OBJ_INTERNAL_ID
        {
            get
            {
                return this.oBJ_INTERNAL_IDField;
            }
            set
            {
                this.oBJ_INTERNAL_IDField = value;
            }
        }

        public string OBJ_NAME
        {
            get
            {
                return this.oBJ_NAMEField;
            }
            set
            {
                this.oBJ_NAMEField = value;
            }
        }

        public string OBJ_SIZE
        {
            get
            {
                return this.oBJ_SIZEField;
            }
            set
            {
                this.oBJ_SIZEField = value;
            }
        }

        public string OBJ_LOCATION
        {
            get
            {
                return this.oBJ_LOCATIONField;
            }
            set
            {
                this.oBJ_LOCATIONField = value;
            }
        }

        public string OBJ_IMAGE_PATH
        {
            get
            {
                return this.oBJ_IMAGE_PATHField;
            }
            set
            {
                this.oBJ_IMAGE_PATHField = value;
            }
        }

        public SkyFormFORMSOBJECTSFORM_OBJECT_PICTUREBOXOBJ_SIZEMODE OBJ_SIZEMODE
        {
            get
            {
                return this.oBJ_SIZEMODEField;
            }
            set
            {
                this.oBJ_SIZEMODEField = value;
            }
        }

        public string OBJ_BACKCOLOR
        {
            get
            {
                return this.oBJ_BACKCOLORField;
            }
            set
            {
                this.oBJ_BACKCOLORField = value;
            }
        }

        public bool OBJ_VISIBLE
        {
            get
            {
                return this.oBJ_VISIBLEField;
            }
            set
            {
                this.oBJ_VISIBLEField = value;
            }
        }

        public bool OBJ_READONLY
        {
            get
            {
                return this.oBJ_READONLYField;
            }
            set
            {
                this.oBJ_READONLYField = value;
            }
        }

        public string OBJ_CLICK_FUNCTION
        {
            get
            {
                return this.oBJ_CLICK_FUNCTIONField;
            }
            set
            {
                this.oBJ_CLICK_FUNCTIONField = value;
            }
        }
 
        public OBJ_FAMILY OBJ_FAMILY
        {
            get
            {
                return this.oBJ_FAMILYField;
            }
            set
            {
                this.oBJ_FAMILYField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    public class SkyFormFORMSOBJECTSFORM_OBJECT_DATETIMEPICKER
    {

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

        private string oBJ_CLICK_FUNCTIONField;

        private bool oBJ_OBRIGField;

        private OBJ_FAMILY oBJ_FAMILYField;

        public SkyFormFORMSOBJECTSFORM_OBJECT_DATETIMEPICKER()
        {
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

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string OBJ_ID
        {
            get
            {
                return this.oBJ_IDField;
            }
            set
            {
                this.oBJ_IDField = value;
            }
        }

        public string OBJ_INTERNAL_ID
        {
            get
            {
                return this.oBJ_INTERNAL_IDField;
            }
            set
            {
                this.oBJ_INTERNAL_IDField = value;
            }
        }

        public string OBJ_NAME
        {
            get
            {
                return this.oBJ_NAMEField;
            }
            set
            {
                this.oBJ_NAMEField = value;
            }
        }

        public string OBJ_SIZE
        {
            get
            {
                return this.oBJ_SIZEField;
            }
            set
            {
                this.oBJ_SIZEField = value;
            }
        }

        public string OBJ_LOCATION
        {
            get
            {
                return this.oBJ_LOCATIONField;
            }
            set
            {
                this.oBJ_LOCATIONField = value;
            }
        }

        public string OBJ_TEXT
        {
            get
            {
                return this.oBJ_TEXTField;
            }
            set
            {
                this.oBJ_TEXTField = value;
            }
        }

        public string OBJ_VALUE
        {
            get
            {
                return this.oBJ_VALUEField;
            }
            set
            {
                this.oBJ_VALUEField = value;
            }
        }

        public string OBJ_FORMAT
        {
            get
            {
                return this.oBJ_FORMATField;
            }
            set
            {
                this.oBJ_FORMATField = value;
            }
        }

        public string OBJ_FONT_NAME
        {
            get
            {
                return this.oBJ_FONT_NAMEField;
            }
            set
            {
                this.oBJ_FONT_NAMEField = value;
            }
        }

        public decimal OBJ_FONT_SIZE
        {
            get
            {
                return this.oBJ_FONT_SIZEField;
            }
            set
            {
                this.oBJ_FONT_SIZEField = value;
            }
        }

        public string OBJ_FONT_STYLE
        {
            get
            {
                return this.oBJ_FONT_STYLEField;
            }
            set
            {
                this.oBJ_FONT_STYLEField = value;
            }
        }

        public string OBJ_TEXTALIGN
        {
            get
            {
                return this.oBJ_TEXTALIGNField;
            }
            set
            {
                this.oBJ_TEXTALIGNField = value;
            }
        }

        public string OBJ_BACKCOLOR
        {
            get
            {
                return this.oBJ_BACKCOLORField;
            }
            set
            {
                this.oBJ_BACKCOLORField = value;
            }
        }

        public string OBJ_FORECOLOR
        {
            get
            {
                return this.oBJ_FORECOLORField;
            }
            set
            {
                this.oBJ_FORECOLORField = value;
            }
        }

        public bool OBJ_VISIBLE
        {
            get
            {
                return this.oBJ_VISIBLEField;
            }
            set
            {
                this.oBJ_VISIBLEField = value;
            }
        }

        public bool OBJ_READONLY
        {
            get
            {
                return this.oBJ_READONLYField;
            }
            set
            {
                this.oBJ_READONLYField = value;
            }
        }

        public string OBJ_CLICK_FUNCTION
        {
            get
            {
                return this.oBJ_CLICK_FUNCTIONField;
            }
            set
            {
                this.oBJ_CLICK_FUNCTIONField = value;
            }
        }

        public bool OBJ_OBRIG
        {
            get
            {
                return this.oBJ_OBRIGField;
            }
            set
            {
                this.oBJ_OBRIGField = value;
            }
        }

        public OBJ_FAMILY OBJ_FAMILY
        {
            get
            {
                return this.oBJ_FAMILYField;
            }
            set
            {
                this.oBJ_FAMILYField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/X-FORM.xsd")]
    public class SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEW
    {
        private string oBJ_IDField;

        private string oBJ_INTERNAL_IDField;

        private string oBJ_NAMEField;

        private string oBJ_SIZEField;

        private string oBJ_LOCATIONField;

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
        
        private bool oBJ_LIST_USE_CHECK_BOXField;

        private string oBJ_DATA_QUERYField;

        private SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEWOBJ_COLUMNS[] oBJ_COLUMNSField;

        private OBJ_FAMILY oBJ_FAMILYField;

        private bool oBJ_GRIDLINESField;

        public SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEW()
        {
            this.oBJ_FONT_NAMEField = "Tahoma";
            this.oBJ_FONT_SIZEField = System.Convert.ToDecimal(10);
            this.oBJ_FONT_STYLEField = "Regular";
            this.oBJ_TEXTALIGNField = "Left";
            this.oBJ_BACKCOLORField = "255;255;255";
            this.oBJ_FORECOLORField = "0;0;0";
            this.oBJ_VISIBLEField = true;
            this.oBJ_READONLYField = false;
            this.oBJ_OBRIGField = false;
            this.oBJ_GRIDLINESField = false;
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string OBJ_ID
        {
            get
            {
                return this.oBJ_IDField;
            }
            set
            {
                this.oBJ_IDField = value;
            }
        }

        public string OBJ_INTERNAL_ID
        {
            get
            {
                return this.oBJ_INTERNAL_IDField;
            }
            set
            {
                this.oBJ_INTERNAL_IDField = value;
            }
        }

        public string OBJ_NAME
        {
            get
            {
                return this.oBJ_NAMEField;
            }
            set
            {
                this.oBJ_NAMEField = value;
            }
        }

        public string OBJ_SIZE
        {
            get
            {
                return this.oBJ_SIZEField;
            }
            set
            {
                this.oBJ_SIZEField = value;
            }
        }

        public string OBJ_LOCATION
        {
            get
            {
                return this.oBJ_LOCATIONField;
            }
            set
            {
                this.oBJ_LOCATIONField = value;
            }
        }

        public string OBJ_FONT_NAME
        {
            get
            {
                return this.oBJ_FONT_NAMEField;
            }
            set
            {
                this.oBJ_FONT_NAMEField = value;
            }
        }

        public decimal OBJ_FONT_SIZE
        {
            get
            {
                return this.oBJ_FONT_SIZEField;
            }
            set
            {
                this.oBJ_FONT_SIZEField = value;
            }
        }

        public string OBJ_FONT_STYLE
        {
            get
            {
                return this.oBJ_FONT_STYLEField;
            }
            set
            {
                this.oBJ_FONT_STYLEField = value;
            }
        }

        public string OBJ_TEXTALIGN
        {
            get
            {
                return this.oBJ_TEXTALIGNField;
            }
            set
            {
                this.oBJ_TEXTALIGNField = value;
            }
        }

        public string OBJ_BACKCOLOR
        {
            get
            {
                return this.oBJ_BACKCOLORField;
            }
            set
            {
                this.oBJ_BACKCOLORField = value;
            }
        }

        public string OBJ_FORECOLOR
        {
            get
            {
                return this.oBJ_FORECOLORField;
            }
            set
            {
                this.oBJ_FORECOLORField = value;
            }
        }

        public bool OBJ_VISIBLE
        {
            get
            {
                return this.oBJ_VISIBLEField;
            }
            set
            {
                this.oBJ_VISIBLEField = value;
            }
        }

        public bool OBJ_READONLY
        {
            get
            {
                return this.oBJ_READONLYField;
            }
            set
            {
                this.oBJ_READONLYField = value;
            }
        }

        public string OBJ_CLICK_FUNCTION
        {
            get
            {
                return this.oBJ_CLICK_FUNCTIONField;
            }
            set
            {
                this.oBJ_CLICK_FUNCTIONField = value;
            }
        }

        public bool OBJ_OBRIG
        {
            get
            {
                return this.oBJ_OBRIGField;
            }
            set
            {
                this.oBJ_OBRIGField = value;
            }
        }

        public bool OBJ_GRIDLINES
        {
            get
            {
                return this.oBJ_GRIDLINESField;
            }
            set
            {
                this.oBJ_GRIDLINESField = value;
            }
        }
        
        public bool OBJ_LIST_USE_CHECK_BOX
        {
            get
            {
                return this.oBJ_LIST_USE_CHECK_BOXField;
            }
            set
            {
                this.oBJ_LIST_USE_CHECK_BOXField = value;
            }
        }

        public string OBJ_DATA_QUERY
        {
            get
            {
                return this.oBJ_DATA_QUERYField;
            }
            set
            {
                this.oBJ_DATA_QUERYField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("OBJ_COLUMNS")]
        public SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEWOBJ_COLUMNS[] OBJ_COLUMNS
        {
            get
            {
                return this.oBJ_COLUMNSField;
            }
            set
            {
                this.oBJ_COLUMNSField = value;
            }
        }

        public OBJ_FAMILY OBJ_FAMILY
        {
            get
            {
                return this.oBJ_FAMILYField;
            }
            set
            {
                this.oBJ_FAMILYField = value;
            }
        }
    }
}
