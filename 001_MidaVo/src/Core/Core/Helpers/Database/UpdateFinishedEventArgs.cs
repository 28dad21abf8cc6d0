/*
 * Event arguments that carry one success flag, set through the constructor and writable
 * afterwards.
 */
using System;
using Android.Content;
using MidaVo.Core.Model;
using MidaVo.Core.Helpers;

namespace MidaVo.Core.Core.Helpers.Database
{
    public class UpdateFinishedEventArgs : EventArgs
    {
        public bool Success { get; set; }

        public UpdateFinishedEventArgs(bool success)
        {
            this.Success = success;
        }
    }
}
