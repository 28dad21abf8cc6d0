namespace MidaVo.Core.Model
{
    /// <summary>
    /// One entry of the list navigation history.
    /// </summary>
    public class ScrollListHistoryItemModel
    {
    }
}
