/*
 * Extension methods that change a ParticleSystem's modules through Unity's module structs, which
 * write through to the live system when their properties are set. Start size, lifetime, delay and
 * speed, and the emission rate, each come in three overloads. The single-value and Vector2 forms
 * forward to the two-float form. That form passes the module's current MinMaxCurve through
 * SetCurveConstants and assigns the result back. The remaining methods toggle modules, or set
 * start color, a two-key color gradient, looping, the particle cap and the emitter shape.
 */
using UnityEngine;

public static class TGParticleSystemExtension
{
    // ===================================================
    // set start size
    public static void SetStartSize(this ParticleSystem particleSystem, float constant)
    {
        // Passing the value twice lets SetCurveConstants choose Constant mode, since equal bounds
        // are treated as one value.
        particleSystem.SetStartSize(constant, constant);
    }

    public static void SetStartSize(this ParticleSystem particleSystem, Vector2 constants)
    {
        // The x and y components are used as the two bounds; their order does not matter because
        // SetCurveConstants sorts them.
        particleSystem.SetStartSize(constants.x, constants.y);
    }

    public static void SetStartSize(this ParticleSystem particleSystem, float constant1, float constant2)
    {
        ParticleSystem.MainModule main = particleSystem.main;
        // MinMaxCurve is a struct, so the current curve is copied, altered and assigned back; the
        // assignment through main is what updates the particle system.
        main.startSize = SetCurveConstants(main.startSize, constant1, constant2);
    }

    public static void Set3DStartSize(this ParticleSystem particleSystem, Vector3 startSize)
    {
        ParticleSystem.MainModule main = particleSystem.main;
        // Turning on per-axis size makes the X, Y and Z values set below take effect instead of
        // the single start size.
        main.startSize3D = true;
        main.startSizeX = startSize.x;
        main.startSizeY = startSize.y;
        main.startSizeZ = startSize.z;
    }

    // ===================================================
    // set color over lifetime
    public static void SetColorOverLifetimeGradients(this ParticleSystem particleSystem, Color colorStart, Color colorEnd)
    {
        ParticleSystem.ColorOverLifetimeModule colorOverLifetime = particleSystem.colorOverLifetime;

        ParticleSystem.MinMaxGradient color = colorOverLifetime.color;
        // Forcing Gradient mode makes the module sample the keys set below over each particle's
        // lifetime.
        color.mode = ParticleSystemGradientMode.Gradient;
        color.gradient.mode = GradientMode.Blend;
        // Two keys at times 0 and 1 blend from the start color to the end color. Alpha is keyed
        // separately from the colors' own alpha values, so a start alpha of 1 and an end alpha of
        // 0 fades particles out.
        color.gradient.SetKeys(
            new GradientColorKey[] {
                new GradientColorKey(colorStart, 0), 
                new GradientColorKey(colorEnd, 1)
            },
            new GradientAlphaKey[] {
                new GradientAlphaKey(colorStart.a, 0),
                new GradientAlphaKey(colorEnd.a, 1) 
            });

        // The MinMaxGradient is a struct copy, so the change only reaches the module once it is
        // assigned back here.
        colorOverLifetime.color = color;
    }

    public static void SetColorOverLifetimeEnabled(this ParticleSystem particleSystem, bool enabled)
    {
        ParticleSystem.ColorOverLifetimeModule colorOverLifetime = particleSystem.colorOverLifetime;
        // This only toggles the module; any gradient set earlier stays in place.
        colorOverLifetime.enabled = enabled;
    }

    // ===================================================
    // set color
    public static void SetStartColor(this ParticleSystem particleSystem, Color color)
    {
        ParticleSystem.MainModule main = particleSystem.main;

        ParticleSystem.MinMaxGradient startColor = main.startColor;
        // Color mode replaces any gradient or random-between setup, so particles start with this
        // one color.
        startColor.mode = ParticleSystemGradientMode.Color;
        startColor.color = color;

        main.startColor = startColor;
    }

    // ===================================================
    // set start lifetime
    public static void SetStartLifeTime(this ParticleSystem particleSystem, float constant)
    {
        particleSystem.SetStartLifeTime(constant, constant);
    }

    public static void SetStartLifeTime(this ParticleSystem particleSystem, Vector2 constants)
    {
        particleSystem.SetStartLifeTime(constants.x, constants.y);
    }

    public static void SetStartLifeTime(this ParticleSystem particleSystem, float constant1, float constant2)
    {
        ParticleSystem.MainModule main = particleSystem.main;
        // Both bounds are floored at 0.1, so a zero or negative lifetime never reaches the system;
        // for example, (0, 2) becomes a range from 0.1 to 2.
        main.startLifetime = SetCurveConstants(main.startLifetime, Mathf.Max(constant1, 0.1f), Mathf.Max(constant2, 0.1f));
    }

