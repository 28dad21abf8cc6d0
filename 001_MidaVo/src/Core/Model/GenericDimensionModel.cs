namespace MidaVo.Core.Model
{
    /// <summary>
    /// One size/colour item of the temporary basket.
    /// </summary>
    public class GenericDimensionModel
    {
    }
}
