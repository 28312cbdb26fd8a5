/*
 * Checks that z_Vector's Cross and Subtract write their results into the ref outputs.
 */
using Polybrush;
using UnityEngine;
using Xunit;

public class VectorTests
{
    [Fact]
    public void CrossAndSubtractWriteIntoTheirOutputs()
    {
        Vector3 res = Vector3.zero;
        z_Vector.Cross(new Vector3(1, 0, 0), new Vector3(0, 1, 0), ref res);
        Assert.Equal(new Vector3(0, 0, 1), res);
        float x = 0, y = 0, z = 0;
        z_Vector.Cross(2, 0, 0, 0, 0, 3, ref x, ref y, ref z);
        Assert.Equal((0f, -6f, 0f), (x, y, z));
        // The expected (3, 4, 5) is the second vector minus the first.
        z_Vector.Subtract(new Vector3(1, 2, 3), new Vector3(4, 6, 8), ref res);
        Assert.Equal(new Vector3(3, 4, 5), res);
    }
}
