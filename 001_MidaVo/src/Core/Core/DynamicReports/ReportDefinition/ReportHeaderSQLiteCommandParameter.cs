using System.Xml.Serialization;

namespace MidaVo.Core.Core.DynamicReports.ReportDefinition
{

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ReportHeaderSQLiteCommandParameter
    {

        private string parameterNameField;

        private string parameterTypeField;

        private double parameterSizeField;

        private string parameterValueField;

        /// <remarks/>
        public string ParameterName
        {
            get
            {
                return this.parameterNameField;
            }
            set
            {
                this.parameterNameField = value;
            }
        }

        /// <remarks/>
        public string ParameterType
        {
            get
            {
                return this.parameterTypeField;
            }
            set
            {
                this.parameterTypeField = value;
            }
        }

        /// <remarks/>
        public double ParameterSize
        {
            get
            {
                return this.parameterSizeField;
            }
            set
            {
                this.parameterSizeField = value;
            }
        }

        /// <remarks/>
        public string ParameterValue
        {
            get
            {
                return this.parameterValueField;
            }
            set
            {
                this.parameterValueField = value;
            }
        }

    }
}
