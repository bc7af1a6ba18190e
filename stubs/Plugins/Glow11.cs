// Stand-in for the Glow 11 plugin's image effect on the camera; only enabled is used. Nothing is
// drawn.
using UnityEngine;

namespace Glow11
{
    public class Glow11 : MonoBehaviour
    {
    }
}
