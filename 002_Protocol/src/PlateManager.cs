/*
 * PlateElem adds nothing to ResourceElem. PlateManager keeps its own singleton, created on first
 * access, hides the base Instance with new, and has a factory method that returns PlateElem
 * objects.
 */
using UnityEngine;
using Common;

/// <summary>
/// 运行时纹理
/// </summary>
public class PlateElem : ResourceElem
{

}
/// <summary>
/// 运行时纹理，脏盘，编织等
/// </summary>
public class PlateManager : ResourceManager
{
    public new static PlateManager Instance
    {
        get
        {
            if (null == instance_)
            {
                instance_ = new PlateManager();
            }

            return instance_;
        }
    }

    public override ResourceElem CreateResourceElem()
    {
        return new PlateElem();
    }

    public static PlateManager instance_ = null;

}
