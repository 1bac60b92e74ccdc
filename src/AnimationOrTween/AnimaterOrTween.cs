using UnityEngine;
/// <summary>
/// 动画播放条件
/// </summary>
namespace AnimationOrTween
{
	//播放条件
    public enum Trigger
    {
        /// <summary>
        //鼠标左键点下时
        /// </summary>
        OnClick,
        /// <summary>
        /// 鼠标经过时
        /// </summary>
        OnHover,
        /// <summary>
        /// 鼠标键按下时
        /// </summary>
        OnPress,

        /// <summary>
        /// 指针悬停时动画变为播放
        /// </summary>
        OnHoverTrue,

        /// <summary>
        /// 指针经过时动画变为停止
        /// </summary>
        OnHoverFalse,

        /// <summary>
        /// 当鼠标键按下时动画变为播放
        /// </summary>
		OnPressTrue,
		/// <summary>
		/// 当鼠标键弹起时动画变为停止
		/// </summary>
        OnPressFalse,

        /// <summary>
        /// 当物体active时为播放
        /// </summary>
        OnActivate,

        /// <summary>
        /// 当物体active时为播放
        /// </summary>
        OnActivateTrue,

        /// <summary>
        /// 当物体active时为停止
        /// </summary>
        OnActivateFalse,


        /// <summary>
        /// 双击播放
        /// </summary>
        OnDoubleClick,

        /// <summary>
        /// 选择时动画切换
        /// </summary>
        OnSelect,

        /// <summary>
        /// 选择时动画变为播放
        /// </summary>
        OnSelectTrue,

        /// <summary>
        /// 选择时动画变为停止
        /// </summary>
        OnSelectFalse
    }

    /// <summary>
    /// 播放方向
    /// </summary>
    public enum Direction
    {

        /// <summary>
        /// 反转播放
        /// </summary>
        Reverse = -1, 

        /// <summary>
        /// 触发器时切换播放或反转
        /// </summary>
        Toggle = 0,

        /// <summary>
        /// 正向播放
        /// </summary>
        Forward = 1,   
    }

    /// <summary>
    /// 启用动画条件
    /// </summary>
    public enum EnableCondition
    {
        /// <summary>
        /// 不执行任何象
        /// </summary>
		DoNothing = 0,

        /// <summary>
        /// 启用后播放动画
        /// </summary>
		EnableThenPlay = 1,
    }

    /// <summary>
    /// 禁用条件
    /// </summary>
    public enum DisableCondition
    {
        /// <summary>
        /// 动画反转后禁用
        /// </summary>
        DisableAfterReverse = -1,

        /// <summary>
        /// 仅执行动画不禁用
        /// </summary>
        DoNotDisable = 0,

        /// <summary>
        /// 动画播放后禁用
        /// </summary>
        DisableAfterForward = 1,
    }
}
