// Stand-in for GoKit's tweens: a tween moves a named Vector3 property of its target from its value to
// the end value over the duration, frame by frame on scaled time (Host steps them).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class GoTweenConfig
{
    internal string property;
    internal Vector3 end;
    internal bool isRelative;

    public GoTweenConfig vector3Prop(string propertyName, Vector3 endValue, bool isRelative = false)
    {
        property = propertyName;
        end = endValue;
        this.isRelative = isRelative;
        return this;
    }
}

public class GoTween
{
    readonly object target;
    readonly PropertyInfo property;
    readonly Vector3 start, end;
    readonly float duration;
    float elapsed;

    internal GoTween(object target, float duration, GoTweenConfig config)
    {
        this.target = target;
        this.duration = duration;
        // Reads a Vector3 property only, by its name, once at creation; GoKit itself also tweens
        // float, Color and other property types.
        property = target.GetType().GetProperty(config.property);
        start = (Vector3)property.GetValue(target);
        end = config.isRelative ? start + config.end : config.end;
    }

    internal bool Step(float deltaTime)
    {
        elapsed += deltaTime;
        property.SetValue(target, Vector3.Lerp(start, end, elapsed / duration));
        return elapsed >= duration;
    }
}

public static class Go
{
    static readonly List<GoTween> tweens = new List<GoTween>();

    public static GoTween to(object target, float duration, GoTweenConfig config)
    {
        var tween = new GoTween(target, duration, config);
        tweens.Add(tween);
        return tween;
    }

    internal static void Tick() => tweens.RemoveAll(t => t.Step(Time.deltaTime));

    internal static void Clear() => tweens.Clear();
}

public static class GoKitTweenExtensions
{
    public static GoTween scaleTo(this Transform self, float duration, Vector3 endValue, bool isRelative = false) =>
        Go.to(self, duration, new GoTweenConfig().vector3Prop("localScale", endValue, isRelative));

    public static GoTween eulerAnglesTo(this Transform self, float duration, Vector3 endValue) =>
        Go.to(self, duration, new GoTweenConfig().vector3Prop("eulerAngles", endValue));
}
