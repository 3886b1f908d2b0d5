/*
 * Holds drift data: a scale, an age, two matrices, and two four-element float arrays that the
 * constructor allocates.
 */
using System;
using UnityEngine;

public class DriftData
{
    public DriftData()
    {
        tu = new float[4];
        tv = new float[4];
    }

    public float scale;
    public Matrix4x4 trans;
    public UInt32 age;
    public Matrix4x4 finalTrans;
    public float[] tu;
    public float[] tv;
};
