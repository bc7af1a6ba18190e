// Stand-in for the Easy Font plugin's EasyFontTextMesh: a 3D text label of which only the text and
// its size are used. Nothing is drawn.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
    public string Text;
    public float Size;
}
