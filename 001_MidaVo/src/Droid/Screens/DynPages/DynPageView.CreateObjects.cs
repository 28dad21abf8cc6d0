/*
 * Builds Android views for the current dynamic page from form-definition strings: labels
 * (TextView), dropdowns (Spinner), grids (ListView) and images (ImageView). Each create_ method
 * fills a shared field, uses the object name as its Tag, applies font, colour and visibility, and
 * places the view with GetObjLocation and GetObjSize. It then appends the view to ViewsToAdd. The
 * event handlers later use that Tag to find the matching object definition in
 * frm.FORMS[pag_actual]. Dropdown changes feed dependent objects through carrega_data_object, and
 * image clicks run their pipe-separated click functions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MidaVo.Droid.Adapters;
using MidaVo.Droid.Core.Helpers.DynPages;
using MidaVo.Droid.Helpers;
using Android.Text;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace MidaVo.Droid.Screens.DynPages
{
	public partial class DynPageView : Activity
	{
		// CREATE OBJ

		#region "Create objs"


		//CONTROLS PROPERTIES

		void create_LBL_BOX(string name, int ID, string tam, string loc, string text, string fonte, string OBJ_BACKCOLOR, string OBJ_FORECOLOR, bool OBJ_VISIBLE, string INTERNAL_ID, string OBJ_TEXTALIGN = "Left", string OBJ_HYPERLINK_LABEL = "")
		{
			// LBL_BOX is overwritten on every call, so the field only holds the most recent label;
			// earlier labels remain reachable through ViewsToAdd and their Tag.
			LBL_BOX = new TextView(this);
			LBL_BOX.Tag = name;

			#region "FONTAPRAM"
			try
			{
				// The font string is pipe-separated: part 1 is the size and part 2 the style, and
				// the style is compared after ToUpper. For example, "x|14|bold" gives bold 14. If
				// part 2 is missing, the index exception is swallowed and the typeface stays
				// unchanged.
				switch (fonte.ToUpper().Split('|')[2])
				{
					case "BOLD":
						LBL_BOX.SetTypeface(LBL_BOX.Typeface, TypefaceStyle.Bold);
						break;
					case "ITALIC":
						LBL_BOX.SetTypeface(LBL_BOX.Typeface, TypefaceStyle.Italic);
						break;
					case "BOLD_ITALIC":
						LBL_BOX.SetTypeface(LBL_BOX.Typeface, TypefaceStyle.BoldItalic);
						break;
					default:
						LBL_BOX.SetTypeface(LBL_BOX.Typeface, TypefaceStyle.Normal);
						break;
				}
			}
			catch (Exception)
			{
			}
			// The TextSize getter returns pixels while the TextSize setter takes scaled pixels, so
			// on a parse failure the old size is restored explicitly in Px to avoid rescaling it.
			float size_prev = LBL_BOX.TextSize;
			try
			{
				LBL_BOX.TextSize = float.Parse(fonte.Split('|')[1]);
			}
			catch (Exception)
			{
				LBL_BOX.SetTextSize(Android.Util.ComplexUnitType.Px, size_prev);
			}
			// An empty colour string, or one that makes ConvertStringToColor throw, falls back to
			// the skin's ForeColor; the background below follows the same rule with the skin's
			// BackColor.
			if (OBJ_FORECOLOR != "")
			{
				try
				{
					LBL_BOX.SetTextColor(AndroidHelpers.ConvertStringToColor(OBJ_FORECOLOR));
				}
				catch (Exception)
				{
					LBL_BOX.SetTextColor(AndroidHelpers.ConvertStringToColor(MidaVo.Core.Model.SharedModel.skin.ForeColor));
				}
			}
			else
			{
				LBL_BOX.SetTextColor(AndroidHelpers.ConvertStringToColor(MidaVo.Core.Model.SharedModel.skin.ForeColor));
			}
			#endregion

			#region "BACK COLOR"
			if (OBJ_BACKCOLOR != "")
			{
				try
				{
					LBL_BOX.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(OBJ_BACKCOLOR));
				}
				catch (Exception)
				{
					LBL_BOX.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(MidaVo.Core.Model.SharedModel.skin.BackColor));
				}
			}
			else
			{
				LBL_BOX.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(MidaVo.Core.Model.SharedModel.skin.BackColor));
			}
			#endregion

			#region "VISIBLE"
			LBL_BOX.Visibility = OBJ_VISIBLE ? ViewStates.Visible : ViewStates.Gone;
			#endregion

			#region "TEXT ALIGN"
			// OBJ_TEXTALIGN is "horizontal|vertical". Only the horizontal part is uppercased, so
			// "Right|C" gives Right with CenterVertical, while "right|center" gives Right with Top
			// because the vertical match is case-sensitive.
			GravityFlags vertical_align = GravityFlags.Top;
			if (!string.IsNullOrEmpty(OBJ_TEXTALIGN))
			{
				string[] align_parts = OBJ_TEXTALIGN.Split('|');
				if (align_parts.Length > 1)
				{
					switch (align_parts[1])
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

				// A missing vertical part leaves vertical_align at Top, so "Center" alone gives
				// CenterHorizontal with Top.
				switch (OBJ_TEXTALIGN.ToUpper().Split('|')[0])
				{
					case "LEFT":
					case "ESQ":
					case "E":
					case "L":
						LBL_BOX.Gravity = GravityFlags.Left | vertical_align;
						break;
					case "CENTER":
					case "CENTRO":
					case "CENTRADO":
					case "C":
						LBL_BOX.Gravity = GravityFlags.CenterHorizontal | vertical_align;
						break;
					case "DIR":
					case "RIGHT":
					case "D":
					case "R":
						LBL_BOX.Gravity = GravityFlags.Right | vertical_align;
						break;
					default:
						LBL_BOX.Gravity = GravityFlags.Left | vertical_align;
						break;
				}
			}
			else
			{
				LBL_BOX.Gravity = GravityFlags.Left | vertical_align;
			}
			#endregion

			// Both the location and the size are resolved against the skin resolution, with the
			// height reduced by 92 times Zoom. For example, a height of 1280 at Zoom 1.5 gives
			// 1280 - 138 = 1142. The size also receives the resolved location.
			Point loc_obj = GetObjLocation(loc, new Size(MidaVo.Core.Model.SharedModel.skin.ResolutionWidth, MidaVo.Core.Model.SharedModel.skin.ResolutionHeight - (int)(92.0f * AndroidHelpers.Zoom)));
			Size tam_obj = GetObjSize(tam, new Size(MidaVo.Core.Model.SharedModel.skin.ResolutionWidth, MidaVo.Core.Model.SharedModel.skin.ResolutionHeight - (int)(92.0f * AndroidHelpers.Zoom)), loc_obj);

			LBL_BOX.SetX(loc_obj.X);
			LBL_BOX.SetY(loc_obj.Y);
			LBL_BOX.LayoutParameters = new RelativeLayout.LayoutParams(tam_obj.Width, tam_obj.Height);

			//DIVIDE O TEXTO RECEBIDO EM MUITOS CASO ESTEJA com "roda-pé"

			#region "DIVIDE TXT/HYPERLINK LABEL"
			String[] texts = text.Split('»');
			if (texts.Length == 1)
			{
				// With a single segment, text that starts like a web address or contains ":\", or
				// any non-empty OBJ_HYPERLINK_LABEL, is replaced by a label instead of being
				// shown. Only the part before the first '|' is tested.
				if (texts[0].Split('|')[0].ToString().StartsWith("http://") | texts[0].Split('|')[0].ToString().StartsWith("https://") | texts[0].Split('|')[0].ToString().StartsWith("www.") | texts[0].Split('|')[0].ToString().Contains(":\\") | !string.IsNullOrEmpty(OBJ_HYPERLINK_LABEL))
				{
					if (!string.IsNullOrEmpty(OBJ_HYPERLINK_LABEL))
					{
						LBL_BOX.Text = OBJ_HYPERLINK_LABEL;
					}
					else
					{
						// Without an explicit label, both branches show the
						// DYNPAGE_HYPERLINK_LABEL app parameter.
						if (!string.IsNullOrEmpty(MidaVo.Core.Model.SharedModel.GetAppParameter("DYNPAGE_HYPERLINK_LABEL").StringValue))
						{
							LBL_BOX.Text = MidaVo.Core.Model.SharedModel.GetAppParameter("DYNPAGE_HYPERLINK_LABEL").StringValue;
						}
						else
						{
							LBL_BOX.Text = MidaVo.Core.Model.SharedModel.GetAppParameter("DYNPAGE_HYPERLINK_LABEL").StringValue;
						}
					}
				}
				else
				{
					LBL_BOX.Text = texts[0].Split('|')[0];
				}

			}
			else
			{
				// Several '»' segments are joined with new lines, each cut at its first '|'. For
				// example, "A|x»B|y" shows "A" and "B" on two lines. The new TextView starts with
				// empty Text, so appending begins from nothing.
				for (int i = 0; i <= texts.Length - 1; i++)
				{
					if (i == (texts.Length - 1))
						LBL_BOX.Text += texts[i].Split('|')[0];
					else
						LBL_BOX.Text += texts[i].Split('|')[0] + Environment.NewLine;
				}
			}
			#endregion

			LBL_BOX.Click += FUNC_OBJ_LBL_BOX_Click;

			// The view is only queued here; attaching it to a layout is left to whoever consumes
			// ViewsToAdd.
			ViewsToAdd.Add(LBL_BOX);
		}

		private void FUNC_OBJ_LBL_BOX_Click(object sender, EventArgs e)
		{
		}

		void create_CB_BOX(string name, int ID, string tam, string loc, string text, IList<cb_items> valores, string selected, string fonte, string OBJ_BACKCOLOR, string OBJ_FORECOLOR, bool OBJ_READONLY, bool OBJ_VISIBLE, string INTERNAL_ID, string AUTOCOMPLETE_MODE)
		{
			// Like LBL_BOX, CB_BOX holds only the most recently created dropdown.
			CB_BOX = new Spinner(this);
			CB_BOX.Tag = name;

			// BACKCOLOR
			#region "BACK COLOR"
			if (OBJ_BACKCOLOR != "")
			{
				try
				{
					CB_BOX.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(OBJ_BACKCOLOR));
				}
				catch (Exception)
				{
					CB_BOX.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(MidaVo.Core.Model.SharedModel.skin.BackColor));
				}
			}
			else
			{
				CB_BOX.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(MidaVo.Core.Model.SharedModel.skin.BackColor));
			}
			#endregion

			#region "VISIBLE"
			CB_BOX.Visibility = OBJ_VISIBLE ? ViewStates.Visible : ViewStates.Gone;
			#endregion

			Point loc_obj = GetObjLocation(loc, new Size(MidaVo.Core.Model.SharedModel.skin.ResolutionWidth, MidaVo.Core.Model.SharedModel.skin.ResolutionHeight - (int)(92.0f * AndroidHelpers.Zoom)));
			Size tam_obj = GetObjSize(tam, new Size(MidaVo.Core.Model.SharedModel.skin.ResolutionWidth, MidaVo.Core.Model.SharedModel.skin.ResolutionHeight - (int)(92.0f * AndroidHelpers.Zoom)), loc_obj);

			CB_BOX.SetX(loc_obj.X);
			CB_BOX.SetY(loc_obj.Y);
			CB_BOX.LayoutParameters = new RelativeLayout.LayoutParams(tam_obj.Width, tam_obj.Height);

			// The adapter wraps the cb_items list directly, so item positions match indexes in
			// valores, which the selection loop below relies on.
			GenericItemSpinnerAdapter adapter = new GenericItemSpinnerAdapter(this, valores);
			CB_BOX.Adapter = adapter;

			CB_BOX.Visibility = OBJ_VISIBLE ? ViewStates.Visible : ViewStates.Gone;
			CB_BOX.Enabled = !OBJ_READONLY;
			ViewsToAdd.Add(CB_BOX);

			try
			{
				// An empty or whitespace-only value, or the "#NULLVALUE" sentinel, sets position
				// -1. A null selected value throws on Trim and is caught with the same result.
				if (!string.IsNullOrEmpty(selected.Trim()))
				{
					if (selected != "#NULLVALUE")
					{
						for (int i = 0; i <= valores.Count() - 1; i++)
						{
							// Matching compares only the part before the first '|' of each id,
							// trimmed and case-insensitive. For example, "ab |1" matches "AB". If
							// nothing matches, no SetSelection call is made.
							if (valores[i].getId.Split('|')[0].ToUpper().Trim() == selected.Split('|')[0].ToUpper().Trim())
							{
								CB_BOX.SetSelection(-1);
								CB_BOX.SetSelection(i);
								break;
							}
						}
					}
					else
					{
						CB_BOX.SetSelection(-1);
					}
				}
				else
				{
					CB_BOX.SetSelection(-1);
				}
			}
			catch (Exception)
			{
				CB_BOX.SetSelection(-1);
			}

			// The handler is subscribed only after the selection calls above have run in code.
			CB_BOX.ItemSelected += FUNC_OBJ_CB_SelectedIndexChanged;
		}


		// DROPDOWN SELECTED INDEX CHANGED
		void FUNC_OBJ_CB_SelectedIndexChanged(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			// The form is marked changed before the -1 check, so even a cleared selection sets
			// alterado.
			alterado = true;

			Spinner _cb = (Spinner)sender;

			if (_cb.SelectedItemPosition == -1)
			{
				return;
			}

			// Definitions with OBJ_ID "-1" are skipped, and the match is by OBJ_NAME equal to the
			// spinner Tag. Only combos with a family and children trigger a reload.
			foreach (SkyFormFORMSOBJECTSFORM_OBJECT_COMBOBOX comboBox in frm.FORMS[pag_actual].OBJECTS.FORM_OBJECT_COMBOBOX)
			{
				if (comboBox.OBJ_ID != "-1" && comboBox.OBJ_NAME == _cb.Tag.ToString())
				{
					if (comboBox.OBJ_FAMILY != null && comboBox.OBJ_FAMILY.OBJ_CHILD != null)
					{
						try
						{
							var itemByPosition = _cb.Adapter.GetItem(_cb.SelectedItemPosition);
							// The adapter item is unwrapped through its "Instance" property by
							// reflection. Any failure here, including a missing property or a null
							// result, is swallowed and leaves the children unloaded.
							var value = itemByPosition.GetType().GetProperty("Instance").GetValue(itemByPosition, null) as cb_items;
							comboBox.OBJ_SELECT_VALUE_READ = value.getId;
							// The first-pipe-part comparison used at creation does not apply here;
							// the full getId is stored and passed to carrega_data_object.
							carrega_data_object(comboBox.OBJ_FAMILY, value.getId);
						}
						catch (Exception)
						{
						}
					}
				}
			}
		}

		public void create_LIST_VIEW(string name, int ID, string tam, string loc, SkyFormFORMSOBJECTSFORM_OBJECT_LISTVIEWOBJ_COLUMNS[] valores, string fonte, string OBJ_BACKCOLOR, string OBJ_FORECOLOR, bool OBJ_READONLY, bool OBJ_VISIBLE, bool OBJ_CHK_BOX, bool OBJ_GRIDLINES, string INTERNAL_ID)
		{
			LIST_VIEW = new ListView(this);
			LIST_VIEW.Tag = name;
			LIST_VIEW.Id = ID;
			LIST_VIEW.Enabled = true;
			LIST_VIEW.Visibility = OBJ_VISIBLE == true ? ViewStates.Visible : ViewStates.Gone;


			Point loc_obj = GetObjLocation(loc, new Size(MidaVo.Core.Model.SharedModel.skin.ResolutionWidth, MidaVo.Core.Model.SharedModel.skin.ResolutionHeight - (int)(92.0f * AndroidHelpers.Zoom)));
			Size tam_obj = GetObjSize(tam, new Size(MidaVo.Core.Model.SharedModel.skin.ResolutionWidth, MidaVo.Core.Model.SharedModel.skin.ResolutionHeight - (int)(92.0f * AndroidHelpers.Zoom)), loc_obj);

			LIST_VIEW.SetX(loc_obj.X);
			LIST_VIEW.SetY(loc_obj.Y);
			LIST_VIEW.LayoutParameters = new RelativeLayout.LayoutParams(tam_obj.Width, tam_obj.Height);

			IList<GridViewItem> items = new List<GridViewItem>();
			MidaVo.Droid.Adapters.GenericDynGridItemAdapter adapter;
			// Rows are built from column arrays. The row count is the length of the first column's
			// COL_VALUE_READ, and each row gets one GridViewColumn per column. For example, 2
			// columns of 3 values give 3 rows of 2 cells. This requires valores to be non-empty
			// and every column to have at least as many values as the first.
			if (valores[0].COL_VALUE_READ != null)
			{
				for (int i = 0; i <= valores[0].COL_VALUE_READ.Length - 1; i++)
				{
					GridViewItem item = new GridViewItem();
					for (int y = 0; y <= valores.Length - 1; y++)
					{
						var col = new GridViewColumn();
						// ColumnID is the column's position as a string ("0", "1", ...), not a
						// name from the definition.
						col.ColumnID = y.ToString();
						col.IsCheckBox = valores[y].COL_IS_CHECKBOX;
						col.ColumnWidth = valores[y].COL_WIDTH;
						col.ColumnValue = valores[y].COL_VALUE_READ[i];
						col.ColumnBackGroundColor = valores[y].COL_BACKCOLOR;
						col.ColAlign = valores[y].COL_ALIGN;
						item.ColumnsList.Add(col);
					}
					items.Add(item);
				}
			}

			adapter = new MidaVo.Droid.Adapters.GenericDynGridItemAdapter(this, items.ToArray());
			LIST_VIEW.Adapter = adapter;
			ViewsToAdd.Add(LIST_VIEW);
		}

		// CREATE CUSTOM
		public void create_PIC_BOX(string name, int ID, string tam, string loc, string valor, bool OBJ_VISIBLE, string OBJ_SIZEMODE, string img, string INTERNAL_ID)
		{
			PIC_BOX = new ImageView(this);
			PIC_BOX.Tag = name;
			PIC_BOX.Id = ID;

			Point loc_obj = GetObjLocation(loc, new Size(MidaVo.Core.Model.SharedModel.skin.ResolutionWidth, MidaVo.Core.Model.SharedModel.skin.ResolutionHeight - (int)(92.0f * AndroidHelpers.Zoom)));
			Size tam_obj = GetObjSize(tam, new Size(MidaVo.Core.Model.SharedModel.skin.ResolutionWidth, MidaVo.Core.Model.SharedModel.skin.ResolutionHeight - (int)(92.0f * AndroidHelpers.Zoom)), loc_obj);

			PIC_BOX.SetX(loc_obj.X);
			PIC_BOX.SetY(loc_obj.Y);
			PIC_BOX.LayoutParameters = new RelativeLayout.LayoutParams(tam_obj.Width, tam_obj.Height);

			try
			{
				// Both "..." and the single ellipsis character are replaced with the skin images
				// path before ReplaceCurrentVars expands the remaining variables. The image is set
				// only when the resulting file exists; any error leaves the view without an image.
				string _Path = MidaVo.Core.Helpers.GeneralHelpers.ReplaceCurrentVars(valor.Replace("...", MidaVo.Core.Model.SharedModel.appSkinImagesPath).Replace("…", MidaVo.Core.Model.SharedModel.appSkinImagesPath));
				if (File.Exists(_Path))
				{
					AndroidHelpers.SetImageBackgroud(ref PIC_BOX, _Path);
				}
			}
			catch { }

			// Visibility and the click handler are applied even when no image was loaded.
			PIC_BOX.Visibility = OBJ_VISIBLE == true ? ViewStates.Visible : ViewStates.Gone;
			ViewsToAdd.Add(PIC_BOX);
			PIC_BOX.Click += FUNC_OBJ_PIC_BOX_Click;

		}

		//CARREGA CLIK FUNCION
		private void FUNC_OBJ_PIC_BOX_Click(object sender, EventArgs e)
		{
			//Usa o Tag (Nome do Objecto) e chama função de clik

			ImageView _pic = null;

			_pic = (ImageView)sender;

			try
			{
				// The clicked image is matched to its definition by Tag name, skipping OBJ_ID
				// "-1". Any exception during the whole run, including in called functions, is
				// swallowed.
				foreach (SkyFormFORMSOBJECTSFORM_OBJECT_PICTUREBOX pictureBox in frm.FORMS[pag_actual].OBJECTS.FORM_OBJECT_PICTUREBOX)
				{
					if (pictureBox.OBJ_ID != "-1" && pictureBox.OBJ_NAME == (_pic.Tag).ToString())
					{
						if (!string.IsNullOrEmpty(pictureBox.OBJ_CLICK_FUNCTION))
						{
							// In EditMode the function text is shown for confirmation, and
							// declining stops the handler before any part runs.
							if (EditMode)
							{
								if (!ErrorHandler.HandleQuestionMessageSync(this, MidaVo.Core.Helpers.GeneralHelpers.translate("Executar função?", "", "", "", "", false) + Environment.NewLine + pictureBox.OBJ_CLICK_FUNCTION, ""))
								{
									return;
								}
							}
							// OBJ_CLICK_FUNCTION may hold several '|'-separated parts, and they
							// run in order.
							for (int i2 = 0; i2 <= pictureBox.OBJ_CLICK_FUNCTION.Split('|').Length - 1; i2++)
							{
								if (pictureBox.OBJ_CLICK_FUNCTION.Split('|')[i2].Contains("#FXFORM_"))
								{
									string result = open_new_xform(pictureBox.OBJ_CLICK_FUNCTION.Split('|')[i2]);
									// Results other than CANCEL, ERRO or #ERRO# are written into
									// each child named by the first pipe part of OBJ_CHILD
									// entries. Because open_new_xform returns an empty string,
									// children receive an empty string.
									if (!(result == "CANCEL" | result == "ERRO" | result == "#ERRO#"))
									{
										if (pictureBox.OBJ_FAMILY != null && pictureBox.OBJ_FAMILY.OBJ_CHILD != null)
										{

											for (int index = 0; index <= pictureBox.OBJ_FAMILY.OBJ_CHILD.Length - 1; index++)
											{
												if (!string.IsNullOrEmpty(pictureBox.OBJ_FAMILY.OBJ_CHILD[index].Split('|')[0]))
												{
													carrega_text_object(pictureBox.OBJ_FAMILY.OBJ_CHILD[index].Split('|')[0], result);
												}
											}
										}
									}
								}
								else if (!pictureBox.OBJ_CLICK_FUNCTION.Split('|')[i2].Contains("#GETPHOTO") & !pictureBox.OBJ_CLICK_FUNCTION.Split('|')[i2].Contains("#POPUP_LIST") & !pictureBox.OBJ_CLICK_FUNCTION.Split('|')[i2].Contains("#CLICK_OBJECT_") & !pictureBox.OBJ_CLICK_FUNCTION.Split('|')[i2].Contains("#MAP"))
								{
									// Parts containing #GETPHOTO, #POPUP_LIST, #CLICK_OBJECT_ or
									// #MAP are not run by this handler; every other part goes to
									// run_skyfunc.
									run_skyfunc(pictureBox.OBJ_CLICK_FUNCTION.Split('|')[i2]);
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}

		}

		public string open_new_xform(string CLICK_FUNC)
		{
			return "";
		}

		#endregion

		private void FUNC_LISTVIEW_SELECT_CHANGED(object sender, AdapterView.ItemClickEventArgs e)
		{

		}
	}
}
