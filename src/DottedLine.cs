using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Aiming guide: lays copies of the dot object at a fixed spacing along a line, until they are
/// removed.
/// </summary>
public class DottedLine : MonoBehaviour
{
    public static DottedLine Instance;

    [Header("Dot")]
    public GameObject dot;
    public float spacing = 0.5f;

    private List<GameObject> dots = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    public void DrawDottedLine(Vector2 from, Vector2 to)
    {
        Vector2 direction = (to - from).normalized;
        float length = (to - from).magnitude;
        for (float d = 0; d <= length; d += spacing)
        {
            GameObject newDot = Instantiate(dot);
            newDot.transform.parent = transform;
            newDot.transform.position = from + direction * d;
            newDot.SetActive(true);
            dots.Add(newDot);
        }
    }

    public void DestroyAllDots()
    {
        foreach (GameObject d in dots)
        {
            Destroy(d);
        }
        dots.Clear();
    }
}
