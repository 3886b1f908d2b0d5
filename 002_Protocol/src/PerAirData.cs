using UnityEngine;
using Common;

/// <summary>
/// 运行时渲染纹理
/// </summary>
public struct PerAirData
{
    /// <summary>
    /// 模型变换矩阵
    /// </summary>
    public Matrix4x4 trans;
    /// <summary>
    /// 纹理uv坐标
    /// </summary>
    public int uvIdx;

    /// <summary>
    /// Resets only trans to identity; uvIdx keeps its current value.
    /// </summary>
    public void Initialize()
    {
        trans = Matrix4x4.identity;
    }
}
