// Stand-in for the Unity engine: Time (scaled frame time), Input (touches, mouse, keys fed by EngineHost;
// the first touch drives mouse button 0 as on a phone) and Screen (size set by EngineHost).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; private set; }
        public static float smoothDeltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            // Nothing caps dt here, whereas Unity limits deltaTime to Time.maximumDeltaTime.
            deltaTime = dt * timeScale;
            // Copies deltaTime, whereas Unity's smoothDeltaTime is a smoothed value over recent
            // frames.
            smoothDeltaTime = deltaTime;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = smoothDeltaTime = unscaledDeltaTime = time = unscaledTime = 0f;
            frameCount = 0;
        }
    }

    public static class Input
    {
        struct PointerEvent { public float x, y; public TouchPhase phase; public bool touch, down; }

        static readonly Queue<PointerEvent> pointerQueue = new Queue<PointerEvent>();
        static readonly List<KeyCode> keyQueue = new List<KeyCode>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static bool hasFinger, held, pressed, released;
        static Touch finger;

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// At most one touch exists here, whereas Unity reports every finger on the screen.
        /// </summary>
        public static Touch[] touches { get { return hasFinger ? new[] { finger } : new Touch[0]; } }

        /// <summary>
        /// Buttons 1 and 2 always give false here, whereas Unity also reports the right and middle
        /// mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && released; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        internal static void Queue(float x, float y, TouchPhase phase, bool touch, bool down)
        {
            pointerQueue.Enqueue(new PointerEvent { x = x, y = y, phase = phase, touch = touch, down = down });
        }
        internal static void QueueKey(KeyCode key) { keyQueue.Add(key); }

        /// <summary>Applies the next queued pointer event (one a frame) and the queued keys.</summary>
        internal static void BeginFrame()
        {
            keysDown.UnionWith(keyQueue);
            keyQueue.Clear();
            if (pointerQueue.Count == 0) return;
            PointerEvent e = pointerQueue.Dequeue();
            Vector2 pos = new Vector2(e.x, e.y);
            mousePosition = new Vector3(e.x, e.y, 0f);
            bool down = e.touch ? e.phase == TouchPhase.Began : e.down;
            bool up = e.touch ? e.phase == TouchPhase.Ended || e.phase == TouchPhase.Canceled : !e.down;
            if (e.touch)
            {
                Vector2 delta = hasFinger ? pos - finger.position : Vector2.zero;
                finger = new Touch { position = pos, deltaPosition = delta, phase = e.phase };
                hasFinger = true;
            }
            if (down && !held) { held = true; pressed = true; }
            if (up && held) { held = false; released = true; }
        }

        internal static void EndFrame()
        {
            if (hasFinger)
            {
                if (finger.phase == TouchPhase.Ended || finger.phase == TouchPhase.Canceled) hasFinger = false;
                else { finger.phase = TouchPhase.Stationary; finger.deltaPosition = Vector2.zero; }
            }
            pressed = released = false;
            keysDown.Clear();
        }

        internal static void Reset()
        {
            pointerQueue.Clear();
            keyQueue.Clear();
            keysDown.Clear();
            hasFinger = held = pressed = released = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
    }
}
