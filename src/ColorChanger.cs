/*
 * Each frame, tints every vertex of this object's mesh with one shared color. Red, green and blue
 * are absolute sines of level time at different speeds, offset by a random per-object phase and by
 * distance from the origin.
 */
using UnityEngine;
using Glow11;

public class ColorChanger : MonoBehaviour
{
    Mesh mesh;
    Color[] meshColors;
    float rand;

    void Start()
    {
        mesh = GetComponent<MeshFilter>().mesh;
        // One color slot per vertex; Update refills the whole array and assigns it back to the
        // mesh.
        meshColors = new Color[mesh.vertices.Length];
        rand = Random.Range(0.0f, 35.0f);
    }

    void Update()
    {
        float dist = transform.position.magnitude / 3;
        float r = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad + rand + dist));
        float g = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad * 0.45f + rand + dist));
        float b = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad * 1.2f + rand + dist));
        Color color = new Color(r, g, b);
        for (int i = 0; i < meshColors.Length; i++)
        {
            meshColors[i] = color;
        }
        mesh.colors = meshColors;
    }
}
