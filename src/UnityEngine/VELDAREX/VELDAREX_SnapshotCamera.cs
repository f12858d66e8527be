/*
 * Lazily builds one hidden camera object and returns its snapshot component. The factory getter
 * and the two static fields work together: the first access creates the object, and later calls
 * reuse it. The camera clears to transparent black and stays disabled.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Events;

namespace UnityEngine.VELDAREX
{
/// <summary>
/// Snapshot camera.
/// </summary>
    [RequireComponent(typeof(Camera))]
    [RequireComponent(typeof(AudioListener))]
    public class VELDAREX_SnapshotCamera : MonoBehaviour
    {
        #region Static members
        static public VELDAREX_SnapshotCamera factory
        {
            get
            {
                // Unity's bool conversion treats a destroyed object as false, so the camera is
                // rebuilt if it was destroyed.
                if (!_GameObject) {
                    _GameObject = new GameObject ("SnapshotCamera");
                    _GameObject.hideFlags = HideFlags.HideAndDontSave;
                    _Camera = _GameObject.AddComponent<Camera>();
                    // Fully transparent black, so pixels that nothing draws over keep zero alpha.
                    _Camera.backgroundColor = new Color(0, 0, 0, 0);
                    _Camera.clearFlags = CameraClearFlags.SolidColor;
                    // Disabled so it does not render automatically each frame.
                    _Camera.enabled = false;
                    _Camera.hideFlags = HideFlags.HideAndDontSave;
                    _GameObject.AddComponent<VELDAREX_SnapshotCamera>();
                    // The listener that RequireComponent adds stays off, so the scene's own is the only one.
                    _GameObject.GetComponent<AudioListener>().enabled = false;
                }
                // The component is looked up again on every call rather than cached in a field.
                return _GameObject.GetComponent<VELDAREX_SnapshotCamera> ();
            }
        }
        #endregion

        #region Private members
        static GameObject _GameObject;
        static Camera _Camera;
        #endregion
    }
}
