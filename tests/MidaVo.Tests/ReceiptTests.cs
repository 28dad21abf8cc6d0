/*
 * Builds a receipt in memory and checks how its totals combine paid-document lines, payments and
 * interest. The line marked IsToDelete and the payment marked IsDeleted are left out of every
 * total.
 */
using MidaVo.Core.Model;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>Receipts: the totals of paid documents, payments and interest.</summary>
    public class ReceiptTests
    {
        [Fact]
        public void ReceiptTotalsCountLiveLinesPaymentsAndInterest()
        {
            Session.Load();
            var receipt = new DocumentAccountingModel(Documents.InvoiceType(), SharedModel.currentEntity);
            // A new receipt starts with a temporary identifier, asserted here for the session's
            // invoice type and user.
            Assert.Equal("#DOCTMP_FT_E1_U1", receipt.DocumentID);

            receipt.DocumentAccountingLines.Add(new DocumentAccountingLineModel { PayedDocumentSignal = "+", PayedDocumentInPaymentValue = 120m, InterestValue = 3.5m });
            receipt.DocumentAccountingLines.Add(new DocumentAccountingLineModel { PayedDocumentSignal = "-", PayedDocumentInPaymentValue = 20m });
            receipt.DocumentAccountingLines.Add(new DocumentAccountingLineModel { PayedDocumentSignal = "+", PayedDocumentInPaymentValue = 50m, InterestValue = 2m, IsToDelete = true });
            receipt.DocumentAccountingPayments.Add(new DocumentAccountingPaymentModel { Signal = "+", PaydValueInOfficialCurrency = 110m });
            receipt.DocumentAccountingPayments.Add(new DocumentAccountingPaymentModel { Signal = "+", PaydValueInOfficialCurrency = 5m, InterestRate = 1m, InterestValue = 1m });
            receipt.DocumentAccountingPayments.Add(new DocumentAccountingPaymentModel { Signal = "+", PaydValueInOfficialCurrency = 1000m, IsDeleted = true });

            // Worked totals: gross is 120 - 20 = 100, with the deleted 50 line ignored. Interest
            // is 3.5 from lines plus 1 from payments, which gives 4.5. The value is 100 + 4.5 =
            // 104.5. The amount paid is 110 + 5 = 115, with the deleted 1000 ignored. Change is
            // 104.5 - 115 = -10.5.
            Assert.Equal(1.00m, receipt.InterestPaymentsValue);
            Assert.Equal(4.50m, receipt.InterestTotalValue);
            Assert.Equal(100.00m, receipt.DocumentGrossValue);
            Assert.Equal(104.50m, receipt.DocumentValue);
            Assert.Equal(115.00m, receipt.DocumentInPaymentValue);
            Assert.Equal(-10.50m, receipt.DocumentChangeValue);
        }
    }
}