    // ===================================================
    // set start delay
    public static void SetStartDelay(this ParticleSystem particleSystem, float constant)
    {
        particleSystem.SetStartDelay(constant, constant);
    }

    public static void SetStartDelay(this ParticleSystem particleSystem, Vector2 constants)
    {
        particleSystem.SetStartDelay(constants.x, constants.y);
    }

    public static void SetStartDelay(this ParticleSystem particleSystem, float constant1, float constant2)
    {
        ParticleSystem.MainModule main = particleSystem.main;
        main.startDelay = SetCurveConstants(main.startDelay, constant1, constant2);
    }

    // ===================================================
    // set start speed
    public static void SetStartSpeed(this ParticleSystem particleSystem, float constant)
    {
        particleSystem.SetStartSpeed(constant, constant);
    }

    public static void SetStartSpeed(this ParticleSystem particleSystem, Vector2 constants)
    {
        particleSystem.SetStartSpeed(constants.x, constants.y);
    }

    public static void SetStartSpeed(this ParticleSystem particleSystem, float constant1, float constant2)
    {
        ParticleSystem.MainModule main = particleSystem.main;
        main.startSpeed = SetCurveConstants(main.startSpeed, constant1, constant2);
    }

    // ===================================================
    // emission
    public static void SetEmissionEnabled(this ParticleSystem particleSystem, bool enable)
    {
        ParticleSystem.EmissionModule emission = particleSystem.emission;
        emission.enabled = enable;
    }

    public static void SetEmissionRateOverTime(this ParticleSystem particleSystem, float constant)
    {
        particleSystem.SetEmissionRateOverTime(constant, constant);
    }

    public static void SetEmissionRateOverTime(this ParticleSystem particleSystem, Vector2 constants)
    {
        particleSystem.SetEmissionRateOverTime(constants.x, constants.y);
    }

    public static void SetEmissionRateOverTime(this ParticleSystem particleSystem, float constant1, float constant2)
    {
        ParticleSystem.EmissionModule emission = particleSystem.emission;
        // The rate is in particles per second; unequal bounds give a rate chosen between the two
        // values.
        emission.rateOverTime = SetCurveConstants(emission.rateOverTime, constant1, constant2);
    }

    // ===================================================
    // looping
    public static void SetLooping(this ParticleSystem particleSystem, bool loop)
    {
        ParticleSystem.MainModule main = particleSystem.main;
        main.loop = loop;
    }

    // ===================================================
    // max particles
    public static void SetMaxParticles(this ParticleSystem particleSystem, int max)
    {
        ParticleSystem.MainModule main = particleSystem.main;
        main.maxParticles = max;
    }

    // ===================================================
    // shape
    public static void SetShapeBox(this ParticleSystem particleSystem, Vector3 scale)
    {
        // A scale that is zero on every axis falls back to a sphere with that same zero scale
        // instead of a box.
        if(Mathf.Approximately(scale.x, 0) && Mathf.Approximately(scale.y, 0) && Mathf.Approximately(scale.z, 0))
        {
            particleSystem.SetShapeSphere(scale);
            return;
        }

        ParticleSystem.ShapeModule shape = particleSystem.shape;
        shape.shapeType = ParticleSystemShapeType.Box;
        // Only the type and scale change; the shape's position and rotation are left as they were.
        shape.scale = scale;
    }

    public static void SetShapeSphere(this ParticleSystem particleSystem, Vector3 scale)
    {
        ParticleSystem.ShapeModule shape = particleSystem.shape;
        shape.shapeType = ParticleSystemShapeType.Sphere;
        shape.scale = scale;
    }

    // ===================================================
    // utility
    public static ParticleSystem.MinMaxCurve SetCurveConstants(ParticleSystem.MinMaxCurve curve, float constant1, float constant2)
    {
        // Approximately absorbs float rounding, so values such as 1 and 1.0000001 count as one
        // constant.
        if (Mathf.Approximately(constant1, constant2))
        {
            curve.mode = ParticleSystemCurveMode.Constant;
            curve.constant = constant1;
        }
        else
        {
            curve.mode = ParticleSystemCurveMode.TwoConstants;
            // The bounds are sorted so callers may pass them in either order: (5, 2) gives a min
            // of 2 and a max of 5.
            curve.constantMin = Mathf.Min(constant1, constant2);
            curve.constantMax = Mathf.Max(constant1, constant2);
        }

        // The changed copy is returned because the parameter is a struct; callers must assign it
        // to the module property for it to apply.
        return curve;
    }
}
