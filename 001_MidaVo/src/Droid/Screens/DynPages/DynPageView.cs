/*
 * Builds the text-box and check-box views of a dynamically described page and handles their input.
 * create_TXT_BOX and create_CHK_BOX turn string attributes (position, size, format, font, colors,
 * alignment, text) into a configured view. They use GetObjLocation and GetObjSize to convert
 * coordinates against the skin resolution, then attach handlers and queue the view in ViewsToAdd.
 * Edits and check-box clicks set the alterado flag. Pressing Enter in a single-line box moves
 * focus through FocusNextEditText, and an Enter press-down runs the click functions of the
 * matching textbox definitions in frm.FORMS; DidClickEnter links the two so one Enter event after
 * a focus move is skipped.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using Java;
using Java.Lang;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;
using Android.Text;
using MidaVo.Droid.Helpers;
using Android.Graphics;
using Android.Graphics.Drawables;
using System.Drawing;
using MidaVo.Droid.Core.Helpers.DynPages;

using System.Drawing.Imaging;
using AlertDialog = Android.App.AlertDialog;
using Intent = Android.Content.Intent;
using Environment = System.Environment;
using Android.Content.PM;
using MidaVo.Droid.Core.Helpers;
using Android.Bluetooth;
using Android.Webkit;
using System.Xml.Linq;
using Android.Runtime;
using Android.Content.Res;

namespace MidaVo.Droid.Screens.DynPages
{
    public partial class DynPageView : Activity
    {

        /// <summary>
        /// Builds one EditText from its page attributes and stores it in the TXT_BOX field, which
        /// each call overwrites, so the handlers work from the sender rather than the field. Most
        /// attributes fall back to a default when missing or unparsable instead of failing; formato
        /// must not be null, since its type switch is not guarded.
        /// </summary>
        private void create_TXT_BOX(string name, int ID, string tam, string loc, string text, string formato, string fonte, string OBJ_BACKCOLOR, string OBJ_FORECOLOR, bool OBJ_READONLY, bool OBJ_VISIBLE, string INTERNAL_ID
     , string OBJ_TEXTALIGN = "ESQ", bool multiline = false, int NumberOfLines = 0)
        {

                this.TXT_BOX = new EditText(this);

                // The tag holds the object name; FocusNextEditText and FUNC_OBJ_KeyPress find the
                // view and its definition by comparing against it.
                this.TXT_BOX.Tag = (Java.Lang.String)name;
                this.TXT_BOX.Enabled = !OBJ_READONLY;
                // Gone rather than Invisible, so a hidden box takes no space.
                this.TXT_BOX.Visibility = !OBJ_VISIBLE ? ViewStates.Gone : ViewStates.Visible;


                // An explicit color wins. If it cannot be converted, the skin's general ForeColor
                // is used, while an empty value takes the skin's focused text-box color instead.
                if (OBJ_FORECOLOR != "")
                {
                    try
                    {
                        this.TXT_BOX.SetTextColor(AndroidHelpers.ConvertStringToColor(OBJ_FORECOLOR));
                    }
                    catch (System.Exception)
                    {

                        this.TXT_BOX.SetTextColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.ForeColor));
                    }
                }
                else this.TXT_BOX.SetTextColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.FocusTextBoxForeColor));
                // Background follows the same pattern, but both the failure and the empty case
                // fall back to FocusTextBoxBackColor.
                if (OBJ_BACKCOLOR != "")
                {
                    try
                    {
                        this.TXT_BOX.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(OBJ_BACKCOLOR));
                    }
                    catch (System.Exception)
                    {

                        this.TXT_BOX.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.FocusTextBoxBackColor));
                    }
                }
                else this.TXT_BOX.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.FocusTextBoxBackColor));


                // Both conversions use a parent size of the skin's full resolution width and its
                // height less 92 scaled by AndroidHelpers.Zoom. The location is computed first
                // because GetObjSize needs it to clip the size to the parent's right and bottom
                // margins.
                System.Drawing.Point initlocation = this.GetObjLocation(loc, new System.Drawing.Size(MidaVo.Core.Model.SharedModel.skin.ResolutionWidth, MidaVo.Core.Model.SharedModel.skin.ResolutionHeight - (int)(92 * AndroidHelpers.Zoom)));
                System.Drawing.Size objsize = this.GetObjSize(tam, new System.Drawing.Size(MidaVo.Core.Model.SharedModel.skin.ResolutionWidth, MidaVo.Core.Model.SharedModel.skin.ResolutionHeight - (int)(92 * AndroidHelpers.Zoom)), initlocation);

                // Position is set in absolute pixels through SetX and SetY; the layout params only
                // carry width and height.
                this.TXT_BOX.SetX(initlocation.X);
                this.TXT_BOX.SetY(initlocation.Y);
                this.TXT_BOX.LayoutParameters = new RelativeLayout.LayoutParams(objsize.Width, objsize.Height);


                // OBJ_TEXTALIGN is "horizontal|vertical", e.g. "DIR|C" gives Right |
                // CenterVertical. Only the horizontal part is upper-cased, so the vertical part
                // must already be upper case: "dir|c" gives Right | Top.
                if (!string.IsNullOrEmpty(OBJ_TEXTALIGN))
                {
                    GravityFlags vertical_align;
                    string[] textAlign = OBJ_TEXTALIGN.Split('|');
                    // Without a vertical part, or with an unknown one, text sits at the top.
                    if (textAlign.Length > 1)
                    {
                        switch (textAlign[1])
                        {
                            case "TOP":
                            case "T":
                                vertical_align = GravityFlags.Top;
                                break;
                            case "CENTER":
                            case "CENTRO":
                            case "CENTRADO":
                            case "C":
                                vertical_align = GravityFlags.CenterVertical;
                                break;
                            case "BOTTOM":
                            case "B":
                                vertical_align = GravityFlags.Bottom;
                                break;
                            default:
                                vertical_align = GravityFlags.Top;
                                break;
                        }
                    }
                    else vertical_align = GravityFlags.Top;


                    // Unknown horizontal words fall back to Left.
                    switch (OBJ_TEXTALIGN.ToUpper().Split('|')[0])
                    {
                        case "LEFT":
                        case "ESQ":
                        case "E":
                        case "L":
                            this.TXT_BOX.Gravity = GravityFlags.Left | vertical_align;
                            break;
                        case "CENTER":
                        case "CENTRO":
                        case "CENTRADO":
                        case "C":
                            this.TXT_BOX.Gravity = GravityFlags.CenterHorizontal | vertical_align;
                            break;
                        case "DIR":
                        case "RIGHT":
                        case "D":
                        case "R":
                            this.TXT_BOX.Gravity = GravityFlags.Right | vertical_align;
                            break;
                        default:
                            this.TXT_BOX.Gravity = GravityFlags.Left | vertical_align;
                            break;
                    }

                }
                else
                {
                    this.TXT_BOX.Gravity = GravityFlags.Top;
                    this.TXT_BOX.Gravity = GravityFlags.Left;
                }


            

                // formato has the form "TYPE_LENGTH", e.g. "NCHAR_20" limits input to 20
                // characters. With no underscore part or a non-numeric length, the exception is
                // swallowed and no length limit is set.
                try
                {
                    this.TXT_BOX.SetFilters(new Android.Text.IInputFilter[]
                    {
                        new Android.Text.InputFilterLengthFilter(Convert.ToInt32(formato.ToUpper().Split('_')[1])),
                    });
                }
                catch (System.Exception)
                {

                  
                }

                // The TYPE part, compared upper-cased, picks the keyboard; unknown types get plain
                // text. Both InputType and the raw input type are set in every case.
                switch (formato.ToUpper().Split('_')[0])
                {
                    case "EMAIL":
                        this.TXT_BOX.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress;
                        this.TXT_BOX.SetRawInputType(Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress);
                        break;
                    case "NCHAR":
                        this.TXT_BOX.InputType = Android.Text.InputTypes.ClassText;
                        this.TXT_BOX.SetRawInputType(Android.Text.InputTypes.ClassText | Android.Text.InputTypes.ClassText);
                        break;
                    case "INT":
                        this.TXT_BOX.InputType = (Android.Text.InputTypes.ClassNumber);
                        this.TXT_BOX.SetRawInputType(Android.Text.InputTypes.ClassNumber);
                        break;
                    case "DEC":
                    case "NUM":
                        this.TXT_BOX.InputType = (Android.Text.InputTypes.NumberFlagDecimal);
                        this.TXT_BOX.SetRawInputType(Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal);
                        break;
                    case "DATE":
                        this.TXT_BOX.InputType = (Android.Text.InputTypes.ClassDatetime | Android.Text.InputTypes.DatetimeVariationDate);
                        this.TXT_BOX.SetRawInputType(Android.Text.InputTypes.ClassDatetime | Android.Text.InputTypes.DatetimeVariationDate);
                        break;
                    case "DATETIME":
                        this.TXT_BOX.InputType = (Android.Text.InputTypes.ClassDatetime);
                        this.TXT_BOX.SetRawInputType(Android.Text.InputTypes.ClassDatetime);
                        break;
                    case "PHONE":
                        this.TXT_BOX.InputType = (Android.Text.InputTypes.ClassPhone);
                        this.TXT_BOX.SetRawInputType(Android.Text.InputTypes.ClassPhone);
                        break;
                    case "NIF":
                        this.TXT_BOX.InputType = (Android.Text.InputTypes.ClassNumber);
                        this.TXT_BOX.SetRawInputType(Android.Text.InputTypes.ClassNumber);
                        break;
                    default:
                        this.TXT_BOX.InputType = Android.Text.InputTypes.ClassText;
                        this.TXT_BOX.SetRawInputType(Android.Text.InputTypes.ClassText);
                        break;
                }

                // fonte is "name|size|style", e.g. "Arial|12|BOLD". A missing style part throws
                // here and leaves the default typeface as it is.
                try
                {
                    switch (fonte.ToUpper().Split('|')[2])
                    {
                        case "BOLD":
                            this.TXT_BOX.SetTypeface(this.TXT_BOX.Typeface, TypefaceStyle.Bold);
                            break;
                        case "ITALIC":
                            this.TXT_BOX.SetTypeface(this.TXT_BOX.Typeface, TypefaceStyle.Italic);
                            break;
                        case "BOLD_ITALIC":
                            this.TXT_BOX.SetTypeface(this.TXT_BOX.Typeface, TypefaceStyle.BoldItalic);
                            break;
                        default:
                            this.TXT_BOX.SetTypeface(this.TXT_BOX.Typeface, TypefaceStyle.Normal);
                            break;
                    }
                }
                catch (System.Exception)
                {
                 
                }
                // The size is read in pixels before the parse is tried, so a failed parse can put
                // the same size back.
                var curFontSize = this.TXT_BOX.TextSize;

                try
                {
                    // The TextSize setter takes scaled pixels, so "12" means 12sp. A missing or
                    // unparsable size restores the saved pixel size unchanged.
                    this.TXT_BOX.TextSize = float.Parse(fonte.Split('|')[1]);
                }
                catch (System.Exception)
                {
                    this.TXT_BOX.SetTextSize(Android.Util.ComplexUnitType.Px, curFontSize);
                }


                // Multi-line boxes wrap instead of scrolling sideways. The lightflatblue and
                // classic skins get a background that replaces the color chosen above; other skins
                // keep it.
                if (multiline)
                {
                    this.TXT_BOX.SetHorizontallyScrolling(false);
                    this.TXT_BOX.InputType |= Android.Text.InputTypes.TextFlagMultiLine;
                    switch (MidaVo.Core.Model.SharedModel.skinEnum)
                    {
                        case SharedModel.SkinEnum.lightflatblue:
                            this.TXT_BOX.SetBackgroundResource(Resource.Drawable.edittext_flatblue);
                            break;
                        case SharedModel.SkinEnum.classic:
                            this.TXT_BOX.SetBackgroundColor(new Android.Graphics.Color(226, 237, 203));
                            break;
                        default:
                            break;
                    }

                    
                    // Zero means no count was given and yields a fixed height of 20 lines.
                    if (NumberOfLines == 0)
                        this.TXT_BOX.SetLines(20);
                    else
                        this.TXT_BOX.SetLines(NumberOfLines);
                }

                try
                {


                    // '»' separates lines: segments are joined with newlines, blank inner segments
                    // are dropped and the last one is appended without a newline. For example "A»
                    // »B" becomes "A", newline, "B". A null text throws here and leaves the box
                    // empty.
                    string[] LineItente = text.Split('»');
                    if (LineItente.Length == 1)
                    {
                        this.TXT_BOX.Text = LineItente[0];
                    }
                    else
                    {
                        for (int i = 0; i <= LineItente.Length - 1; i++)
                        {
                            if (i == LineItente.Length - 1)
                            {
                                this.TXT_BOX.Text += LineItente[i];

                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(LineItente[i].Trim()))
                                {
                                    this.TXT_BOX.Text += LineItente[i]+System.Environment.NewLine;

                                }

                            }

                        }

                    }
                }
                catch (System.Exception)
                {
                }


                // Handlers are attached after the initial text is set, so filling the box does not
                // mark the page as altered.
                this.TXT_BOX.KeyPress += new EventHandler<View.KeyEventArgs>(FUNC_OBJ_KeyPress);

                this.TXT_BOX.TextChanged += TXT_BOX_TextChanged;
                // The view is only collected in ViewsToAdd here, not attached to a parent.
                this.ViewsToAdd.Add(this.TXT_BOX);
        }

        /// <summary>
        /// Converts "width;height" into pixels. A plain integer is multiplied by
        /// SharedModel.zoomWidth or zoomHeight; a value with "%" is that share of ParentSize, e.g.
        /// "50%" of a 1080 width gives 540. Anything else keeps the default 100. The result is then
        /// clipped so the view ends at least 8 zoomed units before the parent's right and bottom
        /// edges.
        /// </summary>
        public System.Drawing.Size GetObjSize(string OBJ_SIZE, System.Drawing.Size ParentSize, System.Drawing.Point MyLoc)
        {
            int width = 100;
            int height = 100;
            try
            {
                // The outer catch only sees errors thrown inside the fallbacks. If that happens
                // for the width, height parsing is skipped and height stays 100. A missing height
                // part throws in both the try and its fallback, so it also ends here with 100.
                try
                {
                    width = Int32.Parse(OBJ_SIZE.Split(';')[0]) * SharedModel.zoomWidth;
                }
                catch (System.Exception)
                {

                    if (OBJ_SIZE.Split(';')[0].Contains("%"))
                    {
                        // Convert.ToInt16 rounds the product to a whole number and throws above
                        // 32767, which the outer catch turns into the default.
                        width = Convert.ToInt16(Single.Parse(ParentSize.Width.ToString()) * Single.Parse(OBJ_SIZE.Split(';')[0].Replace("%", "")) / 100d);
                    }
                }
                try
                {
                    height = Int32.Parse(OBJ_SIZE.Split(';')[1]) * SharedModel.zoomHeight;
                }
                catch (System.Exception)
                {
                    if (OBJ_SIZE.Split(';')[1].Contains("%"))
                    {
                        height = Convert.ToInt16((Single.Parse(ParentSize.Height.ToString())) * Single.Parse(OBJ_SIZE.Split(';')[1].Replace("%", "")) / 100d);
                    }
                }
            }
            catch
            {
            }
            int MarginRight = 0;


            // The margin is always 8 times the zoom, because MarginRight starts at 0.
            if (MarginRight == 0) MarginRight = int.Parse("8") * MidaVo.Core.Model.SharedModel.zoomWidth;

            // Example: parent width 1080, zoomWidth 2, X 600 and width 540: 1140 exceeds 1064, so
            // width becomes 464. A view starting beyond 1064 ends up with a negative width.
            if (MyLoc.X + width > (ParentSize.Width - MarginRight)) width = (ParentSize.Width - MarginRight) - MyLoc.X;
            int MarginBottom = 0;

            if (MarginBottom == 0) MarginBottom = int.Parse("8") * MidaVo.Core.Model.SharedModel.zoomHeight;

            // Height is clipped the same way against the parent height less 8 times zoomHeight.
            if ((MyLoc.Y + height) > (ParentSize.Height - MarginBottom)) height = (ParentSize.Height - MarginBottom) - MyLoc.Y;

            return new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// Converts "x;y" into a pixel point by the same rules as GetObjSize. Integers are scaled
        /// by the zoom factors, "%" values are a share of ParentSize, and unparsable parts stay
        /// 100. For example "10%;20" with a 1080 width and zoomHeight 2 gives (108, 40). No
        /// clipping is applied.
        /// </summary>
        public System.Drawing.Point GetObjLocation(string OBJ_LOCATION, System.Drawing.Size ParentSize)
        {
            int Xloc = 100;
            int Yloc = 100;
            string x = OBJ_LOCATION.Split(';')[0].Replace("%", "");
            try
            {
                try
                {
                    Xloc = Int32.Parse(OBJ_LOCATION.Split(';')[0]) * SharedModel.zoomWidth;
                }
                catch (System.Exception)
                {
                    if (OBJ_LOCATION.Split(';')[0].Contains("%"))
                    {
                        Xloc = Convert.ToInt16(Single.Parse(ParentSize.Width.ToString()) * Single.Parse(OBJ_LOCATION.Split(';')[0].Replace("%", "")) / 100d);
                    }
                }

                // A missing y part throws in both the try and its fallback, so Y keeps 100.
                try
                {
                    Yloc = Int32.Parse(OBJ_LOCATION.Split(';')[1]) * SharedModel.zoomHeight;
                }
                catch (System.Exception)
                {
                    if (OBJ_LOCATION.Split(';')[1].Contains("%"))
                    {
                        Yloc = Convert.ToInt16((Single.Parse(ParentSize.Height.ToString())) * Single.Parse(OBJ_LOCATION.Split(';')[1].Replace("%", "")) / 100d);
                    }
                }
            }
            catch (System.Exception)
            {

            }


            return new System.Drawing.Point(Xloc, Yloc);
        }

        

        /// <summary>
        /// Clicks, not checked-state changes, mark the page as altered, so the Checked value set
        /// while building the box does not count.
        /// </summary>
        void FUNC_OBJ_CHK_BOX_Click(object sender, EventArgs e)
        {
            try
            {


                this.alterado = true;

            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Any edit to a text box, including one made in code, marks the page as altered through
        /// the shared alterado flag.
        /// </summary>
        void TXT_BOX_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.alterado = true;
            }
            catch (System.Exception ex)
            {
            }
        }

        


            /// <summary>
            /// Finds the view tagged CurrentControlName among the children of pnlLoadForm's groups.
            /// It gives focus to the first later view whose exact type name is EditText, Spinner,
            /// TextView, ListView or CheckBox; other types are stepped over. The search carries
            /// across groups, so the target may sit in a following group. Returns true when focus
            /// moved, and false when nothing follows or on any exception, such as a direct child
            /// that is not a ViewGroup or a view without a tag.
            /// </summary>
            private bool FocusNextEditText(string CurrentControlName)
        {
            bool CurrentControlFound = false;
            try
            {
                for (int i = 0; i <= this.pnlLoadForm.ChildCount - 1; i++)
                {
                    ViewGroup childGroup = this.pnlLoadForm.GetChildAt(i) as ViewGroup;
                    for (int childCount = 0; childCount <= childGroup.ChildCount - 1; childCount++)
                    {
                        View currViewControl = childGroup.GetChildAt(childCount);
                        if (currViewControl.Tag.ToString() == CurrentControlName)
                        {
                            CurrentControlFound = true;
                        }
                        else
                        {
                            if (CurrentControlFound)
                            {
                                if (currViewControl.GetType().Name == "EditText")
                                {
                                    EditText cur = (EditText)currViewControl;
                                    // Moving into a text box selects its content and sets
                                    // DidClickEnter, so the next Enter event FUNC_OBJ_KeyPress
                                    // receives is swallowed once.
                                    cur.SelectAll();
                                    cur.RequestFocus();
                                    CurrentControlFound = false;
                                    DidClickEnter = true;
                                    return true;
                                }

                                if (currViewControl.GetType().Name == "Spinner")
                                {
                                    (currViewControl as Spinner).RequestFocus();
                                    CurrentControlFound = false;
                                    return true;
                                }
                                if (currViewControl.GetType().Name == "TextView")
                                {
                                    (currViewControl as TextView).RequestFocus();
                                    CurrentControlFound = false;
                                    return true;
                                }
                                if (currViewControl.GetType().Name == "ListView")
                                {
                                    (currViewControl as ListView).RequestFocus();
                                    CurrentControlFound = false;
                                    return true;
                                }
                                if (currViewControl.GetType().Name == "CheckBox")
                                {
                                    (currViewControl as CheckBox).RequestFocus();
                                    CurrentControlFound = false;
                                    return true;
                                }


                            }
                        }
                    }

                }
                return false;
            }
            catch (System.Exception ex)
            {
                return false;
            }

        }


        /// <summary>
        /// Handles keys on text boxes, and only Enter does anything. If the previous Enter moved
        /// focus into a text box, this event just clears DidClickEnter. Otherwise, on key-down, a
        /// single-line box passes focus on and then the matching textbox definitions run their
        /// actions.
        /// </summary>
        void FUNC_OBJ_KeyPress(object sender, View.KeyEventArgs e)
        {
            bool handled = false;

            // Non-Enter keys leave handled false, so the box still processes them normally.
            if (e.KeyCode == Keycode.Enter)
            {
                if (DidClickEnter)
                {
                    DidClickEnter = false;
                    return;
                }
                // Only the key's press runs the actions below; its release does nothing more.
                if (sender.GetType().Name == "EditText" && e.Event.Action == KeyEventActions.Down)
                {
                    EditText ctrl = (EditText)sender;
                    
                    // Single-line boxes (MaxLines 1 or less) advance focus. Multi-line boxes keep
                    // Enter as a newline but still run the actions below.
                    if (ctrl.MaxLines <= 1)
                    {
                        e.Handled = true;
                        e.Event.Dispose();
                        
                        if (FocusNextEditText(ctrl.Tag.ToString()))
                        {
                            e.Event.Dispose();
                            handled = true;
                        }
                    }
                   

                    // Every form is scanned, so the actions run once for each textbox definition
                    // that carries this name.
                    for (int ii = 0; ii<= this.frm.FORMS.Length-1; ii++)
                    {
                        foreach (var OBJ_FORM in this.frm.FORMS[ii].OBJECTS.FORM_OBJECT_TEXTBOX)
                        {
                            //text box nao pode ser nulo, nao pode ser forçado para -1
                            if (OBJ_FORM.OBJ_ID != "-1" && OBJ_FORM.OBJ_NAME == (ctrl.Tag.ToString()))
                            {

                                // A family with children is first reloaded from the box's current
                                // text through carrega_data_object.
                                if (OBJ_FORM.OBJ_FAMILY != null)
                                {

                                    if (OBJ_FORM.OBJ_FAMILY.OBJ_CHILD != null)
                                    {

                                        this.carrega_data_object(OBJ_FORM.OBJ_FAMILY, ctrl.Text);
                                    }
                                }

                                if (!string.IsNullOrEmpty(OBJ_FORM.OBJ_CLICK_FUNCTION))
                                {

                                    // OBJ_CLICK_FUNCTION is a '|'-separated list run left to
                                    // right. Entries containing "#FXFORM_" open a form,
                                    // "#CLEAR_TEXT" empties this box, and anything else goes to
                                    // run_skyfunc.
                                    for (int i = 0; i <= OBJ_FORM.OBJ_CLICK_FUNCTION.Split('|').Length - 1; i++)
                                    {
                                        if (OBJ_FORM.OBJ_CLICK_FUNCTION.Split('|')[i].Contains("#FXFORM_"))
                                        {
                                            // The opened form's result fills each named child.
                                            string txt = open_new_xform(OBJ_FORM.OBJ_CLICK_FUNCTION.Split('|')[i]);

                                            // A result of CANCEL, ERRO or #ERRO# leaves the
                                            // children unchanged.
                                            if (txt != "CANCEL" && txt != "ERRO" && txt != "#ERRO#")
                                            {
                                                if (OBJ_FORM.OBJ_FAMILY != null)
                                                {
                                                    if (OBJ_FORM.OBJ_FAMILY.OBJ_CHILD != null)
                                                    {

                                                        for (int iiii = 0; iiii <= OBJ_FORM.OBJ_FAMILY.OBJ_CHILD.Length - 1; iiii++)
                                                        {

                                                            // Each child entry's name is the part before its
                                                            // first '|'; empty names are skipped.
                                                            if (!string.IsNullOrEmpty(OBJ_FORM.OBJ_FAMILY.OBJ_CHILD[iiii].Split('|')[0]))
                                                            {
                                                                this.carrega_text_object(OBJ_FORM.OBJ_FAMILY.OBJ_CHILD[iiii].Split('|')[0], txt);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (OBJ_FORM.OBJ_CLICK_FUNCTION.Split('|')[i] == "#CLEAR_TEXT")
                                        {
                                            try
                                            {
                                                // Clearing the text raises TextChanged, which marks
                                                // the page as altered.
                                                ctrl.Text = "";

                                            }
                                            catch (System.Exception)
                                            {
                                            }

                                           
                                        }
                                        else
                                        {


                                            this.run_skyfunc(OBJ_FORM.OBJ_CLICK_FUNCTION.Split('|')[i]);
                                        }

                                    }


                                  
                                }
                            }
                        }

                    }
                }
            }
            // This final assignment replaces the earlier e.Handled = true, so the key counts as
            // consumed only when focus actually moved.
            e.Handled = handled;
        }

        /// <summary>
        /// Builds one CheckBox the way create_TXT_BOX builds a text box, but with check-box
        /// defaults: skin ForeColor and BackColor for colors, and vertical centering. text must not
        /// be null, since the "/n" replacement is unguarded. value sets the initial checked state.
        /// </summary>
        private void create_CHK_BOX(string name, int ID, string tam, string loc, string text, string value, string formato, string fonte, string OBJ_BACKCOLOR, string OBJ_FORECOLOR, bool OBJ_READONLY, bool OBJ_VISIBLE, string INTERNAL_ID
      , string OBJ_TEXTALIGN = "ESQ", bool multiline = false, string pageID = "")
        {
            this.CHK_BOX = new CheckBox(this);
            this.CHK_BOX.Tag = (Java.Lang.String)name;
            // The two characters "/n" become real line breaks before the '»' splitting below, so
            // both markers produce new lines.
            text = text.Replace("/n", System.Environment.NewLine);

            try
            {
                // Same "name|size|style" parsing as for text boxes; a missing style part keeps the
                // default typeface.
                switch (fonte.ToUpper().Split('|')[2])
                {
                    case "BOLD":
                        this.CHK_BOX.SetTypeface(this.CHK_BOX.Typeface, TypefaceStyle.Bold);
                        break;
                    case "ITALIC":
                        this.CHK_BOX.SetTypeface(this.CHK_BOX.Typeface, TypefaceStyle.Italic);
                        break;
                    case "BOLD_ITALIC":
                        this.CHK_BOX.SetTypeface(this.CHK_BOX.Typeface, TypefaceStyle.BoldItalic);
                        break;
                    default:
                        this.CHK_BOX.SetTypeface(this.CHK_BOX.Typeface, TypefaceStyle.Normal);
                        break;
                }
            }
            catch (System.Exception)
            {
              
            }
            var curFontSize = this.CHK_BOX.TextSize;


            try
            {
                this.CHK_BOX.TextSize = float.Parse(fonte.Split('|')[1]);
            }
            catch (System.Exception)
            {
                this.CHK_BOX.SetTextSize(Android.Util.ComplexUnitType.Px, curFontSize);
            }


            // Unlike text boxes, both the empty and the failed case use skin.ForeColor.
            if (OBJ_FORECOLOR != "")
            {
                try
                {
                    this.CHK_BOX.SetTextColor(AndroidHelpers.ConvertStringToColor(OBJ_FORECOLOR));
                }
                catch (System.Exception)
                {

                    this.CHK_BOX.SetTextColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.ForeColor));
                }
            }
            else
                this.CHK_BOX.SetTextColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.ForeColor));

            if (OBJ_BACKCOLOR != "")
            {
                try
                {
                    this.CHK_BOX.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(OBJ_BACKCOLOR));
                }
                catch (System.Exception)
                {

                    this.CHK_BOX.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.BackColor));
                }
            }
            else this.CHK_BOX.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.BackColor));

            this.CHK_BOX.Visibility = !OBJ_VISIBLE ? ViewStates.Gone : ViewStates.Visible;
            // The vertical default here is CenterVertical, not Top as in text boxes. The
            // horizontal part is added to it.
            if (!string.IsNullOrEmpty(OBJ_TEXTALIGN))
            {
                GravityFlags vertical_align;
                string[] textAlign = OBJ_TEXTALIGN.Split('|');
                if (textAlign.Length > 1)
                {
                    switch (textAlign[1])
                    {
                        case "TOP":
                        case "T":
                            vertical_align = GravityFlags.Top;
                            break;
                        case "CENTER":
                        case "CENTRO":
                        case "CENTRADO":
                        case "C":
                            vertical_align = GravityFlags.CenterVertical;
                            break;
                        case "BOTTOM":
                        case "B":
                            vertical_align = GravityFlags.Bottom;
                            break;
                        default:
                            vertical_align = GravityFlags.CenterVertical;
                            break;
                    }
                }
                else vertical_align = GravityFlags.CenterVertical;

                switch (OBJ_TEXTALIGN.ToUpper().Split('|')[0])
                {
                    case "LEFT":
                    case "ESQ":
                    case "E":
                    case "L":
                        this.CHK_BOX.Gravity = GravityFlags.Left | vertical_align;
                        break;
                    case "CENTER":
                    case "CENTRO":
                    case "CENTRADO":
                    case "C":
                        this.CHK_BOX.Gravity = GravityFlags.CenterHorizontal | vertical_align;
                        break;
                    case "DIR":
                    case "RIGHT":
                    case "D":
                    case "R":
                        this.CHK_BOX.Gravity = GravityFlags.Right | vertical_align;
                        break;
                    default:
                        this.CHK_BOX.Gravity = GravityFlags.Left | vertical_align;
                        break;
                }
            }
            else
            {
                this.CHK_BOX.Gravity = GravityFlags.Top;
                this.CHK_BOX.Gravity = GravityFlags.Left;
            }


            // Same parent size and order as for text boxes: location first, then a size clipped
            // against it.
            System.Drawing.Point initlocation = this.GetObjLocation(loc, new System.Drawing.Size(MidaVo.Core.Model.SharedModel.skin.ResolutionWidth, MidaVo.Core.Model.SharedModel.skin.ResolutionHeight - (int)(92 * AndroidHelpers.Zoom)));
            System.Drawing.Size objsize = this.GetObjSize(tam, new System.Drawing.Size(MidaVo.Core.Model.SharedModel.skin.ResolutionWidth, MidaVo.Core.Model.SharedModel.skin.ResolutionHeight - (int)(92 * AndroidHelpers.Zoom)), initlocation);

            this.CHK_BOX.SetX(initlocation.X);
            this.CHK_BOX.SetY(initlocation.Y);
            this.CHK_BOX.LayoutParameters = new RelativeLayout.LayoutParams(objsize.Width, objsize.Height);


            // Same '»' line joining as for text boxes, but not wrapped in a try.
            string[] LineItente = text.Split('»');
            if (LineItente.Length == 1)
            {
                this.CHK_BOX.Text = LineItente[0];
            }
            else
            {
                for (int i = 0; i <= LineItente.Length - 1; i++)
                {
                    if (i == LineItente.Length - 1)
                    {
                        this.CHK_BOX.Text += LineItente[i];

                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(LineItente[i].Trim()))
                        {
                            this.CHK_BOX.Text += LineItente[i] + System.Environment.NewLine;

                        }

                    }

                }

            }


            try
            {
                // ConvertCharToBit decides the initial state; if it throws, the box stays
                // unchecked.
                this.CHK_BOX.Checked = GeneralHelpers.ConvertCharToBit(value);
            }
            catch (System.Exception)
            {
            }



            // The click handler is attached after Checked is set, so the initial state does not
            // mark the page as altered.
            this.CHK_BOX.Click += new EventHandler(this.FUNC_OBJ_CHK_BOX_Click);
            this.ViewsToAdd.Add(this.CHK_BOX);
        }



    }
}
