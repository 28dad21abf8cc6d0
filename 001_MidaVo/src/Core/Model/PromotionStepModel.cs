namespace MidaVo.Core.Model
{
    /// <summary>
    /// One promotion step applied to a document line.
    /// </summary>
    public class PromotionStepModel
    {
    }
}
