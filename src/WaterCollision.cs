using UnityEngine;

public class WaterCollision : MonoBehaviour
{

	/// <summary>
	/// Casts up to 3 units down from HitPos. Returns early once the aircraft has already been
	/// destroyed by water.
	/// </summary>
	public static void TestCollision(Vector3 HitPos)
	{
		if (TGAircraft.aircraft != null)
		{
			if (TGAircraft.aircraft.destroyAircraft.AlreadyDestroyedByWater == true)
				return;
		}

		//this basically directs a ray downwards to see if we hit a collider
		Ray ray;
		ray = new Ray();
		RaycastHit hit;
		hit = new RaycastHit();
		ray.origin = HitPos;
		ray.direction = -Vector3.up;

		//the 256 is the "layer" mask we are testing for, so only that layer is tested.
		if (Physics.Raycast(ray, out hit, 3, 256))
		{
			if (hit.transform.GetComponent<MeshRenderer>() != null)
			{
				MeshRenderer mesh = hit.transform.GetComponent<MeshRenderer>();

				for (int i = 0; i < mesh.materials.Length; i++)
				{
					if (mesh.materials[i].name.IndexOf("geotypic2(Clone)") == -1)
						continue;

					Texture2D Mask = (Texture2D)mesh.materials[i].GetTexture("_Mask1");
					// textureCoord is only filled for MeshColliders. A UV of 0.5 on a 1024-wide
					// mask gives pixel 512.
					Vector2 MaskPixelUV = hit.textureCoord;
					MaskPixelUV.x *= Mask.width;
					MaskPixelUV.y *= Mask.height;

					Color maskPixel = Mask.GetPixel((int)MaskPixelUV.x, (int)MaskPixelUV.y);

					// Only near-zero red with near-full green and blue counts as water.
					if (maskPixel.r < 0.1f && maskPixel.g > 0.99f && maskPixel.b > 0.99f)
					{
						//water hit, explode
						TGAircraft.aircraft.destroyAircraft.ForceDestroyAircraft();
					}

					// Only the first material with a matching name is checked.
					break;
				}
			}
		}
	}
}
