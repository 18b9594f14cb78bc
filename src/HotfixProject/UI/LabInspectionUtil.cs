/*
 * Declares two enums: one names the UI panels, and the other gives kinds of panel display. The
 * summary says the panel-name members must match the panel names.
 */
namespace HotFixProject.UI
{
    /// <summary>
    /// UI界面名称,与Panel名称一致
    /// </summary>
    public enum HotUIPanelNameEnum
    {
        /// <summary>
        /// The members take the values 0, 1, 2 and so on in declaration order. Inserting a member
        /// here shifts the number of every member after it.
        /// </summary>
        选择学校Panel,
        ChooseSchool,
        /// <summary>
        /// 登录页面
        /// </summary>
        Login,
        LabHall,
        导航栏,
        搜索栏,
        检查更新Hint,
        Hint_Top,
        用户界面,
        登录账号Panel,
        实验大厅Panel,
        实验类型Panel,
        实验集合Panel,
        实验详情Panel,
        实验大厅搜索Panel,
        我的主界面Panel,
        个人信息Panel,
        最近实验Panel,
        实验下载Panel,
        我的考试Panel,
        我的收藏Panel,
        帮助与反馈Panel,
        使用条款Panel,
        隐私政策Panel,
        实学大厅Panel,
        提示弹框Panel,
        场景过渡Panel,
        考试详情Panel,
    }

    /// <summary>
    /// The values run from 0 (NewPage) to 4 (ReverseChange) in declaration order.
    /// </summary>
    public enum HotUIPanelType
    {
        NewPage,
        Anaclisis,
        PopUpWindow,
        PopUpHint,
        ReverseChange,
    }
}
