using System;
using UnityEngine;

/// <summary>
/// 描述：应用程序全局使用的常量
/// </summary>
public static class AppConst {
    /// <summary>
    /// 地图宽度
    /// </summary>
    [Tooltip("地图宽度")]
    public const int MapWidthNum = 18;

    /// <summary>
    /// 地图高度
    /// </summary>
    [Tooltip("地图高度")]
    public const int MapHeightNum = 32;

    /// <summary>
    /// 客户端地图格子大小
    /// </summary>
    [Tooltip("客户端地图格子大小")]
    public const float ClientMapGridSize = 2.0f;

    /// <summary>
    /// 服务器地图格子大小
    /// </summary>
    [Tooltip("服务器地图格子大小")]
    public const float ServerMapGridSize = 1000.0f;

    /// <summary>
    /// 消息头长度
    /// </summary>
    [Tooltip("消息头长度")]
    public const int MessageStartLength = 2;

    /// <summary>
    /// 数据分割符
    /// </summary>
    [Tooltip("数据分割符")]
    public static readonly char[] Separator = new char[] { ':', ';' };

    /// <summary>
    /// 应用名字
    /// </summary>
    [Tooltip("应用名字")]
    public static readonly string AppName = "疯狂原始人";

    /// <summary>
    /// 资源打包后缀
    /// </summary>
    [Tooltip("资源打包后缀")]
    public static readonly string ExtName = ".unity3d";

    /// <summary>
    /// 资源目录名
    /// </summary>
    [Tooltip("资源目录名")]
    public static readonly string AssetDir = "StreamingAssets";

    /// <summary>
    /// 应用程序前缀
    /// </summary>
    [Tooltip("应用程序前缀")]
    public static readonly string AppPrefix = AppName + "_";

    /// <summary>
    /// 游戏限制帧数
    /// </summary>
    [Tooltip("游戏限制帧数")]
    public static readonly int GameFrameRate = 30;

    /// <summary>
    /// 北京时间时区
    /// </summary>
    [Tooltip("北京时间时区")]
    public static readonly DateTime ChinaStandardTime = new DateTime(1970, 1, 1, 8, 0, 0);

    /// <summary>
    /// 各平台下载目录
    /// </summary>
    [Tooltip("各平台下载目录")]
    public static readonly string platformDirectory = "/android/";

    /// <summary>
    /// 距离数值比例（表中距离以千分之一存储）
    /// </summary>
    [Tooltip("距离数值比例")]
    public const float RangeValue = 1000f;

    /// <summary>
    /// 卡牌信息半径格式
    /// </summary>
    [Tooltip("卡牌信息半径格式")]
    public static readonly string StarkInfoRadius = "{0}";

    /// <summary>
    /// 镜像卡牌额外信息格式（普通、稀有、史诗、传奇）
    /// </summary>
    [Tooltip("镜像卡牌额外信息格式")]
    public static readonly string MIRRORED_COMMON_INFO = "{0}";
    public static readonly string MIRRORED_RARE_INFO = "{0}";
    public static readonly string MIRRORED_EPIC_INFO = "{0}";
    public static readonly string MIRRORED_LEGENDARY_INFO = "{0}";
}
