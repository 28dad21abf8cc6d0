/*
 * Runs a caller's query, after GeneralHelpers.ReplaceCurrentVars rewrites its text, and turns each
 * result row into a GenericItemModel tagged with the menu ID. There are variants for plain lists,
 * multi-select lists and combo boxes, and a last method reads one field of one row. Every method
 * stores its reader in the static SharedModel.SkyDBDataReader, so only one query can be in
 * progress at a time. Starting another query inside one of these loops would replace the reader
 * being read.
 */
namespace MidaVo.Core.Repository
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Mono.Data.Sqlite;
	using MidaVo.Core.Helpers;
	using MidaVo.Core.Model;

	public class GenericListRepository
	{
		/// <summary>
		/// Expects columns ID, LINE1 and LINE2 in every row. ICON and INFO are optional and become
		/// empty strings when GeneralHelpers.ColumnExists reports them absent. An empty result
		/// gives an empty list.
		/// </summary>
		public static IList<GenericItemModel> LoadGenericListItems(string menuID, string query)
		{
			SharedModel.SkyDBDataReader = SharedModel.SqlReader(GeneralHelpers.ReplaceCurrentVars(query), ref SharedModel.SkyDBDataReader);

			IList<GenericItemModel> toRet = new List<GenericItemModel>();
			while (SharedModel.SkyDBDataReader.Read())
			{
				toRet.Add(new GenericItemModel(menuID)
				{
					ID = SharedModel.SkyDBDataReader["ID"].ToString(),
					Icon = GeneralHelpers.ColumnExists(SharedModel.SkyDBDataReader, "ICON") ? SharedModel.SkyDBDataReader["ICON"].ToString() : string.Empty,
					TextDown = SharedModel.SkyDBDataReader["LINE2"].ToString(),
					TextTop = SharedModel.SkyDBDataReader["LINE1"].ToString(),
					Info = GeneralHelpers.ColumnExists(SharedModel.SkyDBDataReader, "INFO") ? SharedModel.SkyDBDataReader["INFO"].ToString() : string.Empty
				});
			}

			SharedModel.SkyDBDataReader.Close();
			SharedModel.SkyDBDataReader.Dispose();
			return toRet;
		}

		/// <summary>
		/// Maps rows the same way as LoadGenericListItems, but marks each row whose ID appears in
		/// selectedItems, which is searched once per row.
		/// </summary>
		public static IList<GenericItemModel> LoadGenericMultiListItems(string menuID, string query, IList<string> selectedItems, bool MultiSelect)
		{
			SharedModel.SkyDBDataReader = SharedModel.SqlReader(GeneralHelpers.ReplaceCurrentVars(query), ref SharedModel.SkyDBDataReader);

			IList<GenericItemModel> toRet = new List<GenericItemModel>();
			while (SharedModel.SkyDBDataReader.Read())
			{
				string sel = string.Empty;
				// Take(1) keeps SingleOrDefault from throwing when selectedItems holds the same ID
				// twice. With no match, sel is null.
				sel = selectedItems.Where(w => w.Equals(SharedModel.SkyDBDataReader["ID"].ToString())).Take(1).SingleOrDefault();
				// The ICON column is used only when it exists and MultiSelect is false. Otherwise
				// the icon is "26" for a selected row and "25" for the rest. An empty-string entry
				// that matches an empty ID still counts as unselected.
				toRet.Add(new GenericItemModel(menuID)
				{
					ID = SharedModel.SkyDBDataReader["ID"].ToString(),
					Icon = GeneralHelpers.ColumnExists(SharedModel.SkyDBDataReader, "ICON") && !MultiSelect ? SharedModel.SkyDBDataReader["ICON"].ToString() : (sel != null && sel != string.Empty) ? "26" : "25",
					TextDown = SharedModel.SkyDBDataReader["LINE2"].ToString(),
					TextTop = SharedModel.SkyDBDataReader["LINE1"].ToString(),
					Info = GeneralHelpers.ColumnExists(SharedModel.SkyDBDataReader, "INFO") ? SharedModel.SkyDBDataReader["INFO"].ToString() : string.Empty,
					Selected = sel != null && sel != string.Empty ? true : false
				});
			}

			SharedModel.SkyDBDataReader.Close();
			SharedModel.SkyDBDataReader.Dispose();
			return toRet;
		}

		/// <summary>
		/// Reads each column in its own try block, so a missing or bad column falls back to a
		/// default instead of dropping the row. On any other failure the outer catch returns the
		/// items gathered so far without rethrowing.
		/// </summary>
		public static IList<GenericItemModel> LoadGenericComboboxItems(string menuID, string query)
		{
			SharedModel.SkyDBDataReader = SharedModel.SqlReader(GeneralHelpers.ReplaceCurrentVars(query), ref SharedModel.SkyDBDataReader);
			IList<GenericItemModel> toRet = new List<GenericItemModel>();
			string vID = "";
			string vCanc_lbl = "";
			string vLine1 = "";
			string vLine2 = "";
			string vList_name = "";
			int vOrdem = 0;

			try
			{
				while (SharedModel.SkyDBDataReader.Read())
				{
					try
					{
						vID = SharedModel.SkyDBDataReader["ID"].ToString();
					}
					catch (Exception)
					{
						vID = "";
					}

					try
					{
						vCanc_lbl = SharedModel.SkyDBDataReader["CANCEL_LBL"].ToString();
					}
					catch (Exception)
					{
						vCanc_lbl = "Cancelar";
					}

					try
					{
						vLine1 = SharedModel.SkyDBDataReader["LINE1"].ToString();
					}
					catch (Exception)
					{
						// LINE1 falls back to this row's ID, which is why ID is read first.
						vLine1 = vID;
					}

					try
					{
						vLine2 = SharedModel.SkyDBDataReader["LINE2"].ToString();
					}
					catch (Exception)
					{
						vLine2 = "";
					}

					try
					{
						vList_name = SharedModel.SkyDBDataReader["LIST_NAME"].ToString();
					}
					catch (Exception)
					{
						vList_name = "";
					}

					try
					{
						// ordem is converted from its text, so a missing column and a non-numeric
						// value both give 0.
						vOrdem = Convert.ToInt32(SharedModel.SkyDBDataReader["ordem"].ToString());
					}
					catch (Exception)
					{
						vOrdem = 0;
					}
					// A row whose ID is "[#CANCEL#]" shows its CANCEL_LBL text on top instead of
					// LINE1, or "Cancelar" when that column is missing.
					toRet.Add(new GenericItemModel(menuID)
					{
						ID = vID,
						TextTop = vID == "[#CANCEL#]" ? vCanc_lbl : vLine1,
						TextDown = vLine2,
						ListName = vList_name,
						Order = vOrdem
					});
				}

				SharedModel.SkyDBDataReader.Close();
				SharedModel.SkyDBDataReader.Dispose();
			}
			catch (Exception)
			{
			}
			return toRet;
		}

		/// <summary>
		/// Returns readField from the first row of tableID where fieldID equals filterField, or an
		/// empty string when no row matches.
		/// </summary>
		public static string GetGeneralField(string tableID, string fieldID, string readField, string filterField)
		{
			SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT * FROM " + tableID + " WHERE " + fieldID + "='" + SqlText.Escape(filterField) + "'", ref SharedModel.SkyDBDataReader);
			if (SharedModel.SkyDBDataReader.Read())
			{
				return SharedModel.SkyDBDataReader[readField].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
