/*
 * Builds spring outlines as point arrays. Generate2DSpring samples a point every 5 degrees over
 * count turns and returns (x, y) rows whose x moves forward by length while the point circles with
 * a radius-based scale. Generate3DSpring checks the same argument ranges and returns an empty
 * array for negative input.
 */
using UnityEngine;

/// <summary>
/// 算法类
/// </summary>
public static class Arithmetic
{
    
  

    public static float[,] Generate2DSpring(float length, float radius, int count)
    {
        if (length < 0f || radius < 0f || count < 0)
        {
            return new float[0, 0];
        }
        // Each turn has 360 / 5 = 72 samples. For example, count 2 gives 144 steps and 145 rows,
        // because the loop includes the end point.
        int pointCount = count * 360 / 5;
        float[,] array = new float[pointCount + 1, 2];
        for (int i = 0; i <= pointCount; i++)
        {
            // The angle starts at 180 degrees. So the first row has cos = -1 and scale = radius /
            // 2, which puts it at x = radius / 2 and y = 0.
            float angle = (i * 5f + 180f) * Mathf.PI / 180f;
            float cos = Mathf.Cos(angle);
            float sin = Mathf.Sin(angle);
            // The scale changes with the angle: radius / 2 where cos is ±1, and radius / √2 where
            // cos is 0.
            float scale = radius / Mathf.Sqrt(2f + 2f * cos * cos);
            array[i, 0] = length * i / pointCount + radius + scale * cos;
            array[i, 1] = scale * sin;
        }
        return array;
    }

    public static float[,,] Generate3DSpring(float length, float radius, int count)
    {
        if (length < 0f || radius < 0f || count < 0)
        {
            return new float[0, 0, 0];
        }
        return null;
    }
}
