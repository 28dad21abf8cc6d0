/*
 * Reads, writes and deletes rows of the local tasks table by concatenating SQL text, passing each
 * text value through EscapeSql. Every method works through static state on SharedModel: the reader
 * SkyDBDataReader, the command SkyDBCommand and the connection SkyDBConnection, so each call
 * replaces whatever reader or command an earlier call left there. Readers are released with
 * SkyDBDataReaderClose once they have been read. Each write chooses between two SQL variants: when
 * SharedModel.currentWorkCicle has a non-empty CicleID, the SQL also sets WorkCicleID. SaveTask2DB
 * tries an UPDATE first and falls back to an INSERT under a new Guid. LoadTask, SaveTask2DB and
 * ScheduleNewTask rethrow failures as a plain Exception that carries only the original message,
 * while SaveTaskObservations returns false instead.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Threading.Tasks;
using MidaVo.Core.Model;
using MidaVo.Core.Repository;
using MidaVo.Core.Helpers;


namespace MidaVo.Core.Repository
{
    /// <summary>
    /// Has only static members and no instance state, so every call depends on the current values
    /// held by SharedModel.
    /// </summary>
    public class TaskRepository

    {
        /// <summary>
        /// Doubles each single quote so that a value stays inside the quoted SQL literal around it:
        /// O'Hara becomes O''Hara. Null returns null, and string concatenation then turns it into
        /// nothing, so a null field is written as '' and not as SQL NULL.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns a new TaskModel even when no row matches the id; in that case no property is
        /// assigned and the object keeps whatever TaskModel sets by default. The left outer join on
        /// entityid = associatedentity supplies EntityName, and ifnull turns a missing entity into
        /// ''.
        /// </summary>
        public static TaskModel LoadTask(string _taskID)
        {

            try
            {
                TaskModel item = new TaskModel();

                SharedModel.SkyDBDataReader = SharedModel.SqlReader("select ifnull(name,'') as EntityName,tasks.* from tasks  left outer join entity on entityid = associatedentity where taskID='" + EscapeSql(_taskID) + "'", ref SharedModel.SkyDBDataReader);
                // Only the first row is read. If several rows shared the id, the rest would be
                // ignored.
                if (SharedModel.SkyDBDataReader.Read())
                {
                    // These three reads have no try of their own, so an error here reaches the
                    // outer catch and fails the whole load, unlike the guarded reads below.
                    item.CompanyID = SharedModel.SkyDBDataReader["CompanyID"].ToString();
                    item.UserID = SharedModel.SkyDBDataReader["UserID"].ToString();
                    item.TaskID = SharedModel.SkyDBDataReader["TaskID"].ToString();
                    // Each optional column is read inside its own try with an empty catch. A
                    // missing column or a value that fails to parse leaves only that property
                    // unassigned, and the remaining columns are still read.
                    try
                    {
                        item.TaskType = SharedModel.SkyDBDataReader["TaskType"].ToString();
                    }
                    catch { }
                    try
                    {
                        item.TaskDescription = SharedModel.SkyDBDataReader["TaskDescription"].ToString();
                    }
                    catch { }
                    try
                    {
                        item.AssociatedEntity = SharedModel.SkyDBDataReader["AssociatedEntity"].ToString();
                    }
                    catch { }

                    try
                    {
                        item.AssociatedDynPage = SharedModel.SkyDBDataReader["AssociatedDynPage"].ToString();
                    }
                    catch { }

                    try
                    {
                        // int.Parse works on the text form, so "3" gives 3, while empty or
                        // non-numeric text throws and is swallowed.
                        item.NumberOfDocuments = int.Parse(SharedModel.SkyDBDataReader["NumberOfDocuments"].ToString());
                    }
                    catch { }

                    try
                    {
                        // decimal.Parse uses the current culture's number format, so whether
                        // stored text parses depends on the device culture.
                        item.ValueOfSalesDocuments = decimal.Parse(SharedModel.SkyDBDataReader["ValueOfSalesDocuments"].ToString());
                    }
                    catch { }
                    try
                    {
                        item.ValueOfAccountDocuments = decimal.Parse(SharedModel.SkyDBDataReader["ValueOfAccountDocuments"].ToString());
                    }
                    catch { }
                    try
                    {
                        // DateTime.Parse also follows the current culture. An unparsable value
                        // leaves TaskStartTime unassigned.
                        item.TaskStartTime = DateTime.Parse(SharedModel.SkyDBDataReader["TaskStartTime"].ToString());
                    }
                    catch { }
                    try
                    {
                        item.TaskEndTime = DateTime.Parse(SharedModel.SkyDBDataReader["TaskEndTime"].ToString());
                    }
                    catch { }
                    try
                    {
                        item.TaskStatus = SharedModel.SkyDBDataReader["TaskStatus"].ToString();
                    }
                    catch { }
                    try
                    {
                        // bool.Parse accepts only "True" or "False", ignoring case and surrounding
                        // spaces. Any other text throws and is swallowed, which leaves
                        // TaskCompleted unassigned.
                        item.TaskCompleted = bool.Parse(SharedModel.SkyDBDataReader["TaskCompleted"].ToString());
                    }
                    catch { }
                    try
                    {
                        item.GPSLatitude = decimal.Parse(SharedModel.SkyDBDataReader["GPSLatitude"].ToString());
                    }
                    catch { }
                    try
                    {
                        item.GPSLongitude = decimal.Parse(SharedModel.SkyDBDataReader["GPSLongitude"].ToString());
                    }
                    catch { }
                    try
                    {
                        item.AssociatedEntityAddress = SharedModel.SkyDBDataReader["AssociatedEntityAddress"].ToString();
                    }
                    catch { }
                    try
                    {
                        item.Observations = SharedModel.SkyDBDataReader["Observations"].ToString();
                    }
                    catch { }
                    try
                    {
                        item.IsStarted = bool.Parse(SharedModel.SkyDBDataReader["IsStarted"].ToString());
                    }
                    catch { }
                    try
                    {
                        item.IsFinished = bool.Parse(SharedModel.SkyDBDataReader["IsFinished"].ToString());
                    }
                    catch { }
                    try
                    {
                        item.ContactType = SharedModel.SkyDBDataReader["ContactType"].ToString();
                    }
                    catch { }
                    try
                    {
                        item.ContactName = SharedModel.SkyDBDataReader["ContactName"].ToString();
                    }
                    catch { }
                    try
                    {
                        item.TargetSaleDocument = SharedModel.SkyDBDataReader["TargetSaleDocument"].ToString();
                    }
                    catch { }
                    try
                    {
                        item.TargetAccountingDocument = SharedModel.SkyDBDataReader["TargetAccountingDocument"].ToString();
                    }
                    catch { }
                    try
                    {
                        item.FreeField01 = SharedModel.SkyDBDataReader["FreeField01"].ToString();
                    }
                    catch { }
                    try
                    {
                        item.TaskTargetType = SharedModel.SkyDBDataReader["TaskTargetType"].ToString();
                    }
                    catch { }

                    try
                    {
                        // EntityName comes from the ifnull alias in the query, not from a column
                        // of tasks.
                        item.EntityName = SharedModel.SkyDBDataReader["EntityName"].ToString();
                    }
                    catch { }
                    

                }
                // Closes the shared reader before returning so that the next SqlReader call can
                // reuse SharedModel.SkyDBDataReader.
                SharedModel.SkyDBDataReaderClose();
                return item;
            }
            catch (Exception ex)
            {
                // Also closes the shared reader on failure. The new Exception keeps only the
                // message, so the caller sees neither the original exception type nor its stack
                // trace.
                SharedModel.SkyDBDataReaderClose();
                throw new Exception(ex.Message);
            }
        }



        /// <summary>
        /// Returns false only when the INSERT path gets -1 back; otherwise it returns true. FromNow
        /// matters only on the INSERT path, where false leaves WorkCicleID out even while a cycle
        /// is running. Passing ValidateWorkCicle false skips the work-cycle guard.
        /// </summary>
        public static Boolean SaveTask2DB(Boolean FromNow, TaskModel task, Boolean ValidateWorkCicle = true)
        {

            try
            {

                // The guard throws only when all three conditions hold: the caller asked for
                // validation, the USES_WORKCICLES parameter's BitValue is set, and the current
                // cycle is not started. It throws inside the try, so the caller receives the
                // translated message wrapped in a plain Exception.
                if (ValidateWorkCicle && SharedModel.GetAppParameter("USES_WORKCICLES").BitValue && !(SharedModel.currentWorkCicle.IsStarted))
                {
                    throw new Exception(GeneralHelpers.translate("Deve iniciar o Ciclo de Trabalho antes de efectuar qualquer operação!"));
                }




                string strSql = "";
                // Stays 0 when no UPDATE runs, which sends control into the INSERT branch below.
                int result1 = 0;

                // Any id other than the all-zero Guid string is treated as an existing row and
                // updated first.
                if (task.TaskID != Guid.Empty.ToString())
                {
                    // The two UPDATE variants differ only in that the second one also stamps
                    // WorkCicleID with the running cycle's id.
                    if (SharedModel.currentWorkCicle.CicleID == Guid.Empty)
                    {
                        // TaskEndTime, RealEndTime and UpdateDate are all set to the current time
                        // rather than taken from the task. Booleans are written as 0 or 1 through
                        // Convert.ToInt32, and decimals go through FormatToOfficialCurrency2SQL
                        // applied to their ToString text. Type, description, entity and GPS
                        // columns are left untouched.
                        strSql = "UPDATE tasks SET Produtivity=" + Convert.ToInt32(task.Produtivity).ToString() + ",UnproductivityReasonID='" + EscapeSql(task.UnproductivityReasonID) + "',UnproductivityReason='" + EscapeSql(task.UnproductivityReason) + "',"
                        + "  TaskStatus='" + EscapeSql(task.TaskStatus) + "',"
                        + "  TaskEndTime='" + GeneralHelpers.FormatDateTimeToString(DateTime.Now) + "',"
                        + "NumberOfDocuments=" + task.NumberOfDocuments + ", ValueOfSalesDocuments=" + GeneralHelpers.FormatToOfficialCurrency2SQL(task.ValueOfSalesDocuments.ToString()) + ", "
                    + "ValueOfAccountDocuments=" + GeneralHelpers.FormatToOfficialCurrency2SQL(task.ValueOfAccountDocuments.ToString()) + ","
                        + "TaskCompleted=" + Convert.ToInt32(task.TaskCompleted).ToString() + ", "
                         + "RealEndTime='" + GeneralHelpers.FormatDateTimeToString(DateTime.Now) + "',"
                             + "UpdateDate='" + GeneralHelpers.FormatDateTimeToString(DateTime.Now) + "',"
                             + "UpdateUser='" + SharedModel.currentUser.UserID + "' "
                        + "WHERE TaskID='" + EscapeSql(task.TaskID) + "'"
                        ;

                        // The command is only stored on SharedModel here; it runs after the
                        // branch, at the SqlExecuteCommand call.
                        SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand(strSql, SharedModel.SkyDBConnection);
                    }
                    else
                    {

                        // Produces the same column set as the UPDATE above, with
                        // WorkCicleID='<cycle guid>' in front of the other columns.
                        strSql = "UPDATE tasks SET WorkCicleID='" + SharedModel.currentWorkCicle.CicleID.ToString() + "' , Produtivity=" + Convert.ToInt32(task.Produtivity).ToString() + ",UnproductivityReasonID='" + EscapeSql(task.UnproductivityReasonID) + "',UnproductivityReason='" + EscapeSql(task.UnproductivityReason) + "',"
                            + "  TaskStatus='" + EscapeSql(task.TaskStatus) + "',"
                             + "  TaskEndTime='" + GeneralHelpers.FormatDateTimeToString(DateTime.Now) + "',"
                            + "NumberOfDocuments=" + task.NumberOfDocuments + ", ValueOfSalesDocuments=" + GeneralHelpers.FormatToOfficialCurrency2SQL(task.ValueOfSalesDocuments.ToString()) + ", "
                        + "ValueOfAccountDocuments=" + GeneralHelpers.FormatToOfficialCurrency2SQL(task.ValueOfAccountDocuments.ToString()) + ","
                            + "TaskCompleted=" + Convert.ToInt32(task.TaskCompleted).ToString() + ", "
                             + "RealEndTime='" + GeneralHelpers.FormatDateTimeToString(DateTime.Now) + "',"
                            + "UpdateDate='" + GeneralHelpers.FormatDateTimeToString(DateTime.Now) + "',"
                            + "UpdateUser='" + SharedModel.currentUser.UserID + "' "
                        + "WHERE TaskID='" + EscapeSql(task.TaskID) + "'"
                        ;

                        SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand(strSql, SharedModel.SkyDBConnection);
                    }




                    // The result is used as the affected-row count. A value of 0 or less means no
                    // row had this TaskID, and the INSERT below handles that case.
                    result1 = SharedModel.SqlExecuteCommand(SharedModel.SkyDBCommand);
                }

                // The INSERT runs either for a task with the empty Guid id or for an UPDATE that
                // matched nothing. In the second case the task is stored under a brand-new id
                // rather than its old one.
                if (task.TaskID == Guid.Empty.ToString() || result1 <= 0)
                {
                    // Overwrites TaskID on the caller's object, so after the call the caller holds
                    // the id of the inserted row.
                    task.TaskID = Guid.NewGuid().ToString();

                    // Without a running cycle, or when FromNow is false, the INSERT leaves out
                    // WorkCicleID. In both variants RealStartTime is the current time,
                    // TaskStartTime and TaskEndTime come from the task, and CreationUser and
                    // UpdateUser are both the current user.
                    if (SharedModel.currentWorkCicle.CicleID == Guid.Empty || FromNow == false)
                    {
                        //Não há ciclo de trabalho iniciado!
                        strSql = "INSERT INTO Tasks ( CompanyID, UserID,TaskID,TaskType, TaskDescription, AssociatedEntity,NumberOfDocuments, ValueOfSalesDocuments, ValueOfAccountDocuments,TaskStatus, Produtivity,UnproductivityReasonID,UnproductivityReason, TaskCompleted,AssociatedEntityAddress,GPSLatitude,GPSLongitude,  CreationUser, UpdateUser,CurrentRoute,TaskStartTime,TaskEndTime, RealStartTime) "
                                + "VALUES ('" + SharedModel.currentCompany.CompanyID + "','" + SharedModel.currentUser.UserID + "','" + task.TaskID + "','" + EscapeSql(task.TaskType) + "','" + EscapeSql(task.TaskDescription) + "', '" + EscapeSql(task.AssociatedEntity) + "'," + task.NumberOfDocuments + ","
                                + GeneralHelpers.FormatToOfficialCurrency2SQL(task.ValueOfSalesDocuments.ToString()) + ","
                                + GeneralHelpers.FormatToOfficialCurrency2SQL(task.ValueOfAccountDocuments.ToString()) + ",'"
                                + EscapeSql(task.TaskStatus) + "','" + task.Produtivity + "','" + EscapeSql(task.UnproductivityReasonID) + "','" + EscapeSql(task.UnproductivityReason) + "'," + Convert.ToInt32(task.TaskCompleted) + ",'" + EscapeSql(task.AssociatedEntityAddress) + "'," + GeneralHelpers.FormatDecimal2SQL(task.GPSLatitude) + "," + GeneralHelpers.FormatDecimal2SQL(task.GPSLongitude) + ",'" + SharedModel.currentUser.UserID + "', '" + SharedModel.currentUser.UserID + "', '" + EscapeSql(task.CurrentRoute) + "','" +
                                GeneralHelpers.FormatDateTimeToString(task.TaskStartTime) + "','" + GeneralHelpers.FormatDateTimeToString(task.TaskEndTime) + "','" + GeneralHelpers.FormatDateTimeToString(DateTime.Now) + "')";

                        SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand(strSql, SharedModel.SkyDBConnection);
                    }
                    else
                    {
                        //Existe um ciclo de trabalho iniciado
                        strSql = "INSERT INTO Tasks (WorkCicleID, CompanyID, UserID,TaskID,TaskType, TaskDescription, AssociatedEntity,NumberOfDocuments, ValueOfSalesDocuments, ValueOfAccountDocuments,TaskStatus, Produtivity,UnproductivityReasonID,UnproductivityReason, TaskCompleted,AssociatedEntityAddress,GPSLatitude,GPSLongitude,  CreationUser, UpdateUser,CurrentRoute,TaskStartTime,TaskEndTime, RealStartTime) "
                                + "VALUES ('" + SharedModel.currentWorkCicle.CicleID.ToString() + "' ,'" + SharedModel.currentCompany.CompanyID + "','" + SharedModel.currentUser.UserID + "','" + task.TaskID + "','" + EscapeSql(task.TaskType) + "','" + EscapeSql(task.TaskDescription) + "', '" + EscapeSql(task.AssociatedEntity) + "'," + task.NumberOfDocuments + ","
                                + GeneralHelpers.FormatToOfficialCurrency2SQL(task.ValueOfSalesDocuments.ToString()) + ","
                                + GeneralHelpers.FormatToOfficialCurrency2SQL(task.ValueOfAccountDocuments.ToString()) + ",'"
                                + EscapeSql(task.TaskStatus) + "','" + task.Produtivity + "','" + EscapeSql(task.UnproductivityReasonID) + "','" + EscapeSql(task.UnproductivityReason) + "'," + Convert.ToInt32(task.TaskCompleted) + ",'" + EscapeSql(task.AssociatedEntityAddress) + "'," + GeneralHelpers.FormatDecimal2SQL(task.GPSLatitude) + "," + GeneralHelpers.FormatDecimal2SQL(task.GPSLongitude) + ",'" + SharedModel.currentUser.UserID + "', '" + SharedModel.currentUser.UserID + "', '" + EscapeSql(task.CurrentRoute) + "','" +
                                GeneralHelpers.FormatDateTimeToString(task.TaskStartTime) + "','" + GeneralHelpers.FormatDateTimeToString(task.TaskEndTime) + "','" + GeneralHelpers.FormatDateTimeToString(DateTime.Now) + "')";

                        SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand(strSql, SharedModel.SkyDBConnection);
                    }



                    // Executes the INSERT through the SqlExecuteCommand overload that takes SQL
                    // text. Only a result of -1 counts as failure, and any other value returns
                    // true.
                    if (SharedModel.SqlExecuteCommand(strSql) == -1)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Closes whatever reader is open on SharedModel, then rethrows the message as a
                // plain Exception.
                SharedModel.SkyDBDataReaderClose();
                throw new Exception(ex.Message);
            }



        }

        /// <summary>
        /// Updates the follow-up fields of an existing task by TaskID and never inserts. It returns
        /// true whether or not a row matched, because the execute result is ignored. Any exception
        /// is swallowed and turned into false.
        /// </summary>
        public static Boolean SaveTaskObservations(TaskModel task)
        {

            try
            {
                // TaskStartTime is taken from the task here, unlike SaveTask2DB, which stamps the
                // current time. IsStarted, IsFinished and TaskCompleted are written as 0 or 1, and
                // the end times and GPS values are not changed.
                SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand("UPDATE tasks SET Observations='" + EscapeSql(task.Observations) + "', IsStarted=" + Convert.ToInt32(task.IsStarted).ToString() + ", IsFinished=" + Convert.ToInt32(task.IsFinished).ToString() + ", ContactType='" + EscapeSql(task.ContactType) + "',ContactName='" + EscapeSql(task.ContactName) + "', TargetSaleDocument='" + EscapeSql(task.TargetSaleDocument) + "', TargetAccountingDocument='" + EscapeSql(task.TargetAccountingDocument) + "', FreeField01='" + EscapeSql(task.FreeField01) + "', TaskTargetType='" + EscapeSql(task.TaskTargetType) + "', TaskStatus='" + EscapeSql(task.TaskStatus) + "', TaskStartTime='" + GeneralHelpers.FormatDateTimeToString(task.TaskStartTime) + "', TaskCompleted = " + Convert.ToInt32(task.TaskCompleted).ToString() + " WHERE TaskID='" + EscapeSql(task.TaskID) + "'", SharedModel.SkyDBConnection);

                // The returned row count is discarded, so an unknown TaskID still leads to true.
                SharedModel.SqlExecuteCommand(SharedModel.SkyDBCommand);
                return true;

            }
            catch
            {
                //Não é possível gravar, devolver falso...
                SharedModel.SkyDBDataReaderClose();
                return false;
            }
        }


        /// <summary>
        /// Returns one start time for each incomplete task with status SCHEDULED in the given
        /// company. Duplicates are kept, and because the query has no ORDER BY, the list follows
        /// whatever order SQLite returns.
        /// </summary>
        public static List<DateTime> LoadAllScheduledTasks(string companyID)
        {
            List<DateTime> Tasks = new List<DateTime>();
            // strftime turns taskstarttime into text of the form year-month-day
            // hour:minute:second, which DateTime.Parse then reads back. If SQLite cannot interpret
            // the stored value, strftime yields NULL.
            SharedModel.SkyDBDataReader = SharedModel.SqlReader("select strftime('%Y-%m-%d %H:%M:%S', taskstarttime) as Date from tasks where TaskCompleted = 0 and taskstatus = 'SCHEDULED' and CompanyID = '" + EscapeSql(companyID) + "'", ref SharedModel.SkyDBDataReader);

            while (SharedModel.SkyDBDataReader.Read())
            {
                // This method has no try, so a value that DateTime.Parse rejects throws straight
                // to the caller before SkyDBDataReaderClose runs.
                Tasks.Add(DateTime.Parse(SharedModel.SkyDBDataReader["Date"].ToString()));
            }

            SharedModel.SkyDBDataReaderClose();

            return Tasks;
        }

        /// <summary>
        /// Deletes every row with the given TaskID and returns true even when none matched. It runs
        /// ExecuteNonQuery on the command directly instead of going through SqlExecuteCommand.
        /// </summary>
        public static bool DeleteTask(string taskID)
        {
            try
            {
                string strsql;

                strsql = "DELETE FROM Tasks WHERE TASKID = '" + EscapeSql(taskID) + "'";

                SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand(strsql, SharedModel.SkyDBConnection);
                SharedModel.SkyDBCommand.ExecuteNonQuery();


                return true;

            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception object, but resets its stack trace to this
                // point.
                throw ex;
            }
        }


        /// <summary>
        /// Always inserts a new row under a fresh Guid, replacing task.TaskID on the caller's
        /// object. Unlike SaveTask2DB, it has no work-cycle guard and no FromNow switch, so
        /// WorkCicleID is written whenever the current cycle id is non-empty.
        /// </summary>
        public static bool ScheduleNewTask(TaskModel task)
        {

            try
            {

                string strSql;
                
                task.TaskID = Guid.NewGuid().ToString();

                // Apart from that missing guard and switch, the branch builds the same two INSERT
                // variants as SaveTask2DB, with RealStartTime set to the current time.
                if (SharedModel.currentWorkCicle.CicleID == Guid.Empty)
                {
                    //Não há ciclo de trabalho iniciado!
                    strSql = "INSERT INTO Tasks (CompanyID, UserID,TaskID,TaskType, TaskDescription, AssociatedEntity,NumberOfDocuments, ValueOfSalesDocuments, ValueOfAccountDocuments,TaskStatus, Produtivity,UnproductivityReasonID,UnproductivityReason, TaskCompleted,AssociatedEntityAddress,GPSLatitude,GPSLongitude,  CreationUser, UpdateUser,CurrentRoute,TaskStartTime,TaskEndTime, RealStartTime) "
                            + "VALUES ('" + SharedModel.currentCompany.CompanyID + "','" + SharedModel.currentUser.UserID + "','" + task.TaskID + "','" + EscapeSql(task.TaskType) + "','" + EscapeSql(task.TaskDescription) + "', '" + EscapeSql(task.AssociatedEntity) + "'," + task.NumberOfDocuments + ","
                            + GeneralHelpers.FormatToOfficialCurrency2SQL(task.ValueOfSalesDocuments.ToString()) + ","
                            + GeneralHelpers.FormatToOfficialCurrency2SQL(task.ValueOfAccountDocuments.ToString()) + ",'"
                            + EscapeSql(task.TaskStatus) + "','" + task.Produtivity + "','" + EscapeSql(task.UnproductivityReasonID) + "','" + EscapeSql(task.UnproductivityReason) + "'," + Convert.ToInt32(task.TaskCompleted) + ",'" + EscapeSql(task.AssociatedEntityAddress) + "'," + GeneralHelpers.FormatDecimal2SQL(task.GPSLatitude) + "," + GeneralHelpers.FormatDecimal2SQL(task.GPSLongitude) + ",'" + SharedModel.currentUser.UserID + "', '" + SharedModel.currentUser.UserID + "', '" + EscapeSql(task.CurrentRoute) + "','" +
                            GeneralHelpers.FormatDateTimeToString(task.TaskStartTime) + "','" + GeneralHelpers.FormatDateTimeToString(task.TaskEndTime) + "','" + GeneralHelpers.FormatDateTimeToString(DateTime.Now) + "')";

                    SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand(strSql, SharedModel.SkyDBConnection);
                }
                else
                {
                    //Existe um ciclo de trabalho iniciado
                    strSql = "INSERT INTO Tasks (WorkCicleID, CompanyID, UserID,TaskID,TaskType, TaskDescription, AssociatedEntity,NumberOfDocuments, ValueOfSalesDocuments, ValueOfAccountDocuments,TaskStatus, Produtivity,UnproductivityReasonID,UnproductivityReason, TaskCompleted,AssociatedEntityAddress,GPSLatitude,GPSLongitude,  CreationUser, UpdateUser,CurrentRoute,TaskStartTime,TaskEndTime, RealStartTime) "
                            + "VALUES ('" + SharedModel.currentWorkCicle.CicleID.ToString() + "' ,'" + SharedModel.currentCompany.CompanyID + "','" + SharedModel.currentUser.UserID + "','" + task.TaskID + "','" + EscapeSql(task.TaskType) + "','" + EscapeSql(task.TaskDescription) + "', '" + EscapeSql(task.AssociatedEntity) + "'," + task.NumberOfDocuments + ","
                            + GeneralHelpers.FormatToOfficialCurrency2SQL(task.ValueOfSalesDocuments.ToString()) + ","
                            + GeneralHelpers.FormatToOfficialCurrency2SQL(task.ValueOfAccountDocuments.ToString()) + ",'"
                            + EscapeSql(task.TaskStatus) + "','" + task.Produtivity + "','" + EscapeSql(task.UnproductivityReasonID) + "','" + EscapeSql(task.UnproductivityReason) + "'," + Convert.ToInt32(task.TaskCompleted) + ",'" + EscapeSql(task.AssociatedEntityAddress) + "'," + GeneralHelpers.FormatDecimal2SQL(task.GPSLatitude) + "," + GeneralHelpers.FormatDecimal2SQL(task.GPSLongitude) + ",'" + SharedModel.currentUser.UserID + "', '" + SharedModel.currentUser.UserID + "', '" + EscapeSql(task.CurrentRoute) + "','" +
                            GeneralHelpers.FormatDateTimeToString(task.TaskStartTime) + "','" + GeneralHelpers.FormatDateTimeToString(task.TaskEndTime) + "','" + GeneralHelpers.FormatDateTimeToString(DateTime.Now) + "')";

                    SharedModel.SkyDBCommand = SharedModel.NewSkyDBCommand(strSql, SharedModel.SkyDBConnection);
                }



                // As in SaveTask2DB, the SQL text itself is executed, and only -1 is treated as
                // failure.
                if (SharedModel.SqlExecuteCommand(strSql) == -1)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Closes any open shared reader and rethrows the failure as a plain Exception
                // carrying only its message.
                SharedModel.SkyDBDataReaderClose();
                throw new Exception(ex.Message);
            }

        }

    }
}
