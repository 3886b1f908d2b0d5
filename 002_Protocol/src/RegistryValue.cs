/*
 * Abstract base for values read from and saved to a registry key, resettable.
 */
using Utils;
using UnityEngine;
using Core;
public abstract class RegistryValue
{
    public bool isReadRegistry_;
    protected bool isDirty_;

    public abstract void ReadRegistry(string key);
    public abstract void SaveRegistry(string key);
    public abstract void Reset();
}
