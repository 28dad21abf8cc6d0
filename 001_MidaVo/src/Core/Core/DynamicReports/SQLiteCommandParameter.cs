/*
 * Holds one parameter for a SQL command as plain properties: the ID of the command it belongs to,
 * the parameter name, its System.Data.DbType and its value kept as a string. Any conversion of
 * that string to the declared type is left to whoever reads the parameter.
 */
using System.Data;

namespace MidaVo.Core.Core.DynamicReports
{
    public class SQLiteCommandParameter
    {
        private string SQLCommandIDField;
        private string parameterNameField;
        /// <summary>
        /// Unlike the report definition's header parameter, which stores its type as a string, this
        /// holds a DbType, and it defaults to DbType.AnsiString, the enum's zero value.
        /// </summary>
        private DbType parameterTypeField;
        private string parameterValueField;

        /// <remarks/>
        public string SQLCommandID
        {
            get
            {
                return this.SQLCommandIDField;
            }
            set
            {
                this.SQLCommandIDField = value;
            }
        }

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
        public DbType ParameterType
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

        /// <summary>
        /// Leaves every string property null and ParameterType at DbType.AnsiString until they are
        /// set through the properties.
        /// </summary>
        public SQLiteCommandParameter()
        {
        }

        /// <summary>
        /// Fills all four properties in one call, and the order of the assignments does not matter
        /// because each setter only stores its own field.
        /// </summary>
        public SQLiteCommandParameter(string pSQLCommandID
            , string pParameterName
            , DbType pParameterType
            , string pParameterValue)
        {
            SQLCommandID = pSQLCommandID;
            ParameterType = pParameterType;
            ParameterName = pParameterName;
            ParameterValue = pParameterValue;
        }
    }
}
