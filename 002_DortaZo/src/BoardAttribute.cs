/*
 * Field attribute, allowed once per field, that carries a board resource name, a UI layer type and
 * a position. The two constructors that take only a layer leave BoardResName null. Constructors
 * without a position argument set Position to Vector3.zero.
 */
using UnityEngine;
using System;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public class BoardAttribute : Attribute
{
    public BoardAttribute(string boardResName, UILayerType layerType, Vector3 position)
    {
        BoardResName = boardResName;
        LayerType = layerType;
        Position = position;
    }

    public BoardAttribute(string boardResName, UILayerType layerType)
    {
        BoardResName = boardResName;
        LayerType = layerType;
        Position = Vector3.zero;
    }
    /// <summary>
    /// BoardResName is never assigned here, so it keeps its default of null.
    /// </summary>
    public BoardAttribute(UILayerType layerType, Vector3 position)
    {
        LayerType = layerType;
        Position = position;
    }

    public BoardAttribute(UILayerType layerType)
    {
        LayerType = layerType;
        Position = Vector3.zero;
    }

    public string BoardResName
    {
        get;
        private set;
    }

    public UILayerType LayerType
    {
        get;
        private set;
    }

    public Vector3 Position
    {
        get;
        private set;
    }
}
