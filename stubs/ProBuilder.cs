// Stand-in for the parts of ProBuilder that src/ calls: a cube mesh's vertices, grouped by shared
// position, and their colours. There is no renderer to update.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ProBuilder2.Common
{
    public class pb_IntArray
    {
        public int[] array;
    }

    public class pb_Object : MonoBehaviour
    {
        /// <summary>The vertex indices that share one position, a group for each.</summary>
        public pb_IntArray[] sharedIndices;
        public Color[] colors;

        public void SetColors(Color[] colors) => this.colors = colors;
        public void Refresh() { }
    }

    public static class pb_ShapeGenerator
    {
        /// <summary>A cube of the given size centred on the origin: 6 faces of 4 vertices each.</summary>
        public static pb_Object CubeGenerator(Vector3 size)
        {
            var positions = new List<Vector3>();
            for (int axis = 0; axis < 3; axis++)
                for (int side = 0; side < 2; side++)
                    for (int corner = 0; corner < 4; corner++)
                    {
                        var bit = new float[3];
                        bit[axis] = side;
                        bit[(axis + 1) % 3] = corner & 1;
                        bit[(axis + 2) % 3] = corner >> 1;
                        positions.Add(new Vector3((bit[0] - 0.5f) * size.x, (bit[1] - 0.5f) * size.y, (bit[2] - 0.5f) * size.z));
                    }
            var pb = new GameObject("Cube").AddComponent<pb_Object>();
            pb.sharedIndices = Enumerable.Range(0, positions.Count).GroupBy(i => positions[i])
                .Select(group => new pb_IntArray { array = group.ToArray() }).ToArray();
            pb.colors = Enumerable.Repeat(new Color(1, 1, 1, 1), positions.Count).ToArray();
            return pb;
        }
    }
}
