// Stand-ins for the asset-store packages (not their code): Realistic Car Controller, Simple Waypoint
// System, DOTween and Standard Assets' CrossPlatformInput, with only what the scripts use.
using UnityEngine;

/// <summary>The truck's car controller; the scripts only switch it off.</summary>
public class RCC_CarControllerV3 : MonoBehaviour { }

namespace SWS
{
    /// <summary>Its object's walk along a path; the scripts only start it, so StartMove marks it moving.</summary>
    public class splineMove : MonoBehaviour
    {
        public bool moving;

        public void StartMove()
        {
            moving = true;
            Debug.Log(gameObject.name + " starts along its path");
        }
    }
}

// The scripts only import these two namespaces; a namespace reaches another assembly through a type.
namespace DG.Tweening { class Imported { } }

namespace UnityStandardAssets.CrossPlatformInput { class Imported { } }
