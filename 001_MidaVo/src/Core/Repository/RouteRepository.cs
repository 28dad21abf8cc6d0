/*
 * Loads one route by id through the shared database reader, closing it on success and on failure.
 */
using MidaVo.Core.Model;
using System;

namespace MidaVo.Core.Repository
{
    public class RouteRepository
    {
		public static RouteModel LoadRoute(string _routeID)
		{
			try
			{
				RouteModel route = new RouteModel();
				SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT * from Route where RouteID='" + _routeID?.Replace("'", "''") + "'", ref SharedModel.SkyDBDataReader);

				// With no match, an empty RouteModel is returned, not null.
				if (SharedModel.SkyDBDataReader.Read())
				{
					route.CompanyID = SharedModel.SkyDBDataReader["CompanyID"].ToString();
					route.UserID = SharedModel.SkyDBDataReader["UserID"].ToString();
					route.RouteID = SharedModel.SkyDBDataReader["RouteID"].ToString();
					route.RouteDescription = SharedModel.SkyDBDataReader["RouteDescription"].ToString();
				}
				SharedModel.SkyDBDataReaderClose();
				return route;
			}
			catch (Exception ex)
			{
				SharedModel.SkyDBDataReaderClose();
				// Callers receive a plain Exception carrying only the original message.
				throw new Exception(ex.Message);
			}
		}
	}
}
