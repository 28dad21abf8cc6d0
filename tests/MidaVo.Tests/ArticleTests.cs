/*
 * Checks article lookup, article info text, stock sums and reserved stock through
 * ArticleRepository. The data are rows the constructor writes straight into the app database with
 * App.Sql. Every test starts from the same seed: two articles of company C1, one extra barcode for
 * A1, a two-variable sales formula, and three WarehouseStock rows for A1. Several tests call
 * Session.Parameter partway through and then expect the repository's answers to change.
 */
using System;
using System.Collections.Generic;
using MidaVo.Core.Model;
using MidaVo.Core.Repository;
using Xunit;

namespace MidaVo.Tests
{
    public class ArticleTests
    {
        public ArticleTests()
        {
            Session.Load();
            Documents.InvoiceType();
            // The four seeded tables are emptied first, so rows written by earlier tests cannot
            // leak into lookups or sums.
            App.Sql("DELETE FROM Article; DELETE FROM Barcode; DELETE FROM SalesFormulas; DELETE FROM WarehouseStock;" +
                    "INSERT INTO Article (CompanyID, ArticleID, MainArticleID, Description, BaseUnitPrice, IsVatIncluded, DefaultBarcode, SalesFormulaID, HeadWarehouseStock, ArticleInfo) " +
                    "VALUES ('C1', 'A1', '', 'Caneta', 1.5, 1, '5601', 'F1', 12, 'Azul'), ('C1', 'A2', 'M1', 'Lapis', 0.5, 0, '', '', 0, '');" +
                    "INSERT INTO Barcode (BarcodeID, CompanyID, ArticleID) VALUES ('789', 'C1', 'A1');" +
                    "INSERT INTO SalesFormulas (FormulaID, NumberOfVariables, Description, Formula) VALUES ('F1', 2, 'Area', 'A*B');" +
                    "INSERT INTO WarehouseStock (ArticleID, WarehouseID, Lot, SerialNumber, CurrentStockQuantity) VALUES " +
                    "('A1', 'W1', 'L1', '', 5), ('A1', 'W1', 'L2', '', 3), ('A1', 'W2', 'L1', '', 7)");
        }

        [Fact]
        public void ArticleIsFoundByCodeBarcodeOrDefaultBarcodeWithItsFormula()
        {
            // A1 is found three ways: by ArticleID, through the Barcode table (789), and through
            // its DefaultBarcode column (5601). Its SalesFormulaID F1 brings in the formula A*B
            // with two variables.
            ArticleModel article = ArticleRepository.GetArticle("A1");

            Assert.Equal("Caneta", article.Description);
            Assert.Equal(1.5m, article.BaseUnitPrice);
            Assert.True(article.IsVatIncluded);
            Assert.Equal("A*B", article.SaleFormula.Formula);
            Assert.Equal(2, article.SaleFormula.NumberOfVariables);
            Assert.Equal("A1", ArticleRepository.GetArticle("789").ArticleID);
            Assert.Equal("A1", ArticleRepository.GetArticle("5601").ArticleID);
            Assert.Null(ArticleRepository.GetArticle("NONE"));
        }

        [Fact]
        public void ArticleQueriesFollowTheParameters()
        {
            // M1 exists only as a MainArticleID, so plain lookup misses it. After the
            // USES_MAIN_ARTICLE_ID call, A2 is reported under M1, and the DefaultBarcode 5601 is
            // expected to match nothing.
            Assert.Null(ArticleRepository.GetArticle("M1"));
            Session.Parameter("USES_MAIN_ARTICLE_ID", "", true);
            Assert.Equal("Lapis", ArticleRepository.GetArticle("M1").Description);
            Assert.Equal("M1", ArticleRepository.GetArticle("A2").ArticleID);
            Assert.Null(ArticleRepository.GetArticle("5601"));

            Session.Parameter("LOAD_ARTICLE_QUERY_SKIP_BARCODE", "", true);
            Assert.Null(ArticleRepository.GetArticle("789"));

            // The custom query's [#INPUT_ARTICLE#] and [#COMPANY#] placeholders stand for the
            // typed text and the company, so looking up the description Caneta yields A1.
            Session.Parameter("LOAD_ARTICLE_QUERY", "SELECT * FROM Article WHERE Description = '[#INPUT_ARTICLE#]' and CompanyID = '[#COMPANY#]'");
            Assert.Equal("A1", ArticleRepository.GetArticle("Caneta").ArticleID);
        }

        [Fact]
        public void ArticleInfoComesFromItsQueryOrShowsStockAndPrice()
        {
            ArticleModel article = ArticleRepository.GetArticle("A1");
            ArticleRepository.GetArticleInfo(article);
            // Stock 12 comes from HeadWarehouseStock and price 1.50 from BaseUnitPrice. The seeded
            // ArticleInfo text follows after a blank line.
            Assert.Equal("Stock: 12.000 " + Environment.NewLine + "Preço: 1.50€" + Environment.NewLine + Environment.NewLine + "Azul", article.ArticleInfo);

            // The literal '/n' in the query's output is expected to become Environment.NewLine in
            // ArticleInfo.
            Session.Parameter("CATALOG_ARTICLE_INFO_QUERY", "SELECT Description || '/n' || ArticleID FROM Article WHERE CompanyID = '[#COMPANY#]'");
            Assert.Equal("Caneta" + Environment.NewLine + "A1", ArticleRepository.GetArticleInfo(article).ArticleInfo);
        }

        [Fact]
        public void StockIsSummedForTheWarehouseAndLot()
        {
            // With empty lot and warehouse, the two W1 rows sum to 5 + 3 = 8. Naming W2 gives its
            // single row, 7, and lot L2 gives 3. No seeded row has an empty Lot, and after the
            // ALLOW_EMPTY_LOTS call the empty lot is expected to yield 0.
            Assert.Equal(8m, ArticleRepository.GetAvailableStock("A1", "", ""));
            Assert.Equal(7m, ArticleRepository.GetAvailableStock("A1", "", "", "W2"));
            Assert.Equal(3m, ArticleRepository.GetAvailableStock("A1", "L2", ""));
            Assert.Equal(0m, ArticleRepository.GetAvailableStock("NONE", "", ""));
            Session.Parameter("ALLOW_EMPTY_LOTS", "", true);
            Assert.Equal(0m, ArticleRepository.GetAvailableStock("A1", "", ""));
        }

        [Fact]
        public void ReservedStockCountsTheDocumentsOtherLiveLines()
        {
            var lines = new List<DocumentLineModel>
            {
                new DocumentLineModel { LineNumber = 1, ArticleId = "A1", Lot = "L1", Quantity = 2 },
                new DocumentLineModel { LineNumber = 2, ArticleId = "A1", Lot = "L1", Quantity = 3 },
                new DocumentLineModel { LineNumber = 3, ArticleId = "A1", Lot = "L1", Quantity = 4, IsDeleted = true },
                new DocumentLineModel { LineNumber = 4, ArticleId = "A1", Lot = "L2", Quantity = 5 },
            };

            Assert.Equal(5m, ArticleRepository.GetReservedStockByArticle(lines, "A1", "L1", "", "", ""));
            Assert.Equal(2m, ArticleRepository.GetReservedStockByArticle(lines, "A1", "L1", "", "", "", 2, true));
        }
    }
}
