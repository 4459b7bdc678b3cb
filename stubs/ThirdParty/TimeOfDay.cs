// Stand-in for the Time of Day package: the core classes the game's TOD_ sample scripts and HUD use
// (TOD_Sky, TOD_CycleParameters, TOD_Components, TOD_Time, TOD_WeatherManager, TOD_Camera,
// TOD_Fog). The sky keeps the date and hour; nothing is rendered.
using System;
using System.Globalization;
using System.Xml;
using UnityEngine;

/// <summary>Date and time of the sky: Hour is 0..24.</summary>
[Serializable]
public class TOD_CycleParameters
{
	public float Hour = 12f;
	public int Day = 1;
	public int Month = 1;
	public int Year = 2000;

	/// <summary>The date and hour as one value (the day part clamped to a valid date).</summary>
	public DateTime DateTime
	{
		get
		{
			int year = Math.Clamp(Year, 1, 9999);
			int month = Math.Clamp(Month, 1, 12);
			int day = Math.Clamp(Day, 1, DateTime.DaysInMonth(year, month));
			double hour = Math.Clamp((double)Hour, 0.0, 24.0);
			return new DateTime(year, month, day).AddHours(hour);
		}
		set
		{
			Year = value.Year;
			Month = value.Month;
			Day = value.Day;
			Hour = (float)value.TimeOfDay.TotalHours;
		}
	}
}

/// <summary>The parts of the sky: here only the transform the cloud billboards hang from.</summary>
public class TOD_Components : MonoBehaviour
{
	public Transform BillboardTransform;
}

/// <summary>
/// The sky. The last one woken or enabled is TOD_Sky.Instance until it is destroyed. Day is
/// 6 &lt;= Hour &lt; 18, night the rest.
/// </summary>
public class TOD_Sky : MonoBehaviour
{
	public static TOD_Sky Instance { get; set; }

	public TOD_CycleParameters Cycle = new TOD_CycleParameters();

	private TOD_Components m_Components;

	/// <summary>The sky's parts, made with it (a "Billboards" child holds the billboards).</summary>
	public TOD_Components Components
	{
		get
		{
			if (m_Components == null)
			{
				m_Components = GetComponent<TOD_Components>();
				if (m_Components == null) m_Components = gameObject.AddComponent<TOD_Components>();
			}
			if (m_Components.BillboardTransform == null)
			{
				GameObject billboards = new GameObject("Billboards");
				billboards.transform.SetParent(transform, false);
				m_Components.BillboardTransform = billboards.transform;
			}
			return m_Components;
		}
	}

	public bool IsDay
	{
		get { return Cycle.Hour >= 6f && Cycle.Hour < 18f; }
	}

	public bool IsNight
	{
		get { return !IsDay; }
	}

	protected void Awake()
	{
		Instance = this;
		TOD_Components unused = Components;
	}

	protected void OnEnable()
	{
		Instance = this;
	}

	protected void OnDestroy()
	{
		if (Instance == this) Instance = null;
	}

	/// <summary>
	/// Reads the sky settings from the package's XML text; of them this sky knows the Cycle's
	/// Hour, Day, Month and Year. Other elements are ignored.
	/// </summary>
	public void LoadParameters(string xml)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(xml);
		XmlNodeList cycles = doc.GetElementsByTagName("Cycle");
		if (cycles.Count == 0) return;
		foreach (XmlNode node in cycles[0].ChildNodes)
		{
			string value = node.InnerText.Trim();
			switch (node.Name)
			{
				case "Hour":
					float hour;
					if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out hour)) Cycle.Hour = hour;
					break;
				case "Day":
					int day;
					if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out day)) Cycle.Day = day;
					break;
				case "Month":
					int month;
					if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out month)) Cycle.Month = month;
					break;
				case "Year":
					int year;
					if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out year)) Cycle.Year = year;
					break;
			}
		}
	}
}

/// <summary>
/// Runs the sky's clock: each frame the hour advances by 24 x deltaTime / (DayLengthInMinutes x
/// 60) while ProgressTime; past 24 it wraps and the date moves to the next day.
/// </summary>
public class TOD_Time : MonoBehaviour
{
	/// <summary>Real minutes a whole day takes.</summary>
	public float DayLengthInMinutes = 30f;

	public bool ProgressTime = true;

	private TOD_Sky sky;

	protected void Start()
	{
		sky = GetComponent<TOD_Sky>();
	}

	protected void Update()
	{
		if (!ProgressTime || DayLengthInMinutes <= 0f) return;
		TOD_Sky target = sky != null ? sky : TOD_Sky.Instance;
		if (target == null) return;
		TOD_CycleParameters cycle = target.Cycle;
		cycle.Hour += 24f * Time.deltaTime / (DayLengthInMinutes * 60f);
		while (cycle.Hour >= 24f)
		{
			cycle.Hour -= 24f;
			DateTime next = new TOD_CycleParameters { Year = cycle.Year, Month = cycle.Month, Day = cycle.Day }.DateTime.Date.AddDays(1);
			cycle.Year = next.Year;
			cycle.Month = next.Month;
			cycle.Day = next.Day;
		}
	}
}

/// <summary>Weather settings of the sky, kept as set.</summary>
public class TOD_WeatherManager : MonoBehaviour
{
	public enum AtmosphereType
	{
		Clear,
		Storm,
		Dust,
		Fog
	}

	public enum CloudType
	{
		None,
		Few,
		Scattered,
		Broken,
		Overcast
	}

	public AtmosphereType Atmosphere = AtmosphereType.Clear;

	public CloudType Clouds = CloudType.None;

	/// <summary>Seconds a change of weather fades over.</summary>
	public float FadeTime = 10f;
}

/// <summary>The sky's camera helper; it does nothing here.</summary>
public class TOD_Camera : MonoBehaviour
{
}

/// <summary>Fog on a camera coloured by the sky; it finds its sky and camera.</summary>
public class TOD_Fog : MonoBehaviour
{
	public TOD_Sky sky;

	public Camera cameraComponent;

	/// <summary>Looks up the sky (the current one) and the camera on this object.</summary>
	public void UpdateComponents()
	{
		if (sky == null) sky = TOD_Sky.Instance;
		if (cameraComponent == null) cameraComponent = GetComponent<Camera>();
	}
}
