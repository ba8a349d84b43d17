/// <summary>
/// 数据配置
/// </summary>
public enum DataConfigName
{
    /// <summary>
    /// No explicit value, so the member's number follows its position.
    /// </summary>
    LoadingTipDataManagePrefab,
}
