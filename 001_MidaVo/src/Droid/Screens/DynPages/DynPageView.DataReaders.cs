using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Widget;
using Mono.Data.Sqlite;
using MidaVo.Core.Helpers;
using MidaVo.Droid.Helpers;
using MidaVo.Droid.Core.Helpers.DynPages;




namespace MidaVo.Droid.Screens.DynPages
{
    public partial class DynPageView : Activity
    {

        //------DATAREADERS DOS OBJETOS DA PÁGINA
        public SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX get_data_CBBOX(ref SqliteDataReader sql_reader, SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX OBJ, int nquery, string OBJ_NAME, bool OBJ_IS_DATAID_IQUAL_DATA, bool actualiza, bool flg_reader_aberto_fora)
        {

            // Fills a combo box from query nquery. OBJ_DATA gives the item texts, OBJ_DATAID the
            // item ids and OBJ_SELECT_VALUE the column of the selected value, each as
            // "#QUERY_n|column". The object is changed in place and returned. When actualiza is
            // true, the combo is refreshed afterwards so that it picks up its default value.
            string DATAVALUE = "";
            string FIELDVALUE = "";
            // FIELDVALUECACHE and DATAID_FIELDCACHE hold the resolved column, either a 0-based
            // index written as text or a column name. A setting that belongs to another query
            // leaves its cache as "".
            string FIELDVALUECACHE = "";

            // selectvalue stays -1 unless the select setting gives a column index. A non-numeric
            // column leaves it at -1 and puts the name in selectvalue_STRING instead.
            int selectvalue = -1;
            string selectvalue_STRING = "";

            string DATAID_FIELD = "";
            string DATAID_FIELDCACHE = "";


            try
            {
                // Each setting is trimmed and upper-cased. If the object or setting is null, the
                // string stays empty, because the catch swallows the error.
                DATAVALUE = OBJ.OBJ_DATA.OBJ_DATA_VALUE.Trim().ToUpper();
            }
            catch
            { }

            try
            {
                DATAID_FIELD = OBJ.OBJ_DATAID.OBJ_DATA_VALUE.Trim().ToUpper();
            }
            catch { }

            try
            {
                FIELDVALUE = OBJ.OBJ_SELECT_VALUE.Trim().ToUpper();
            }
            catch
            { }



            // The combo is touched only if at least one of the three settings points at this
            // query. Otherwise it is returned unchanged and the reader is left as it is.
            bool abrequery = false;

            // Example: "#QUERY_2|#FIELD_3" splits to "#QUERY_2", which gives "2", then 2 - 1 = 1,
            // so it matches when nquery is 1.
            if (DATAVALUE.Contains(@"#QUERY_") && Convert.ToInt32(DATAVALUE.Split('|')[0].Replace("#QUERY_", "")) - 1 == nquery)
            {
                abrequery = true;
            }

            if (DATAID_FIELD.Contains(@"#QUERY_") && Convert.ToInt32(DATAID_FIELD.Split('|')[0].Replace("#QUERY_", "")) - 1 == nquery)
            {
                abrequery = true;
            }


            if (FIELDVALUE.Contains(@"#QUERY_") && Convert.ToInt32(FIELDVALUE.Split('|')[0].Replace("#QUERY_", "")) - 1 == nquery)
            {
                abrequery = true;
            }

            if (!abrequery)
            {
                return OBJ;
            }

            try
            {
                //-------------------------------------------DATA_VALUE DO COMBOBOX
                if (Convert.ToInt32(DATAVALUE.Split('|')[0].Replace("#QUERY_", "")) - 1 == nquery)
                {
                    try
                    {
                        // The length test keeps a bare "#FIELD_", which is exactly 7 characters,
                        // from being parsed as a number. Such a short value is taken as a column
                        // name instead.
                        if (DATAVALUE.Split('|')[1].Length > 7)
                        {
                            if (DATAVALUE.Split('|')[1].Substring(0, 7) == "#FIELD_")
                            {
                                // "#FIELD_3" becomes "2", the 0-based index as text. Any other
                                // second part, such as "NOME", is kept as a column name.
                                FIELDVALUECACHE = (Convert.ToInt32(DATAVALUE.Split('|')[1].Replace("#FIELD_", "")) - 1).ToString();
                            }
                            else
                            {
                                FIELDVALUECACHE = DATAVALUE.Split('|')[1];
                            }
                        }
                        else
                        {
                            FIELDVALUECACHE = DATAVALUE.Split('|')[1];
                        }
                    }
                    catch (Exception)
                    {
                        // A setting with no part after "|" fails here. The format message is
                        // posted to the UI thread.
                        RunOnUiThread(delegate ()
                        {
                            ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Formato de DATA_VALUE inválido!") + Environment.NewLine + "DATA_VALUE " + Environment.NewLine + OBJ_NAME);
                        });
                    }

                }
            }
            catch (Exception)
            {

            }

            //-------------------------------------------DATAID COMBOBOX
            try
            {
                // The id setting is resolved by the same rules as the text setting. A malformed id
                // setting fails silently and leaves DATAID_FIELDCACHE empty.
                if (Convert.ToInt32(DATAID_FIELD.Split('|')[0].Replace("#QUERY_", "")) - 1 == nquery)
                {
                    try
                    {
                        if (DATAID_FIELD.Split('|')[1].Length > 7)
                        {
                            if (DATAID_FIELD.Split('|')[1].Substring(0, 7) == "#FIELD_")
                            {
                                DATAID_FIELDCACHE = (Convert.ToInt32(DATAID_FIELD.Split('|')[1].Replace("#FIELD_", "")) - 1).ToString();
                            }
                            else
                            {
                                DATAID_FIELDCACHE = DATAID_FIELD.Split('|')[1];
                            }
                        }
                        else
                        {
                            DATAID_FIELDCACHE = DATAID_FIELD.Split('|')[1];
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {

            }

            //-------------------------------------------SELECT_OBJECT
            try
            {
                // The select setting resolves like the others. It is stored as an int index when
                // possible and as a column name otherwise.
                if (Convert.ToInt32(FIELDVALUE.Split('|')[0].Replace("#QUERY_", "")) - 1 == nquery)
                {
                    try
                    {
                        if (FIELDVALUE.Split('|')[1].Length > 7)
                        {
                            if (FIELDVALUE.Split('|')[1].Substring(0, 7) == "#FIELD_")
                            {
                                // "#FIELD_m" gives index m - 1, for example "#FIELD_1" gives 0.
                                selectvalue = Convert.ToInt32(FIELDVALUE.Split('|')[1].Replace("#FIELD_", "")) - 1;
                            }
                            else
                            {
                                try
                                {
                                    // A bare number after "|" is used as the index as written,
                                    // with no minus one. For example, "#QUERY_1|2" reads column
                                    // index 2, the third column. Text that is not a number becomes
                                    // a column name.
                                    selectvalue = Convert.ToInt32(FIELDVALUE.Split('|')[1]);
                                }
                                catch
                                {
                                    selectvalue_STRING = FIELDVALUE.Split('|')[1];
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                selectvalue = Convert.ToInt32(FIELDVALUE.Split('|')[1]);
                            }
                            catch
                            {
                                selectvalue_STRING = FIELDVALUE.Split('|')[1];
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch (Exception)
            {

            }

            // The selected value is taken from the reader's current row before the item loop
            // starts. A database null is stored as the marker "#NULLVALUE". If the read fails,
            // OBJ_SELECT_VALUE_READ keeps its previous value.
            if (selectvalue != -1)
            {
                if (sql_reader.IsClosed)
                {
                    sql_reader.Read();
                    // The flag is a value parameter, so clearing it only affects this call. The
                    // item loop then runs and the reader is closed at the end.
                    flg_reader_aberto_fora = false;
                }

                try
                {
                    if (sql_reader[selectvalue] != DBNull.Value)
                    {
                        OBJ.OBJ_SELECT_VALUE_READ = sql_reader[selectvalue].ToString();
                    }
                    else
                    {

                        OBJ.OBJ_SELECT_VALUE_READ = "#NULLVALUE";
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // With no index, the name in selectvalue_STRING is used. If the select setting
                // belongs to another query, that name is empty. Any failure is caught and leaves
                // the selected value unchanged.
                if (sql_reader.IsClosed)
                {
                    sql_reader.Read();
                    flg_reader_aberto_fora = false;
                }

                try
                {
                    if (sql_reader[selectvalue_STRING] != DBNull.Value)
                    {
                        OBJ.OBJ_SELECT_VALUE_READ = sql_reader[selectvalue_STRING].ToString();
                    }
                    else
                    {

                        OBJ.OBJ_SELECT_VALUE_READ = "#NULLVALUE";
                    }
                }
                catch (Exception)
                {
                }

            }

            //-------------------------------------------GET DATA
            try
            {
                if (FIELDVALUECACHE != null)
                {
                    // rowcounter counts rows read so far, and it is also the index each new row is
                    // written to.
                    int rowcounter = 0;

                    try
                    {

                        rowcounter = 0;

                        // Items are read only when the flag is false, either as passed in or after
                        // being cleared above. Each remaining row adds one entry to both the text
                        // array and the id array.
                        if (!flg_reader_aberto_fora)
                        {
                            while (sql_reader.Read())
                            {

                                if (FIELDVALUECACHE == null)
                                {
                                    break;
                                }

                                //--------------REDIMENSIONA OS VALORES
                                string[] dataValues = OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ;
                                // Array.Resize puts a new array in the local, so it has to be
                                // assigned back to the object. Because every row resizes to
                                // rowcounter + 1, an array left over from an earlier load ends up
                                // with exactly one entry per row read.
                                System.Array.Resize(ref dataValues, rowcounter + 1);
                                OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ = dataValues;
                                string[] dataIdValues = OBJ.OBJ_DATAID.OBJ_DATA_VALUE_READ;
                                System.Array.Resize(ref dataIdValues, rowcounter + 1);
                                OBJ.OBJ_DATAID.OBJ_DATA_VALUE_READ = dataIdValues;

                                // When ids equal texts, the id entry copies the text entry. A
                                // failing text column therefore gives "" for both.
                                if (OBJ_IS_DATAID_IQUAL_DATA)
                                {
                                    try
                                    {
                                        if (GeneralHelpers.IsNumeric(FIELDVALUECACHE))
                                        {
                                            // A numeric cache came from "#FIELD_m" and indexes by
                                            // position. Any other cache indexes by column name.
                                            OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[rowcounter] = sql_reader[Convert.ToInt32(FIELDVALUECACHE)].ToString().Trim();
                                        }
                                        else
                                        {
                                            OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[rowcounter] = sql_reader[FIELDVALUECACHE].ToString().Trim();
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[rowcounter] = "";
                                    }

                                    OBJ.OBJ_DATAID.OBJ_DATA_VALUE_READ[rowcounter] = OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[rowcounter];

                                }
                                else
                                {
                                    try
                                    {
                                        if (GeneralHelpers.IsNumeric(FIELDVALUECACHE))
                                        {
                                            OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[rowcounter] = sql_reader[Convert.ToInt32(FIELDVALUECACHE)].ToString().Trim();
                                        }
                                        else
                                        {
                                            OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[rowcounter] = sql_reader[FIELDVALUECACHE].ToString().Trim();
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[rowcounter] = "";
                                    }


                                    // The id read has no catch of its own. If it fails, the loop
                                    // ends through the enclosing catch, the rows read so far are
                                    // kept, and multiplo and format are not applied.
                                    if (GeneralHelpers.IsNumeric(DATAID_FIELDCACHE))
                                    {
                                        OBJ.OBJ_DATAID.OBJ_DATA_VALUE_READ[rowcounter] = sql_reader[Convert.ToInt32(DATAID_FIELDCACHE)].ToString().Trim();
                                    }
                                    else
                                    {
                                        OBJ.OBJ_DATAID.OBJ_DATA_VALUE_READ[rowcounter] = sql_reader[DATAID_FIELDCACHE].ToString().Trim();
                                    }
                                }
                                rowcounter += 1;
                            }
                            // With no rows, the combo keeps one item: an empty value with id "0".
                            if (rowcounter == 0)
                            {
                                OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ = new string[] { "" };
                                OBJ.OBJ_DATAID.OBJ_DATA_VALUE_READ = new string[] { "0" };
                            }
                        }
                        // From here rowcounter is the index of the last row read, for example 3
                        // rows give 2, and the loops below run with i <= rowcounter; with no row
                        // read here (none, or a reader opened by the caller) they do not run.
                        rowcounter -= 1;

                        //--------------get multiplo
                        if (!String.IsNullOrEmpty(OBJ.OBJ_DATA.OBJ_DATA_MULTIPLO.Trim()))
                        {
                            double multiplo = 1;
                            try
                            {
                                // Both numbers are parsed with the current culture. For example,
                                // multiplo "100" and value "0.25" give "25". The first value that
                                // fails to parse stops the loop, leaving earlier rows already
                                // scaled.
                                multiplo = double.Parse(OBJ.OBJ_DATA.OBJ_DATA_MULTIPLO.Trim());
                                for (int i = 0; i <= rowcounter; i++)
                                {
                                    OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[i] = (double.Parse(OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[i]) * multiplo).ToString();
                                }
                            }
                            catch (Exception)
                            {
                                // The message shows 1, the starting value, when the multiplier
                                // itself did not parse. When a cell failed, it shows the parsed
                                // multiplier.
                                ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Valor de multiplo inválido!") + Environment.NewLine + "DATA_MULTIPLO: " + multiplo.ToString() + Environment.NewLine + OBJ_NAME);
                            }
                        }

                        //--------------GET FORMAT
                        if (!String.IsNullOrEmpty(OBJ.OBJ_DATA.OBJ_DATA_FORMAT.Trim()))
                        {
                            // Each value is tested as a date first, then as a number, and
                            // otherwise formatted as text. The first failure stops formatting of
                            // the remaining rows and shows the format message.
                            string format = "";
                            try
                            {
                                format = OBJ.OBJ_DATA.OBJ_DATA_FORMAT.Trim();

                                if (!string.IsNullOrEmpty(format))
                                {
                                    for (int i = 0; i <= rowcounter; i++)
                                    {
                                        if (GeneralHelpers.IsDate(OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[i]))
                                        {
                                            OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[i] = string.Format(format, Convert.ToDateTime(OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[i]));
                                        }
                                        else if (GeneralHelpers.IsNumeric(OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[i]))
                                        {
                                            // Doubled quotes in the pattern are collapsed to
                                            // single ones before numeric formatting. For example,
                                            // "{0:0.00}" turns "3" into "3.00" where the culture
                                            // uses a decimal point.
                                            OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[i] = string.Format(format.Replace(@"""""", @""""), Convert.ToDouble(OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[i]));
                                        }
                                        else
                                        {
                                            // Plain text still goes through the pattern, so "{0}
                                            // kg" turns "Texto" into "Texto kg".
                                            OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[i] = string.Format(format, Convert.ToString(OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ[i]));
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Valor de formato inválido para o tipo de dados!") + Environment.NewLine + "DATA_FORMAT: " + format + Environment.NewLine + OBJ_NAME);
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch (Exception)
            {
                // Reached when the read fails outside the inner try. The message is posted to the
                // UI thread.
                RunOnUiThread(delegate ()
                {
                    ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Não foi possível ler os dados!") + Environment.NewLine + "DATA_VALUE " + Environment.NewLine + OBJ_NAME);
                });
            }

            // The reader is closed here unless the caller still marks it as opened elsewhere. A
            // true flag that was cleared above also leads to closing.
            if (!flg_reader_aberto_fora)
            {
                sql_reader.Close();
                sql_reader.Dispose();
            }


            //REATUALIZA O COMBO PARA CARREGAR O VALOR DEFAULT
            if (actualiza)
            {
                // The shared field inicial is true only for the duration of this refresh. It is
                // reset after the call even if the call throws, since the exception is caught.
                inicial = true;
                try
                {
                    this.actualiza_data_combo(OBJ);
                }
                catch (Exception ex)
                {

                }
                inicial = false;
            }


            // The same object that was passed in is returned, now holding the read values.
            return OBJ;

        }

        /// <summary>
        /// Reads one setting, "#QUERY_n|column", and returns text. Single-line mode returns the
        /// first row's value. OBJ_MULTILINE mode returns every row, each followed by
        /// FIELD_SEPARATOR. When the setting names another query, it returns "#OUTRA_QUERY" without
        /// reading or closing the reader. An empty setting returns "" in single-line mode and one
        /// separator in multi-line mode.
        /// </summary>
        public string get_data_CHKBOX(ref SqliteDataReader sql_reader, string OBJ_VALUE, int nquery, bool OBJ_MULTILINE, string OBJ_DATA_FORMAT, string OBJ_DATA_MULTIPLO, string OBJ_NAME, char FIELD_SEPARATOR = '\n')
        {
            // chafechado stays true until this method reads from a closed reader itself. Only then
            // is the reader closed at the end.
            bool chafechado = true;
            // Starts with one empty entry, so a single-line result and a multi-line read with no
            // rows still have an element 0.
            string[] RETURN_VALUE = { "" };
            string OBJ_VALUE_UPPER = "";

            //-------------------------------------------DATA_VALUE
            if (!String.IsNullOrEmpty(OBJ_VALUE.Trim()) & OBJ_VALUE.Trim() != null)
            {
                // The whole setting is upper-cased, so a column name after "|" is looked up in
                // upper case.
                OBJ_VALUE_UPPER = OBJ_VALUE.Trim().ToUpper();

                try
                {
                    // Example: "#QUERY_1|#FIELD_2" with nquery 0 matches, and OBJ_VALUE_COL
                    // becomes 1.
                    if (Convert.ToInt32(OBJ_VALUE_UPPER.Split('|')[0].Replace("#QUERY_", "")) - 1 == nquery)
                    {
                        int OBJ_VALUE_COL = 0;
                        string OBJ_VALUE_ALIAS = null;
                        int rowcounter = 0;


                        try
                        {
                            // The same length rule applies as for the combo: only a second part
                            // longer than "#FIELD_" can be a numbered column.
                            if (OBJ_VALUE_UPPER.Split('|')[1].Length > 7)
                            {
                                if (OBJ_VALUE_UPPER.Split('|')[1].Substring(0, 7) == "#FIELD_")
                                {
                                    OBJ_VALUE_COL = Convert.ToInt32(OBJ_VALUE_UPPER.Split('|')[1].Replace("#FIELD_", "")) - 1;

                                    try
                                    {
                                        // In single-line mode, Read is called only on a closed
                                        // reader. An open reader is read at whatever row it is on.
                                        if (!OBJ_MULTILINE)
                                        {

                                            //--------------            NECESSARIO PARA INICIALIZAR O DATA READER
                                            if (sql_reader.IsClosed)
                                            {
                                                sql_reader.Read();
                                                chafechado = false;
                                            }


                                            try
                                            {
                                                // OBJ_VALUE_COL is an int, so both branches read the
                                                // column by position.
                                                if (GeneralHelpers.IsNumeric(OBJ_VALUE_COL))
                                                {
                                                    RETURN_VALUE[0] = sql_reader[Convert.ToInt32(OBJ_VALUE_COL)].ToString().Trim();
                                                }
                                                else
                                                {
                                                    RETURN_VALUE[0] = sql_reader[OBJ_VALUE_COL].ToString().Trim();
                                                }

                                            }
                                            catch (Exception)
                                            {
                                                RETURN_VALUE[0] = "";
                                            }

                                        }
                                        else
                                        {

                                            // In multi-line mode, rows are read only when the
                                            // reader is closed. With an open reader, the result
                                            // stays the single empty entry.
                                            rowcounter = 0;

                                            //--------------            NECESSARIO PARA INICIALIZAR O DATA READER
                                            if (sql_reader.IsClosed)
                                            {
                                                chafechado = false;
                                                while (sql_reader.Read())
                                                {
                                                    // Each row grows the array by one, so after three
                                                    // rows it holds exactly three values.
                                                    Array.Resize(ref RETURN_VALUE, rowcounter + 1);

                                                    try
                                                    {
                                                        if (GeneralHelpers.IsNumeric(OBJ_VALUE_COL))
                                                        {
                                                            RETURN_VALUE[rowcounter] = sql_reader[Convert.ToInt32(OBJ_VALUE_COL)].ToString().Trim();
                                                        }
                                                        else
                                                        {
                                                            RETURN_VALUE[rowcounter] = sql_reader[OBJ_VALUE_COL].ToString().Trim();
                                                        }
                                                    }
                                                    catch (Exception)
                                                    {

                                                        RETURN_VALUE[rowcounter] = "";
                                                    }
                                                    rowcounter += 1;
                                                }
                                            }


                                        }

                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                else
                                {
                                    // A second part of eight or more characters that does not
                                    // start with "#FIELD_" is a column name.
                                    OBJ_VALUE_ALIAS = OBJ_VALUE_UPPER.Split('|')[1];

                                    try
                                    {
                                        if (!OBJ_MULTILINE)
                                        {

                                            //--------------            NECESSARIO PARA INICIALIZAR O DATA READER
                                            if (sql_reader.IsClosed)
                                            {
                                                sql_reader.Read();
                                                chafechado = false;
                                            }


                                            try
                                            {
                                                // A missing column gives "" through the catch
                                                // instead of stopping the page.
                                                RETURN_VALUE[0] = sql_reader[OBJ_VALUE_ALIAS].ToString().Trim();
                                            }
                                            catch (Exception)
                                            {
                                                RETURN_VALUE[0] = "";
                                            }

                                        }
                                        else
                                        {

                                            rowcounter = 0;

                                            //--------------            NECESSARIO PARA INICIALIZAR O DATA READER
                                            if (sql_reader.IsClosed)
                                            {
                                                chafechado = false;
                                                while (sql_reader.Read())
                                                {
                                                    Array.Resize(ref RETURN_VALUE, rowcounter + 1);

                                                    try
                                                    {
                                                        RETURN_VALUE[rowcounter] = sql_reader[OBJ_VALUE_ALIAS].ToString().Trim();
                                                    }
                                                    catch (Exception)
                                                    {

                                                        RETURN_VALUE[rowcounter] = "";
                                                    }
                                                    rowcounter += 1;
                                                }
                                            }


                                        }

                                    }

                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            else
                            {
                                // A second part of seven characters or fewer, such as "NOME", is
                                // always treated as a column name.
                                OBJ_VALUE_ALIAS = OBJ_VALUE_UPPER.Split('|')[1];

                                try
                                {
                                    if (!OBJ_MULTILINE)
                                    {

                                        //--------------            NECESSARIO PARA INICIALIZAR O DATA READER
                                        if (sql_reader.IsClosed)
                                        {
                                            sql_reader.Read();
                                            chafechado = false;
                                        }


                                        try
                                        {
                                            // As in the numbered branch, single-line mode reads
                                            // only the current row, and multi-line mode reads all
                                            // rows of a closed reader.
                                            RETURN_VALUE[0] = sql_reader[OBJ_VALUE_ALIAS].ToString().Trim();
                                        }
                                        catch (Exception)
                                        {
                                            RETURN_VALUE[0] = "";
                                        }

                                    }
                                    else
                                    {

                                        rowcounter = 0;

                                        //--------------            NECESSARIO PARA INICIALIZAR O DATA READER
                                        if (sql_reader.IsClosed)
                                        {
                                            chafechado = false;
                                            while (sql_reader.Read())
                                            {
                                                Array.Resize(ref RETURN_VALUE, rowcounter + 1);

                                                try
                                                {
                                                    RETURN_VALUE[rowcounter] = sql_reader[OBJ_VALUE_ALIAS].ToString().Trim();
                                                }
                                                catch (Exception)
                                                {

                                                    RETURN_VALUE[rowcounter] = "";
                                                }
                                                rowcounter += 1;
                                            }
                                        }


                                    }

                                }
                                catch (Exception)
                                {
                                }
                            }




                            //--------------GET MULTIPLO

                            rowcounter = RETURN_VALUE.Length;

                            if (!String.IsNullOrEmpty(OBJ_DATA_MULTIPLO.Trim()))
                            {
                                double valor_multiplo = 1;
                                try
                                {
                                    // A multiplier that does not parse leaves the values as they
                                    // are. Each value is read as a number, so "2.5" is scaled too.
                                    valor_multiplo = Double.Parse(OBJ_DATA_MULTIPLO.Trim());
                                    for (int i = 0; i <= rowcounter; i++)
                                    {
                                        RETURN_VALUE[i] = (Convert.ToDouble(RETURN_VALUE[i]) * valor_multiplo).ToString();
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }

                            //--------------GET FORMAT
                            if (!String.IsNullOrEmpty(OBJ_DATA_FORMAT.Trim()))
                            {
                                string format = "";
                                try
                                {
                                    // Values are tested as a date, then as a number, then as plain
                                    // text, as for the combo. Doubled quotes are collapsed only
                                    // for numbers, and errors are swallowed silently.
                                    format = OBJ_DATA_FORMAT.Trim();
                                    if (!string.IsNullOrEmpty(format))
                                    {
                                        for (int i = 0; i <= rowcounter; i++)
                                        {
                                            if (GeneralHelpers.IsDate(RETURN_VALUE[i]))
                                            {
                                                RETURN_VALUE[i] = string.Format(format, Convert.ToDateTime(RETURN_VALUE[i]));
                                            }
                                            else if (GeneralHelpers.IsNumeric(RETURN_VALUE[i]))
                                            {
                                                RETURN_VALUE[i] = string.Format(format.Replace(@"""""", @""""), Convert.ToDouble(RETURN_VALUE[i]));
                                            }
                                            else
                                            {
                                                RETURN_VALUE[i] = string.Format(format, Convert.ToString(RETURN_VALUE[i]));
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // Returned before any reading, so the reader is neither advanced nor
                        // closed by this call.
                        return "#OUTRA_QUERY";
                    }

                }
                catch (Exception)
                {
                }
            }

            string RETURN_VALUE_STRING = "";

            if (!OBJ_MULTILINE)
            {
                // Single-line mode returns only the first entry, even if more rows were read.
                RETURN_VALUE_STRING = RETURN_VALUE[0];
            }
            else
            {
                for (int i = 0; i <= RETURN_VALUE.Length - 1; i++)
                {
                    // Every value, including the last, is followed by the separator. For example,
                    // {"A","B"} with '\n' gives "A\nB\n".
                    RETURN_VALUE_STRING = RETURN_VALUE_STRING + RETURN_VALUE[i] + FIELD_SEPARATOR.ToString();
                }
            }


            if (!chafechado)
            {
                // The reader is closed only when this method opened it by reading it while closed.
                sql_reader.Close();
                sql_reader.Dispose();
            }

            return RETURN_VALUE_STRING;


        }

        /// <summary>
        /// Fills each list column's COL_VALUE_READ with one value per row of the reader. COL_VALUE
        /// is either "#FIELD_m", a column counted from 1, or a column name, with no "#QUERY_n|"
        /// part. COL_VALUE is not upper-cased, so only an upper-case "#FIELD_" is recognised. The
        /// reader is always closed, and the same array is returned.
        /// </summary>
        public SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEWOBJ_COLUMNS[] get_data_list(ref SqliteDataReader sql_reader, SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEWOBJ_COLUMNS[] OBJ_COLUMNS, int nquery, string OBJ_NAME)
        {
            //-------------------------------------------DATA_VALUE

            string[] COLUMN_VALUE = new string[OBJ_COLUMNS.Length];
            // Entries hold an index as text or a column name, and stay null for skipped columns.
            string[] COLUMN_VALUECACHE = new string[COLUMN_VALUE.Length];

            for (int i = 0; i <= OBJ_COLUMNS.Length - 1; i++)
            {
                // Columns whose width is -1 are skipped when the mapping is built. Their cache
                // entry stays null, and the read loop below gives them an empty value in each row.
                if (OBJ_COLUMNS[i].COL_WIDTH != -1)
                {
                    COLUMN_VALUE[i] = OBJ_COLUMNS[i].COL_VALUE.Trim();

                    try
                    {
                        try
                        {
                            if (COLUMN_VALUE[i].Length > 7)
                            {
                                if (COLUMN_VALUE[i].Substring(0, 7) == "#FIELD_")
                                {
                                    // The whole value is parsed, so "#FIELD_2" gives "1". A value
                                    // like "#FIELD_X" fails and shows the format message.
                                    COLUMN_VALUECACHE[i] = (Convert.ToInt32(COLUMN_VALUE[i].Replace("#FIELD_", "")) - 1).ToString();
                                }
                                else
                                {
                                    COLUMN_VALUECACHE[i] = COLUMN_VALUE[i];
                                }
                            }
                            else
                            {
                                COLUMN_VALUECACHE[i] = COLUMN_VALUE[i];
                            }
                        }
                        catch (Exception)
                        {
                            ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Formato de DATA_VALUE inválido!") + Environment.NewLine + "DATA_VALUE " + Environment.NewLine + OBJ_NAME);
                        }

                    }
                    catch (Exception)
                    {
                        ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Formato de DATA_VALUE inválido!") + Environment.NewLine + "DATA_VALUE " + Environment.NewLine + OBJ_NAME);
                    }
                }
            }


            //-------------------------------------------GET DATA
            try
            {
                // If no column has a mapping, because each one's width is -1 or failed to parse,
                // no rows are read at all, but the reader is still closed.
                if (Array.Exists(COLUMN_VALUECACHE, column => column != null))
                {
                    int rowcounter = 0;

                    try
                    {

                        rowcounter = 0;

                        //--------------REDIMENSIONA OS VALORES


                        while (sql_reader.Read())
                        {

                            // Every column, mapped or not, gets one new entry per row, so the
                            // columns stay the same length as the rows are read.
                            for (int i = 0; i <= COLUMN_VALUECACHE.Length - 1; i++)
                            {
                                string[] columnValues = OBJ_COLUMNS[i].COL_VALUE_READ;
                                // Array.Resize gives a new array that must be stored back on the
                                // column. Resizing also trims any longer array left from an
                                // earlier load.
                                System.Array.Resize(ref columnValues, rowcounter + 1);
                                OBJ_COLUMNS[i].COL_VALUE_READ = columnValues;

                                // A number in COLUMN_VALUECACHE (from "#FIELD_n") is the column's
                                // index, any other text its name; a column with no mapping is empty.
                                object cell = COLUMN_VALUECACHE[i] == null ? DBNull.Value : GeneralHelpers.IsNumeric(COLUMN_VALUECACHE[i]) ? sql_reader[Convert.ToInt32(COLUMN_VALUECACHE[i])] : sql_reader[COLUMN_VALUECACHE[i]];
                                if (cell != DBNull.Value)
                                {
                                    // Database nulls and unmapped columns both become "". Other
                                    // values are trimmed text.
                                    OBJ_COLUMNS[i].COL_VALUE_READ[rowcounter] = cell.ToString().Trim();
                                }
                                else
                                {
                                    OBJ_COLUMNS[i].COL_VALUE_READ[rowcounter] = "";
                                }

                            }

                            rowcounter += 1;
                        }

                        if (rowcounter == 0)
                        {
                            for (int i = 0; i <= COLUMN_VALUECACHE.Length - 1; i++)
                            {
                                // With no rows, each column's array is set to null, which
                                // carrega_list_object checks on the first column to show an empty
                                // list.
                                OBJ_COLUMNS[i].COL_VALUE_READ = null;
                            }
                        }
                        // rowcounter becomes the last row index, so the loops below stop at it.
                        // With no rows it is -1, and nothing is scaled or formatted.
                        rowcounter -= 1;

                        for (int i = 0; i <= OBJ_COLUMNS.Length - 1; i++)
                        {
                            if (!String.IsNullOrEmpty(OBJ_COLUMNS[i].COL_MULTIPLO.Trim()))
                            {
                                double multiplo = 1;
                                try
                                {
                                    // The multiplier is applied to every row of this column, for
                                    // example "0.5" turns "8" into "4". As in the combo, the first
                                    // cell that does not parse stops the column and shows the
                                    // multiplier message.
                                    multiplo = double.Parse(OBJ_COLUMNS[i].COL_MULTIPLO.Trim());

                                    for (int e = 0; e <= rowcounter; e++)
                                    {
                                        OBJ_COLUMNS[i].COL_VALUE_READ[e] = (double.Parse(OBJ_COLUMNS[i].COL_VALUE_READ[e]) * multiplo).ToString();
                                    }
                                }
                                catch (Exception)
                                {
                                    ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Valor de multiplo inválido!") + Environment.NewLine + "DATA_MULTIPLO: " + multiplo.ToString() + Environment.NewLine + OBJ_NAME);
                                }
                            }

                            if (!String.IsNullOrEmpty(OBJ_COLUMNS[i].COL_FORMAT.Trim()))
                            {
                                string format = "";
                                try
                                {
                                    format = OBJ_COLUMNS[i].COL_FORMAT.Trim();

                                    if (!string.IsNullOrEmpty(format))
                                    {
                                        for (int e = 0; e <= rowcounter; e++)
                                        {

                                            // Here numbers are tested before dates, unlike the
                                            // combo and text readers. A value that passes both
                                            // checks is therefore formatted as a number.
                                            if (GeneralHelpers.IsNumeric(OBJ_COLUMNS[i].COL_VALUE_READ[e]))
                                            {
                                                OBJ_COLUMNS[i].COL_VALUE_READ[e] = string.Format(format.Replace(@"""""", @""""), Convert.ToDouble(OBJ_COLUMNS[i].COL_VALUE_READ[e]));
                                            }
                                            else if (GeneralHelpers.IsDate(OBJ_COLUMNS[i].COL_VALUE_READ[e]))
                                            {
                                                OBJ_COLUMNS[i].COL_VALUE_READ[e] = string.Format(format, Convert.ToDateTime(OBJ_COLUMNS[i].COL_VALUE_READ[e]));
                                            }
                                            else
                                            {
                                                OBJ_COLUMNS[i].COL_VALUE_READ[e] = string.Format(format, Convert.ToString(OBJ_COLUMNS[i].COL_VALUE_READ[e]));
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Valor de formato inválido para o tipo de dados!") + Environment.NewLine + "DATA_FORMAT: " + format + Environment.NewLine + OBJ_NAME);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
                ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Não foi possível ler os dados!") + Environment.NewLine + "DATA_VALUE " + Environment.NewLine + OBJ_NAME);
            }

            // The reader is closed on every path, including when nothing was read.
            sql_reader.Close();
            sql_reader.Dispose();

            return OBJ_COLUMNS;
        }

        /// <summary>
        /// Turns the column arrays into grid rows and binds them to the ListView whose id is
        /// OBJ_ID. The row count comes from the first column. Each row gets one GridViewColumn per
        /// column, carrying its value, width, checkbox flag, background color and alignment.
        /// </summary>
        public void carrega_list_object(SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEW list_object, SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEWOBJ_COLUMNS[] valores)
        {

            // OBJ_ID is text holding the view's numeric id, so it must convert to an int.
            ListView gv = (ListView)FindViewById(Convert.ToInt32(list_object.OBJ_ID));


            IList<GridViewItem> items = new List<GridViewItem>();
            // A null first column, which get_data_list produces when no rows are read, gives an
            // empty adapter that replaces any earlier rows.
            if (valores[0].COL_VALUE_READ != null)
            {
                for (int i = 0; i <= valores[0].COL_VALUE_READ.Length - 1; i++)
                {
                    GridViewItem item = new GridViewItem();
                    for (int e = 0; e <= valores.Length - 1; e++)
                    {
                        GridViewColumn gridColumn = new GridViewColumn();

                        // ColumnID is the column's position as text, for example "0" for the first
                        // column.
                        gridColumn.ColumnID = e.ToString();
                        gridColumn.IsCheckBox = valores[e].COL_IS_CHECKBOX;
                        gridColumn.ColumnWidth = valores[e].COL_WIDTH;
                        // Every column must have at least as many entries as the first one.
                        // get_data_list's read loop grows them all together.
                        gridColumn.ColumnValue = valores[e].COL_VALUE_READ[i];
                        gridColumn.ColumnBackGroundColor = valores[e].COL_BACKCOLOR;
                        gridColumn.ColAlign = valores[e].COL_ALIGN;
                        item.ColumnsList.Add(gridColumn);
                    }

                    items.Add(item);
                }
            }

            // The adapter is built on the current thread. Only its assignment to the view is
            // posted to the UI thread.
            var adapterGeneric = new Adapters.GenericDynGridItemAdapter(this, items.ToArray());

            RunOnUiThread(() =>
            {
                gv.Adapter = adapterGeneric;
            });
        }
        //------ FIM DA SEÇÃO DE DATAREADERS DOS OBJETOS DA PÁGINA 
    }

}
