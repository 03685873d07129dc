// Stands in for UnityEngine.GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool dontDestroyOnLoad;
        Transform t;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            t = new Transform();
            t.gameObject = this;
            this.components.Add(t);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return t; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted. Unity throws for a tag that is not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Any int is accepted. Unity rejects layers outside 0 to 31, which here would give a
        /// meaningless shift in the ray-cast layer mask.
        /// </summary>
        public int layer;

        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get { return activeSelfFlag && (t.parent == null || t.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component
        {
            Component c = Engine.AttachComponent(this, typeof(T));
            Engine.Refresh(this);
            return (T)c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() { return Engine.Collect<T>(this, false, true); }
        public T GetComponentInChildren<T>()
        {
            T[] all = Engine.Collect<T>(this, true, false);
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Engine.Collect<T>(this, true, includeInactive); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Engine.SendMessage(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.destroyed || go.name != first || !go.activeInHierarchy) continue;
                if (slash < 0) { if (!name.StartsWith("/") || go.transform.parent == null) return go; continue; }
                if (name.StartsWith("/") && go.transform.parent != null) continue;
                Transform found = go.transform.Find(path.Substring(slash + 1));
                if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
            }
            return null;
        }
    }
}
