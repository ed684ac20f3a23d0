using UnityEngine;
using ProBuilder2.Common;

/**
 *	Uses an HSB-RGB conversion to vertex color a ProBuiler mesh round robing.
 */

namespace ProBuilder2.Examples
{
	public class HueCube : MonoBehaviour
	{
		pb_Object pb;

		void Start ()
		{
			pb = pb_ShapeGenerator.CubeGenerator( Vector3.one );

			int ind_count 	= pb.sharedIndices.Length;	// determine how many unique vertices the mesh has
			Color[] colors 	= new Color[ ind_count ];	// create a color array

			for(int i = 0; i < ind_count; i++)				// iterate each unique vertex	
			{
					// i/ind_count stays below 1, so hues run from 0 up to but not including 360;
					// with 8 shared vertices, vertex 2 gets 90 degrees.
					colors[i] = HSVtoRGB( ((float)i/ind_count) * 360f, 1f, 1f );	// find a color in RGB space
			}

			Color[] c = pb.colors;

			// Every triangle index that shares a position gets the same color, so coincident
			// vertices on different faces match.
			for(int i = 0; i < pb.sharedIndices.Length; i++)				// iterate each unique vertex
				foreach(int j in pb.sharedIndices[i].array)				// all of the Triangle indices mapped to this unique vertex
					c[j] = colors[i];

			pb.SetColors( c );
			pb.Refresh();
		}

		
		/**
		 *	Converts a hue (in degrees), saturation and value to an RGB color.
		 */
		static Color HSVtoRGB(float h, float s, float v)
		{
			// Zero saturation is a grey at brightness v.
			if(s == 0f)  return new Color(v,v,v,1f);
			h /= 60f;
			float f,p,q,t,r,g,b;
			// h is now in [0,6); the default case covers sector 5.
			int i = (int)Mathf.Floor( h );
			f = h - i;
			p = v*(1f-s);
			q = v*(1f-s*f);
			t = v*(1f-s*(1-f));
			
			switch(i)
			{
				case 0: r = v; g = t; b = p; break;
				case 1: r = q; g = v; b = p; break;
				case 2: r = p; g = v; b = t; break;
				case 3: r = p; g = q; b = v; break;
				case 4: r = t; g = p; b = v; break;
				default: r = v; g = p; b = q; break;
			}

			return new Color(r,g,b,1f);
		}
	}
}
