/*
 * Checks a VAT number through VatCheckerService and packs the outcome into a VatCheckerModel.
 * Missing input or any exception from the service yields a model with IsValid false instead of an
 * error.
 */
using System;
using System.Diagnostics;
using Android.Content;
using Android.Widget;
using Android.Graphics;
using Android.Views;
using Android.Views.InputMethods;
using Android.Database;
using SQLite;
using MidaVo.Core.Core.Helpers.Database;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;
using MidaVo.Core.Core.Model;

namespace MidaVo.Core.Core.Helpers
{
    public class ViesVatChecker
    {
        public static VatCheckerModel CheckVat(string countryCode, string vatNumber)
        {
            bool valid = false;
            string name = string.Empty;
            string address = string.Empty;
            VatCheckerModel vatModel = new VatCheckerModel();

            if (string.IsNullOrEmpty(vatNumber) || string.IsNullOrEmpty(countryCode))
            {
                vatModel.IsValid = false;
                return vatModel;
            }
            // Austrian numbers get a "U" prefix when it is missing, e.g. AT with 12345678 is sent
            // as U12345678. The country test ignores case, but the prefix test on the number does
            // not.
            if (countryCode.ToUpper().Equals("AT") && !vatNumber.StartsWith("U"))
            {
                vatNumber = "U" + vatNumber;
            }

            try
            {
                VatCheckerService vatService = new VatCheckerService();
                // countryCode and vatNumber are passed by ref, so the service can change them; the
                // returned date is stored in RetDate.
                vatModel.RetDate = vatService.checkVat(ref countryCode, ref vatNumber, out valid, out name, out address);
                vatModel.IsValid = valid;
                vatModel.Name = name;
                vatModel.Address = address;
                return vatModel;
            }
            catch (Exception error)
            {
                Trace.TraceError(error.ToString());
                vatModel.IsValid = false;
                return vatModel;
            }
        }
    }
}
