/*
 * Multiplies brightness factors held by any number of Controller objects into one value and writes
 * it to a shader float on a material. Each Controller owns at most one entry in _brightnessNodes,
 * keyed by an integer id. Setting its Brightness adds or updates that entry, and Hide removes it.
 * Changes only raise _brightnessChanged, and LateUpdate pushes the product to the material at most
 * once per frame. The GameObject is switched on by the first AddNode and off when RemoveNode
 * empties the table. A Controller collected without Hide queues its id from its finalizer, and
 * LateUpdate removes it later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Baidu.VR {
    public partial class Brightness : Singleton2<Brightness> {
        /// <summary>
        /// Material that receives the brightness. If it is unset, Awake looks it up among the
        /// children.
        /// </summary>
        public Material mMat;

        private int _nextNodeId = 1;
        /// <summary>
        /// Maps node id to brightness factor. It is created lazily, so null means no node was ever
        /// added.
        /// </summary>
        private Dictionary<int, float> _brightnessNodes;
        /// <summary>
        /// Ids queued by Controller finalizers, removed later on the main thread.
        /// </summary>
        private List<int> RemoveIndex;
        // Finalizers queue ids on the finalizer thread while LateUpdate drains them on the main
        // thread, so every use of RemoveIndex holds this lock.
        private readonly object _removeLock = new object();

        /// <summary>
        /// Raised by any node change. LateUpdate applies and clears it, so several changes in one
        /// frame cost one material write.
        /// </summary>
        private bool _brightnessChanged;

        private void Awake() {
            Brightness instance = Singleton2<Brightness>.Instance;
            if(mMat == null) {
                // Search order is a child Renderer, then a child CanvasRenderer. Each later check
                // runs only if mMat is still null.
                Renderer renderer = GetComponentInChildren<Renderer>();
                if(renderer != null) {
                    mMat = renderer.material;
                }

                if(mMat == null) {
                    CanvasRenderer canvasRenderer = GetComponentInChildren<CanvasRenderer>();
                    if(canvasRenderer != null) {
                        mMat = canvasRenderer.GetMaterial();
                    }
                }

                if(mMat == null) {
                    mMat = GetComponentInChildren<Material>();
                }
            }
        }

        private void Start() {
            // The object starts inactive, and AddNode switches it on when the first node arrives.
            gameObject.SetActive(false);
        }

        private void LateUpdate() {
            // LateUpdate runs only while the object is active, so ids queued while it is hidden
            // wait until a node is added again.
            CheckRemoved();

            if(_brightnessChanged) {
                ApplyBrightness();
                _brightnessChanged = false;
            }
        }

        private void AddRemoveIndex(int index) {
            lock(_removeLock) {
                if(RemoveIndex == null) {
                    RemoveIndex = new List<int>();
                }

                RemoveIndex.Add(index);
            }
        }

        private void CheckRemoved() {
            lock(_removeLock) {
                if(RemoveIndex == null) {
                    return;
                }

                if(RemoveIndex.Count <= 0) {
                    return;
                }

                // If the table was never created there is nothing to remove, but the queue is
                // still cleared below.
                if(_brightnessNodes != null) {
                    foreach(var iter in RemoveIndex) {
                        _brightnessNodes.Remove(iter);
                    }

                    _brightnessChanged = true;
                }

                RemoveIndex.Clear();
            }
        }

        private void Show() {
            gameObject.SetActive(true);
        }

        private void Hide() {
            gameObject.SetActive(false);
        }

        private int AddNode(float brightness) {
            if(_brightnessNodes == null) {
                _brightnessNodes = new Dictionary<int, float>();
            }

            // The first node in an empty table activates the object so that LateUpdate starts
            // running.
            if(_brightnessNodes.Count == 0) {
                Show();
            }

            // The counter stays on the last id it handed out, so the next call moves past it. For
            // example, after ids 1 and 2 are used, the next call returns 3. Ids start at 1: a
            // controller takes an id of 0 or less for "no level".
            while(_brightnessNodes.ContainsKey(_nextNodeId)) {
                _nextNodeId++;
            }

            _brightnessNodes[_nextNodeId] = brightness;
            _brightnessChanged = true;
            return _nextNodeId;
        }

        private bool RemoveNode(int id) {
            if(_brightnessNodes == null) {
                return false;
            }

            if(_brightnessNodes.Remove(id)) {
                _brightnessChanged = true;

                if(_brightnessNodes.Count == 0) {
                    Hide();
                }

                return true;
            }

            return false;
        }

        private bool ContainsNode(int id) {
            return _brightnessNodes != null && _brightnessNodes.ContainsKey(id);
        }

        private bool SetBrightness(int id, float brightness) {
            if(_brightnessNodes == null) {
                return false;
            }

            if(_brightnessNodes.ContainsKey(id)) {
                _brightnessNodes[id] = brightness;
                _brightnessChanged = true;
                return true;
            }

            return false;
        }

        public static Controller GetController() {
            return new Controller();
        }

        public static Controller GetController(float brightness) {
            return new Controller(brightness);
        }

        public void ApplyBrightness() {
            // The product starts at 1, so having no nodes means full brightness. For example,
            // factors 0.5 and 1.5 give 0.75. Any factor of 0 or below forces 0 and ends the loop.
            // The result is clamped to 0..2 before it is written.
            float brightness = 1.0f;
            if(_brightnessNodes != null) {
                foreach(var iter in _brightnessNodes) {
                    if(iter.Value <= 0.0f) {
                        brightness = 0.0f;
                        break;
                    }

                    brightness *= iter.Value;
                }
            }

            if(mMat) {
                mMat.SetFloat("_GLOBAL_BRIGHTNESS_", Mathf.Clamp(brightness, 0.0f, 2.0f));
            }
        }

        public partial class Controller {
            /// <summary>
            /// Node id in the owner. A value of 0 or below means this controller has no node.
            /// </summary>
            private int id;
            private float brightness;

            ~Controller() {
                // Runs on the finalizer thread, so it only queues the id. CheckRemoved does the
                // removal on the main thread.
                if(id > 0 && Singleton2<Brightness>.IsInstanceValid) {
                    Singleton2<Brightness>.Instance.AddRemoveIndex(id);
                }
            }

            public bool Valid {
                get {
                    if(id <= 0) {
                        return false;
                    }

                    if(Singleton2<Brightness>.Instance.ContainsNode(id)) {
                        return true;
                    }

                    // The node no longer exists, so the stale id is dropped, and the next
                    // Brightness set registers a new node.
                    id = -1;
                    return false;
                }
            }

            public float Brightness {
                get {
                    return brightness;
                }

                set {
                    if(id > 0) {
                        // If the id is unset or stale, SetBrightness fails and a new node is added
                        // instead, so setting Brightness always leaves the controller registered.
                        if(Singleton2<Brightness>.Instance.SetBrightness(id, value)) {
                            brightness = value;
                            return;
                        }
                    }

                    id = Singleton2<Brightness>.Instance.AddNode(value);
                    brightness = value;
                }
            }

            /// <summary>
            /// Same as setting Brightness. The default 1.0 adds a factor that leaves the product
            /// unchanged.
            /// </summary>
            public void Show(float brightness = 1.0f) {
                Brightness = brightness;
            }

            public void Hide() {
                if(id > 0) {
                    if(Singleton2<Brightness>.IsInstanceValid) {
                        Singleton2<Brightness>.Instance.RemoveNode(id);
                    }
                }

                // Reset even when the singleton is gone, so that the finalizer does not queue this
                // id later.
                id = -1;
                brightness = 1.0f;
            }
        }
    }
}
