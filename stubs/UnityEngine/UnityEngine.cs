// A plain stand-in for the Unity engine, not the engine: it holds only the members that the game's
// scripts (src/) and the host (example/) call, so that the scripts compile and run outside Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        // Turns the direction from a's toward b's by t of the angle between them, while the length
        // goes linearly from a's to b's; t is clamped to [0, 1].
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            double lengthA = Math.Sqrt(a.x * a.x + a.y * a.y + a.z * a.z);
            double lengthB = Math.Sqrt(b.x * b.x + b.y * b.y + b.z * b.z);
            double angle = Math.Acos(Math.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / (lengthA * lengthB), -1, 1));
            if (lengthA == 0 || lengthB == 0 || Math.Sin(angle) < 1e-6)
            {
                // No direction to turn between (or opposite ones): move in a straight line.
                return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
            }
            double length = lengthA + (lengthB - lengthA) * t;
            double weightA = Math.Sin((1 - t) * angle) / Math.Sin(angle) / lengthA * length;
            double weightB = Math.Sin(t * angle) / Math.Sin(angle) / lengthB * length;
            return new Vector3((float)(a.x * weightA + b.x * weightB), (float)(a.y * weightA + b.y * weightB), (float)(a.z * weightA + b.z * weightB));
        }
    }

    public enum KeyCode
    {
        Space, E, W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

        // The host sets the keys held in each frame.
        public static void SetKeys(IEnumerable<KeyCode> keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !heldBefore.Contains(key);
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        private List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        // Calls the method of that name, private ones too, on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components)
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class StateMachineBehaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Collider2D : Component
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Animator : Component
    {
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene asked for in this frame; the host loads it at the end of the frame.
        public static string sceneToLoad;

        public static void LoadScene(string sceneName)
        {
            sceneToLoad = sceneName;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class Light2D : Component
    {
        public bool enabled = true;
    }
}
