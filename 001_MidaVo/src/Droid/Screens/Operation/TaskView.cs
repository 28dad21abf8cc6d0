using Android.App;
using MidaVo.Core.Model;

namespace MidaVo.Droid.Screens.Operation
{
    /// <summary>
    /// The task screen. Its callers set what it opens for before starting it: a new task, a
    /// task's detail, its notes, a completed task or a new task for the current entity.
    /// </summary>
    [Activity(Label = "MidaVo.Task")]
    public class TaskView : Activity
    {
        public static bool NewTask;
        public static bool TaskDetail;
        public static bool TaskObservation;
        public static bool CompletedTask;
        public static bool NewTaskFromEntity;
        public static TaskModel CurrentTask;
    }
}
