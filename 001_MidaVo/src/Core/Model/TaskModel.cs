/*
 * Holds one visit or task row with its entity, timing, GPS position, document counts and values,
 * and productivity fields. It has no behaviour, so fields change only when callers set them.
 */
using System;

namespace MidaVo.Core.Model
{
    /// <summary>
    /// A visit or task (table Tasks). The empty GUID as TaskID marks a task that was never stored.
    /// </summary>
    public class TaskModel
    {
        public string CompanyID { get; set; }
        public string UserID { get; set; }
        public string TaskID { get; set; } = Guid.Empty.ToString();
        public string TaskType { get; set; }
        public string TaskDescription { get; set; }
        public string AssociatedEntity { get; set; }
        public string AssociatedDynPage { get; set; }
        public int NumberOfDocuments { get; set; }
        public decimal ValueOfSalesDocuments { get; set; }
        public decimal ValueOfAccountDocuments { get; set; }
        /// <summary>
        /// Both times default to DateTime.MinValue until set.
        /// </summary>
        public DateTime TaskStartTime { get; set; }
        public DateTime TaskEndTime { get; set; }
        /// <summary>
        /// TaskStatus, TaskCompleted, IsStarted and IsFinished are separate fields that nothing
        /// here keeps consistent with one another.
        /// </summary>
        public string TaskStatus { get; set; }
        public bool TaskCompleted { get; set; }
        /// <summary>
        /// These decimals default to 0, so an unset position reads as 0, 0.
        /// </summary>
        public decimal GPSLatitude { get; set; }
        public decimal GPSLongitude { get; set; }
        public string AssociatedEntityAddress { get; set; }
        public string Observations { get; set; }
        public bool IsStarted { get; set; }
        public bool IsFinished { get; set; }
        public string ContactType { get; set; }
        public string ContactName { get; set; }
        public string TargetSaleDocument { get; set; }
        public string TargetAccountingDocument { get; set; }
        public string FreeField01 { get; set; }
        public string TaskTargetType { get; set; }
        public string EntityName { get; set; }
        /// <summary>
        /// Kept apart from the two unproductivity reason fields below, which nothing here clears or
        /// fills.
        /// </summary>
        public bool Produtivity { get; set; }
        public string UnproductivityReasonID { get; set; }
        public string UnproductivityReason { get; set; }
        public string CurrentRoute { get; set; }
    }
}
