/*
 * Abstract base for PvP event parameters that read and write themselves through binary streams.
 */
using System;
using System.IO;
using Core;

public abstract class PVPEventParam : Serializable
{
    public abstract void ReadFrom(BinaryReader reader);

    public abstract void WriteTo(BinaryWriter writer);
}
