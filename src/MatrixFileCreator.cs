/*
 * Tests whether the ground below a point is marked as water by casting a ray straight down and
 * sampling each material's _Mask1 texture at the hit UV; a match stores the hit height in a static
 * field.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MatrixFileCreator : MonoBehaviour
{
	public Transform grid;

	public bool executar;

	/// <summary>
	/// This is shared by all instances and is written only on a water hit, so it keeps the last
	/// water height found.
	/// </summary>
	public static float positionY;

	public ArrayList wayInfoList = new ArrayList();

	public bool VerifyWater(Vector3 positions)
	{
		Ray ray = default(Ray);
		RaycastHit raycastHit = default(RaycastHit);
		ray.origin = positions;
		ray.direction = Vector3.down;
		if (Physics.Raycast(ray, out raycastHit) && raycastHit.transform.GetComponent<MeshRenderer>() != null)
		{
			MeshRenderer component = raycastHit.transform.GetComponent<MeshRenderer>();
			for (int i = 0; i < component.materials.Length; i++)
			{
				Texture2D texture2D = (Texture2D)component.materials[i].GetTexture("_Mask1");
				if (!(texture2D != null))
				{
					continue;
				}
				Vector2 textureCoord = raycastHit.textureCoord;
				// UV in the 0 to 1 range is scaled to pixels, so (0.5, 0.25) on a 256x256 mask
				// samples pixel (128, 64).
				textureCoord.x *= texture2D.width;
				textureCoord.y *= texture2D.height;
				Color pixel = texture2D.GetPixel((int)textureCoord.x, (int)textureCoord.y);
				// A water pixel has near-zero red and near-full green and blue.
				if (pixel.r < 0.1f && pixel.g > 0.99f && pixel.b > 0.99f)
				{
					positionY = raycastHit.point.y;
					return true;
				}
			}
			return false;
		}
		return false;
	}
}
