/*
 * Shared static string constants plus mesh and math helpers. The helpers instantiate prefabs under
 * a parent, measure a mesh's world-space surface area and enclosed volume, clamp and snap values,
 * and give the angle between two points in the Y-Z plane. TGMainWheels uses that angle to pitch a
 * tail-wheel aircraft about the X axis.
 */
using UnityEngine;

public class TGStaticsAndTools : MonoBehaviour
{

    /// <summary>
    /// These are static fields but not readonly or const, so any code can reassign them at runtime.
    /// </summary>
    public static string AILERON_LEFT = "[AILERON_LEFT_X";
    public static string AILERON_RIGHT = "[AILERON_RIGHT_X";
    public static string ELEVATOR_LEFT = "[ELEVATOR_LEFT_X";
    public static string ELEVATOR_RIGHT = "[ELEVATOR_RIGHT_X";
    public static string RUDDER = "[RUDDER_X]";
    public static string SPOILER_LEFT = "[SPOILER_LEFT_X";
    public static string SPOILER_RIGHT = "[SPOILER_RIGHT_X";
    public static string FLAPS_RIGHT = "[FLAPS_RIGHT_X";
    public static string FLAPS_LEFT = "[FLAPS_LEFT_X";
    public static string MESH_REMOVE = "[";

    public static string ENGINE_LEFT = "[ENGINE_LEFT_X";
    public static string ENGINE_RIGHT = "[ENGINE_RIGHT_X";
    public static string ENGINE_CENTER = "[ENGINE]";
    public static string ENGINE_ROTOR_FRONT = "[ROTOR]";
    public static string ENGINE_ROTOR_BACK = "[ROTOR_TAIL";
    public static string HELICE_SCALE = "[HELICE_SCALE]";
    public static string PLANE_SCALE = "[PLANE_SCALE]";

    public static string WHEEL_MAIN_LEFT = "[WHEEL_MAIN_LEFT";
    public static string WHEEL_MAIN_RIGHT = "[WHEEL_MAIN_RIGHT";
    public static string WHEEL_MAIN_FRONT = "[WHEEL_MAIN_FRONT";
    public static string WHEELS = "[WHEELS]";
    public static string WHEEL = "[WHEEL]";
    public static string GEAR_SUSP = "[GEAR_SUSP";
    public static string WHEEL_INC = "[GEAR_INC]";

    public static string AIRCRAFT_COLLIDER = "[COLLIDER";
    public static string PIVOT_CENTER_OF_GRAVITY = "[PIVOT_CENTER_OF_GRAVITY";

    public static string BONECENTRAL = "[BONECENTRAL";
    public static string CAMERA_PILOT_HEAD = "[CAMERA_PILOT_HEAD";

    public static string CABINE = "CABINE";
    public static string CABINE_LOW = "CABINE_LOW";

    public static string LIGHT_GREEN = "LIGHT_GREEN";
    public static string LIGHT_RED = "LIGHT_RED";
    public static string LIGHT_TRANSPONDER = "LIGHT_TRANSPONDER";
    public static string LIGHT_WHITE = "LIGHT_WHITE";
    public static string LIGHT_FAROL = "LIGHT_FAROL";
    public static string LIGHT_BLINK = "LIGHT_BLINK";

    public static string JOYSTICK_STICK = "JOYSTICK_STICK";
    public static string JOYSTICK_VOLANTE = "JOYSTICK_VOLANTE";
    public static string THROTTLE_LEVER = "THROTTLE_LEVER";
    public static string THROTTLE_BUTTON = "THROTTLE_BUTTON";
    public static string SPOILLER_LEVER = "SPOILLER_LEVER";
    public static string SPOILER_LEVER = "SPOILER_LEVER";
    public static string GEAR_LEVER = "GEAR_LEVER";
    public static string FLAPS_LEVER = "FLAPS_LEVER";
    public static string FLAPS_VERTICAL = "FLAPS_VERTICAL";

    public static string AIRPLANE = "AIRPLANE";
    public static string OPACITY = "OPACITY";
    public static string OPACITY_CARGO = "OPACITY_CARGO";
    public static string SHADOW = "SHADOW";
    public static string GLOW = "GLOW";
    public static string CABINE_OPACITY = "CABINE_OPACITY";
    public static string PROJECTION = "PROJECTION";
    public static string PROJECTION_FAROL = "PROJECTION_FAROL";
    public static string VOLUME_LIGHT = "VOLUMELIGHT";

