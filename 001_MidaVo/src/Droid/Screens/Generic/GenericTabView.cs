using Android.App;

namespace MidaVo.Droid.Screens.Generic
{
    /// <summary>
    /// The tabbed screen of the current document or entity.
    /// </summary>
    [Activity(Label = "MidaVo.GenericTab")]
    public class GenericTabView : Activity
    {
    }
}
