using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;
using MidaVo.Droid.Adapters;
using MidaVo.Droid.Core.Helpers.DynPages;
using MidaVo.Droid.Helpers;

namespace MidaVo.Droid.Screens.DynPages
{
    /// <summary>
    /// The screen of a dynamic page. The caller sets PageID (and DynPageParameters, whose keys are
    /// replaced by their values in the page's SQL) and starts it; the X-FORM definition is the
    /// page's DYN_PAGE dynamic file.
    /// </summary>
    [Activity(Label = "DynPageView")]
    public partial class DynPageView : Activity
    {
        public static string PageID = string.Empty;
        public static Dictionary<string, string> DynPageParameters = new Dictionary<string, string>();
        public static bool EditMode = false;

        SkyForm frm;
        ViewGroup pnlLoadForm;
        TextView txtTitle;
        int pag_actual;
        bool alterado;
        bool DidClickEnter;
        // The value of the OBJ_FAMILY parent whose children are being reloaded (#PARENT_VALUE).
        string parent_value = "";

        EditText TXT_BOX;
        CheckBox CHK_BOX;
        TextView LBL_BOX;
        Spinner CB_BOX;
        ListView LIST_VIEW;
        ImageView PIC_BOX;

        /// <summary>
        /// Reads the definition, loads every query's data into it, then builds one layout per
        /// page with its objects and shows the first page.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The navigation bar (92 high, as the objects' positions allow for): the page's
            // title and the buttons to the previous and the next page.
            LinearLayout root = new LinearLayout(this);
            root.Orientation = Orientation.Vertical;
            LinearLayout header = new LinearLayout(this);
            txtTitle = new TextView(this);
            ImageView btnNavBack = new ImageButton(this);
            ImageView btnNavNext = new ImageButton(this);
            AndroidHelpers.SetImageBackgroud(ref btnNavBack, SharedModel.appSkinImagesPath + "/btnNavBack.png");
            AndroidHelpers.SetImageBackgroud(ref btnNavNext, SharedModel.appSkinImagesPath + "/btnNavNext.png");
            btnNavBack.Click += (sender, e) => { if (pag_actual > 0) go_to_pag(pag_actual - 1); else Finish(); };
            btnNavNext.Click += (sender, e) => { if (pag_actual < frm.FORMS.Length - 1) go_to_pag(pag_actual + 1); };
            header.AddView(txtTitle, new LinearLayout.LayoutParams(SharedModel.skin.ResolutionWidth - (int)(200 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            header.AddView(btnNavBack, new LinearLayout.LayoutParams((int)(100 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            header.AddView(btnNavNext, new LinearLayout.LayoutParams((int)(100 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            pnlLoadForm = new FrameLayout(this);
            root.AddView(header);
            root.AddView(pnlLoadForm);
            SetContentView(root);

            SharedModel.openConn();
            frm = (SkyForm)xml.Deserialize(new StringReader(SharedModel.GetDynamicFile(PageID, "DYN_PAGE", SharedModel.currentCompany.CompanyID, SharedModel.currentUser.ProfileID, SharedModel.currentUser.UserID)));

            for (int rd = 0; rd <= frm.FORM_DATA.QR_READ.Length - 1; rd++)
            {
                // A query that fills a list or a combo's items is read row by row; any other
                // gives the single values of the objects bound to it.
                bool multivalue = frm.FORMS.Any(f => f.OBJECTS.FORM_OBJECT_LISTVIEW.Any(l => l.OBJ_ID != "-1" && query_index(l.OBJ_DATA_QUERY) == rd)
                    || f.OBJECTS.FORM_OBJECT_COMBOBOX.Any(c => c.OBJ_ID != "-1" && c.OBJ_DATA != null && query_index(c.OBJ_DATA.OBJ_DATA_VALUE) == rd));
                load_data_to_objects(new List<controls2load> { new controls2load(multivalue, get_query_sql(frm.FORM_DATA.QR_READ[rd])) }, rd);
            }

            for (int pag = 0; pag <= frm.FORMS.Length - 1; pag++)
            {
                SkyFormFORMSOBJECTS objects = frm.FORMS[pag].OBJECTS;
                foreach (var o in objects.FORM_OBJECT_TEXTBOX.Where(o => o.OBJ_ID != "-1"))
                    create_TXT_BOX(o.OBJ_NAME, Convert.ToInt32(o.OBJ_ID), o.OBJ_SIZE, o.OBJ_LOCATION, o.OBJ_TEXT ?? "", o.OBJ_FORMAT ?? "", font(o.OBJ_FONT_NAME, o.OBJ_FONT_SIZE, o.OBJ_FONT_STYLE), o.OBJ_BACKCOLOR, o.OBJ_FORECOLOR, o.OBJ_READONLY, o.OBJ_VISIBLE, o.OBJ_INTERNAL_ID, o.OBJ_TEXTALIGN, o.OBJ_MULTILINE, o.OBJ_NUMBER_OF_LINES);
                foreach (var o in objects.FORM_OBJECT_LABEL.Where(o => o.OBJ_ID != "-1"))
                    create_LBL_BOX(o.OBJ_NAME, Convert.ToInt32(o.OBJ_ID), o.OBJ_SIZE, o.OBJ_LOCATION, o.OBJ_TEXT ?? "", font(o.OBJ_FONT_NAME, o.OBJ_FONT_SIZE, o.OBJ_FONT_STYLE), o.OBJ_BACKCOLOR, o.OBJ_FORECOLOR, o.OBJ_VISIBLE, o.OBJ_INTERNAL_ID, o.OBJ_TEXTALIGN, o.OBJ_HYPERLINK_LABEL);
                foreach (var o in objects.FORM_OBJECT_CHECKBOX.Where(o => o.OBJ_ID != "-1"))
                    create_CHK_BOX(o.OBJ_NAME, Convert.ToInt32(o.OBJ_ID), o.OBJ_SIZE, o.OBJ_LOCATION, o.OBJ_TEXT ?? "", o.OBJ_VALUE_READ, o.OBJ_FORMAT ?? "", font(o.OBJ_FONT_NAME, o.OBJ_FONT_SIZE, o.OBJ_FONT_STYLE), o.OBJ_BACKCOLOR, o.OBJ_FORECOLOR, o.OBJ_READONLY, o.OBJ_VISIBLE, o.OBJ_INTERNAL_ID, o.OBJ_TEXTALIGN, false, (pag + 1).ToString());
                foreach (var o in objects.FORM_OBJECT_COMBOBOX.Where(o => o.OBJ_ID != "-1"))
                    create_CB_BOX(o.OBJ_NAME, Convert.ToInt32(o.OBJ_ID), o.OBJ_SIZE, o.OBJ_LOCATION, o.OBJ_TEXT ?? "", get_cb_items(o), o.OBJ_SELECT_VALUE_READ, font(o.OBJ_FONT_NAME, o.OBJ_FONT_SIZE, o.OBJ_FONT_STYLE), o.OBJ_BACKCOLOR, o.OBJ_FORECOLOR, o.OBJ_READONLY, o.OBJ_VISIBLE, o.OBJ_INTERNAL_ID, o.OBJ_AUTOCOMPLETE_MODE);
                foreach (var o in objects.FORM_OBJECT_LISTVIEW.Where(o => o.OBJ_ID != "-1"))
                    create_LIST_VIEW(o.OBJ_NAME, Convert.ToInt32(o.OBJ_ID), o.OBJ_SIZE, o.OBJ_LOCATION, o.OBJ_COLUMNS, font(o.OBJ_FONT_NAME, o.OBJ_FONT_SIZE, o.OBJ_FONT_STYLE), o.OBJ_BACKCOLOR, o.OBJ_FORECOLOR, o.OBJ_READONLY, o.OBJ_VISIBLE, o.OBJ_LIST_USE_CHECK_BOX, o.OBJ_GRIDLINES, o.OBJ_INTERNAL_ID);
                foreach (var o in objects.FORM_OBJECT_PICTUREBOX.Where(o => o.OBJ_ID != "-1"))
                    create_PIC_BOX(o.OBJ_NAME, Convert.ToInt32(o.OBJ_ID), o.OBJ_SIZE, o.OBJ_LOCATION, o.OBJ_IMAGE_PATH ?? "", o.OBJ_VISIBLE, o.OBJ_SIZEMODE.ToString(), o.OBJ_IMAGE_PATH, o.OBJ_INTERNAL_ID);

                RelativeLayout page = new RelativeLayout(this);
                foreach (View view in ViewsToAdd) page.AddView(view);
                ViewsToAdd.Clear();
                pnlLoadForm.AddView(page);
            }

            // The queries were read before any object existed, so those that read another object
            // (#PG_) are loaded again into their objects now that the objects are there.
            List<int> pg_queries = Enumerable.Range(0, frm.FORM_DATA.QR_READ.Length).Where(rd => get_query_sql(frm.FORM_DATA.QR_READ[rd]).Contains("#PG_")).ToList();
            foreach (SkyFormFORMSOBJECTS objects in frm.FORMS.Select(f => f.OBJECTS))
            {
                foreach (string name in objects.FORM_OBJECT_TEXTBOX.Where(o => pg_queries.Contains(query_index(o.OBJ_VALUE))).Select(o => o.OBJ_NAME)
                    .Concat(objects.FORM_OBJECT_LABEL.Where(o => pg_queries.Contains(query_index(o.OBJ_VALUE))).Select(o => o.OBJ_NAME))
                    .Concat(objects.FORM_OBJECT_CHECKBOX.Where(o => pg_queries.Contains(query_index(o.OBJ_VALUE))).Select(o => o.OBJ_NAME))
                    .Concat(objects.FORM_OBJECT_COMBOBOX.Where(o => pg_queries.Contains(query_index(o.OBJ_DATA?.OBJ_DATA_VALUE)) || pg_queries.Contains(query_index(o.OBJ_SELECT_VALUE))).Select(o => o.OBJ_NAME))
                    .Concat(objects.FORM_OBJECT_LISTVIEW.Where(o => pg_queries.Contains(query_index(o.OBJ_DATA_QUERY))).Select(o => o.OBJ_NAME)))
                {
                    refresh_object(name);
                }
            }
            go_to_pag(0);
            IsStarting = false;
        }

        /// <summary>
        /// The font as the builders read it: "name|size|style".
        /// </summary>
        static string font(string name, decimal size, string style)
        {
            return name + "|" + size + "|" + style;
        }

        /// <summary>
        /// The 0-based query of a binding "#QUERY_n|...", or -1.
        /// </summary>
        static int query_index(string binding)
        {
            int n;
            return int.TryParse((binding ?? "").ToUpper().Split('|')[0].Replace("#QUERY_", ""), out n) ? n - 1 : -1;
        }

        /// <summary>
        /// The SQL of a page query: its QR_SQLCOMMAND, or SELECT QR_FIELD FROM QR_TABLE WHERE
        /// QR_WHERE ORDER BY QR_ORDERBY; the page parameters are put in place.
        /// </summary>
        string get_query_sql(SkyFormFORM_DATAQR_READ query)
        {
            string sql = query.QR_SQLCOMMAND;
            if (string.IsNullOrEmpty((sql ?? "").Trim()))
            {
                var where = query.QR_WHERE.Where(w => !string.IsNullOrEmpty(w.QRW_CAMPO_ALIAS))
                    .Select(w => w.QRW_CAMPO_ALIAS + " " + w.QRW_CAMPO_SINAL + " " + (w.QRW_CAMPO_TYPE == "NCHAR" ? "'" + w.QRW_CAMPO_VALUE + "'" : w.QRW_CAMPO_VALUE)).ToList();
                sql = "SELECT " + string.Join(", ", query.QR_FIELD.Select(f => f.QR_CAMPO_ALIAS)) + " FROM " + query.QR_TABLE
                    + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "")
                    + (string.IsNullOrEmpty(query.QR_ORDERBY) ? "" : " ORDER BY " + query.QR_ORDERBY);
            }
            foreach (KeyValuePair<string, string> element in DynPageParameters)
            {
                sql = sql.Replace(element.Key, element.Value);
            }
            return sql;
        }

        IList<cb_items> get_cb_items(SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX OBJ)
        {
            IList<cb_items> items = new List<cb_items>();
            string[] names = OBJ.OBJ_DATA == null ? null : OBJ.OBJ_DATA.OBJ_DATA_VALUE_READ;
            for (int i = 0; names != null && i <= names.Length - 1; i++)
            {
                items.Add(new cb_items(names[i], OBJ.OBJ_DATAID.OBJ_DATA_VALUE_READ[i]));
            }
            return items;
        }

        /// <summary>
        /// The view tagged with the object's name, on any page.
        /// </summary>
        View get_view_from_object(string object_name)
        {
            for (int i = 0; i <= pnlLoadForm.ChildCount - 1; i++)
            {
                ViewGroup page = pnlLoadForm.GetChildAt(i) as ViewGroup;
                for (int j = 0; j <= page.ChildCount - 1; j++)
                {
                    View view = page.GetChildAt(j);
                    if (view.Tag != null && view.Tag.ToString() == object_name) return view;
                }
            }
            return null;
        }

        /// <summary>
        /// Reloads the data of each OBJ_CHILD of the family with value as #PARENT_VALUE.
        /// </summary>
        void carrega_data_object(OBJ_FAMILY family, string value)
        {
            parent_value = value ?? "";
            foreach (string child in family.OBJ_CHILD)
            {
                if (!string.IsNullOrEmpty(child.Split('|')[0])) refresh_object(child.Split('|')[0]);
            }
        }

        /// <summary>
        /// Shows value in the object: the text of a box or label, the checked state of a check
        /// box, the item of a combo whose id matches.
        /// </summary>
        void carrega_text_object(string object_name, string value)
        {
            View view = get_view_from_object(object_name);
            RunOnUiThread(() =>
            {
                if (view is Spinner)
                {
                    GenericItemSpinnerAdapter adapter = (GenericItemSpinnerAdapter)((Spinner)view).Adapter;
                    for (int i = 0; i <= adapter.Count - 1; i++)
                    {
                        if (adapter[i].getId.Split('|')[0].ToUpper().Trim() == (value ?? "").Split('|')[0].ToUpper().Trim())
                        {
                            ((Spinner)view).SetSelection(i);
                            break;
                        }
                    }
                }
                else if (view is CheckBox)
                {
                    try
                    {
                        ((CheckBox)view).Checked = GeneralHelpers.ConvertCharToBit(value);
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (view is TextView)
                {
                    ((TextView)view).Text = value;
                }
            });
        }

        /// <summary>
        /// Gives the combo the items read into its definition and, on a load, selects the value
        /// read for it.
        /// </summary>
        void actualiza_data_combo(SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX OBJ)
        {
            Spinner cb = get_view_from_object(OBJ.OBJ_NAME) as Spinner;
            if (cb == null) return;
            RunOnUiThread(() => cb.Adapter = new GenericItemSpinnerAdapter(this, get_cb_items(OBJ)));
            if (inicial) carrega_text_object(OBJ.OBJ_NAME, OBJ.OBJ_SELECT_VALUE_READ);
        }

        /// <summary>
        /// Puts the value of each object named "#PG_nn|#OB_nn" in the text, quotes doubled for SQL.
        /// </summary>
        string get_values_from_object_tags(string text)
        {
            return Regex.Replace(text, @"#PG_\d+\|#OB_\d+", tag =>
            {
                string value = get_value_from_object(tag.Value, "", false);
                return value == "#VAZIO" ? tag.Value : value.Split('|')[0].Replace("'", "''");
            });
        }

        /// <summary>
        /// Runs one click-function token: "#CLICK_OBJECT_name" clicks that object; the page knows
        /// no other function, so any other token is logged.
        /// </summary>
        void run_skyfunc(string token)
        {
            View view = token.StartsWith("#CLICK_OBJECT_") ? get_view_from_object(token.Substring("#CLICK_OBJECT_".Length)) : null;
            if (view != null)
            {
                view.PerformClick();
            }
            else
            {
                GeneralHelpers.SaveToLog(PageID + ": " + token, "run_skyfunc", true);
            }
        }
    }
}
