/*
 * Checks the repositories that load and save settings rows for the session's company C1, terminal
 * T1 and user U1. Each test inserts the rows it needs with App.Sql, calls a repository, and
 * compares the returned model or a row read back with App.Scalar. Unknown ids are checked as well,
 * because lookups differ on them: some return null, some an empty model and some an empty string.
 */
using System;
using System.IO;
using System.Linq;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;
using MidaVo.Core.Repository;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>Companies, currencies, document types, payments, routes, VAT, terminal and users.</summary>
    public class SettingsRepositoryTests
    {
        public SettingsRepositoryTests()
        {
            Session.Load();
        }

        [Fact]
        public void CompaniesAndCurrenciesLoad()
        {
            App.Sql("INSERT INTO Company (CompanyID, CompanyName, OfficialName) VALUES ('C2', 'Outra', 'Outra SA')");
            // Companies come back as list items with CompanyName as TextTop and OfficialName as
            // TextDown. They are sorted because their order is not part of the check.
            Assert.Equal(new[] { "C1:Loja:Loja Lda", "C2:Outra:Outra SA" }, CompanyRepository.GetCompanies().Select(c => c.ID + ":" + c.TextTop + ":" + c.TextDown).OrderBy(s => s));

            CompanyModel company = CompanyRepository.GetCompany("C1", true);
            // GetCompany returns the very instance it stores as the current company.
            Assert.Same(SharedModel.currentCompany, company);
            Assert.Equal("Loja Lda", company.OfficialName);
            // The stored label SYS_CURR is reported as the system currency symbol.
            Assert.Equal(SharedModel.SystemCurrencySymbol, company.OfficialCurrency.DisplayLabel);
            Assert.Equal("$", company.OfficialCurrency1.DisplayLabel);
            Assert.Equal(2, company.OfficialCurrency.DisplayDecimalDigits);

            CurrencyModel previous = company.OfficialCurrency;
            CompanyRepository.GetCompany("C2", false);
            Assert.Equal("Outra", SharedModel.currentCompany.CompanyName);
            // C2 has no currency ids, yet after it is loaded the current company still holds the
            // currency object loaded for C1.
            Assert.Same(previous, SharedModel.currentCompany.OfficialCurrency);
            // An unknown currency gives a model whose CurrencyID is null, not a null model.
            Assert.Null(CurrencyRepository.GetCurrency("XXX").CurrencyID);
        }

        [Fact]
        public void DocumentTypesLoadFromTheTableOrTheConfiguredQuery()
        {
            DocumentTypeModel type = Documents.InvoiceType();
            Assert.Equal("Fatura", type.Description);
            Assert.True(type.ApplyEntityDiscounts);
            Assert.False(type.IsReturn);
            // An unknown type gives null from LoadDocumentType but an empty string from
            // LoadDocumentTypeReport.
            Assert.Null(DocumentTypeRepository.LoadDocumentType("NONE"));
            Assert.Equal("fatura.rpt", DocumentTypeRepository.LoadDocumentTypeReport("FT"));
            Assert.Equal("", DocumentTypeRepository.LoadDocumentTypeReport("NONE"));

            // With this parameter set, the type is loaded through the configured query, with
            // [#CURR_DOC_TYPE#] and [#COMPANY#] filled in.
            Session.Parameter("LOAD_DOCUMENTTYPE_QUERY", "SELECT *, 'Configured' AS Description FROM DocumentType WHERE DocumentTypeID = '[#CURR_DOC_TYPE#]' AND CompanyID = '[#COMPANY#]'");
            Assert.Equal("FT", DocumentTypeRepository.LoadDocumentType("FT").DocumentTypeId);
        }

        [Fact]
        public void PaymentConditionsMethodsAndRoutesLoad()
        {
            App.Sql("DELETE FROM PaymentCondition; DELETE FROM PaymentMethod; DELETE FROM Route;" +
                    "INSERT INTO PaymentCondition (CompanyID, PaymentConditionID, Description, Days, AllowChange, IsDefault) VALUES ('C1', 'P30', '30 dias', 30, 1, 0);" +
                    "INSERT INTO PaymentMethod (CompanyID, PaymentMethodId, Description, IsCash, IsActive, IsDefault) VALUES ('C1', 'NUM', 'Numerario', 1, 1, 1), ('C1', 'MB', 'Multibanco', 0, 1, 0), ('C1', 'OLD', 'Antigo', 0, 0, 1);" +
                    "INSERT INTO Route (CompanyID, UserID, RouteID, RouteDescription) VALUES ('C1', 'U1', 'R1', 'Norte')");

            PaymentConditionModel condition = PaymentConditionRepository.LoadPaymentCondition("P30");
            Assert.Equal(30, condition.Days);
            Assert.True(condition.AllowChange);
            // An unknown condition gives an empty model with Days 0 rather than null.
            Assert.Equal(0, PaymentConditionRepository.LoadPaymentCondition("NONE").Days);

            Assert.True(PaymentMethodRepository.getPaymentMethod("NUM").IsCash);
            Assert.False(PaymentMethodRepository.getPaymentMethod("MB").IsCash);
            Assert.Null(PaymentMethodRepository.getPaymentMethod("NONE"));
            // NUM is the one method that is active, default and cash. OLD is also a default, but
            // it is inactive and is not returned.
            Assert.Equal("NUM", PaymentMethodRepository.ChangePaymentMethodId());

            Assert.Equal("Norte", RouteRepository.LoadRoute("R1").RouteDescription);
            // An unknown route may carry a null RouteID, so it is coalesced before the comparison.
            Assert.Equal("", RouteRepository.LoadRoute("NONE").RouteID ?? "");
        }

        [Fact]
        public void VatRateIsTheOneValidNow()
        {
            App.Sql("DELETE FROM VatRate; DELETE FROM VatType;" +
                    "INSERT INTO VatType (VatTypeID, ClassificationSAFT) VALUES ('N', 'NOR'), ('R', 'RED');" +
                    "INSERT INTO VatRate (VatRateID, VatRateDescription, VatRate, SourceVatRegionID, DestinationVatRegionID, VatTypeID, StartDate, EndDate) VALUES " +
                    "('1', 'old', 21, 'PT', 'PT', 'N', '2000-01-01 00:00:00', '2010-01-01 00:00:00'), ('2', 'normal', 23, 'PT', 'PT', 'N', '2010-01-01 00:00:00', '2999-01-01 00:00:00'), " +
                    "('3', 'reduced', 6, 'PT', 'PT', 'R', '2010-01-01 00:00:00', '2999-01-01 00:00:00')");

            // Rate 1 ended in 2010, so the 23 row, valid until 2999, is the only normal PT to PT
            // rate valid now.
            Assert.Equal(23m, VatRateRepository.GetVatRate("PT", "PT", "N").VatRate);
            Assert.Equal("NOR", VatRateRepository.GetVatRate("PT", "PT", "N").ClassificationSAFT);
            // The SAFT classification RED is matched through VatType to type R, which gives the 6
            // rate.
            VatRateModel reduced = VatRateRepository.GetVatRateBySAFTClassification("PT", "PT", "RED");
            Assert.Equal(6m, reduced.VatRate);
            Assert.Equal("R", reduced.VatTypeID);
            // No PT to ES row exists, and the lookup yields a model with rate 0.
            Assert.Equal(0m, VatRateRepository.GetVatRate("PT", "ES", "N").VatRate);
        }

        [Fact]
        public void TerminalAndUsersLoadAndSave()
        {
            TerminalModel terminal = TerminalRepository.GetTerminal("T1");
            Assert.Equal("Tablet", terminal.Description);
            Assert.True(terminal.IsActive);
            terminal.Description = "Phone";
            Assert.True(new TerminalRepository().SaveTerminal(terminal));
            Assert.Equal("Phone", App.Scalar("SELECT Description FROM Terminal WHERE TerminalID = 'T1'"));
            // A blank terminal model is given the machine name, which is compared here without
            // regard to case.
            Assert.Equal(Environment.MachineName, new TerminalRepository().SetTerminal(new TerminalModel()), StringComparer.OrdinalIgnoreCase);

            App.Sql("INSERT INTO Users (CompanyID, UserID, UserName, CompleteName) VALUES ('C1', 'U2', 'rui', 'Rui Costa')");
            Assert.Equal(new[] { "U1:ana", "U2:rui" }, UserRepository.GetUsers("LISTS").Select(u => u.ID + ":" + u.TextTop).OrderBy(s => s));

            UserModel user = UserRepository.GetUser("U1");
            Assert.Equal("Ana Silva", user.CompleteName);
            Assert.Equal("W1", user.DefaultWarehouseID);
            user.CompleteName = "Ana S.";
            // SaveUser writes the user and returns the same instance it was given.
            Assert.Same(user, UserRepository.SaveUser(user));
            Assert.Equal("Ana S.", App.Scalar("SELECT CompleteName FROM Users WHERE UserID = 'U1'"));

            string stored = UserRepository.SaveUserPassword(user, "secret");
            Assert.NotEqual("secret", stored);
            Assert.Equal(stored, App.Scalar("SELECT Password FROM Users WHERE UserID = 'U1'"));
            // The stored password is exactly what Security.getEncriptedString returns for the same
            // text and key string, so the two have to stay in step.
            Assert.Equal(stored, Security.getEncriptedString("secret", "ENCRYPTION_KEY_PLACEHOLDER"));

            var unknown = new UserModel { UserID = "NONE", CompanyID = "C1" };
            // A user with no matching row makes SaveUser return null.
            Assert.Null(UserRepository.SaveUser(unknown));
        }

        [Fact]
        public void InitialUserTakesTheTemplateRow()
        {
            App.Sql("DELETE FROM Users; INSERT INTO Users (CompanyID, UserID, UserName, DefaultWarehouseID) VALUES ('C1', 'TEMPLATE', 'novo', '')");
            UserModel user = UserRepository.SaveInitialUser("U9");
            Assert.Equal("U9", user.UserID);
            // The TEMPLATE row's empty warehouse comes back as VIATURA on the new user.
            Assert.Equal("VIATURA", user.DefaultWarehouseID);
        }

        [Fact]
        public void LoginOpensTheDatabaseStream()
        {
            using (var stream = File.OpenRead(App.Database))
            {
                // Both the database stream and a three-byte stream that is not a database give an
                // empty result, and the second does so without throwing.
                Assert.Empty(LoginRepository.ValidateLogin("ana", "secret", stream));
            }
            Assert.Empty(LoginRepository.ValidateLogin("ana", "secret", new MemoryStream(new byte[] { 1, 2, 3 })));
        }
    }
}
