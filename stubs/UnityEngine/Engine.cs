// The stand-in engine's inner workings (not Unity API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal sealed class InvokeEntry
    {
        public MonoBehaviour owner;
        public string method;
        public float time;
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Object> destroys = new List<Object>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        internal static readonly List<string> sceneOrder = new List<string>();
        static int sceneHandles = 1;
        internal static Scene activeScene = new Scene(1, "", -1);

        internal static float frameStep = 1f / 60f, timeScale = 1f;
        internal static float time, unscaledTime, deltaTime, unscaledDeltaTime;
        internal static int frameCount;

        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        // declared by the script's own classes, public or private
        static MethodInfo FindMethod(Type type, string name, object arg)
        {
            string key = type.FullName + "|" + name + "|" + (arg == null ? "" : arg.GetType().FullName);
            MethodInfo found;
            if (methodCache.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(All))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && arg != null && ps[0].ParameterType.IsInstanceOfType(arg)) { found = m; break; }
                    if (ps.Length == 0 && found == null) found = m;
                }
            }
            methodCache[key] = found;
            return found;
        }

        static void Call(MonoBehaviour mb, string name) { Invoke(mb, FindMethod(mb.GetType(), name, null), null); }

        // an exception is logged and the caller goes on, as in Unity
        static bool Invoke(MonoBehaviour mb, MethodInfo m, object arg)
        {
            if (m == null) return false;
            object result = Run(mb, m, arg);
            if (result is IEnumerator && m.ReturnType == typeof(IEnumerator))
                StartCoroutine(mb, (IEnumerator)result);
            return true;
        }

        static object Run(MonoBehaviour mb, MethodInfo m, object arg)
        {
            try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return null;
        }

        internal static bool SendMessage(GameObject go, string name, object arg)
        {
            bool any = false;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                any |= Invoke(mb, FindMethod(mb.GetType(), name, arg), arg);
            }
            return any;
        }

        internal static Component AttachComponent(GameObject go, Type type) { return AttachComponent(go, type, true); }

        static Component AttachComponent(GameObject go, Type type, bool addRequired)
        {
            // Only the first type of each RequireComponent is added here; Unity's attribute can
            // name up to three and adds each missing one.
            if (addRequired)
                foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                    if (go.GetComponent(rc.m_Type0) == null) AttachComponent(go, rc.m_Type0, true);
            Component c = (Component)Activator.CreateInstance(type, true);
            SerializerDefaults(c, 0);
            c.gameObject = go;
            go.components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) behaviours.Add(mb);
            return c;
        }

        // Awake, OnEnable / OnDisable as the object's state changes
        internal static void Refresh(GameObject root)
        {
            if (root.destroyed) return;
            foreach (Component c in root.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                if (!mb.awoken && root.activeInHierarchy) { mb.awoken = true; Call(mb, "Awake"); }
                bool on = mb.enabled && root.activeInHierarchy;
                if (on && !mb.onEnableCalled) { mb.onEnableCalled = true; Call(mb, "OnEnable"); }
                else if (!on && mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
                if (!root.activeInHierarchy) StopCoroutines(mb);
            }
            foreach (Transform child in root.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static T[] Collect<T>(GameObject go, bool children, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            Action<GameObject> visit = null;
            visit = g =>
            {
                if (!includeInactive && !g.activeInHierarchy) return;
                foreach (Component c in g.components) if (!c.destroyed && c is T) found.Add(c);
                if (children) foreach (Transform ch in g.transform.children) visit(ch.gameObject);
            };
            visit(go);
            T[] result = new T[found.Count];
            for (int i = 0; i < result.Length; i++) result[i] = (T)(object)found[i];
            return result;
        }

        internal static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components) if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (mb.destroyed || !mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { routine = routine, owner = mb };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            object current;
            try
            {
                if (!c.routine.MoveNext()) { Finish(c); return; }
                current = c.routine.Current;
            }
            catch (Exception e) { Debug.LogException(e); Finish(c); return; }
            if (c.done) return;
            c.waitFrame = frameCount;
            IEnumerator nested = current as IEnumerator;
            if (nested != null)
            {
                Coroutine child = new Coroutine { routine = nested, owner = c.owner };
                c.wait = child;
                coroutines.Add(child);
                Advance(child);
                return;
            }
            WaitForSeconds wfs = current as WaitForSeconds;
            if (wfs != null) c.waitUntil = time + wfs.seconds;
            c.wait = current;
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
            foreach (Coroutine waiter in coroutines.ToArray())
                if (waiter.wait == c && !waiter.done) Advance(waiter);
        }

        static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == mb) { c.done = true; coroutines.Remove(c); }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                bool ready;
                if (c.wait is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame) ready = false;
                else if (c.wait is WaitForSeconds) ready = c.waitFrame < frameCount && time >= c.waitUntil;
                else if (c.wait is Coroutine) ready = ((Coroutine)c.wait).done;
                else ready = c.waitFrame < frameCount;
                if (ready) Advance(c);
            }
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay)
        {
            invokes.Add(new InvokeEntry { owner = mb, method = method, time = time + delay });
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry i in invokes.ToArray())
            {
                if (i.time > time) continue;
                invokes.Remove(i);
                MethodInfo m = FindMethod(i.owner.GetType(), i.method, null);
                if (m == null) Debug.LogError("Trying to call method " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else Run(i.owner, m, null);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null) return;
            destroys.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                List<GameObject> tree = new List<GameObject>();
                Action<GameObject> gather = null;
                gather = g => { tree.Add(g); foreach (Transform ch in g.transform.children) gather(ch.gameObject); };
                gather(go);
                foreach (GameObject g in tree) foreach (Component c in g.components.ToArray()) Disable(c);
                foreach (GameObject g in tree) foreach (Component c in g.components.ToArray()) Release(c);
                foreach (GameObject g in tree) { g.destroyed = true; objects.Remove(g); }
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                return;
            }
            Component comp = obj as Component;
            if (comp is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
            if (comp != null)
            {
                Disable(comp);
                Release(comp);
                comp.gameObject.components.Remove(comp);
                return;
            }
            obj.destroyed = true;
        }

        static void Disable(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
        }

        static void Release(Component c)
        {
            if (c.destroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.awoken) Call(mb, "OnDestroy");
                StopCoroutines(mb);
                invokes.RemoveAll(i => i.owner == mb);
                behaviours.Remove(mb);
            }
            c.destroyed = true;
        }

        static void RunDestroys()
        {
            foreach (Object d in destroys.ToArray())
            {
                destroys.Remove(d);
                DestroyNow(d);
            }
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            // A component passed here fails the cast and throws, unlike Unity, which applies
            // DontDestroyOnLoad to that component's GameObject.
            GameObject go = (GameObject)target;
            if (go.transform.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            go.dontDestroyOnLoad = true;
        }

        internal static Object Instantiate(Object original, Transform parent, Pose? pose)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject root = CloneTree(src, map);
            root.name = src.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            Transform rt = root.transform;
            if (pose.HasValue)
            {
                rt.position = pose.Value.position;
                rt.rotation = pose.Value.rotation;
            }
            else
            {
                rt.position = src.transform.position;
                rt.rotation = src.transform.rotation;
                if (parent != null) rt.SetParentInternal(parent, false);
            }
            Refresh(root);
            return original is GameObject ? root : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name);
            go.activeSelfFlag = src.activeSelfFlag;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
                if (!(c is Transform) && !c.destroyed) map[c] = AttachComponent(go, c.GetType(), false);
            foreach (Transform ch in src.transform.children)
            {
                GameObject cc = CloneTree(ch.gameObject, map);
                cc.transform.parentT = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);
        }

        // the fields Unity serializes; references inside the copy re-pointed
        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            if (src is Behaviour) ((Behaviour)dst).enabledFlag = ((Behaviour)src).enabledFlag;
            for (Type t = src.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(All))
                {
                    object value;
                    if (Serialized(f) && CloneValue(f.GetValue(src), map, 0, out value)) f.SetValue(dst, value);
                }
        }

        internal static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        static bool SerializableClass(Type type)
        {
            return type.IsClass && !type.IsAbstract && type.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(type)
                && !typeof(Delegate).IsAssignableFrom(type) && type.IsDefined(typeof(SerializableAttribute), false);
        }

        static bool CloneValue(object v, Dictionary<object, object> map, int depth, out object result)
        {
            result = v;
            if (v == null || v is string || v.GetType().IsValueType) return true;
            object mapped;
            if (v is Object) { if (map.TryGetValue(v, out mapped)) result = mapped; return true; }
            if (depth > 7) return false;
            Type type = v.GetType();
            if (type.IsArray)
            {
                Array a = (Array)v, copy = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { object e; if (CloneValue(a.GetValue(i), map, depth + 1, out e)) copy.SetValue(e, i); }
                result = copy;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList l = (IList)v, copy = (IList)Activator.CreateInstance(type);
                foreach (object item in l) { object e; CloneValue(item, map, depth + 1, out e); copy.Add(e); }
                result = copy;
                return true;
            }
            if (!SerializableClass(type)) return false;
            object clone = Activator.CreateInstance(type, true);
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(All))
                {
                    object e;
                    if (Serialized(f) && CloneValue(f.GetValue(v), map, depth + 1, out e)) f.SetValue(clone, e);
                }
            result = clone;
            return true;
        }

        // as Unity's serializer: strings "", lists empty, classes made
        internal static void SerializerDefaults(object o, int depth)
        {
            if (depth > 7) return;
            for (Type t = o.GetType(); t != null && t != typeof(object) && !IsEngineBase(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(All))
                {
                    if (!Serialized(f)) continue;
                    Type ft = f.FieldType;
                    object v = f.GetValue(o);
                    if (v == null)
                    {
                        if (ft == typeof(string)) v = "";
                        else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
                        else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(ft);
                        else if (SerializableClass(ft) && depth < 7) v = Activator.CreateInstance(ft, true);
                        else continue;
                        f.SetValue(o, v);
                    }
                    if (SerializableClass(ft)) SerializerDefaults(v, depth + 1);
                }
        }

        internal static bool KnownScene(string name)
        {
            if (sceneBuilders.ContainsKey(name)) return true;
            Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.\nTo add a scene to the build settings use the menu File->Build Settings...");
            return false;
        }

        internal static AsyncOperation QueueLoad(string name, bool async)
        {
            if (!KnownScene(name)) return null;
            AsyncOperation op = new AsyncOperation(name, frameCount, async);
            loads.Add(op);
            return op;
        }

        internal static void LoadSceneNow(string name)
        {
            if (!KnownScene(name)) return;
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.dontDestroyOnLoad) DestroyNow(go);
            activeScene = new Scene(++sceneHandles, name, sceneOrder.IndexOf(name));
            try { sceneBuilders[name](); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static void RunLoads()
        {
            foreach (AsyncOperation op in loads.ToArray())
            {
                if (op.async && op.requestFrame >= frameCount) continue;
                loads.Remove(op);
                LoadSceneNow(op.sceneName);
                op.Complete();
            }
        }

        internal static void Frame()
        {
            frameCount++;
            // Each frame advances time by exactly frameStep, scaled by timeScale for time and
            // deltaTime. In Unity, deltaTime follows the real time that has passed.
            unscaledDeltaTime = frameStep;
            deltaTime = frameStep * timeScale;
            unscaledTime += unscaledDeltaTime;
            time += deltaTime;
            Input.BeginFrame();
            RunDestroys();   // those asked for between frames go first
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.started && !mb.destroyed && mb.onEnableCalled) { mb.started = true; Call(mb, "Start"); }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && !mb.destroyed && mb.onEnableCalled) Call(mb, "Update");
            RunInvokes();
            RunCoroutines(false);
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && !mb.destroyed && mb.onEnableCalled) Call(mb, "LateUpdate");
            RunCoroutines(true);
            RunDestroys();
            RunLoads();
        }

        internal static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); loads.Clear();
            activeScene = new Scene(++sceneHandles, "", -1);
            time = unscaledTime = deltaTime = unscaledDeltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
            frameStep = 1f / 60f;
            Input.Clear();
            Resources.Clear();
        }
    }
}
