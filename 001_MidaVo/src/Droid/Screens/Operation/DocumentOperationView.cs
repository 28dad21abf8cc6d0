using Android.App;

namespace MidaVo.Droid.Screens.Operation
{
    /// <summary>
    /// The document operation screen (lines of the document being made).
    /// </summary>
    [Activity(Label = "MidaVo.DocumentOperation")]
    public class DocumentOperationView : Activity
    {
    }
}
