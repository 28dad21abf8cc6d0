// Only the navigation target that the app's screens start: the real screen is not in this code
// (see README).
using Android.App;

namespace MidaVo.Droid.Screens.Generic
{
    /// <summary>
    /// Where the signature screens and the browser's Back go for the current document or entity.
    /// </summary>
    [Activity(Label = "MidaVo.GenericTab")]
    public class GenericTabView : Activity
    {
    }
}
