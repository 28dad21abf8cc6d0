using System;
using System.Collections.Generic;

namespace MidaVo.Core.Model
{
    /// <summary>
    /// A forum message between users (table ForumMsg, one row per recipient).
    /// </summary>
    public class ForumMsgModel
    {
        public Guid? MsgID { get; set; }
        public Guid ParentMsgID { get; set; }
        public string Subject { get; set; }
        public string Description { get; set; }
        public string FromUserID { get; set; }
        public IList<string> ToUserID { get; set; } = new List<string>();
    }
}
