using System.Linq;
using ProBuilder2.Common;
using ProBuilder2.Examples;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void HueCubeColoursEachCornerByHue()
    {
        Host.Reset();
        new GameObject("HueCube").AddComponent<HueCube>();
        Host.Frame(0.02f);

        // hues 0°, 45° … 315° at full saturation and value
        float[,] rgb = { { 1, 0, 0 }, { 1, .75f, 0 }, { .5f, 1, 0 }, { 0, 1, .25f }, { 0, 1, 1 }, { 0, .25f, 1 }, { .5f, 0, 1 }, { 1, 0, .75f } };
        var pb = Host.Objects.Select(o => o.GetComponent<pb_Object>()).Single(p => p != null);
        Assert.Equal(8, pb.sharedIndices.Length);
        for (int i = 0; i < 8; i++)
        {
            Assert.Equal(3, pb.sharedIndices[i].array.Length);
            foreach (int j in pb.sharedIndices[i].array)
                Assert.Equal(new[] { rgb[i, 0], rgb[i, 1], rgb[i, 2], 1 }, new[] { pb.colors[j].r, pb.colors[j].g, pb.colors[j].b, pb.colors[j].a });
        }
    }
}
