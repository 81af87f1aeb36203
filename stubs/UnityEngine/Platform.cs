// Stand-in for the rest of the Unity engine the scripts name: the inspector attributes, WaitForSeconds,
// the Android bridge (AndroidJavaClass, AndroidJavaObject), Social, Tizen's window handle and one type
// of UnityEngine.U2D. Calls that would reach Android or the platform's game services are kept in
// Host.Calls and printed.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A Java object by name: GetStatic names the static, and a call returns the object itself, as Java's builders do.</summary>
    public class AndroidJavaObject
    {
        readonly string name;

        public AndroidJavaObject(string className, params object[] args) { name = className; }

        public void Call(string methodName, params object[] args) =>
            Host.Call(name + "." + methodName + "(" + string.Join(", ", args) + ")");

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)this;
        }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(name + "." + fieldName);

        public override string ToString() => name;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class Social
    {
        public static void ShowAchievementsUI() => Host.Call("Social.ShowAchievementsUI");
        public static void ShowLeaderboardUI() => Host.Call("Social.ShowLeaderboardUI");
    }
}

namespace UnityEngine.Tizen
{
    public static class Window
    {
        public static IntPtr windowHandle => IntPtr.Zero;
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas
    {
    }
}
