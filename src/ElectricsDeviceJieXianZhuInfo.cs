using System.Collections.Generic;
using UnityEngine;
using Lab.Electrics.Kernel;

/// <summary>
/// One terminal (接线柱) of an electric device: the device object, the terminal's child object, its
/// index, the circuit node it stands for, and the wire points that start at it (Points[0] is the
/// terminal's position).
/// </summary>
public class ElectricsDeviceJieXianZhuInfo
{
    public GameObject DeviceObjcet;
    public GameObject gmeJieXianZhu;
    public int iNumber;
    public CircuitNode Node;
    public List<Vector3> Points = new List<Vector3>();
}
