/*
 * Tests task storage through TaskRepository against the shared session database. The constructor
 * runs before each test. It reloads the session, sets a fresh, not started work cycle, and leaves
 * one entity, E1 in company C1, with an empty Tasks table. Visit builds the scheduled visit that
 * every test stores. The tests cover a full save, reload, update and delete cycle, the work-cycle
 * rule when the USES_WORKCICLES parameter is set, and which tasks count as scheduled days.
 */
using System;
using System.Linq;
using MidaVo.Core.Model;
using MidaVo.Core.Repository;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>Visits and scheduled tasks.</summary>
    public class TaskTests
    {
        public TaskTests()
        {
            Session.Load();
            SharedModel.currentWorkCicle = new WorkCicleModel();
            App.Sql("DELETE FROM Tasks; DELETE FROM Entity; INSERT INTO Entity (CompanyID, EntityID, Name) VALUES ('C1', 'E1', 'Ana')");
        }

        /// <summary>
        /// A one-hour scheduled visit for E1. The decimal values check that fractional amounts
        /// survive the round trip.
        /// </summary>
        static TaskModel Visit(DateTime start) => new TaskModel
        {
            TaskType = "VISIT", TaskDescription = "Visita", AssociatedEntity = "E1", TaskStatus = "SCHEDULED",
            TaskStartTime = start, TaskEndTime = start.AddHours(1), ValueOfSalesDocuments = 12.5m, GPSLatitude = 41.15m,
        };

        [Fact]
        public void VisitIsStoredReloadedUpdatedAndDeleted()
        {
            TaskModel task = Visit(new DateTime(2026, 12, 20, 9, 30, 0));
            // Saving is expected to give the task a real TaskID in place of the empty GUID.
            Assert.True(TaskRepository.SaveTask2DB(false, task));
            Assert.NotEqual(Guid.Empty.ToString(), task.TaskID);

            TaskModel loaded = TaskRepository.LoadTask(task.TaskID);
            // The entity name is not set on the model, so the reload has to fill it from E1.
            Assert.Equal("Ana", loaded.EntityName);
            Assert.Equal(new DateTime(2026, 12, 20, 9, 30, 0), loaded.TaskStartTime);
            Assert.Equal(12.5m, loaded.ValueOfSalesDocuments);
            Assert.Equal(41.15m, loaded.GPSLatitude);

            loaded.Observations = "cliente ausente";
            loaded.IsStarted = true;
            // Observations and IsStarted go through their own save, while status and completion go
            // through a second full save. One joined string checks all four after the reload.
            Assert.True(TaskRepository.SaveTaskObservations(loaded));
            loaded.TaskStatus = "DONE";
            loaded.TaskCompleted = true;
            Assert.True(TaskRepository.SaveTask2DB(false, loaded));
            TaskModel done = TaskRepository.LoadTask(task.TaskID);
            Assert.Equal("cliente ausente|True|DONE|True", done.Observations + "|" + done.IsStarted + "|" + done.TaskStatus + "|" + done.TaskCompleted);
            // A single row shows that the second SaveTask2DB updated the task rather than
            // inserting a copy.
            Assert.Equal(1L, App.Scalar("SELECT count(*) FROM Tasks"));

            Assert.True(TaskRepository.DeleteTask(task.TaskID));
            // After delete, LoadTask is expected to return a model with the empty-GUID id rather
            // than null.
            Assert.Equal(Guid.Empty.ToString(), TaskRepository.LoadTask(task.TaskID).TaskID);
        }

        [Fact]
        public void WorkCycleRuleGuardsSavingWhenInUse()
        {
            Session.Parameter("USES_WORKCICLES", "", true);
            // With the rule on, a save with true as its first argument is expected to throw while
            // the cycle is not started. Passing false as the third argument is expected to let the
            // same save through.
            Assert.Throws<Exception>(() => TaskRepository.SaveTask2DB(true, Visit(DateTime.Now)));
            Assert.True(TaskRepository.SaveTask2DB(true, Visit(DateTime.Now), false));

            SharedModel.currentWorkCicle.IsStarted = true;
            SharedModel.currentWorkCicle.CicleID = Guid.NewGuid();
            TaskModel task = Visit(DateTime.Now);
            Assert.True(TaskRepository.SaveTask2DB(true, task));
            // Once the cycle is started, the stored WorkCicleID must equal its CicleID.
            Assert.Equal(SharedModel.currentWorkCicle.CicleID.ToString(), App.Scalar("SELECT WorkCicleID FROM Tasks WHERE TaskID = @p0", task.TaskID));
        }

        [Fact]
        public void ScheduledDaysAreTheOpenScheduledTasksOfTheCompany()
        {
            TaskModel first = Visit(new DateTime(2026, 12, 20, 9, 0, 0));
            Assert.True(TaskRepository.ScheduleNewTask(first));
            // Two open visits, then two that should be left out: one with TaskCompleted set and
            // one with status DONE.
            TaskRepository.ScheduleNewTask(Visit(new DateTime(2026, 12, 22, 15, 0, 0)));
            TaskModel done = Visit(new DateTime(2026, 12, 23, 9, 0, 0));
            done.TaskCompleted = true;
            TaskRepository.ScheduleNewTask(done);
            TaskModel other = Visit(new DateTime(2026, 12, 24, 9, 0, 0));
            other.TaskStatus = "DONE";
            TaskRepository.ScheduleNewTask(other);

            // The results are sorted because only the set of start times is checked. C2 is empty
            // because E1 belongs to C1.
            Assert.Equal(new[] { new DateTime(2026, 12, 20, 9, 0, 0), new DateTime(2026, 12, 22, 15, 0, 0) }, TaskRepository.LoadAllScheduledTasks("C1").OrderBy(d => d));
            Assert.Empty(TaskRepository.LoadAllScheduledTasks("C2"));
        }
    }
}