    public static string PIVOT_WINDOW_LEFT = "WINDOW_LEFT";
    public static string PIVOT_WINDOW_RIGHT = "WINDOW_RIGHT";

    public static string PILOT = "BONE_PILOT";

    public static string RC_DESTROY_PIECES = "[DESTROY]";
    public static string RC_DESTROY_MESH = "AIRPLANE_DESTROY";

    /// <summary>
    /// SetParent with worldPositionStays false, then zero local position and rotation, places the
    /// copy exactly on the parent; its local scale stays as in the prefab.
    /// </summary>
    public static GameObject InstantiateAtZero(GameObject prefab, Transform parent)
    {
        GameObject _Object = Instantiate(prefab);

        _Object.transform.SetParent(parent, false);
        _Object.transform.localPosition = Vector3.zero;
        _Object.transform.localEulerAngles = Vector3.zero;

        return _Object;
    }

    /// <summary>
    /// Sums each triangle's area using Heron's formula on world-space vertices, so the transform's
    /// scale affects the result. A 3-4-5 triangle gives s = 6 and √(6·3·2·1) = 6. An empty mesh
    /// returns 0.
    /// </summary>
    public static float AreaOfAMesh(Mesh mesh, Transform t)
    {
        float meshArea = 0f;
        Vector3[] vertices = mesh.vertices;
        int[] triangles = mesh.triangles;

        // Assumes the triangle index count is a multiple of 3.
        for (int i = 0; i < mesh.triangles.Length; i += 3)
        {
            Vector3 v1 = t.TransformPoint(vertices[triangles[i]]);
            Vector3 v2 = t.TransformPoint(vertices[triangles[i + 1]]);
            Vector3 v3 = t.TransformPoint(vertices[triangles[i + 2]]);

            float a = Vector3.Distance(v1, v2);
            float b = Vector3.Distance(v2, v3);
            float c = Vector3.Distance(v3, v1);

            float s = (a + b + c) / 2;
            float area = Mathf.Sqrt(s * (s - a) * (s - b) * (s - c));

            meshArea +=  area;
        }

        return Mathf.Abs(meshArea);
    }

    /// <summary>
    /// Volume em m^3
    /// </summary>
    /// <param name="mesh"></param>
    /// <param name="t"></param>
    /// <returns></returns>
    public static float VolumeOfMesh(Mesh mesh, Transform t)
    {
        float volume = 0f;
        Vector3[] vertices = mesh.vertices;
        int[] triangles = mesh.triangles;

        for (int i = 0; i < mesh.triangles.Length; i += 3)
        {
            Vector3 v1 = t.TransformPoint(vertices[triangles[i]]);
            Vector3 v2 = t.TransformPoint(vertices[triangles[i + 1]]);
            Vector3 v3 = t.TransformPoint(vertices[triangles[i + 2]]);

            float v321 = v3.x * v2.y * v1.z;
            float v231 = v2.x * v3.y * v1.z;
            float v312 = v3.x * v1.y * v2.z;
            float v132 = v1.x * v3.y * v2.z;
            float v213 = v2.x * v1.y * v3.z;
            float v123 = v1.x * v2.y * v3.z;

            float subVolume = (1.0f / 6.0f) * (-v321 + v231 + v312 - v132 - v213 + v123);


            volume += subVolume;
        }

        // The sum is scaled by 100 before taking the absolute value, so a world-space unit cube
        // returns 100.
        return Mathf.Abs(volume*100);
    }

    public static float clamp(float value, float min, float max)
    {
        // clamp(5, 0, 3) gives 3 and clamp(-1, 0, 3) gives 0; values equal to a bound return that
        // bound.
        value = (value <= min) ? min : (value >= max ? max : value);
        return value;
    }

    public static float snap(float value, float limit, float speed)
    {
        // Snaps to the limit within twice the speed: value 0.97, limit 1, speed 0.02 gives |-0.03|
        // < 0.04, so the result is 1.
        return (Mathf.Abs(value - limit) < 2 * speed) ? limit : value;
    }


    public static float angleYBeweenTwoPoints(Vector3 p1, Vector3 p2)
    {
        // Only y and z are used, giving degrees about the X axis. For p1 = (0,1,0) and p2 =
        // (0,0,1), Atan2(1, -1) gives 135.
        float angle = Mathf.Atan2(p1.y - p2.y, p1.z - p2.z) * (180 / Mathf.PI);

        return angle;
        
    }
}
