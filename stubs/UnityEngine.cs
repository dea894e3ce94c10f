// Stand-in for Unity: what magicMissileBtn calls, a frame loop, and an Example playing its scene.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    /// <summary>
    /// Prints only x and y to two decimals, unlike Unity, which shows all three components.
    /// </summary>
    public override string ToString() => $"({x:F2}, {y:F2})";
}

public static class Time { public static float deltaTime = 0.02f, time; }

public static class Input
{
    public static Vector3 mousePosition;
    public static int buttonDown, buttonUp;
    public static bool GetMouseButtonDown(int button) => button == buttonDown;
    public static bool GetMouseButtonUp(int button) => button == buttonUp;
}

public class Collider2D { public string tag; }

public class Camera { public Vector3 ScreenToWorldPoint(Vector3 p) => new(p.x / 100, p.y / 100, p.z); }

public class Transform
{
    public Vector3 position;
    /// <summary>
    /// Always gives null here, unlike Unity, which returns a matching child transform.
    /// </summary>
    public Transform Find(string name) => null;
    public void Translate(Vector3 v) => position -= v * -1;
}

public class Animator
{
    public Dictionary<string, bool> parameters = new();
    public void SetBool(string name, bool value) => parameters[name] = value;
}

public record WaitForSeconds(float seconds);

public class MonoBehaviour
{
    public Transform transform = new();
    Dictionary<IEnumerator, float> routines = new();

    public void StartCoroutine(IEnumerator routine)
    {
        // Casts every yielded value to WaitForSeconds, so yielding null throws here, while Unity
        // waits one frame.
        if (routine.MoveNext()) routines[routine] = Time.time + ((WaitForSeconds)routine.Current).seconds;
    }
    public void StopAllCoroutines() => routines.Clear();
    public void SendMessage(string name, params object[] args) => GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, args);

    public void Frame(Vector3 mouse, int down = -1, int up = -1)
    {
        (Input.mousePosition, Input.buttonDown, Input.buttonUp) = (mouse, down, up);
        Time.time += Time.deltaTime;
        SendMessage("Update");
        foreach (var (routine, end) in routines.ToList())
            if (end <= Time.time && routines.Remove(routine)) StartCoroutine(routine);
    }
}

public static class Example
{
    public static magicMissileBtn Load()
    {
        var missile = new magicMissileBtn { holder = new(), missileOrigen = new() { position = new(1, 1, 0) }, missileCooldown = 2.1f, cam = new(), magicHand = new() };
        missile.SendMessage("Awake");
        return missile;
    }

    // Input lines: "X Y" (screen pixels), "X Y down", "X Y up" (right button), or a tag.
    static void Main()
    {
        var missile = Load();
        while (Console.ReadLine()?.Split(' ') is { } words)
        {
            if (words.Length == 1) missile.SendMessage("OnTriggerEnter2D", new Collider2D { tag = words[0] });
            else missile.Frame(new(float.Parse(words[0]), float.Parse(words[1]), 0), words[^1] == "down" ? 1 : -1, words[^1] == "up" ? 1 : -1);
            Console.WriteLine(missile.transform.position);
        }
    }
}
