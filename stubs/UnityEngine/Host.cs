// Stand-in for the Unity engine's player loop. The members of Host are the console host's hooks, not Unity's: register
// scenes, load one, run frames, and feed keys, touches, tilt and clicks (no renderer or sound here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        static Dictionary<int, KeyValuePair<string[], Action>> scenes = new Dictionary<int, KeyValuePair<string[], Action>>();
        static List<KeyCode> keys = new List<KeyCode>();
        static Touch[] touches;
        static Vector2? click;

        public static Action<string> Output = Console.WriteLine;

        // Input.acceleration from now on.
        public static Vector3 Tilt { get; set; }

        // build creates the scene's objects.
        public static void RegisterScene(int index, string[] names, Action build)
        {
            scenes[index] = new KeyValuePair<string[], Action>(names, build);
        }

        // Loads now, as Application.LoadLevel would at the end of a frame.
        public static void LoadScene(int index)
        {
            Load(index, false);
        }

        static void Load(object level, bool additive)
        {
            foreach (KeyValuePair<int, KeyValuePair<string[], Action>> scene in scenes)
            {
                if (level.Equals(scene.Key) || Array.IndexOf(scene.Value.Key, level as string) >= 0)
                {
                    Engine.DestroyPending();
                    if (!additive)
                    {
                        foreach (GameObject go in Engine.objects.ToArray())
                        {
                            if (go.transform.parent == null && !go.keep)
                            {
                                Engine.DestroyNow(go);
                            }
                        }
                    }
                    Engine.building++;
                    try
                    {
                        scene.Value.Value();
                    }
                    finally
                    {
                        Engine.building--;
                    }
                    foreach (GameObject go in Engine.objects.ToArray())
                    {
                        Engine.SyncOne(go);
                    }
                    return;
                }
            }
            Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been registered with the host.");
        }

        // Input.GetKeyDown(key / its name) is true during the next frame.
        public static void PressKey(KeyCode key)
        {
            keys.Add(key);
        }

        // Input.touches / touchCount / GetTouch during the next frame only.
        public static void SetTouches(params Touch[] touches)
        {
            Host.touches = touches;
        }

        // A mouse click during the next frame, in GUI coordinates (origin top left): GUI.Button(rect) is true when inside.
        public static void Click(Vector2 screenPoint)
        {
            click = screenPoint;
        }

        // Runs one frame: input, time, Start, triggers, Update, coroutines, LateUpdate, OnGUI, end-of-frame coroutines,
        // destroys, a pending LoadLevel; then the frame's input is cleared.
        public static void Frame()
        {
            Engine.DestroyPending();
            Engine.frame++;
            Input.keys = keys;
            keys = new List<KeyCode>();
            Input.frameTouches = touches ?? new Touch[0];
            touches = null;
            Input.click = click;
            click = null;
            double step = 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            Time.deltaTime = (float)(step * Time.timeScale);
            Time.now += Time.deltaTime;
            Time.real += step;

            foreach (MonoBehaviour b in Engine.Behaviours())
            {
                if (b.live && !b.started)
                {
                    b.started = true;
                    Engine.Call(b, "Start");
                }
            }
            CharacterController.CheckTriggers();
            Run("Update");
            Resume(false);
            Run("LateUpdate");
            Run("OnGUI");
            Resume(true);
            Engine.DestroyPending();
            if (Application.pendingLevel != null)
            {
                object level = Application.pendingLevel;
                Application.pendingLevel = null;
                Load(level, Application.pendingAdditive);
            }
            ClearFrameInput();
        }

        static void ClearFrameInput()
        {
            Input.keys = new List<KeyCode>();
            Input.frameTouches = new Touch[0];
            Input.click = null;
        }

        static void Run(string method)
        {
            foreach (MonoBehaviour b in Engine.Behaviours())
            {
                if (b.live && b.started)
                {
                    Engine.Call(b, method);
                }
            }
        }

        static void Resume(bool atEndOfFrame)
        {
            foreach (Routine r in Engine.routines.ToArray())
            {
                if (r.Ready(atEndOfFrame))
                {
                    r.Step();
                }
            }
        }

        // Runs the frames of that much real time (at least one).
        public static void Wait(float seconds)
        {
            double end = Time.real + seconds - 1e-6;
            do
            {
                Frame();
            }
            while (Time.real < end);
        }

        // Drops every object (DontDestroyOnLoad ones too, after OnApplicationQuit), the scene registry, time, input and
        // tilt; for tests that start over in one process.
        public static void Reset()
        {
            foreach (MonoBehaviour b in Engine.Behaviours())
            {
                Engine.Call(b, "OnApplicationQuit");
            }
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Engine.DestroyNow(go);
                }
            }
            Engine.objects.Clear();
            Engine.components.Clear();
            Engine.routines.Clear();
            Engine.toDestroy.Clear();
            Engine.frame = 0;
            CharacterController.ResetTriggers();
            scenes.Clear();
            Time.now = 0.0;
            Time.real = 0.0;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Application.targetFrameRate = -1;
            Application.pendingLevel = null;
            PlayerPrefs.ints.Clear();
            keys.Clear();
            touches = null;
            click = null;
            ClearFrameInput();
            Tilt = Vector3.zero;
        }
    }
}
