/*
 * Reruns a dynamic form's read queries for one named object and pushes the results into its
 * widget; also reads a widget's current value and switches the visible page. refresh_object walks
 * FORM_DATA.QR_READ in frm, builds each SQL command, substitutes page parameters, the parent value
 * and "#PG_" object tags, then hands a reader to the list view, text box, label, check box or
 * combo box named object_name that references that query. get_text_from_object reads widgets under
 * pnlLoadForm, matched by Tag. The classes at the end carry control, grid and combo item data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using Mono.Data.Sqlite;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;
using MidaVo.Droid.Core.Helpers;
using MidaVo.Droid.Core.Helpers.DynPages;
using MidaVo.Droid.Helpers;

using Android.Content.PM;
using System.Runtime.CompilerServices;

namespace MidaVo.Droid.Screens.DynPages
{
    public partial class DynPageView : Activity
    {
        /// <summary>
        /// Serializer for the SkyForm type, created with each activity instance.
        /// </summary>
        private System.Xml.Serialization.XmlSerializer xml = new System.Xml.Serialization.XmlSerializer(typeof(SkyForm));
        private bool inicial = true;
        bool IsStarting = true;
        private int n_pag = -1;
        /// <summary>
        /// Static, so the value is shared by every DynPageView instance.
        /// </summary>
        public static string BackPageID = string.Empty;
        IList<View> ViewsToAdd = new List<View>();

        /// <summary>
        /// tipo de form atualmente RES = Restrito; RIU = Riutilização; INI = Inicial; ALI = Alínea; NOR = Normal; GES = Gestão
        /// </summary>
        public static string tipo_form = "RIU";

        /// <summary>
        /// Returns false only when an exception escapes the outer block; errors inside a single
        /// query are swallowed and the pass goes on with the next query, so true does not mean
        /// every query succeeded.
        /// </summary>
        public bool refresh_object(string object_name)
        {
            try
            {
                // bck_id is the value substituted for #PARENT_VALUE; it starts as parent_value and
                // is replaced by the current text of the named list view's parent object when one
                // is set.
                string bck_id = parent_value;

                // Every page is scanned; if several list views share object_name and have a
                // parent, the last one found sets bck_id.
                for (int form_i = 0; form_i <= frm.FORMS.Length - 1; form_i++)
                {
                    foreach (var listView in frm.FORMS[form_i].OBJECTS.FORM_OBJECT_LISTVIEW)
                    {

                        if (listView.OBJ_ID != "-1")
                        {
                            if (!string.IsNullOrEmpty(listView.OBJ_DATA_QUERY))
                            {
                                if (object_name == listView.OBJ_NAME)
                                {
                                    
                                    // A missing OBJ_FAMILY or a failed lookup leaves bck_id
                                    // unchanged.
                                    try
                                    {
                                        if (!string.IsNullOrEmpty(listView.OBJ_FAMILY.OBJ_PARENT))
                                        {
                                            bck_id = get_text_from_object(listView.OBJ_FAMILY.OBJ_PARENT);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                    }
                }

                // One connection serves every query of the pass and is closed on both the normal
                // and the failing return.
                SharedModel.openConn();
                SharedModel.GC_Collect();
                string stc = "";
                string stc1 = "";
                if (frm.FORM_DATA.QR_READ.Length >= 0)
                {
                    // Query index rd is referenced by objects as "#QUERY_" plus rd+1 padded to two
                    // digits, e.g. rd = 0 is "#QUERY_01" and rd = 11 is "#QUERY_12".
                    for (int rd = 0; rd <= frm.FORM_DATA.QR_READ.Length - 1; rd++)
                    {

                        try
                        {
                            SqliteCommand cmd;
                            cmd = new SqliteCommand("", SharedModel.SkyDBConnection);
                            SqliteDataReader rdr;
                            rdr = null;

                            // stc collects the SELECT list and stc1 the WHERE part; stc1 starts
                            // with a space so it stays separated from the table name.
                            stc = "";
                            stc1 = " ";

                            // Structured query, used when QR_TABLE is set. Example: fields A and
                            // B, table T, one NCHAR condition X = abc gives "SELECT A, B FROM T
                            // WHERE X = 'abc' ", plus ORDER BY when QR_ORDERBY is set.
                            if (frm.FORM_DATA.QR_READ[rd].QR_TABLE != null && !string.IsNullOrEmpty(frm.FORM_DATA.QR_READ[rd].QR_TABLE.Trim()))
                            {
                                for (int py = 0; py <= frm.FORM_DATA.QR_READ[rd].QR_FIELD.Length - 1; py++)
                                {
                                    if (py == 0)
                                    {
                                        stc = stc + "SELECT " + frm.FORM_DATA.QR_READ[rd].QR_FIELD[py].QR_CAMPO_ALIAS;
                                    }
                                    else
                                    {
                                        stc = stc + ", " + frm.FORM_DATA.QR_READ[rd].QR_FIELD[py].QR_CAMPO_ALIAS;
                                    }
                                }

                                if (frm.FORM_DATA.QR_READ[rd].QR_WHERE != null)
                                {
                                    for (int py = 0; py <= frm.FORM_DATA.QR_READ[rd].QR_WHERE.Length - 1; py++)
                                    {

                                        if (!string.IsNullOrEmpty(frm.FORM_DATA.QR_READ[rd].QR_WHERE[py].QRW_CAMPO_ALIAS))
                                        {
                                            string st_where;
                                            // The condition at index 0 opens with WHERE and every
                                            // later one with AND.
                                            if (py != 0)
                                            {
                                                st_where = " AND ";
                                            }
                                            else
                                            {
                                                st_where = " WHERE ";
                                            }
                                            stc1 = stc1 + st_where + frm.FORM_DATA.QR_READ[rd].QR_WHERE[py].QRW_CAMPO_ALIAS + " ";
                                            stc1 = stc1 + frm.FORM_DATA.QR_READ[rd].QR_WHERE[py].QRW_CAMPO_SINAL + " ";

                                            if (!string.IsNullOrEmpty(frm.FORM_DATA.QR_READ[rd].QR_WHERE[py].QRW_CAMPO_VALUE))
                                            {
                                                // Each page parameter key is replaced by its value;
                                                // the result is written back into the form
                                                // definition, so later refreshes see the substituted
                                                // text rather than the original key.
                                                foreach (KeyValuePair<string, string> element in DynPageParameters)
                                                {
                                                    frm.FORM_DATA.QR_READ[rd].QR_WHERE[py].QRW_CAMPO_VALUE = frm.FORM_DATA.QR_READ[rd].QR_WHERE[py].QRW_CAMPO_VALUE.Replace(element.Key,element.Value);
                                                }
                                            }
                                            
                                            // NCHAR values are wrapped in single quotes; values of
                                            // other types are inserted as written.
                                            if (frm.FORM_DATA.QR_READ[rd].QR_WHERE[py].QRW_CAMPO_TYPE == "NCHAR")
                                            {
                                                st_where = "'";
                                            }
                                            else
                                            {
                                                st_where = "";
                                            }
                                            stc1 = stc1 + st_where + frm.FORM_DATA.QR_READ[rd].QR_WHERE[py].QRW_CAMPO_VALUE + st_where + " ";

                                            // #PARENT_VALUE becomes the part of bck_id before the
                                            // first '|', with single quotes doubled to fit a
                                            // quoted SQL literal, e.g. "12|x" gives "12" and
                                            // "O'Neil|x" gives "O''Neil".
                                            if (!string.IsNullOrEmpty(frm.FORM_DATA.QR_READ[rd].QR_WHERE[py].QRW_CAMPO_VALUE) && frm.FORM_DATA.QR_READ[rd].QR_WHERE[py].QRW_CAMPO_VALUE == "#PARENT_VALUE")
                                            {
                                                stc1 = stc1.Replace("#PARENT_VALUE", bck_id.Split('|')[0].Replace("'", "''"));
                                            }

                                            //Valor do objeto exclusivo da página
                                            if (!string.IsNullOrEmpty(frm.FORM_DATA.QR_READ[rd].QR_WHERE[py].QRW_CAMPO_VALUE))
                                            {
                                                try
                                                {
                                                    // Values starting with "#PG_" name an object on the
                                                    // page and are replaced by that object's value up to
                                                    // the first '|'; a result of "#VAZIO" leaves the tag
                                                    // in the SQL, and values shorter than four
                                                    // characters throw inside the try and stay as they
                                                    // are.
                                                    if (frm.FORM_DATA.QR_READ[rd].QR_WHERE[py].QRW_CAMPO_VALUE.Substring(0, 4) == "#PG_")
                                                    {
                                                        string obj_tmp = get_value_from_object(frm.FORM_DATA.QR_READ[rd].QR_WHERE[py].QRW_CAMPO_VALUE, "", false);
                                                        if (obj_tmp != "#VAZIO")
                                                        {
                                                            stc1 = stc1.Replace(frm.FORM_DATA.QR_READ[rd].QR_WHERE[py].QRW_CAMPO_VALUE, obj_tmp.Split('|')[0].Replace("'", "''"));
                                                        }

                                                    }
                                                }
                                                catch (Exception)
                                                {

                                                }
                                            }

                                        }
                                    }
                                }

                                cmd.CommandText = stc + " FROM " + frm.FORM_DATA.QR_READ[rd].QR_TABLE + stc1;
                                if (!string.IsNullOrEmpty(frm.FORM_DATA.QR_READ[rd].QR_ORDERBY))
                                {
                                    cmd.CommandText = cmd.CommandText + " ORDER BY " + frm.FORM_DATA.QR_READ[rd].QR_ORDERBY;
                                }
                            }

                            // A non-blank QR_SQLCOMMAND takes over from any command built above;
                            // page parameters are substituted first, then #PARENT_VALUE, then any
                            // "#PG_" tags through get_values_from_object_tags.
                            if (frm.FORM_DATA.QR_READ[rd].QR_SQLCOMMAND != null && !string.IsNullOrEmpty(frm.FORM_DATA.QR_READ[rd].QR_SQLCOMMAND.Trim()))
                            {
                                cmd.CommandText = frm.FORM_DATA.QR_READ[rd].QR_SQLCOMMAND;
                                foreach (KeyValuePair<string, string> element in DynPageParameters)
                                {
                                    cmd.CommandText = cmd.CommandText.Replace(element.Key, element.Value);
                                }
                                cmd.CommandText = cmd.CommandText.Replace("#PARENT_VALUE", bck_id.Split('|')[0].Replace("'", "''"));

                                if (cmd.CommandText.Contains("#PG_"))
                                {
                                    cmd.CommandText = get_values_from_object_tags(cmd.CommandText);
                                }
                            }
                            

                            // "#OUTRA_QUERY" is a sentinel meaning the value belongs to another
                            // query, so RETURN_VALUE_READ is set only when RETURN_VALUE references
                            // this query's tag.
                            if (!String.IsNullOrEmpty(frm.FORM_DEF.RETURN_VALUE))
                            {
                                string str_valor = "#OUTRA_QUERY";
                                if (frm.FORM_DEF.RETURN_VALUE.Contains("#QUERY_" + (rd + 1).ToString().PadLeft(2, '0')))
                                {
                                    rdr = cmd.ExecuteReader();

                                    str_valor = get_data_TXTBOX(ref rdr, frm.FORM_DEF.RETURN_VALUE, rd, false, "", "", "RETURN_VALUE");
                                }
                                if (str_valor != "#OUTRA_QUERY")
                                {
                                    frm.FORM_DEF.RETURN_VALUE_READ = str_valor;
                                }
                            }

                            // Each object named object_name that references this query gets its
                            // own ExecuteReader call on the same command, and rdr is reassigned
                            // each time.
                            for (int form_i = 0; form_i <= frm.FORMS.Length - 1; form_i++)
                            {
                                //ListView
                                foreach (var listView in frm.FORMS[form_i].OBJECTS.FORM_OBJECT_LISTVIEW)
                                {
                                    if (listView.OBJ_ID != "-1")
                                    {
                                        if (!string.IsNullOrEmpty(listView.OBJ_DATA_QUERY))
                                        {
                                            // OBJ_DATA_QUERY is expected to be "#QUERY_" plus a
                                            // number, e.g. "#QUERY_03" parses to 3 and matches rd
                                            // = 2; any other text makes Convert.ToInt32 throw,
                                            // which ends processing of this query.
                                            if (object_name == listView.OBJ_NAME && Convert.ToInt32(listView.OBJ_DATA_QUERY.Replace("#QUERY_", "")) - 1 == rd)
                                            {
                                                rdr = cmd.ExecuteReader();

                                                listView.OBJ_COLUMNS = get_data_list(ref rdr, listView.OBJ_COLUMNS, rd, listView.OBJ_NAME);
                                                carrega_list_object(listView, listView.OBJ_COLUMNS);
                                            }
                                        }
                                    }
                                }

                                // Text boxes, labels and check boxes follow one pattern: when
                                // OBJ_VALUE contains this query's tag, get_data_TXTBOX turns the
                                // reader into text, which is stored in OBJ_TEXT and shown through
                                // carrega_text_object.
                                foreach (var textBox in frm.FORMS[form_i].OBJECTS.FORM_OBJECT_TEXTBOX)
                                {
                                    if (textBox.OBJ_ID != "-1")
                                    {
                                        if (!string.IsNullOrEmpty(textBox.OBJ_VALUE))
                                        {
                                            if (object_name == textBox.OBJ_NAME)
                                            {
                                                string str_valor = "#OUTRA_QUERY";
                                                if (textBox.OBJ_VALUE.Contains("#QUERY_" + (rd + 1).ToString().PadLeft(2, '0')))
                                                {
                                                    rdr = cmd.ExecuteReader();
                                                    str_valor = get_data_TXTBOX(ref rdr, textBox.OBJ_VALUE, rd, false, textBox.OBJ_DATA_FORMAT, textBox.OBJ_DATA_MULTIPLO, textBox.OBJ_NAME);
                                                }
                                                if (str_valor != "#OUTRA_QUERY")
                                                {
                                                    textBox.OBJ_TEXT = str_valor;
                                                    carrega_text_object(object_name, str_valor);
                                                }
                                            }
                                        }
                                    }
                                }

                                foreach (var label in frm.FORMS[form_i].OBJECTS.FORM_OBJECT_LABEL)
                                {
                                    if (label.OBJ_ID != "-1")
                                    {
                                        if (!string.IsNullOrEmpty(label.OBJ_VALUE))
                                        {
                                            if (object_name == label.OBJ_NAME)
                                            {
                                                string str_valor = "#OUTRA_QUERY";
                                                if (label.OBJ_VALUE.Contains("#QUERY_" + (rd + 1).ToString().PadLeft(2, '0')))
                                                {
                                                    rdr = cmd.ExecuteReader();
                                                    str_valor = get_data_TXTBOX(ref rdr, label.OBJ_VALUE, rd, false, label.OBJ_DATA_FORMAT, label.OBJ_DATA_MULTIPLO, label.OBJ_NAME);
                                                }
                                                if (str_valor != "#OUTRA_QUERY")
                                                {
                                                    label.OBJ_TEXT = str_valor;
                                                    carrega_text_object(object_name, str_valor);
                                                }
                                            }
                                        }
                                    }
                                }

                                foreach (var checkBox in frm.FORMS[form_i].OBJECTS.FORM_OBJECT_CHECKBOX)
                                {
                                    if (checkBox.OBJ_ID != "-1")
                                    {
                                        if (!string.IsNullOrEmpty(checkBox.OBJ_VALUE))
                                        {

                                            if (object_name == checkBox.OBJ_NAME)
                                            {
                                                string str_valor = "#OUTRA_QUERY";
                                                if (checkBox.OBJ_VALUE.Contains("#QUERY_" + (rd + 1).ToString().PadLeft(2, '0')))
                                                {
                                                    rdr = cmd.ExecuteReader();
                                                    str_valor = get_data_TXTBOX(ref rdr, checkBox.OBJ_VALUE, rd, false, "", "", checkBox.OBJ_NAME);
                                                }
                                                if (str_valor != "#OUTRA_QUERY")
                                                {
                                                    checkBox.OBJ_TEXT = str_valor;
                                                    carrega_text_object(object_name, str_valor);
                                                }
                                            }
                                        }
                                    }
                                }

                                foreach (var comboBox in frm.FORMS[form_i].OBJECTS.FORM_OBJECT_COMBOBOX)
                                {
                                    if (comboBox.OBJ_ID != "-1")
                                    {
                                        // Combo box items are reloaded from this query when
                                        // OBJ_DATA_VALUE references it, apart from the selected
                                        // value handled next.
                                        if (object_name == comboBox.OBJ_NAME && comboBox.OBJ_DATA != null && comboBox.OBJ_DATA.OBJ_DATA_VALUE != null && comboBox.OBJ_DATA.OBJ_DATA_VALUE.Contains("#QUERY_" + (rd + 1).ToString().PadLeft(2, '0')))
                                        {
                                            rdr = cmd.ExecuteReader();
                                            get_data_CBBOX(ref rdr, comboBox, rd, comboBox.OBJ_NAME, comboBox.OBJ_IS_DATAID_IQUAL_DATA, true, false);
                                        }
                                        if (!string.IsNullOrEmpty(comboBox.OBJ_SELECT_VALUE))
                                        {

                                            if (object_name == comboBox.OBJ_NAME)
                                            {
                                                string str_valor = "#OUTRA_QUERY";
                                                // The selected value is stored in
                                                // OBJ_SELECT_VALUE_READ and shown only when
                                                // OBJ_SELECT_VALUE references this query.
                                                if (comboBox.OBJ_SELECT_VALUE.Contains("#QUERY_" + (rd + 1).ToString().PadLeft(2, '0')))
                                                {
                                                    rdr = cmd.ExecuteReader();
                                                    str_valor = get_data_TXTBOX(ref rdr, comboBox.OBJ_SELECT_VALUE, rd, false, comboBox.OBJ_FORMAT, "", comboBox.OBJ_NAME);
                                                    if (str_valor != "#OUTRA_QUERY")
                                                    {
                                                        comboBox.OBJ_SELECT_VALUE_READ = str_valor;
                                                        carrega_text_object(object_name, str_valor);
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }

                            }

                            // Cleanup errors are ignored so the loop moves on to the next query.
                            try
                            {
                                cmd.Dispose();
                                rdr.Close();
                                rdr.Dispose();
                                SharedModel.GC_Collect();
                            }
                            catch (Exception)
                            {
                            }
                        }
                        catch (Exception)
                        {
                        }

                    }
                }
                // Reached after all queries, whatever their individual outcome.
                SharedModel.SkyDBConnection.Close();
                return true;
            }
            catch (Exception)
            {
                SharedModel.SkyDBConnection.Close();
                return false;
            }
        }

        /// <summary>
        /// Returns the current value of the widget whose Tag equals object_name, searching only the
        /// direct children of each page layout in pnlLoadForm; returns an empty string for a blank
        /// name, no match, an image or list view, or a failed read.
        /// </summary>
        public string get_text_from_object(string object_name)
        {
            string object_value = "";
            if (object_name != "")
            {
                
                for (int layout_id = 0; layout_id <= pnlLoadForm.ChildCount - 1; layout_id++)
                {
                    ViewGroup LayoutTmp = pnlLoadForm.GetChildAt(layout_id) as ViewGroup;
                    for (int child_id = 0; child_id <= LayoutTmp.ChildCount - 1; child_id++)
                    {
                        View childView = LayoutTmp.GetChildAt(child_id);
                        if (object_name == childView.Tag.ToString())
                        {
                            

                            // Dispatch is on the exact runtime type name, so a subclass of one of
                            // these widgets is not matched and the method goes on searching.
                            switch (childView.GetType().ToString())
                            {
                                case "Android.Widget.ImageView":
                                    break;
                                case "Android.Widget.ListView":
                                    break;
                                case "Android.Widget.Spinner":
                                    try
                                    {
                                        Spinner cb = childView as Spinner;
                                        Java.Lang.Object cbo = cb.Adapter.GetItem(cb.SelectedItemPosition);
                                        // Adapter items are Java wrappers whose Instance property
                                        // holds the cb_items, read by reflection; the display name
                                        // is returned, not the id.
                                        object_value = (cbo.GetType().GetProperty("Instance").GetValue(cbo, null) as cb_items).getName;

                                        return object_value;
                                    }
                                    catch (Exception ex)
                                    {
                                        ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("Não foi possível atribuir dados!") + ex.Message);
                                    }
                                   
                                    break;
                                case "Android.Widget.CheckBox":
                                    try
                                    {
                                        CheckBox cb = childView as CheckBox;
                                        // Check boxes yield bool.ToString(), "True" or "False".
                                        object_value = cb.Checked.ToString();
                                        return object_value;
                                    }
                                    catch (Exception)
                                    {
                                        break;
                                    }
                                    
                                case "Android.Widget.EditText":
                                    EditText txt = childView as EditText;
                                    object_value = txt.Text;
                                    return object_value;
                                case "Android.Widget.TextView":
                                    TextView txt2 = childView as TextView;
                                    object_value = txt2.Text;
                                    return object_value;
                            }
                        }
                    }
                    
                }
            }
            return object_value;
        }

        /// <summary>
        /// Mostra a página indicada e esconde as restantes
        /// </summary>
        /// <param name="pag"></param>
        public void go_to_pag(int pag)
        {
            // Child i of pnlLoadForm is taken as the layout of frm.FORMS[i]. Example: pag = 1 with
            // three pages shows child 1, hides 0 and 2, sets pag_actual to 1 and the title to that
            // page's PG_TITULO; a pag out of range hides every page and leaves pag_actual and the
            // title as they were.
            for (int i = 0; i <= frm.FORMS.Length - 1; i++)
            {
                View VTmp = pnlLoadForm.GetChildAt(i);
                
                if (i == pag)
                {
                    VTmp.Visibility = ViewStates.Visible;
                    pag_actual = i;
                    txtTitle.Text = frm.FORMS[pag_actual].OPTIONS.PG_TITULO;
                }
                else
                {
                    VTmp.Visibility = ViewStates.Gone;
                }
            }
        }
    }

    /// <summary>
    /// information related to a certain control/component
    /// <param name="objectMultivalue"></param>
    /// <param name="objectQuery"></param>
    /// </summary>
    internal class controls2load
    {
        /// <summary>
        /// whether or not the obejct has multivalue
        /// </summary>
        public bool controlMultivalue;
        /// <summary>
        /// The ObjectMultivalue and ObjectQuery properties read and write these same public fields.
        /// </summary>
        public string controlQuery;
        public controls2load(bool objectMultivalue, string objectQuery)
        {
            controlMultivalue = objectMultivalue;
            controlQuery = objectQuery;
        }
        /// <summary>
        /// whether or not the obejct has multivalue
        /// </summary>
        public bool ObjectMultivalue
        {
            get { return controlMultivalue; }
            set { controlMultivalue = value; }
        }
        public string ObjectQuery
        {
            get { return controlQuery; }
            set { controlQuery = value; }
        }
    }

    /// <summary>
    /// One grid row; ColumnsList starts as an empty list, so callers can add columns without a null
    /// check.
    /// </summary>
    public class GridViewItem
    {
        public GridViewItem()
        {
            ColumnsList = new List<GridViewColumn>();
        }

        public IList<GridViewColumn> ColumnsList { get; set; }
    }

    /// <summary>
    /// One cell of a grid row; its colour and alignment are held as strings.
    /// </summary>
    public class GridViewColumn
    {
        public bool IsCheckBox { get; set; }
        public string ColumnID { get; set; }
        public int ColumnWidth { get; set; }
        public string ColumnValue { get; set; }

        public string ColumnBackGroundColor { get; set; }

        public string ColAlign { get; set; }
    }


    /// <summary>
    /// Item held in combo box adapters, pairing a display name with an id; get_text_from_object
    /// returns getName for the selected item.
    /// </summary>
    public class cb_items
    {
        public string ItemNome;
        public string ItemId;
        public cb_items(string nome, string id)
        {
            ItemNome = nome;
            ItemId = id;
        }

        public string getName
        {
            get
            {
                return ItemNome;
            }
        }
        public string getId
        {
            get
            {
                return ItemId;
            }
        }
    }
}
