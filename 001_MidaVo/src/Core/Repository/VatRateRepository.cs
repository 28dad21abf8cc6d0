/*
 * Looks up the VAT rate in force between a source and a destination VAT region, selected either by
 * VAT type or by SAFT classification, joining VatRate to VatType. Each method returns a new
 * VatRateModel that keeps its defaults when no rate matches. Each closes and disposes the shared
 * reader after reading at most one row.
 */
using System;

using MidaVo.Core.Model;

namespace MidaVo.Core.Repository
{
	public class VatRateRepository
	{
		public static VatRateModel GetVatRate(string SourceRegion, string DestinationRegion, string VatType)
		{
			VatRateModel vatRate = new VatRateModel();

			// Only rates with StartDate at or before the current time and EndDate after it count.
			// Among overlapping rates, the descending StartDate order with LIMIT 1 picks the most
			// recently started one.
			SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT VatRateID ,VatRateDescription ,VatType.ClassificationSAFT ,VatRate, VatExclusionReason FROM VatRate inner join VatType on VatType.VatTypeID=VatRate.VatTypeID where VatRate.SourceVatRegionID='" + (SourceRegion ?? "").Replace("'", "''") + "' and VatRate.DestinationVatRegionID='" + (DestinationRegion ?? "").Replace("'", "''") + "' and VatRate.VatTypeID='" + (VatType ?? "").Replace("'", "''") + "' and StartDate<= DATETIME() and EndDate>DATETIME() order by StartDate desc LIMIT 1", ref SharedModel.SkyDBDataReader);

			if (SharedModel.SkyDBDataReader.Read())
			{
				// Decimal.Parse uses the current culture, so the stored rate text must match that
				// culture's number format or it throws.
				vatRate.VatRate = Decimal.Parse(SharedModel.SkyDBDataReader["VatRate"].ToString());
				vatRate.VatRateDescription = SharedModel.SkyDBDataReader["VatRateDescription"].ToString();
				vatRate.VatExclusionReason = SharedModel.SkyDBDataReader["VatExclusionReason"].ToString();
				vatRate.ClassificationSAFT = SharedModel.SkyDBDataReader["ClassificationSAFT"].ToString();
				// VatTypeID is copied from the argument, not read from the row.
				vatRate.VatTypeID = VatType;
			}
			SharedModel.SkyDBDataReaderClose();
			SharedModel.SkyDBDataReader.Dispose();

			return vatRate;
		}

		public static VatRateModel GetVatRateBySAFTClassification(string SourceRegion, string DestinationRegion, string ClassificationSAFT)
		{
			VatRateModel vatRate = new VatRateModel();

            // Applies the same current-period and latest-start rule as GetVatRate but filters on
            // classification. For that reason VatTypeID is read from the matched row here.
            SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT VatRateID ,VatType.VatTypeID,VatRateDescription ,VatType.ClassificationSAFT ,VatRate, VatExclusionReason FROM VatRate inner join VatType on VatType.VatTypeID=VatRate.VatTypeID where VatRate.SourceVatRegionID='" + (SourceRegion ?? "").Replace("'", "''") + "' and VatRate.DestinationVatRegionID='" + (DestinationRegion ?? "").Replace("'", "''") + "' and VatType.ClassificationSAFT='" + (ClassificationSAFT ?? "").Replace("'", "''") + "' and StartDate<=DATETIME()  and EndDate> DATETIME() order by StartDate desc LIMIT 1", ref SharedModel.SkyDBDataReader);
			if (SharedModel.SkyDBDataReader.Read())
			{
				vatRate.VatRate = Decimal.Parse(SharedModel.SkyDBDataReader["VatRate"].ToString());
				vatRate.VatRateDescription = SharedModel.SkyDBDataReader["VatRateDescription"].ToString();
				vatRate.VatExclusionReason = SharedModel.SkyDBDataReader["VatExclusionReason"].ToString();
				vatRate.ClassificationSAFT = SharedModel.SkyDBDataReader["ClassificationSAFT"].ToString();
                vatRate.VatTypeID = SharedModel.SkyDBDataReader["VatTypeID"].ToString();
			}
			SharedModel.SkyDBDataReaderClose();
			SharedModel.SkyDBDataReader.Dispose();


			return vatRate;
		}

	}
}
