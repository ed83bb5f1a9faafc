// Stand-in for the MegaShapes spline plug-in (not the plug-in itself): a shape of straight
// segments between its knots, and a follower that moves along it.
using System.Collections.Generic;
using UnityEngine;

public class MegaShape : MonoBehaviour
{
    /// <summary>The knots of each curve, in order.</summary>
    public List<Vector3[]> curves = new List<Vector3[]>();

    public float GetCurveLength(int curve)
    {
        float length = 0f;
        Vector3[] knots = curves[curve];
        for (int i = 1; i < knots.Length; i++)
        {
            length += (knots[i] - knots[i - 1]).magnitude;
        }
        return length;
    }

    /// <summary>The point at this distance along the curve, held at its ends.</summary>
    internal Vector3 PointAt(int curve, float distance)
    {
        Vector3[] knots = curves[curve];
        for (int i = 1; i < knots.Length; i++)
        {
            float segment = (knots[i] - knots[i - 1]).magnitude;
            if (distance <= segment)
            {
                return Vector3.Lerp(knots[i - 1], knots[i], segment > 0f ? distance / segment : 1f);
            }
            distance -= segment;
        }
        return knots[knots.Length - 1];
    }
}

public class MegaPathFollow : MonoBehaviour
{
    public MegaShape path;
    public float speed;
    /// <summary>Keeps growing past the end of the path; the object stays at the end.</summary>
    public float distance;

    void Update()
    {
        distance += speed * Time.deltaTime;
        if (path != null)
        {
            transform.position = path.PointAt(0, distance);
        }
    }
}
