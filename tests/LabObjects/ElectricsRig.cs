using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

namespace Tests.LabObjects
{
    /// <summary>
    /// Builds what a scene of the electrics lab holds, the way the prefabs do: the scene's
    /// RunElectrics_S, devices with their terminals (children jiexianzhu0..n) and the parts their
    /// scripts look up, and wires drawn from one terminal to another.
    /// </summary>
    static class ElectricsRig
    {
        public static RunElectrics_S NewScene()
        {
            Engine.Reset();
            Lab3D.labObjs.Clear();
            Lab3D.ObjNameNO = 1;
            Lab3D.isLoading = false;
            Lab3D.iShowModalLevel = 0;
            LabProgram.BLs.Clear();
            // The scene's layer for drawing wires and its main canvas.
            new GameObject("GmeObjLayerForCreateElecWire");
            new GameObject("GmeCanvasMain");
            GameObject scene = new GameObject(Lab3D.sceneInfoObjName);
            RunElectrics_S run = scene.AddComponent<RunElectrics_S>();
            Engine.Run(1);
            ThrowScriptErrors();
            return run;
        }

        /// <summary>A dry cell of the given voltage and internal resistance.</summary>
        public static _DianYuan_GanDianChi_1D5V_1_S Cell(float volts, float internalOhms)
        {
            var cell = Device<_DianYuan_GanDianChi_1D5V_1_S>("DianYuan_GanDianChi_1D5V_1_S", 2);
            // resistance, voltage, over-current, as a saved scene holds them
            Saved(cell, internalOhms, volts, 100f);
            return cell;
        }

        public static _DianZu_DingZhi_S Resistor(float ohms)
        {
            var resistor = Device<_DianZu_DingZhi_S>("DianZu_DingZhi_S", 2);
            Saved(resistor, ohms, 100f);
            return resistor;
        }

        /// <summary>A fuse rated 1 A (no resistance of its own).</summary>
        public static _QiTa_BaoXianSi_S Fuse()
        {
            var fuse = Device<_QiTa_BaoXianSi_S>("QiTa_BaoXianSi_S", 2, (go, f) =>
            {
                f.trfSi1 = Child(go, "Si1").transform;
                f.trfSi2 = Child(go, "Si2").transform;
                f.gmeGlass = MeshChild(go, "Glass");
            });
            Saved(fuse, 0f, 1f);                                   // resistance, rated current
            return fuse;
        }

        /// <summary>A heater (_QiTa_ReYuan_S, at full power) at the given place.</summary>
        public static _QiTa_ReYuan_S Heater(Vector3 at)
        {
            GameObject heaterObj = new GameObject("QiTa_ReYuan_S");
            heaterObj.transform.position = at;
            heaterObj.SetActive(false);
            var heater = heaterObj.AddComponent<_QiTa_ReYuan_S>();
            heater.Spotlight = Child(heaterObj, "Spotlight").AddComponent<Light>();
            heater.gmeDianReSi = MeshChild(heaterObj, "DianReSi");
            heater.gmeFanSheJing = MeshChild(heaterObj, "FanSheJing");
            heaterObj.SetActive(true);
            return heater;
        }

        /// <summary>
        /// A device of type T named typeName with the given number of terminals; build adds the
        /// children and inspector fields its prefab has, before Awake runs.
        /// </summary>
        public static T Device<T>(string typeName, int terminals, Action<GameObject, T> build = null) where T : ElectricsDevice
        {
            GameObject go = new GameObject(typeName);
            go.SetActive(false);
            for (int i = 0; i < terminals; i++)
            {
                Child(go, "jiexianzhu" + i);
            }
            T device = go.AddComponent<T>();
            device.TypeName = typeName;
            build?.Invoke(go, device);
            go.SetActive(true);
            ThrowScriptErrors();
            return device;
        }

        /// <summary>A device of the given type, named as its type without the leading underscore.</summary>
        public static ElectricsDevice AnyDevice(Type type, int terminals, Action<GameObject> build)
        {
            Action<GameObject, ElectricsDevice> withParts = (go, d) => build(go);
            return (ElectricsDevice)typeof(ElectricsRig).GetMethod("Device").MakeGenericMethod(type)
                .Invoke(null, new object[] { type.Name.Substring(1), terminals, withParts });
        }

        /// <summary>Fails with the first exception a script threw in the frame loop, if any.</summary>
        public static void ThrowScriptErrors()
        {
            if (Engine.Exceptions.Count > 0)
            {
                throw new AggregateException(Engine.Exceptions);
            }
        }

        /// <summary>A child at the given path below parent (each missing level is made).</summary>
        public static GameObject Child(GameObject parent, string path)
        {
            Transform at = parent.transform;
            foreach (string name in path.Split('/'))
            {
                Transform next = at.Find(name);
                if (next == null)
                {
                    next = new GameObject(name).transform;
                    next.SetParent(at, false);
                }
                at = next;
            }
            return at.gameObject;
        }

        /// <summary>A child with a MeshRenderer (and a material), as the devices' visible parts are.</summary>
        public static GameObject MeshChild(GameObject parent, string path)
        {
            GameObject go = Child(parent, path);
            go.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Standard"));
            return go;
        }

        /// <summary>Draws a wire from terminal i of a to terminal j of b, as RunElectrics_S does.</summary>
        public static _Wire_S Wire(ElectricsDevice a, int i, ElectricsDevice b, int j)
        {
            GameObject go = new GameObject("Wire");
            go.SetActive(false);
            _Wire_S wire = WireParts(go);
            go.SetActive(true);
            // The wire has started (as one being drawn has) before its ends are linked.
            Engine.Run(1);
            wire.LinkFrom(a.GetJieXianZhuInfo(i));
            wire.LinkTo(b.GetJieXianZhuInfo(j));
            return wire;
        }

        /// <summary>The wire prefab's script and the parts it draws with, on go.</summary>
        public static _Wire_S WireParts(GameObject go)
        {
            GameObject mesh = MeshChild(go, "Mesh_Obj/MeshObject");
            mesh.AddComponent<SplinePathMeshBuilder>();
            _Wire_S wire = go.AddComponent<_Wire_S>();
            wire.TypeName = "Wire";
            wire.AcrossPts = new List<Vector3>();
            wire.acrossPtObjs = new List<GameObject>();
            wire.gmeArrows = new List<GameObject>();
            wire.Spline = Child(go, "Spline").AddComponent<CurvySpline>();
            wire.CurvyClonePath = Child(go, "ClonePath");
            wire.CurvyClonePath.AddComponent<SplinePathCloneBuilder>();
            return wire;
        }

        /// <summary>
        /// A four-digit display (Common_Digit_4_S) below parent with the digits and points its
        /// script looks up, each digit with its seven segments.
        /// </summary>
        public static Common_Digit_4_S DigitDisplay(GameObject parent, string path)
        {
            GameObject display = Child(parent, path);
            for (int n = 1; n <= 4; n++)
            {
                GameObject digit = Child(display, "Number" + n);
                for (int k = 0; k < 7; k++)
                {
                    Child(digit, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284656 + 16 * k));
                }
                digit.AddComponent<Common_Digit_Number_S>();
            }
            for (int p = 1; p <= 3; p++)
            {
                Child(display, "Point" + p);
            }
            return display.AddComponent<Common_Digit_4_S>();
        }

        /// <summary>Sets saved values (floatDates) as a loaded scene has them before Start reads them.</summary>
        public static void Saved(ElectricsDevice device, params float[] floats)
        {
            for (int k = 0; k < floats.Length; k++)
            {
                device.labObj.floatDates[k] = floats[k];
            }
        }
    }
}
