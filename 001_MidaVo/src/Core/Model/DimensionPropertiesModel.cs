namespace MidaVo.Core.Model
{
    /// <summary>
    /// The current dimension (size/colour) settings.
    /// </summary>
    public class DimensionPropertiesModel
    {
    }
}
