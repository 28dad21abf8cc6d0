using Android.App;
using Android.Content;
using Android.OS;
using MidaVo.Core.Helpers;

namespace MidaVo.Droid.Helpers
{
    /// <summary>
    /// Messages and questions shown to the user.
    /// </summary>
    public static class ErrorHandler
    {
        public static void HandleErrorMessage(Context context, string message, string title = "")
        {
            MsgBox(context, message, title);
        }

        public static void MsgBox(Context context, string message, string title)
        {
            new AlertDialog.Builder(context)
                .SetTitle(title)
                .SetMessage(message)
                .SetPositiveButton("OK", (sender, args) => { })
                .Show();
        }

        /// <summary>
        /// Asks a yes/no question and waits for the answer: the UI thread's message loop keeps
        /// running until a button is pressed. True for yes.
        /// </summary>
        public static bool HandleQuestionMessageSync(Context context, string message, string title = "")
        {
            bool answer = false;
            Handler handler = new Handler(msg => { throw new Java.Lang.RuntimeException(); });
            new AlertDialog.Builder(context)
                .SetTitle(title)
                .SetMessage(message)
                .SetCancelable(false)
                .SetPositiveButton(GeneralHelpers.translate("Sim"), (sender, args) => { answer = true; handler.SendMessage(handler.ObtainMessage()); })
                .SetNegativeButton(GeneralHelpers.translate("Não"), (sender, args) => { answer = false; handler.SendMessage(handler.ObtainMessage()); })
                .Show();
            try { Looper.Loop(); }
            catch (Java.Lang.RuntimeException) { }
            return answer;
        }
    }
}
