/*
 * Scrolls cloud texture coordinates each frame on the TOD_Sky of the same GameObject, and spins
 * that sky's billboard transform with the vertical coordinate. OffsetUV gives the object's scaled
 * position rotated against its yaw.
 */
using UnityEngine;

public class TOD_Animation : MonoBehaviour
{
	[Tooltip("Wind direction in degrees.")]
	public float WindDegrees;

	[Tooltip("Speed of the wind that is acting on the clouds.")]
	public float WindSpeed = 1f;

	private TOD_Sky sky;
	public Vector3 CloudUV { get; set; }

	public Vector3 OffsetUV
	{
		get
		{
			Vector3 Position;
			if (TGGameManager.Instance != null)
			{
				// Adds the manager's world offset when a manager exists, then scales by 0.0001.
				Position = (transform.position + TGGameManager.Instance.worldOffset) * 0.0001f;
			}
			else
			{
				Position = transform.position * 0.0001f;
			}
			Quaternion rot = Quaternion.Euler(0f, -transform.rotation.eulerAngles.y, 0f);
			return rot * Position;
		}
	}

	protected void Start()
	{
		sky = GetComponent<TOD_Sky>();
		CloudUV = new Vector3(Random.value, Random.value, Random.value);
	}

	protected void Update()
	{
		float sinDir = Mathf.Sin(Mathf.Deg2Rad * WindDegrees);
		float cosDir = Mathf.Cos(Mathf.Deg2Rad * WindDegrees);
		float tickValue = 0.001f * Time.deltaTime;
		float windValue = WindSpeed * tickValue;

		float x = CloudUV.x;
		float y = CloudUV.y;
		float z = CloudUV.z;

		y += tickValue * 0.1f;
		x -= windValue * sinDir;
		z -= windValue * cosDir;

		// Subtracting the floor wraps each coordinate into [0,1), e.g. -0.2 becomes 0.8.
		x = x - Mathf.Floor(x);
		y = y - Mathf.Floor(y);
		z = z - Mathf.Floor(z);

		CloudUV = new Vector3(x, y, z);
		sky.Components.BillboardTransform.localRotation = Quaternion.Euler(0f, y * 360f, 0f);
	}
}
