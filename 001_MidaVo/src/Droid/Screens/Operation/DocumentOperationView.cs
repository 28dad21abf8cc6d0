// Only the navigation target that the app's screens start: the real screen is not in this code
// (see README).
using Android.App;

namespace MidaVo.Droid.Screens.Operation
{
    /// <summary>
    /// Where the browser's Back goes from a preview of the document being made.
    /// </summary>
    [Activity(Label = "MidaVo.DocumentOperation")]
    public class DocumentOperationView : Activity
    {
    }
}
