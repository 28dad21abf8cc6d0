/*
 * Reads values back out of a dynamically built Android form and loads SQLite query results into
 * the form's object definitions. get_value_from_object walks the rows of pnlLoadForm, matches each
 * widget's Tag against the object names of the page with the same index in frm.FORMS, and returns
 * the widget's current value. load_data_to_objects resolves and runs the first query in its list,
 * then either spreads one row over the textbox, combobox, label, checkbox and date picker
 * definitions, or feeds the rows to list views and combo boxes. get_data_TXTBOX parses a
 * "#QUERY_n|field" reference, ignores references to other query numbers, reads one or all rows,
 * and applies a multiplier and a format. All helpers share one reader by ref, and any helper that
 * closes it changes what the helpers called after it can read.
 */
#pragma warning disable 1591, 612

using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Linq;
using System.Data;
using Android.App;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;
using MidaVo.Droid.Core.Helpers;
using MidaVo.Droid.Core.Helpers.DynPages;
using MidaVo.Droid.Helpers;
namespace MidaVo.Droid.Screens.DynPages
{
    public partial class DynPageView : Activity
    {
        /// <summary>
        /// Returns the first widget value whose definition matches either the composed page/object
        /// ID or the object name. It returns "#VAZIO" when no widget matches, and "" as soon as it
        /// meets a child with an empty Tag. The row's position i in pnlLoadForm doubles as the
        /// index into frm.FORMS, so the panel must hold one row per form page, in the same order.
        /// </summary>
        public string get_value_from_object(string OBJ_ID, string OBJ_name, bool get_obj_text = false)
        {
            // The "#VAZIO" sentinel is returned unchanged when the whole scan finds no matching
            // widget.
            string result = "#VAZIO";
            // Every direct child of pnlLoadForm is cast to ViewGroup and scanned, so each one must
            // be a row container.
            for (int i = 0; i <= pnlLoadForm.ChildCount - 1; i++)
            {
                ViewGroup row = (pnlLoadForm.GetChildAt(i) as ViewGroup);
                for (int j = 0; j <= row.ChildCount - 1; j++)
                {
                    View child = row.GetChildAt(j);
                    // The Tag holds the object name used for matching. A child whose tag text is
                    // empty ends the whole search at once with "", even if later rows would match.
                    if (!string.IsNullOrEmpty(child.Tag.ToString()))
                    {
                        // The switch uses the exact runtime type name. An EditText therefore goes
                        // to its own case and not to the TextView case, and any other subclass
                        // falls through to default.
                        string typeName = child.GetType().ToString();
                        switch (typeName)
                        {
                            case "Android.Widget.Spinner":
                                {
                                    // Only the combobox definitions of page i are searched, so a
                                    // name that exists on another page cannot match here.
                                    SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX[] comboBoxes = frm.FORMS[i].OBJECTS.FORM_OBJECT_COMBOBOX;
                                    foreach (SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX comboBox in comboBoxes)
                                    {
                                        // OBJ_ID must be numeric text, because Convert.ToInt32
                                        // throws on anything else and nothing around this line
                                        // catches it.
                                        int objId = Convert.ToInt32(comboBox.OBJ_ID);
                                        // Definitions are paired to the widget by name first. Only
                                        // a definition whose OBJ_NAME equals the widget's tag goes
                                        // on to the request check.
                                        if (child.Tag.ToString() != comboBox.OBJ_NAME)
                                        {
                                            continue;
                                        }
                                        // The request matches by composed ID or by name. For
                                        // example, page index 1 and OBJ_ID "4" give
                                        // "#PG_02|#OB_04". On a mismatch, break leaves this
                                        // definition loop and the scan moves on to the next
                                        // widget.
                                        if (!(OBJ_ID == "#PG_" + (i + 1).ToString().PadLeft(2, '0') + "|#OB_" + objId.ToString().PadLeft(2, '0')) && !(OBJ_name == comboBox.OBJ_NAME))
                                        {
                                            break;
                                        }
                                        try
                                        {
                                            // The adapter item for the current selection is a Java
                                            // wrapper. Its "Instance" property is read by
                                            // reflection to reach the cb_items object behind it.
                                            Java.Lang.Object obj = (child as Spinner).Adapter.GetItem((child as Spinner).SelectedItemPosition);
                                            cb_items item = obj.GetType().GetProperty("Instance").GetValue(obj, null) as cb_items;
                                            // By default only the part of getId before the first
                                            // '|' is returned, so "12|ABC" gives "12". When
                                            // get_obj_text is true, the display name getName is
                                            // returned instead.
                                            result = ((!get_obj_text) ? item.getId.Split('|')[0] : item.getName);
                                        }
                                        catch (Exception)
                                        {
                                            // If the selection cannot be read, the value last
                                            // stored on the definition in OBJ_SELECT_VALUE_READ is
                                            // returned instead.
                                            try
                                            {
                                                result = comboBox.OBJ_SELECT_VALUE_READ;
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                        // The method returns as soon as the first definition that
                                        // passes both checks has been read.
                                        return result;
                                    }
                                    // Reached when no combobox definition carries this widget's
                                    // tag, so the scan continues with the next child.
                                    break;
                                }
                            case "Android.Widget.CheckBox":
                                {
                                    // Checkbox definitions of page i are scanned in the same way,
                                    // by name first and then by request.
                                    SkyFormFORMSOBJECTSFORM_OBJECT_CHECKBOX[] checkBoxes = frm.FORMS[i].OBJECTS.FORM_OBJECT_CHECKBOX;
                                    foreach (SkyFormFORMSOBJECTSFORM_OBJECT_CHECKBOX checkBox in checkBoxes)
                                    {
                                        int objId = Convert.ToInt32(checkBox.OBJ_ID);
                                        if (child.Tag.ToString() != checkBox.OBJ_NAME)
                                        {
                                            continue;
                                        }
                                        // The non-short-circuit | evaluates both comparisons, but
                                        // the result is the same as a logical or.
                                        if (!(OBJ_ID == "#PG_" + (i + 1).ToString().PadLeft(2, '0') + "|#OB_" + objId.ToString().PadLeft(2, '0') | (OBJ_name == checkBox.OBJ_NAME)))
                                        {
                                            break;
                                        }
                                        if (checkBox.OBJ_IS_TOUCH_CHECKBOX && !EditMode)
                                        {
                                            try
                                            {
                                                // Convert.ToInt32 turns Checked into 1 or 0, so the
                                                // result is "1" for checked and "0" for unchecked.
                                                // Math.Abs leaves both values unchanged.
                                                int checkedValue = Math.Abs(Convert.ToInt32((child as CheckBox).Checked));
                                                result = checkedValue.ToString();
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // Same conversion as the other branch, so the
                                                // returned text depends only on the checkbox state.
                                                int checkedValue = Math.Abs(Convert.ToInt32((child as CheckBox).Checked));
                                                result = checkedValue.ToString();
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                        return result;
                                    }
                                    break;
                                }
                            case "Android.Widget.EditText":
                                {
                                    // Textbox definitions of page i are matched against an
                                    // EditText by tag and then by request.
                                    SkyFormFORMSOBJECTSFORM_OBJECT_TEXTBOX[] textBoxes = frm.FORMS[i].OBJECTS.FORM_OBJECT_TEXTBOX;
                                    foreach (SkyFormFORMSOBJECTSFORM_OBJECT_TEXTBOX textBox in textBoxes)
                                    {
                                        int objId = Convert.ToInt32(textBox.OBJ_ID);
                                        if (child.Tag.ToString() != textBox.OBJ_NAME)
                                        {
                                            continue;
                                        }
                                        if (!(OBJ_ID == "#PG_" + (i + 1).ToString().PadLeft(2, '0') + "|#OB_" + objId.ToString().PadLeft(2, '0') | (OBJ_name == textBox.OBJ_NAME)))
                                        {
                                            break;
                                        }
                                        try
                                        {
                                            // The editable text is returned as typed, with no
                                            // trimming or formatting.
                                            result = (child as TextView).Text;
                                        }
                                        catch (Exception)
                                        {
                                        }
                                        return result;
                                    }
                                    break;
                                }
                            case "Android.Widget.TextView":
                                {
                                    // Label definitions are matched only against widgets whose
                                    // exact type is TextView.
                                    SkyFormFORMSOBJECTSFORM_OBJECT_LABEL[] labels = frm.FORMS[i].OBJECTS.FORM_OBJECT_LABEL;
                                    foreach (SkyFormFORMSOBJECTSFORM_OBJECT_LABEL label in labels)
                                    {
                                        int objId = Convert.ToInt32(label.OBJ_ID);
                                        if (child.Tag.ToString() != label.OBJ_NAME)
                                        {
                                            continue;
                                        }
                                        if (!(OBJ_ID == "#PG_" + (i + 1).ToString().PadLeft(2, '0') + "|#OB_" + objId.ToString().PadLeft(2, '0') | (OBJ_name == label.OBJ_NAME)))
                                        {
                                            break;
                                        }
                                        try
                                        {
                                            result = (child as TextView).Text;
                                        }
                                        catch (Exception)
                                        {
                                        }
                                        return result;
                                    }
                                    break;
                                }
                            // Image widgets contribute no value, and the scan goes on with the
                            // next child.
                            case "Android.Widget.ImageView":
                                break;
                            case "Android.Widget.ListView":
                                {
                                    // List view definitions of page i are paired by tag with a
                                    // ListView widget in the same way as the other types.
                                    SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEW[] listViews = frm.FORMS[i].OBJECTS.FORM_OBJECT_LISTVIEW;
                                    foreach (SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEW listView in listViews)
                                    {
                                        int objId = Convert.ToInt32(listView.OBJ_ID);
                                        if (child.Tag.ToString() != listView.OBJ_NAME)
                                        {
                                            continue;
                                        }
                                        if (!(OBJ_ID == "#PG_" + (i + 1).ToString().PadLeft(2, '0') + "|#OB_" + objId.ToString().PadLeft(2, '0') | (OBJ_name == listView.OBJ_NAME)))
                                        {
                                            break;
                                        }
                                        try
                                        {
                                            result = (child as TextView).Text;
                                        }
                                        catch (Exception)
                                        {
                                        }
                                        return result;
                                    }
                                    break;
                                }
                            // Widgets of any other type are skipped without ending the search.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads data for query number nquery, which is zero-based (reference "#QUERY_n" matches
        /// when n-1 equals nquery). Only the first entry of FormOBJECTS_TO_READ is used, and its
        /// ObjectQuery is rewritten in place with the resolved SQL. An empty list, or any exception
        /// while loading, ends the method silently, and definitions updated before the failure keep
        /// their new values.
        /// </summary>
        private void load_data_to_objects(IList<controls2load> FormOBJECTS_TO_READ, int nquery)
        {
            try
            {
                if (frm.FORM_DATA.QR_READ.Length < 0)
                {
                    return;
                }
                // The multivalue flag chooses the path: false reads one row into single-value
                // objects, true hands the reader to list views and data-bound combo boxes.
                bool objectMultivalue = FormOBJECTS_TO_READ[0].ObjectMultivalue;
                // Query text with "#PG_" references is passed through get_values_from_object_tags
                // and replaced by its result, and then current variables are substituted.
                if (FormOBJECTS_TO_READ[0].ObjectQuery.Contains("#PG_"))
                {
                    FormOBJECTS_TO_READ[0].ObjectQuery = get_values_from_object_tags(FormOBJECTS_TO_READ[0].ObjectQuery);
                }
                FormOBJECTS_TO_READ[0].ObjectQuery = GeneralHelpers.ReplaceCurrentVars(FormOBJECTS_TO_READ[0].ObjectQuery);
                // A query that still contains "#PARENT_VALUE" after substitution is not run, so no
                // command or reader is created.
                if (FormOBJECTS_TO_READ[0].ObjectQuery.Contains("#PARENT_VALUE"))
                {
                    return;
                }
                // CRLF pairs become spaces so that a multi-line query stays one statement. The
                // command runs on the shared SharedModel.SkyDBConnection.
                SqliteCommand sqliteCommand = new SqliteCommand(FormOBJECTS_TO_READ[0].ObjectQuery.Replace("\r\n", " "), SharedModel.SkyDBConnection);
                SqliteDataReader sqliteDataReader = null;
                sqliteDataReader = sqliteCommand.ExecuteReader();
                // Single-row path: only the first row is read, and an empty result leaves every
                // definition as it was.
                if (!objectMultivalue)
                {
                    if (sqliteDataReader.Read())
                    {
                        // The form's RETURN_VALUE reference is read before any object, while the
                        // reader is still on its first row.
                        if (!string.IsNullOrEmpty(frm.FORM_DEF.RETURN_VALUE))
                        {
                            string returnValue = get_data_TXTBOX(ref sqliteDataReader, frm.FORM_DEF.RETURN_VALUE, nquery, false, "", "", "RETURN_VALUE");
                            // "#OUTRA_QUERY" means the reference belongs to a different query
                            // number, so the stored value is kept.
                            if (returnValue != "#OUTRA_QUERY")
                            {
                                frm.FORM_DEF.RETURN_VALUE_READ = returnValue;
                            }
                        }
                        // Each page is visited in turn: textboxes, then combo boxes, labels,
                        // checkboxes and date pickers. Because a multiline read closes the shared
                        // reader, objects visited after it cannot read this row.
                        for (int i = 0; i <= frm.FORMS.Length - 1; i++)
                        {
                            SkyFormFORMSOBJECTSFORM_OBJECT_TEXTBOX[] textBoxes = frm.FORMS[i].OBJECTS.FORM_OBJECT_TEXTBOX;
                            foreach (SkyFormFORMSOBJECTSFORM_OBJECT_TEXTBOX textBox in textBoxes)
                            {
                                // OBJ_ID "-1" marks a definition that takes no data. A blank
                                // OBJ_VALUE means there is no query reference to resolve.
                                if (textBox.OBJ_ID == "-1" || string.IsNullOrEmpty(textBox.OBJ_VALUE.Trim()))
                                {
                                    continue;
                                }
                                // The textbox's format and multiplier are applied inside
                                // get_data_TXTBOX before the text is stored in OBJ_TEXT.
                                string value = get_data_TXTBOX(ref sqliteDataReader, textBox.OBJ_VALUE, nquery, false, textBox.OBJ_DATA_FORMAT, textBox.OBJ_DATA_MULTIPLO, textBox.OBJ_NAME);
                                if (value != "#OUTRA_QUERY")
                                {
                                    textBox.OBJ_TEXT = value;
                                }
                            }
                            SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX[] comboBoxes = frm.FORMS[i].OBJECTS.FORM_OBJECT_COMBOBOX;
                            foreach (SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX comboBox in comboBoxes)
                            {
                                // Combo boxes are loaded here only when OBJ_SELECT_VALUE names a
                                // source. Their data-list source OBJ_DATA is handled on the
                                // multivalue path.
                                if (comboBox.OBJ_ID == "-1" || string.IsNullOrEmpty(comboBox.OBJ_SELECT_VALUE))
                                {
                                    continue;
                                }
                                // The last two flags are false, true here. The multivalue path
                                // passes true, false, which selects the other kind of load in
                                // get_data_CBBOX.
                                get_data_CBBOX(ref sqliteDataReader, comboBox, nquery, comboBox.OBJ_NAME, comboBox.OBJ_IS_DATAID_IQUAL_DATA, false, true);
                            }
                            SkyFormFORMSOBJECTSFORM_OBJECT_LABEL[] labels = frm.FORMS[i].OBJECTS.FORM_OBJECT_LABEL;
                            foreach (SkyFormFORMSOBJECTSFORM_OBJECT_LABEL label in labels)
                            {
                                if (label.OBJ_ID == "-1" || string.IsNullOrEmpty(label.OBJ_VALUE.Trim()))
                                {
                                    continue;
                                }
                                // Labels pass OBJ_MULTILINE. A multiline label collects the field
                                // from the current row and all rows after it, joined with '»', and
                                // this closes the shared reader.
                                string value = get_data_TXTBOX(ref sqliteDataReader, label.OBJ_VALUE, nquery, label.OBJ_MULTILINE, label.OBJ_DATA_FORMAT, label.OBJ_DATA_MULTIPLO, label.OBJ_NAME);
                                if (value != "#OUTRA_QUERY")
                                {
                                    label.OBJ_TEXT = value;
                                }
                            }
                            SkyFormFORMSOBJECTSFORM_OBJECT_CHECKBOX[] checkBoxes = frm.FORMS[i].OBJECTS.FORM_OBJECT_CHECKBOX;
                            foreach (SkyFormFORMSOBJECTSFORM_OBJECT_CHECKBOX checkBox in checkBoxes)
                            {
                                if (!(checkBox.OBJ_ID == "-1"))
                                {
                                    // Checkboxes use OBJ_FORMAT with no multiplier and join
                                    // multiline results with '\n'.
                                    string value = get_data_CHKBOX(ref sqliteDataReader, checkBox.OBJ_VALUE, nquery, false, checkBox.OBJ_FORMAT, "", checkBox.OBJ_NAME, '\n');
                                    if (value != "#OUTRA_QUERY")
                                    {
                                        // The read value overwrites OBJ_VALUE, which held the
                                        // reference it was read with, and is also kept in
                                        // OBJ_VALUE_READ.
                                        checkBox.OBJ_VALUE = value;
                                        checkBox.OBJ_VALUE_READ = value;
                                    }
                                }
                            }
                            SkyFormFORMSOBJECTSFORM_OBJECT_DATETIMEPICKER[] dateTimePickers = frm.FORMS[i].OBJECTS.FORM_OBJECT_DATETIMEPICKER;
                            foreach (SkyFormFORMSOBJECTSFORM_OBJECT_DATETIMEPICKER dateTimePicker in dateTimePickers)
                            {
                                if (!(dateTimePicker.OBJ_ID == "-1"))
                                {
                                    // Date pickers get the raw text with no format or multiplier,
                                    // under the object name "RETURN_VALUE".
                                    string value = get_data_TXTBOX(ref sqliteDataReader, dateTimePicker.OBJ_VALUE, nquery, false, "", "", "RETURN_VALUE");
                                    if (value != "#OUTRA_QUERY")
                                    {
                                        dateTimePicker.OBJ_TEXT = value;
                                    }
                                }
                            }
                            SkyFormFORMSOBJECTSFORM_OBJECT_PICTUREBOX[] pictureBoxes = frm.FORMS[i].OBJECTS.FORM_OBJECT_PICTUREBOX;
                            foreach (SkyFormFORMSOBJECTSFORM_OBJECT_PICTUREBOX pictureBox in pictureBoxes)
                            {
                                // No data is read for picture boxes.
                                _ = pictureBox.OBJ_ID != "-1";
                            }
                        }
                    }
                }
                else
                {
                    // Multivalue path: on each page, list views whose query matches nquery are
                    // filled first, and then combo boxes with a data source.
                    for (int k = 0; k <= frm.FORMS.Length - 1; k++)
                    {
                        SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEW[] listViews = frm.FORMS[k].OBJECTS.FORM_OBJECT_LISTVIEW;
                        foreach (SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEW listView in listViews)
                        {
                            if (!(listView.OBJ_ID == "-1"))
                            {
                                if (Convert.ToInt32(listView.OBJ_DATA_QUERY.ToUpper().Split('|')[0].Replace("#QUERY_", "")) - 1 == nquery)
                                {
                                    string[] columnValues = new string[listView.OBJ_COLUMNS.Length + 1];
                                    int columnIndex = 0;
                                    foreach (SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEWOBJ_COLUMNS column in listView.OBJ_COLUMNS)
                                    {
                                        columnValues[columnIndex] = column.COL_VALUE;
                                        columnIndex++;
                                    }
                                }

                                // OBJ_DATA_QUERY must be exactly "#QUERY_n" in upper case for this
                                // conversion. For example, "#QUERY_2" with nquery 1 gives 2-1=1
                                // and matches. Any other text throws, and the outer catch ends the
                                // whole load.
                                if (Convert.ToInt32(listView.OBJ_DATA_QUERY.Replace("#QUERY_", "")) - 1 == nquery)
                                {
                                    // The column definitions are replaced by the array that
                                    // get_data_list builds from the reader.
                                    listView.OBJ_COLUMNS = get_data_list(ref sqliteDataReader, listView.OBJ_COLUMNS, nquery, listView.OBJ_NAME);
                                }
                            }
                        }

                        SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX[] comboBoxes2 = frm.FORMS[k].OBJECTS.FORM_OBJECT_COMBOBOX;
                        foreach (SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX comboBox2 in comboBoxes2)
                        {
                            // Only combo boxes that take part and have a non-empty OBJ_DATA_VALUE
                            // are loaded from the reader.
                            if (comboBox2.OBJ_ID != "-1" && !string.IsNullOrEmpty(comboBox2.OBJ_DATA.OBJ_DATA_VALUE))
                            {
                                get_data_CBBOX(ref sqliteDataReader, comboBox2, nquery, comboBox2.OBJ_NAME, comboBox2.OBJ_IS_DATAID_IQUAL_DATA, true, false);
                            }
                        }
                    }
                }

                // Cleanup runs on both paths. It has its own catch, because a helper may already
                // have closed the reader.
                try
                {
                    sqliteCommand.Dispose();
                    sqliteDataReader.Close();
                    sqliteDataReader.Dispose();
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

        /// <summary>
        /// Resolves one reference "#QUERY_n|#FIELD_m" (one-based column ordinal) or
        /// "#QUERY_n|COLUMN" against the shared reader. The reference is upper-cased first, so
        /// "#query_2|#field_3" and nquery 1 read ordinal 2. It returns "#OUTRA_QUERY" when n-1
        /// differs from nquery and "" on any parse or read failure. A non-multiline read gives the
        /// current row's value, and a multiline read gives the current and remaining rows joined
        /// with FIELD_SEPARATOR.
        /// </summary>
        public string get_data_TXTBOX(ref SqliteDataReader sql_reader, string OBJ_VALUE, int nquery, bool OBJ_MULTILINE, string OBJ_DATA_FORMAT, string OBJ_DATA_MULTIPLO, string OBJ_NAME, char FIELD_SEPARATOR = '»')
        {
            // Stays true while this call only reads the row already under the reader. It becomes
            // false once the call itself advances or iterates the reader, and the reader is then
            // closed at the end.
            bool isFirstRow = true;
            // Starts with one empty entry, so every path that reads nothing returns "".
            string[] values = new string[1] { "" };
            string query = "";
            // A blank OBJ_VALUE skips all parsing and returns "" without touching the reader.
            if (!string.IsNullOrEmpty(OBJ_VALUE.Trim()) & (OBJ_VALUE.Trim() != null))
            {
                query = OBJ_VALUE.Trim().ToUpper();
                try
                {
                    // A non-numeric query number such as "#QUERY_X" throws here. The catch below
                    // then leaves the result at "".
                    if (Convert.ToInt32(query.Split('|')[0].Replace("#QUERY_", "")) - 1 != nquery)
                    {
                        return "#OUTRA_QUERY";
                    }

                    int fieldIndex = 0;
                    string fieldName = null;
                    int rowCount = 0;
                    try
                    {
                        // Only a second part longer than 7 characters can carry "#FIELD_". Shorter
                        // parts are treated as column names in the last branch. A reference
                        // without '|' throws on Split()[1], and the result stays "".
                        if (query.Split('|')[1].Length > 7)
                        {
                            if (query.Split('|')[1].Substring(0, 7) == "#FIELD_")
                            {
                                // "#FIELD_3" gives ordinal 2, because the reader's columns are
                                // zero-based.
                                fieldIndex = Convert.ToInt32(query.Split('|')[1].Replace("#FIELD_", "")) - 1;
                                try
                                {
                                    if (!OBJ_MULTILINE)
                                    {
                                        // If the shared reader reports closed, a Read is attempted
                                        // and the call marks the reader as consumed by itself.
                                        if (sql_reader.IsClosed)
                                        {
                                            sql_reader.Read();
                                            isFirstRow = false;
                                        }
                                        try
                                        {
                                            if (GeneralHelpers.IsNumeric(fieldIndex))
                                            {
                                                try
                                                {
                                                    // The literal two-character text "/n" in the data is
                                                    // turned into the platform newline. Surrounding
                                                    // spaces are trimmed.
                                                    values[0] = sql_reader[Convert.ToInt32(fieldIndex)].ToString().Trim().Replace("/n", Environment.NewLine);
                                                }
                                                catch (InvalidOperationException)
                                                {
                                                    sql_reader.Read();
                                                    isFirstRow = false;
                                                    values[0] = sql_reader[Convert.ToInt32(fieldIndex)].ToString().Trim().Replace("/n", Environment.NewLine);
                                                }
                                            }
                                            else
                                            {
                                                values[0] = sql_reader[fieldIndex].ToString().Trim().Replace("/n", Environment.NewLine);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // Any other read failure, such as an ordinal past the
                                            // last column, yields "".
                                            values[0] = "";
                                        }
                                    }
                                    else
                                    {
                                        // Multiline: the do-while stores the current row before
                                        // calling Read, so a reader on row 1 of 3 yields 3
                                        // entries. The reader is then exhausted and is closed
                                        // below.
                                        rowCount = 0;
                                        // If the reader is already closed, values keeps its single
                                        // "" entry.
                                        if (!sql_reader.IsClosed)
                                        {
                                            isFirstRow = false;
                                            do
                                            {
                                                Array.Resize(ref values, rowCount + 1);
                                                try
                                                {
                                                    if (GeneralHelpers.IsNumeric(fieldIndex))
                                                    {
                                                        values[rowCount] = sql_reader[Convert.ToInt32(fieldIndex)].ToString().Trim().Replace("/n", Environment.NewLine);
                                                    }
                                                    else
                                                    {
                                                        values[rowCount] = sql_reader[Convert.ToInt32(fieldIndex)].ToString().Trim().Replace("/n", Environment.NewLine);
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                    values[rowCount] = "";
                                                }
                                                rowCount++;
                                            } while (sql_reader.Read());
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                            else
                            {
                                // A name longer than 7 characters without the "#FIELD_" prefix is
                                // looked up as an upper-cased column name.
                                fieldName = query.Split('|')[1];
                                try
                                {
                                    if (!OBJ_MULTILINE)
                                    {
                                        if (sql_reader.IsClosed)
                                        {
                                            sql_reader.Read();
                                            isFirstRow = false;
                                        }
                                        try
                                        {
                                            values[0] = sql_reader[fieldName].ToString().Trim().Replace("/n", Environment.NewLine);
                                        }
                                        catch (Exception)
                                        {
                                            values[0] = "";
                                        }
                                    }
                                    else
                                    {
                                        rowCount = 0;
                                        if (!sql_reader.IsClosed)
                                        {
                                            isFirstRow = false;
                                            do
                                            {
                                                Array.Resize(ref values, rowCount + 1);
                                                try
                                                {
                                                    // Unlike the ordinal branch, multiline values read
                                                    // by name are not trimmed.
                                                    values[rowCount] = sql_reader[fieldName].ToString().Replace("/n", Environment.NewLine);
                                                }
                                                catch (Exception)
                                                {
                                                    values[rowCount] = "";
                                                }
                                                rowCount++;
                                            } while (sql_reader.Read());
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
                            // Column names of 7 characters or fewer land here. The single-row case
                            // never calls Read, so the reader stays open for the objects that
                            // follow.
                            fieldName = query.Split('|')[1];
                            try
                            {
                                if (!OBJ_MULTILINE)
                                {
                                    if (!sql_reader.IsClosed)
                                    {
                                        try
                                        {
                                            values[0] = sql_reader[fieldName].ToString().Replace("/n", Environment.NewLine);
                                        }
                                        catch (Exception)
                                        {
                                            values[0] = "";
                                        }
                                    }
                                }
                                else
                                {
                                    rowCount = 0;
                                    if (!sql_reader.IsClosed)
                                    {
                                        isFirstRow = false;
                                        do
                                        {
                                            Array.Resize(ref values, rowCount + 1);
                                            try
                                            {
                                                values[rowCount] = sql_reader[fieldName].ToString().Replace("/n", Environment.NewLine);
                                            }
                                            catch (Exception)
                                            {
                                                values[rowCount] = "";
                                            }
                                            rowCount++;
                                        } while (sql_reader.Read());
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // rowCount is now the number of collected values, one per row read.
                        rowCount = values.Length;
                        // Each value is parsed as a double in the current culture and multiplied,
                        // so "12.5" with multiplier "100" gives "1250". A value that fails to
                        // parse stops the conversion, and the remaining entries stay as they were.
                        if (!string.IsNullOrEmpty(OBJ_DATA_MULTIPLO.Trim()))
                        {
                            double multiplier = 1d;
                            try
                            {
                                multiplier = double.Parse(OBJ_DATA_MULTIPLO.Trim());
                                for (int k = 0; k <= rowCount; k++)
                                {
                                    values[k] = (Convert.ToDouble(values[k]) * multiplier).ToString();
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // OBJ_DATA_FORMAT is a composite format string such as "{0:N2}". Values
                        // that GeneralHelpers.IsDate accepts are formatted as dates, numeric ones
                        // as doubles, and the rest as plain text.
                        if (!string.IsNullOrEmpty(OBJ_DATA_FORMAT.Trim()))
                        {
                            string format = "";
                            try
                            {
                                format = OBJ_DATA_FORMAT.Trim();
                                if (!string.IsNullOrEmpty(format))
                                {
                                    for (int k = 0; k <= rowCount; k++)
                                    {
                                        if (GeneralHelpers.IsDate(values[k]))
                                        {
                                            values[k] = string.Format(format, Convert.ToDateTime(values[k]));
                                        }
                                        else if (GeneralHelpers.IsNumeric(values[k]))
                                        {
                                            // For numbers, doubled quote characters in the format
                                            // are collapsed to single ones before formatting.
                                            values[k] = string.Format(format.Replace("\"\"", "\""), Convert.ToDouble(values[k]));
                                        }
                                        else
                                        {
                                            values[k] = string.Format(format, Convert.ToString(values[k]));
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
                catch (Exception)
                {
                }
            }

            string result = "";
            // A single-line object returns only the first entry, even if several entries were
            // collected.
            if (!OBJ_MULTILINE)
            {
                result = values[0];
            }
            else
            {
                // Entries are joined with the separator, so {"a","b","c"} with '»' gives "a»b»c".
                for (int k = 0; k <= values.Length - 1; k++)
                {
                    if (k == 0)
                    {
                        result += values[k];
                    }
                    else
                    {
                        result = string.Concat(result, FIELD_SEPARATOR.ToString(), values[k]);
                    }
                }
            }
            // The reader is passed by ref, so closing it here closes the caller's reader. Later
            // objects in load_data_to_objects then see IsClosed as true.
            if (!isFirstRow)
            {
                sql_reader.Close();
                sql_reader.Dispose();
            }
            return result;
        }

    }
}
