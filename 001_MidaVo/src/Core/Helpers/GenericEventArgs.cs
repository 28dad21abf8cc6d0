/*
 * Event arguments that carry one text value to event handlers.
 */
using System;

namespace MidaVo.Core.Helpers
{
    public class GenericEventArgs : EventArgs
    {
        public String Text;

        public GenericEventArgs(String text)
        {
            this.Text = text;

        }
    }
}
