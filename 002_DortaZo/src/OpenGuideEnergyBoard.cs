/// <summary>
/// 新手战斗中介绍能量的引导界面，由新手引导事件OpenGuideEnergyBoard、CloseGuideEnergyBoard打开、关闭。
/// </summary>
public class OpenGuideEnergyBoard : CUIFrame.UIBase
{
}
