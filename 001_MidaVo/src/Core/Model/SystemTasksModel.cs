namespace MidaVo.Core.Model
{
    /// <summary>
    /// A background system task the application runs.
    /// </summary>
    public class SystemTasksModel
    {
    }
}
