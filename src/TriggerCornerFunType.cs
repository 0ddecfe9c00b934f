using System.ComponentModel;

namespace Quickey
{
    /// <summary>
    /// The actions of a screen corner, the right double-click and a mouse gesture. The data file
    /// stores a member's name.
    /// </summary>
    public enum TriggerCornerFunType
    {
        [Description("显示桌面")]
        SHOW_DESK,
        [Description("切换窗口")]
        TASK_VIEW,
        [Description("快捷组合键按下")]
        QUIC_KEY,
        [Description("任务管理器")]
        TASKMGR,
        [Description("关闭当前窗口")]
        ClOSE_WIN
    }
}
