/*
 * Shows the rows of a DataTable as a scrollable grid, with a header row whose columns can be
 * resized by dragging, sorted by tapping, and rows that report a long press. DGV_Show builds
 * everything once: add_column makes the header cells, add_rows makes one horizontal layout per
 * row, and add_views nests them in scroll views under this vertical layout. Header, row and
 * column-resize touches all share the fields mx, my, liner_x, index_item_click and the long-click
 * timer. Sorting and replacing the table both rebuild only the row views, reusing the header
 * widths so hand-resized columns keep their size. Styling settings are read when views are built,
 * so they must be set before the build they are meant to affect.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Timer = System.Timers.Timer;

namespace student_demo_app
{
    /// <summary>
    /// Most settings on this class are read only when views are created: header settings at
    /// DGV_Show, row settings at DGV_Show and at every row rebuild after a sort or a table
    /// replacement.
    /// </summary>
    public class DataGridView : LinearLayout
    {
        /// <summary>
        /// Raised on the UI thread once a row has been held long enough; DGV_Show subscribes
        /// Dgv_OnLongClick_Item so the row's pressed colour is cleared along with any outside
        /// handlers.
        /// </summary>
        public delegate void delgOnLongClick_Item();
        public event delgOnLongClick_Item DGV_OnLongClick_Item;

        /// <summary>
        /// Header text views in column order; their current widths are the width source for every
        /// row cell built later, so index k here must match column k of the table.
        /// </summary>
        private List<TextView> textViews_colum = new List<TextView>();

        /// <summary>
        /// Set by DGV_Show so a second call does nothing; the scroll views, timer and handlers
        /// exist only after this is true.
        /// </summary>
        private Boolean is_show_views = false;
        /// <summary>
        /// True until the first Move of a drag; that first Move only re-bases the coordinates and
        /// cancels a pending long click, so the grid never jumps on touch-down.
        /// </summary>
        private Boolean first_touch_scroll = true;
        /// <summary>
        /// Column whose resize handle was last pressed; -1 until a handle is touched, and read by
        /// the header's ontouch handler while touch_colum_resize is true.
        /// </summary>
        private Int32 index_colum_resize = -1;
        /// <summary>
        /// True from a resize-handle press until the header's endontouch; while set, header drags
        /// change a column width instead of scrolling.
        /// </summary>
        private Boolean touch_colum_resize = false;
        /// <summary>
        /// Cleared when the header is scrolled so the tap that ends that scroll does not also sort;
        /// sorted_table sets it back without sorting.
        /// </summary>
        private Boolean sorted_data = true;
        private Boolean layoutDirection_rtl = false;

        /// <summary>
        /// Column and row counts fix the size of the cell arrays and the width of the header and
        /// row containers; the constructor replaces these defaults.
        /// </summary>
        private Int32 count_colum = 4;
        private Int32 count_row = 4;
        /// <summary>
        /// Timer ticks counted since the current press began; ten ticks make a long click.
        /// </summary>
        private Int32 num_time_long_clk = 0;
        /// <summary>
        /// Row index of the last pressed row, matching the row's Tag and its position in
        /// Table_base; starts at 0.
        /// </summary>
        private Int32 index_item_click = 0;
        private float down_y_item_click = 0;

        /// <summary>
        /// The owning Activity, used to create every child view, to read display width and to
        /// marshal the long-click event onto the UI thread.
        /// </summary>
        private Activity Contex;
        /// <summary>
        /// The table being shown; after a sort it is replaced by a sorted copy, so it always
        /// matches the displayed row order.
        /// </summary>
        private DataTable Table_base;
        //***************************************//
        //              Properties:      //
        //***************************************//
        public Boolean DGV_Sorting_Data { get { return sorting_data; } set { sorting_data = value; } }
        public Boolean DGV_ShowCustomDateTime { get { return show_customdatetime; } set { show_customdatetime = value; } }
        public Boolean DGV_ShowColumBool_AS_String { get { return show_colum_bool_as_string; } set { show_colum_bool_as_string = value; } }
        public String DGV_FormatDateTime { get { return formatdatetime; } set { formatdatetime = value; } }
        public Int32 DGV_RowPadding_Top { get { return RowPadding_Top; } set { RowPadding_Top = value; } }
        public Int32 DGV_RowPadding_Bottom { get { return RowPadding_Bottom; } set { RowPadding_Bottom = value; } }
        public Int32 DGV_Row_TextSize { get { return Row_TextSize; } set { Row_TextSize = value; } }
        public Int32 DGV_Colum_TextSize { get { return colum_TextSize; } set { colum_TextSize = value; } }
        public Typeface DGV_Row_Typeface { get { return Row_Typeface; } set { Row_Typeface = value; } }
        public Typeface DGV_colum_Typeface { get { return colum_Typeface; } set { colum_Typeface = value; } }
        public TextAlignment DGV_Row_TextAlignment { get { return Row_TextAlignment; } set { Row_TextAlignment = value; } }
        public TextAlignment DGV_colum_TextAlignment { get { return colum_TextAlignment; } set { colum_TextAlignment = value; } }
        public Int32 DGV_Width_Cell { get { return width_cell; } set { width_cell = value; } }
        public Int32 DGV_height_Cell_Image { get { return size_height_img; } set { size_height_img = value; } }
        /// <summary>
        /// The getter returns the resulting pixel width, not the percentage. The setter needs
        /// Contex, so it only works after construction, and it must run before DGV_Show to change
        /// the built header.
        /// </summary>
        public Int32 DGV_Width_Cell_Percentage
        {
            get { return DGV_Width_Cell; }
            set
            {
                Int32 displayWidth = Contex.Resources.DisplayMetrics.WidthPixels;
                // Worked example: on a display 1080 pixels wide with value 25, (1080 - 6) / 100.0
                // = 10.74, times 25 = 268.5, and Convert.ToInt32 rounds half to even, giving 268.
                Double width_cell = (displayWidth - 6) / 100.0;
                width_cell *= value;
                DGV_Width_Cell = Convert.ToInt32(width_cell);
            }
        }
        public Int32 DGV_Width_Cell_Resize { get { return width_cell_resize; } set { width_cell_resize = value; } }
        public Int32 DGV_MSecond_Long_Click { get { return msecond_long_click; } set { msecond_long_click = value; } }
        public Color DGV_BackColor_Resize { get { return backcolor_resize; } set { backcolor_resize = value; } }
        public Color DGV_BackColor_Resize_OnClick { get { return backcolor_resize_onclick; } set { backcolor_resize_onclick = value; } }
        public Color DGV_Colum_TextColor { get { return textcolor_colums; } set { textcolor_colums = value; } }
        public Color DGV_Rows_TextColor { get { return textcolor_rows; } set { textcolor_rows = value; } }

        public Int32 DGV_Row_BackGroundResource { get { return row_backgroundresource; } set { row_backgroundresource = value; } }
        public Int32 DGV_Row_BackGroundResource_OnClick { get { return row_backgroundresource_onclick; } set { row_backgroundresource_onclick = value; } }
        public Color DGV_Row_BackGroundColor { get { return row_backgroundcolor; } set { row_backgroundcolor = value; } }
        public Color DGV_Row_BackGroundColor_OnClick { get { return row_backgroundcolor_onclick; } set { row_backgroundcolor_onclick = value; } }

        public Int32 DGV_Colum_BackGroundResource { get { return colum_backgroundresource; } set { colum_backgroundresource = value; } }
        public Color DGV_Colum_BackGroundColor { get { return colum_backgroundcolor; } set { colum_backgroundcolor = value; } }

        public Int32 DGV_Colum_Bool_True_BackGroundResource { get { return colum_bool_true_backgroundresource; } set { colum_bool_true_backgroundresource = value; } }
        public Color DGV_Colum_Bool_True_BackGroundColor { get { return colum_bool_true_backgroundcolor; } set { colum_bool_true_backgroundcolor = value; } }
        public Int32 DGV_Colum_Bool_False_BackGroundResource { get { return colum_bool_false_backgroundresource; } set { colum_bool_false_backgroundresource = value; } }
        public Color DGV_Colum_Bool_False_BackGroundColor { get { return colum_bool_false_backgroundcolor; } set { colum_bool_false_backgroundcolor = value; } }

        //***************************************//
        //              Public Data:       //
        //***************************************//
        public Boolean DGV_layoutDirection_rtl
        {
            get { return layoutDirection_rtl; }
            set { layoutDirection_rtl = value; }
        }
        /// <summary>
        /// Setting a new table rebuilds only the row area through update_dgv, which uses the scroll
        /// views built by DGV_Show, so this setter has to come after DGV_Show.
        /// </summary>
        public DataTable DGV_Table_DGV
        {
            get { return Table_base; }
            set
            {
                Table_base = value;
                update_dgv();
            }
        }
        //***************************************//
        //              Public Get Data:       //
        //***************************************//
        public Object[] DGV_GetItemLongClick
        {
            get
            {
                // Uses the row of the last press; with no press yet that is row 0, and
                // DataRowCollection throws IndexOutOfRangeException when the table has no rows.
                return Table_base.Rows[index_item_click].ItemArray;
            }
        }
        /// <summary>
        /// Same lookup as DGV_GetItemLongClick, offered as a method.
        /// </summary>
        public object[] DGV_GetItemsLongClick()
        {
            return Table_base.Rows[index_item_click].ItemArray;
        }
        //***************************************//
        //              DataGridView:       //
        //***************************************//
        public DataGridView(Activity context, DataTable Table) : base(context)
        {
            this.Contex = context;
            this.Table_base = Table;
            // Column ReadOnly serves as the sort-direction flag in sorted_table, so clearing it
            // here makes the first tap on any header sort ascending. This changes the caller's
            // table columns.
            for (Int32 i = 0; i < Table_base.Columns.Count; i++)
            {
                Table_base.Columns[i].ReadOnly = false;
            }
            // Counts are taken now; only the row count is refreshed later, in update_dgv, so the
            // column count stays that of this first table.
            count_colum = Table.Columns.Count;
            count_row = Table.Rows.Count;
            this.Orientation = Android.Widget.Orientation.Vertical;
            // The grid fills its parent on both axes.
            this.LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
        }
        //***************************************//
        //              event & delegates:       //
        //***************************************//
        private float mx;
        /// <summary>
        /// Touch coordinates shared by the row scroll handlers and the resize-handle handler; mx
        /// and my hold the previous point of a drag so each Move applies only the change since the
        /// last one.
        /// </summary>
        private float my;
        private float curx;
        private float cury;
        /// <summary>
        /// Holds the header layout's X position after a touch-down in the row area, but the pressed
        /// column's width after a resize-handle touch-down; the resize code reads the latter as the
        /// starting width.
        /// </summary>
        private float liner_x;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a pool thread, which is why the event is raised
        /// through RunOnUiThread. With the default 100 ms interval, ten ticks give a long click
        /// after about one second.
        /// </summary>
        private void Timer_long_click_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            num_time_long_clk += 1;
            if (num_time_long_clk >= 10)
            {
                timer_long_click.Stop();
                // The tick count is reset here and when a press starts.
                num_time_long_clk = 0;
                this.Contex.RunOnUiThread(() => DGV_OnLongClick_Item());
            }
        }
        //***************************************//
        //              methods:       //
        //***************************************//
        #region  Methods//
        //***************************************//
        //              Public Methods:       //
        //***************************************//
        public void DGV_Show()
        {
            if (!is_show_views)
            {
                add_column(Table_base);
                add_rows(Table_base);
                scrollview_rows = new ScrollView(Contex)
                {
                    LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent)
                };
                // Vertical row scroller: each Move after the first scrolls the rows and the header
                // by the distance moved, so header and rows stay aligned.
                scrollview_rows.Touch += (object sender, View.TouchEventArgs e) =>
                {
                    switch (e.Event.Action)
                    {
                        case MotionEventActions.Down:
                            mx = e.Event.GetX();
                            my = e.Event.GetY();
                            liner_x = linearLayout_colum.GetX();
                            break;
                        case MotionEventActions.Move:
                            curx = e.Event.GetX();
                            cury = e.Event.GetY();
                            if (!first_touch_scroll)
                            {
                                // Worked example: a finger moving from x = 300 to x = 280 gives mx
                                // - curx = 20, so all three views scroll 20 pixels further right,
                                // following the finger to the left.
                                horizontalscrollview_rows.ScrollX += (Int32)(mx - curx);
                                horizontalscrollview_rows.ScrollY += (Int32)(my - cury);
                                scrollview_rows.ScrollX += (Int32)(mx - curx);
                                scrollview_rows.ScrollY += (Int32)(my - cury);
                                horizontalscrollview_colum.ScrollX += (Int32)(mx - curx);
                                horizontalscrollview_colum.ScrollY += (Int32)(my - cury);
                            }
                            else
                            {
                                mx = e.Event.GetX();
                                my = e.Event.GetY();
                                // The first Move of a drag cancels the long-click timer and clears
                                // the pressed row's highlight, since the press has become a
                                // scroll.
                                event_ScrollChange();
                            }
                            // After this step mx and my hold the current point, so the next Move
                            // measures from here.
                            first_touch_scroll = false;
                            mx = curx;
                            my = cury;
                            break;
                        case MotionEventActions.Up:
                            first_touch_scroll = true;
                            break;
                    }
                };



                // Header scroller, a custom Hscroll whose ontouch and endontouch events drive both
                // column resizing and horizontal scrolling of the header.
                horizontalscrollview_colum = new Hscroll(Contex)
                {
                    HorizontalScrollBarEnabled = false,
                    enableScroll = true,
                    LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent)
                };
                // num_resize is used as an offset from the starting width during a resize, and
                // num_scroll_x as a scroll step otherwise.
                horizontalscrollview_colum.ontouch += (num_resize, num_scroll_x) =>
                {
                    if (touch_colum_resize)
                    {
                        // In right-to-left layout a drag in the positive direction narrows the
                        // column, so the offset is subtracted from the starting width instead of
                        // added.
                        if (layoutDirection_rtl)
                        {
                            ViewGroup.LayoutParams parm = textViews_colum[index_colum_resize].LayoutParameters;
                            parm.Width = (Int32)liner_x - num_resize;
                            textViews_colum[index_colum_resize].LayoutParameters = parm;
                            // The matching cell in every built row takes the same width so body
                            // and header columns stay lined up.
                            resize_rows(index_colum_resize, parm.Width);
                        }
                        else
                        {
                            ViewGroup.LayoutParams parm = textViews_colum[index_colum_resize].LayoutParameters;
                            parm.Width = (Int32)liner_x + num_resize;
                            textViews_colum[index_colum_resize].LayoutParameters = parm;
                            resize_rows(index_colum_resize, parm.Width);
                        }
                    }
                    else
                    {
                        // A header drag that scrolls marks the gesture so the tap handler on the
                        // header text does not sort when the finger lifts.
                        if (sorting_data)
                        {
                            sorted_data = false;
                        }
                        // The rows and both scrollers move by the same step so header and body
                        // stay aligned horizontally.
                        horizontalscrollview_rows.ScrollX += num_scroll_x;
                        scrollview_rows.ScrollX += num_scroll_x;
                        horizontalscrollview_colum.ScrollX += num_scroll_x;
                    }
                };

                // Ends a resize: the handle goes back to its normal colour and later header drags
                // scroll again.
                horizontalscrollview_colum.endontouch += () =>
                {
                    if (touch_colum_resize)
                    {
                        textViews_colum_resize[index_colum_resize].SetBackgroundColor(backcolor_resize);

                        touch_colum_resize = false;
                    }
                };


                //***************************************//
                //              Rows:       //
                //***************************************//
                horizontalscrollview_rows = new HorizontalScrollView(Contex)
                {
                    LayoutParameters = new LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent)
                };
                // Horizontal row scroller with the same logic as the vertical one; both share
                // first_touch_scroll, mx and my, so whichever view receives the drag keeps all
                // three scrollers in step.
                horizontalscrollview_rows.Touch += (object sender, View.TouchEventArgs e) =>
                {
                    switch (e.Event.Action)
                    {
                        case MotionEventActions.Down:
                            mx = e.Event.GetX();
                            my = e.Event.GetY();
                            liner_x = linearLayout_colum.GetX();
                            break;
                        case MotionEventActions.Move:
                            curx = e.Event.GetX();
                            cury = e.Event.GetY();
                            if (!first_touch_scroll)
                            {
                                horizontalscrollview_rows.ScrollX += (Int32)(mx - curx);
                                horizontalscrollview_rows.ScrollY += (Int32)(my - cury);
                                scrollview_rows.ScrollX += (Int32)(mx - curx);
                                scrollview_rows.ScrollY += (Int32)(my - cury);
                                horizontalscrollview_colum.ScrollX += (Int32)(mx - curx);
                                horizontalscrollview_colum.ScrollY += (Int32)(my - cury);
                            }
                            else
                            {
                                mx = e.Event.GetX();
                                my = e.Event.GetY();
                                event_ScrollChange();
                            }
                            first_touch_scroll = false;
                            mx = curx;
                            my = cury;
                            break;
                        case MotionEventActions.Up:
                            first_touch_scroll = true;
                            break;
                    }
                };

                // The interval is read once here, so changing DGV_MSecond_Long_Click after
                // DGV_Show does not change the long-click delay.
                timer_long_click = new Timer(DGV_MSecond_Long_Click);
                timer_long_click.Elapsed += Timer_long_click_Elapsed;
                // Subscribed once because DGV_Show runs its body only once; it restores the normal
                // row background when a long click fires.
                DGV_OnLongClick_Item += Dgv_OnLongClick_Item;

                // Views are nested last, after every handler is wired; setting is_show_views
                // afterwards stops a second build.
                add_views();
                is_show_views = true;
            }
        }
        //***************************************//
        //              private Methods:       //
        //***************************************//
        private void update_dgv()
        {
            // Rebuilds the rows for a new Table_base. Child 0 of the horizontal row scroller is
            // linearLayout_rows; it is detached and then re-added with new rows so the header and
            // scroll views stay as they are.
            count_row = Table_base.Rows.Count;
            horizontalscrollview_rows.RemoveViewAt(0);
            linearLayout_rows.RemoveAllViews();
            linearLayout_row.Clear();
            // Cell widths come from the existing header views, indexed by column, so the new
            // table's columns are laid out in the header's order.
            add_rows(Table_base);
            horizontalscrollview_rows.AddView(linearLayout_rows);
        }

        #endregion
        #region  add viewe was asynq//
        /// <summary>
        /// Cancels a pending long click and gives the last pressed row its normal background when a
        /// press turns into a scroll.
        /// </summary>
        private void event_ScrollChange()
        {
            timer_long_click.Stop();
            // No row was pressed in the rows shown now (an empty or a shorter table).
            if (index_item_click >= linearLayout_row.Count) return;
            // The resource is used only when both the normal and pressed resources are set (not
            // -1); otherwise colours are used, keeping press and release in the same mode.
            if ((DGV_Row_BackGroundResource != -1) && (DGV_Row_BackGroundResource_OnClick != -1))
            {
                linearLayout_row[index_item_click].SetBackgroundResource(DGV_Row_BackGroundResource);
            }
            else
            {
                linearLayout_row[index_item_click].SetBackgroundColor(DGV_Row_BackGroundColor);
            }
        }
        /// <summary>
        /// Header first, then rows, so in this vertical layout the header sits above the scrolling
        /// body. Each inner view has to be added to its scroller before the scroller is added to
        /// its parent.
        /// </summary>
        private void add_views()
        {

            horizontalscrollview_colum.AddView(linearLayout_colum);
            linearLayout_colum_head.AddView(horizontalscrollview_colum);
            this.AddView(linearLayout_colum_head);

            horizontalscrollview_rows.AddView(linearLayout_rows);

            // Vertical scrolling wraps horizontal scrolling, so the body scrolls both ways while
            // the header scrolls only sideways.
            scrollview_rows.AddView(horizontalscrollview_rows);
            this.AddView(scrollview_rows);
        }
        /// <summary>
        /// Runs on the UI thread after a long click: the held row loses its pressed look, using the
        /// same resource-or-colour rule as the other handlers.
        /// </summary>
        private void Dgv_OnLongClick_Item()
        {
            if ((DGV_Row_BackGroundResource != -1) && (DGV_Row_BackGroundResource_OnClick != -1))
            {
                linearLayout_row[index_item_click].SetBackgroundResource(DGV_Row_BackGroundResource);
            }
            else
            {
                linearLayout_row[index_item_click].SetBackgroundColor(DGV_Row_BackGroundColor);
            }
        }

        /// <summary>
        /// Builds the header: one text cell and one narrow resize handle per column, in the same
        /// order as the table's columns.
        /// </summary>
        private void add_column(DataTable table)
        {
            textViews_colum_resize = new List<TextView>();
            //*******************//
            linearLayout_colum_head = new LinearLayout(Contex)
            {
                Orientation = Android.Widget.Orientation.Horizontal,
                LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent)
            };

            // Worked example with defaults: 4 columns of width 200 plus 4 handles of width 5 give
            // 4 * 200 + 4 * 5 = 820 pixels.
            linearLayout_colum = new LinearLayout(Contex)
            {
                Orientation = Android.Widget.Orientation.Horizontal,
                LayoutParameters = new LayoutParams(DGV_Width_Cell * count_colum + DGV_Width_Cell_Resize * count_colum, LayoutParams.WrapContent)
            };


            for (Int32 i = 0; i < table.Columns.Count; i++)
            {
                // The Hint carries the column index as text; the touch handlers parse it back to
                // find which column was touched.
                textViews_colum.Add(new TextView(Contex)
                {
                    Text = table.Columns[i].ColumnName.Trim(),
                    TextSize = DGV_Colum_TextSize,
                    Hint = i.ToString().Trim(),
                    Typeface = DGV_colum_Typeface,
                    TextAlignment = DGV_colum_TextAlignment,
                    LayoutParameters = new LayoutParams(DGV_Width_Cell, LayoutParams.MatchParent)
                });
                textViews_colum[i].SetTextColor(DGV_Colum_TextColor);
                textViews_colum[i].SetPadding(0, 5, 0, 5);

                // Lifting a finger on a header cell sorts by that column, unless sorting is turned
                // off; whether the sort happens is decided in sorted_table.
                textViews_colum[i].Touch += (object sender, View.TouchEventArgs e) =>
                {
                    if (sorting_data)
                    {
                        TextView textview = sender as TextView;
                        switch (e.Event.Action)
                        {
                            case MotionEventActions.Up:
                                sorted_table(Convert.ToInt32(textview.Hint));
                                break;
                        }
                    }
                };
                linearLayout_colum.AddView(textViews_colum[i]);
                // Each handle follows its column cell and shares the same Hint index, so a drag on
                // it resizes the cell just before it.
                textViews_colum_resize.Add(new TextView(Contex)
                {
                    Text = " ",
                    Hint = i.ToString().Trim(),
                    LayoutParameters = new LayoutParams(DGV_Width_Cell_Resize, LayoutParams.MatchParent)
                });
                textViews_colum_resize[i].SetBackgroundColor(DGV_BackColor_Resize);

                // Touch-down on a handle records the column, its current width as the starting
                // width and turns resize mode on; the header's ontouch then applies the drag.
                // Lifting only restores the handle colour.
                textViews_colum_resize[i].Touch += (object sender, View.TouchEventArgs e) =>
                {
                    TextView textview = sender as TextView;
                    switch (e.Event.Action)
                    {
                        case MotionEventActions.Down:
                            parm_tve = textViews_colum[Convert.ToInt32(textview.Hint)].LayoutParameters;
                            mx = e.Event.GetX();
                            my = e.Event.GetY();
                            // liner_x is a float, but here it holds the column's width in pixels,
                            // not a position.
                            liner_x = parm_tve.Width;
                            index_colum_resize = Convert.ToInt32(textview.Hint);
                            textViews_colum_resize[Convert.ToInt32(textview.Hint)].SetBackgroundColor(DGV_BackColor_Resize_OnClick);
                            touch_colum_resize = true;
                            break;
                        case MotionEventActions.Up:
                            textViews_colum_resize[Convert.ToInt32(textview.Hint)].SetBackgroundColor(DGV_BackColor_Resize);
                            break;
                    }
                };
                linearLayout_colum.AddView(textViews_colum_resize[i]);
            }
            // A header background resource wins over the header colour when set to something other
            // than -1.
            if (DGV_Colum_BackGroundResource != -1)
            {
                linearLayout_colum.SetBackgroundResource(DGV_Colum_BackGroundResource);
            }
            else
            {
                linearLayout_colum.SetBackgroundColor(DGV_Colum_BackGroundColor);
            }
        }
        #endregion
        #region add rows scroll views was asynq//
        /// <summary>
        /// Builds a fresh row container and cell arrays for the whole table. Each row is a
        /// horizontal layout of one cell per column followed by a spacer the width of the header's
        /// resize handle, so cells line up under the header cells.
        /// </summary>
        private void add_rows(DataTable table)
        {
            linearLayout_row = new List<LinearLayout>();
            // Arrays are sized to the full table; every row is built.
            textViews_row = new TextView[count_row, count_colum];
            textViews_row_resize = new TextView[count_row, count_colum];

            linearLayout_rows = new LinearLayout(Contex)
            {
                Orientation = Android.Widget.Orientation.Vertical,
                LayoutParameters = new LayoutParams(DGV_Width_Cell * count_colum + DGV_Width_Cell_Resize * count_colum, LayoutParams.WrapContent)
            };
            // The container colour shows behind and between row layouts.
            linearLayout_rows.SetBackgroundColor(DGV_Row_BackGroundColor);
            imageview_row = new ImageView[count_row, count_colum];
            for (Int32 j = 0; j < table.Rows.Count; j++)
            {
                // The Tag holds the row index; Dgv_Touch reads it to know which row and which
                // Table_base row a press refers to.
                linearLayout_row.Add(new LinearLayout(base.Context)
                {
                    Orientation = Android.Widget.Orientation.Horizontal,
                    LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent)
                });
                linearLayout_row[j].Tag = j;
                linearLayout_row[j].Touch += Dgv_Touch;



                for (Int32 k = 0; k < table.Columns.Count; k++)
                {
                    // Cell widths come from the header's current width, so rows that replace
                    // the data keep the widths of columns resized by hand.
                    var parm = textViews_colum[k].LayoutParameters;
                    if (((table.Columns[k].DataType == typeof(Boolean)) || (table.Columns[k].DataType == typeof(bool))) && (!DGV_ShowColumBool_AS_String))
                    {

                        textViews_row[j, k] = new TextView(Contex)
                        {
                            Text = "",
                            TextSize = DGV_Row_TextSize
                        };
                        // Boolean cells are a small 26 by 25 coloured box centred in the column by
                        // equal side margins.
                        var bool_con = new LinearLayout.LayoutParams(26, 25);
                        // Worked example: a column 200 pixels wide gives margins of 200 / 2 - 13 =
                        // 87 on each side, and 87 + 26 + 87 = 200.
                        bool_con.SetMargins(parm.Width / 2 - 13, 0, parm.Width / 2 - 13, 0);

                        textViews_row[j, k].LayoutParameters = bool_con;

                        // The value's text is tested by its first character, so "True" gives the
                        // true style and any other text, or none, gives the false style.
                        if (table.Rows[j][k].ToString().StartsWith("T"))
                        {
                            if (DGV_Colum_Bool_True_BackGroundResource != -1)
                            {
                                textViews_row[j, k].SetBackgroundResource(DGV_Colum_Bool_True_BackGroundResource);
                            }
                            else
                            {
                                textViews_row[j, k].SetBackgroundColor(DGV_Colum_Bool_True_BackGroundColor);
                            }
                        }
                        else
                        {
                            if (DGV_Colum_Bool_False_BackGroundResource != -1)
                            {
                                textViews_row[j, k].SetBackgroundResource(DGV_Colum_Bool_False_BackGroundResource);
                            }
                            else
                            {
                                textViews_row[j, k].SetBackgroundColor(DGV_Colum_Bool_False_BackGroundColor);
                            }
                        }
                    }
                    else if ((table.Columns[k].DataType == typeof(DateTime)) && DGV_ShowCustomDateTime)
                    {
                        // DBNull is shown as empty text, because Convert.ToDateTime cannot convert
                        // it; other values use DGV_FormatDateTime, "dd/MM/yyyy" by default.
                        textViews_row[j, k] = new TextView(Contex)
                        {
                            Text = table.Rows[j][k] is DBNull ? "" : Convert.ToDateTime(table.Rows[j][k]).ToString(DGV_FormatDateTime),
                            TextAlignment = DGV_Row_TextAlignment,
                            Typeface = DGV_Row_Typeface,
                            TextSize = DGV_Row_TextSize,
                            Hint = j.ToString(),
                            LayoutParameters = new LayoutParams(parm.Width, LayoutParams.WrapContent)
                        };

                    }
                    else if ((table.Columns[k].DataType == typeof(Byte[])) || (table.Columns[k].DataType == typeof(byte[])))
                    {

                        imageview_row[j, k] = new ImageView(Contex)
                        {
                            TextAlignment = DGV_Row_TextAlignment,
                            LayoutParameters = new LayoutParams(parm.Width, this.DGV_height_Cell_Image)
                        };

                        // A DBNull cell gives null from the as-cast; ConvertByteToImage then
                        // returns an empty drawable, so the image cell stays blank.
                        imageview_row[j, k].SetImageBitmap(ConvertByteToImage(table.Rows[j][k] as byte[]).Bitmap);
                    }
                    else
                    {
                        textViews_row[j, k] = new TextView(Contex)
                        {
                            Text = table.Rows[j][k].ToString().Trim(),
                            TextAlignment = DGV_Row_TextAlignment,
                            Typeface = DGV_Row_Typeface,
                            TextSize = DGV_Row_TextSize,
                            Hint = j.ToString(),
                            LayoutParameters = new LayoutParams(parm.Width, LayoutParams.WrapContent)
                        };
                    }
                    // Byte-array columns hold image views and every other type holds a text view,
                    // so this decides which array the cell is read from.
                    if ((table.Columns[k].DataType == typeof(byte[])))
                    {
                        imageview_row[j, k].SetPadding(0, DGV_RowPadding_Top, 0, DGV_RowPadding_Bottom);
                        linearLayout_row[j].AddView(imageview_row[j, k]);
                    }
                    else
                    {
                        textViews_row[j, k].SetPadding(0, DGV_RowPadding_Top, 0, DGV_RowPadding_Bottom);
                        textViews_row[j, k].SetTextColor(DGV_Rows_TextColor);
                        linearLayout_row[j].AddView(textViews_row[j, k]);
                    }

                    // The spacer repeats the header's resize handle width and colour so each
                    // column stays aligned under the header.
                    textViews_row_resize[j, k] = new TextView(Contex)
                    {
                        Text = "",
                        LayoutParameters = new LayoutParams(DGV_Width_Cell_Resize, LayoutParams.MatchParent)
                    };
                    textViews_row_resize[j, k].SetBackgroundColor(DGV_BackColor_Resize);
                    linearLayout_row[j].AddView(textViews_row_resize[j, k]);
                }
                // Row background follows the same rule as the press handlers: resources only when
                // both normal and pressed resources are set.
                if ((DGV_Row_BackGroundResource != -1) && (DGV_Row_BackGroundResource_OnClick != -1))
                {
                    linearLayout_row[j].SetBackgroundResource(DGV_Row_BackGroundResource);
                }
                else
                {
                    linearLayout_row[j].SetBackgroundColor(DGV_Row_BackGroundColor);
                }
                linearLayout_rows.AddView(linearLayout_row[j]);

            }
        }
        #endregion
        #region Linearlayout touch Long click was asynq:

        //***************************************//
        //              private Methods Asynq:
        //***************************************//


        private void Dgv_Touch(Object sender, View.TouchEventArgs e)
        {
            // Handles a press on one row: highlight and start the long-click timer on down, cancel
            // on a vertical drift or on lift.
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    var ln = sender as LinearLayout;
                    if ((DGV_Row_BackGroundResource != -1) && (DGV_Row_BackGroundResource_OnClick != -1))
                    {
                        linearLayout_row[((Int32)ln.Tag)].SetBackgroundResource(DGV_Row_BackGroundResource_OnClick);
                    }
                    else
                    {
                        linearLayout_row[((Int32)ln.Tag)].SetBackgroundColor(DGV_Row_BackGroundColor_OnClick);
                    }
                    // Recording the row, the touch-down Y and a reset tick count before starting
                    // the timer lets the timer and the getters refer to this row.
                    index_item_click = (Int32)ln.Tag;
                    down_y_item_click = e.Event.GetY();
                    num_time_long_clk = 0;
                    timer_long_click.Start();
                    break;
                case MotionEventActions.Move:
                    // A vertical move of more than 20 pixels either way from where the finger went
                    // down counts as a scroll, so the long click is cancelled and the row is
                    // un-highlighted.
                    if ((e.Event.GetY() - down_y_item_click > 20.0f) || (e.Event.GetY() - down_y_item_click < -20f))
                    {
                        timer_long_click.Stop();
                        var ln_ = sender as LinearLayout;
                        if ((DGV_Row_BackGroundResource != -1) && (DGV_Row_BackGroundResource_OnClick != -1))
                        {
                            linearLayout_row[((Int32)ln_.Tag)].SetBackgroundResource(DGV_Row_BackGroundResource);
                        }
                        else
                        {
                            linearLayout_row[((Int32)ln_.Tag)].SetBackgroundColor(DGV_Row_BackGroundColor);
                        }
                    }
                    break;
                // Lifting before ten ticks stops the timer, so no long click is raised; the row
                // returns to its normal background.
                case MotionEventActions.Up:
                    timer_long_click.Stop();
                    var _ln = sender as LinearLayout;
                    if ((DGV_Row_BackGroundResource != -1) && (DGV_Row_BackGroundResource_OnClick != -1))
                    {
                        linearLayout_row[((Int32)_ln.Tag)].SetBackgroundResource(DGV_Row_BackGroundResource);
                    }
                    else
                    {
                        linearLayout_row[((Int32)_ln.Tag)].SetBackgroundColor(DGV_Row_BackGroundColor);
                    }
                    break;
            }
        }
        #endregion
        #region resize rows and sorted table was asynq//
        //***************************************//
        //              Resize & sorted:       //
        //***************************************//
        private void resize_rows(Int32 index_colum, Int32 number_resize)
        {
            // Gives the cells of column index_colum in every built row the new width; the branch
            // follows how add_rows built that column.
            if (((Table_base.Columns[index_colum].DataType == typeof(Boolean)) || (Table_base.Columns[index_colum].DataType == typeof(bool))) && (!DGV_ShowColumBool_AS_String))
            {
                for (Int32 i = 0; i < linearLayout_row.Count; i++)
                {
                    // Only rows that have views are changed.
                    var parm = textViews_row[i, index_colum].LayoutParameters;

                    // Worked example: a new width of 300 gives margins of 300 / 2 - 13 = 137,
                    // keeping the 26 pixel box centred.
                    var bool_con = new LinearLayout.LayoutParams(26, 25);
                    bool_con.SetMargins(number_resize / 2 - 13, 0, number_resize / 2 - 13, 0);
                    textViews_row[i, index_colum].LayoutParameters = bool_con;
                }
            }
            else if ((Table_base.Columns[index_colum].DataType == typeof(Byte[])) || (Table_base.Columns[index_colum].DataType == typeof(byte[])))
            {
                // Image cells keep their height and take only the new width.
                for (Int32 i = 0; i < linearLayout_row.Count; i++)
                {
                    var parm = imageview_row[i, index_colum].LayoutParameters;
                    parm.Width = number_resize;
                    imageview_row[i, index_colum].LayoutParameters = parm;
                }
            }
            else
            {
                // Text cells simply take the new width.
                for (Int32 i = 0; i < linearLayout_row.Count; i++)
                {
                    var parm = textViews_row[i, index_colum].LayoutParameters;
                    parm.Width = number_resize;
                    textViews_row[i, index_colum].LayoutParameters = parm;
                }
            }
        }

        private void sorted_table(Int32 index_column)
        {
            // sorting_data switches sorting off altogether; sorted_data false means the tap ended
            // a header scroll, so it is swallowed and the flag reset for the next tap.
            if (sorting_data)
            {
                if (sorted_data)
                {
                    // Worked example: the first tap on a column named Name sorts "[Name] ASC" and
                    // marks the column read-only, a second tap sorts "[Name] DESC" and clears the
                    // mark. The brackets let names with spaces work in the sort expression.
                    if (!Table_base.Columns[index_column].ReadOnly)
                    {
                        Table_base.DefaultView.Sort = "[" + Table_base.Columns[index_column].ColumnName.Trim() + "] ASC";
                        Table_base.Columns[index_column].ReadOnly = true;
                    }
                    else
                    {
                        Table_base.DefaultView.Sort = "[" + Table_base.Columns[index_column].ColumnName.Trim() + "] DESC";
                        Table_base.Columns[index_column].ReadOnly = false;
                    }
                    // Table_base becomes a new table built from the sorted view, so row index j in
                    // the rebuilt views and in the long-click getters refers to the same row.
                    Table_base = Table_base.DefaultView.ToTable();
                    add_rows_sorted(Table_base);
                }
                else
                {
                    sorted_data = true;
                }
            }
        }
        /// <summary>
        /// Rebuilds the row views in the new order. Sorting keeps the row count, so the cell arrays
        /// from add_rows are reused in place instead of being reallocated.
        /// </summary>
        private void add_rows_sorted(System.Data.DataTable table)
        {
            // linearLayout_rows is detached, emptied and re-added after rebuilding, so the header
            // and scroll views are untouched.
            horizontalscrollview_rows.RemoveViewAt(0);
            linearLayout_rows.RemoveAllViews();
            linearLayout_row.Clear();
            for (Int32 j = 0; j < table.Rows.Count; j++)
            {
                linearLayout_row.Add(new LinearLayout(base.Context)
                {
                    Orientation = Android.Widget.Orientation.Horizontal,
                    LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent)
                });
                linearLayout_row[j].Tag = j;
                linearLayout_row[j].Touch += Dgv_Touch;



                for (Int32 k = 0; k < table.Columns.Count; k++)
                {
                    // Widths come from the header cells, so columns the user resized keep their
                    // widths after a sort.
                    var parm = textViews_colum[k].LayoutParameters;
                    if (((table.Columns[k].DataType == typeof(Boolean)) || (table.Columns[k].DataType == typeof(bool))) && (!DGV_ShowColumBool_AS_String))
                    {

                        textViews_row[j, k] = new TextView(Contex)
                        {
                            Text = "",
                            TextSize = DGV_Row_TextSize
                        };
                        var bool_con = new LinearLayout.LayoutParams(26, 25);
                        bool_con.SetMargins(parm.Width / 2 - 13, 0, parm.Width / 2 - 13, 0);

                        textViews_row[j, k].LayoutParameters = bool_con;

                        if (table.Rows[j][k].ToString().StartsWith("T"))
                        {
                            if (DGV_Colum_Bool_True_BackGroundResource != -1)
                            {
                                textViews_row[j, k].SetBackgroundResource(DGV_Colum_Bool_True_BackGroundResource);
                            }
                            else
                            {
                                textViews_row[j, k].SetBackgroundColor(DGV_Colum_Bool_True_BackGroundColor);
                            }
                        }
                        else
                        {
                            if (DGV_Colum_Bool_False_BackGroundResource != -1)
                            {
                                textViews_row[j, k].SetBackgroundResource(DGV_Colum_Bool_False_BackGroundResource);
                            }
                            else
                            {
                                textViews_row[j, k].SetBackgroundColor(DGV_Colum_Bool_False_BackGroundColor);
                            }

                        }

                    }
                    else if ((table.Columns[k].DataType == typeof(DateTime)) && DGV_ShowCustomDateTime)
                    {
                        textViews_row[j, k] = new TextView(Contex)
                        {
                            Text = table.Rows[j][k] is DBNull ? "" : Convert.ToDateTime(table.Rows[j][k]).ToString(DGV_FormatDateTime),
                            TextAlignment = DGV_Row_TextAlignment,
                            Typeface = DGV_Row_Typeface,
                            TextSize = DGV_Row_TextSize,
                            Hint = j.ToString(),
                            LayoutParameters = new LayoutParams(parm.Width, LayoutParams.WrapContent)
                        };

                    }
                    else if ((table.Columns[k].DataType == typeof(Byte[])) || (table.Columns[k].DataType == typeof(byte[])))
                    {
                        imageview_row[j, k] = new ImageView(Contex)
                        {
                            TextAlignment = DGV_Row_TextAlignment,
                            LayoutParameters = new LayoutParams(parm.Width, this.DGV_height_Cell_Image)
                        };

                        imageview_row[j, k].SetImageBitmap(ConvertByteToImage(table.Rows[j][k] as byte[]).Bitmap);
                    }
                    else
                    {

                        textViews_row[j, k] = new TextView(Contex)
                        {
                            Text = table.Rows[j][k].ToString().Trim(),
                            TextAlignment = DGV_Row_TextAlignment,
                            Typeface = DGV_Row_Typeface,
                            TextSize = DGV_Row_TextSize,
                            Hint = j.ToString(),
                            LayoutParameters = new LayoutParams(parm.Width, LayoutParams.WrapContent)
                        };
                    }
                    if ((table.Columns[k].DataType == typeof(byte[])))
                    {
                        imageview_row[j, k].SetPadding(0, DGV_RowPadding_Top, 0, DGV_RowPadding_Bottom);
                        linearLayout_row[j].AddView(imageview_row[j, k]);
                    }
                    else
                    {
                        textViews_row[j, k].SetPadding(0, DGV_RowPadding_Top, 0, DGV_RowPadding_Bottom);
                        textViews_row[j, k].SetTextColor(DGV_Rows_TextColor);
                        linearLayout_row[j].AddView(textViews_row[j, k]);
                    }

                    textViews_row_resize[j, k] = new TextView(Contex)
                    {
                        Text = "",
                        LayoutParameters = new LayoutParams(DGV_Width_Cell_Resize, LayoutParams.MatchParent)
                    };
                    textViews_row_resize[j, k].SetBackgroundColor(DGV_BackColor_Resize);
                    linearLayout_row[j].AddView(textViews_row_resize[j, k]);
                }
                if ((DGV_Row_BackGroundResource != -1) && (DGV_Row_BackGroundResource_OnClick != -1))
                {
                    linearLayout_row[j].SetBackgroundResource(DGV_Row_BackGroundResource);
                }
                else
                {
                    linearLayout_row[j].SetBackgroundColor(DGV_Row_BackGroundColor);
                }
                linearLayout_rows.AddView(linearLayout_row[j]);

            }
            horizontalscrollview_rows.AddView(linearLayout_rows);
        }
        #endregion
        #region Convert Image URL, ARRAY Rray was asynq//
        //***************************************//
        //      Convert Image URL,ARRAY ,RARRAY          //
        //***************************************//
        public static BitmapDrawable ConvertByteToImage(Byte[] image_byte)
        {
            // Decodes image bytes into a drawable; any failure, including null input, for which
            // MemoryStream throws ArgumentNullException, yields an empty BitmapDrawable instead of
            // an exception.
            try
            {
                // The stream is disposed once the drawable has been built from it.
                using (var ms = new MemoryStream(image_byte))
                {
                    return new BitmapDrawable(ms);
                }
            }
            catch (Exception)
            {
                return new BitmapDrawable();
            }
        }
        #endregion
        #region other var//
        /// <summary>
        /// Created in DGV_Show; started by a row touch-down and stopped by a lift, a vertical
        /// drift, the first scroll move or the tenth tick.
        /// </summary>
        private Timer timer_long_click;
        /// <summary>
        /// Layout parameters of the header cell whose resize handle was pressed, read for its
        /// starting width.
        /// </summary>
        private ViewGroup.LayoutParams parm_tve;
        #endregion
        #region Attributes was asynq:
        //***************************************//
        //          Attributes was asynq:
        //***************************************//

        private LinearLayout linearLayout_colum_head { get; set; }
        /// <summary>
        /// Horizontal strip that holds header cells and resize handles in alternating order.
        /// </summary>
        private LinearLayout linearLayout_colum { get; set; }
        /// <summary>
        /// Resize handles, one per column, in the same order as textViews_colum.
        /// </summary>
        private List<TextView> textViews_colum_resize { get; set; }
        private Hscroll horizontalscrollview_colum { get; set; }
        /// <summary>
        /// Vertical container of all row layouts; it is the only child of horizontalscrollview_rows
        /// and is detached and re-added on each rebuild.
        /// </summary>
        private LinearLayout linearLayout_rows { get; set; }
        /// <summary>
        /// Row layouts in display order; its Count is the number of rows actually built, which
        /// resize_rows and event_ScrollChange use as their bound.
        /// </summary>
        private List<LinearLayout> linearLayout_row { get; set; }
        
        /// <summary>
        /// Cell views indexed by row, then column; text cells and image cells live in separate
        /// arrays, and the column type decides which one holds a given cell.
        /// </summary>
        private TextView[,] textViews_row { get; set; }
        private ImageView[,] imageview_row { get; set; }
        private TextView[,] textViews_row_resize { get; set; }
        private ScrollView scrollview_rows { get; set; }
        private HorizontalScrollView horizontalscrollview_rows { get; set; }

        /// <summary>
        /// Default sizes are in pixels: cell width 200, image height 200, resize handle width 5,
        /// and a 100 ms timer tick.
        /// </summary>
        private Int32 width_cell = 200;
        private Int32 size_height_img = 200;
        private Int32 width_cell_resize = 5;
        private Int32 msecond_long_click = 100;

        private Color backcolor_resize = Color.Blue;
        private Color textcolor_colums = Color.Black;
        private Color textcolor_rows = Color.Black;
        private Color backcolor_resize_onclick = Color.Red;

        /// <summary>
        /// A resource id of -1 means none is set, so the matching colour is used instead.
        /// </summary>
        private Int32 row_backgroundresource = -1;
        private Int32 row_backgroundresource_onclick = -1;
        private Color row_backgroundcolor = Color.White;
        private Color row_backgroundcolor_onclick = Color.LightGreen;

        private Int32 colum_backgroundresource = -1;
        private Color colum_backgroundcolor = Color.Yellow;

        private Int32 colum_bool_true_backgroundresource = -1;
        private Color colum_bool_true_backgroundcolor = Color.Blue;
        private Int32 colum_bool_false_backgroundresource = -1;
        private Color colum_bool_false_backgroundcolor = Color.Red;

        private Int32 RowPadding_Top = 5;
        private Int32 RowPadding_Bottom = 5;
        private Int32 Row_TextSize = 14;
        private Int32 colum_TextSize = 16;

        private Typeface Row_Typeface = Typeface.Default;
        private Typeface colum_Typeface = Typeface.DefaultBold;
        private TextAlignment Row_TextAlignment = TextAlignment.Center;
        private TextAlignment colum_TextAlignment = TextAlignment.Center;

        /// <summary>
        /// Defaults: header sorting on, dates shown with the custom format, Boolean columns drawn
        /// as coloured boxes rather than text.
        /// </summary>
        private Boolean sorting_data = true;
        private Boolean show_customdatetime = true;
        private Boolean show_colum_bool_as_string = false;
        private string formatdatetime = "dd/MM/yyyy";
        #endregion
    }
}
