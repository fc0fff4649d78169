// Stand-in for the Unity engine: the player loop. The host runs each frame through RunFrame;
// nothing waits on the wall clock.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly List<(float time, int frame, Action action)> scheduled = new List<(float, int, Action)>();

        internal static void Schedule(float time, Action action, int frame = 0)
        {
            scheduled.Add((time, frame, action));
        }

        /// <summary>
        /// Stand-in only: runs one frame. Start for the behaviours that have not started, Update
        /// for all, then the coroutines, Invokes and delayed Destroys that are due; at the end of
        /// the frame the destroyed objects go, and a scene load takes effect.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb)
                        behaviours.Add(mb);
            foreach (MonoBehaviour mb in behaviours)
                if (!mb.started && mb.Running)
                {
                    mb.started = true;
                    Call(mb.start);
                }
            foreach (MonoBehaviour mb in behaviours)
                if (mb.started && mb.Running)
                    Call(mb.update);
            for (int i = 0; i < scheduled.Count; i++)
                if (scheduled[i].time <= Time.time && scheduled[i].frame <= Time.frameCount)
                {
                    Action action = scheduled[i].action;
                    scheduled.RemoveAt(i--);
                    Call(action);
                }
            foreach (Object o in pendingDestroys.ToArray())
                DestroyNow(o);
            pendingDestroys.Clear();
            SceneManager.FinishLoad();
        }

        static void Call(Action action)
        {
            try
            {
                action?.Invoke();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.GetBaseException());
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o is Component c && !(o is Transform))
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            GameObject g = o as GameObject ?? ((Component)o).gameObject;
            g.transform.SetParent(null);
            DestroyTree(g);
        }

        static void DestroyTree(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Component c in g.components)
                c.destroyed = true;
            foreach (Transform child in g.transform.children)
                DestroyTree(child.gameObject);
        }

        /// <summary>
        /// Destroys every scene object but those kept with DontDestroyOnLoad.
        /// </summary>
        internal static void ClearScene()
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.parent == null && !g.isAsset && !g.dontDestroyOnLoad)
                    DestroyNow(g);
        }
    }
}
