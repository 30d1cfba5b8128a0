/*
 * Static helpers for a Unity game. They clamp and round numbers, make random values and shuffles,
 * and parse strings into numbers, vectors, colors and token lists. They also create, parent,
 * search (by name, tag or distance) and destroy GameObjects and Transforms. File helpers write and
 * read length-prefixed strings, and a pair of JSON helpers keep single keys in files under the
 * persistent data path. The Way class maps eight- and two-way direction enums to opposite
 * directions, grid vectors and small nudges. The Random overloads, DecimalPlace and ToFloat feed
 * one another, and the only shared values are public static fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using KSPlugins;
using LitJson;
using SimpleJSON;
using UnityEngine;
using System.Globalization;


/// <summary>
/// Holds only static members; callers use it as Utils.Name without an instance.
/// </summary>
public struct Utils
{
    /// <summary>
    /// Suffix Unity appends to the names of instantiated copies; RemoveCloneWord strips it.
    /// </summary>
    public const string CLONE = "(Clone)";

    /// <summary>
    /// 0.02 seconds per step equals 50 steps per second.
    /// </summary>
    public static float _fFixedDeltaTime = 0.02f;
// limit functions

    public static int ToInt32(float f)
    {
        // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5f gives 2 and
        // 3.5f gives 4; values outside the int range throw OverflowException.
        return Convert.ToInt32(f);
    }

    public static int Round(float f)
    {
        // Adding 0.1 before Mathf.Round pushes exact halves upward: 2.5f becomes 2.6f and rounds
        // to 3, and -2.5f becomes -2.4f and rounds to -2.
        return (int) Mathf.Round(f + 0.1f);
    }

    public static int AfterRanInRangeI(int rmin, int rmax, int min, int max)
    {
        // Draws from the inclusive range [rmin, rmax] via Random(int,int), then clamps into [min,
        // max]. With rmin 0, rmax 10, min 3 and max 7, every roll of 0..2 returns 3 and 8..10
        // returns 7, so the ends become more likely.
        int rand = Random(rmin, rmax);
        if (rand < min)
        {
            rand = min;
        }
        else if (rand > max)
        {
            rand = max;
        }
        return rand;
    }

    public static float AfterRanInRangeF(float rmin, float rmax, float min, float max)
    {
        // Passing 0 decimal places makes DecimalPlace return the value unchanged, so the float is
        // not rounded before it is clamped like the int version.
        float rand = Random(rmin, rmax, 0);
        if (rand < min)
        {
            rand = min;
        }
        else if (rand > max)
        {
            rand = max;
        }
        return rand;
    }

    public static bool IsInRange(int i, int l, int r)
    {
        // Both bounds are inclusive; if l is greater than r nothing is in range and the result is
        // false.
        if (l <= i && i <= r)
        {
            return true;    
        }
        return false;
    }

    public static bool IsInRange(float i, float l, float r)
    {
        if (l <= i && i <= r)
        {
            return true;
        }
        return false;
    }

    public static int InMinMax(int i, int min, int max)
    {
        // Clamps to [min, max] inclusive. min is checked first, so if min > max, values below min
        // return min and every other value returns max.
        if (i < min)
        {
            i = min;
        }
        else if (i > max)
        {
            i = max;
        }
        return i;
    }
    
    public static float InMinMax(float f, float min, float max)
    {
        if (f < min)
        {
            f = min;
        }
        else if (f > max)
        {
            f = max;
        }
        return f;
    }
    
    public static int Min(int l, int r)
    {
        
        return Mathf.Min(l,r);
    }

    public static float Min(float l, float r)
    {
        return Mathf.Min(l, r);
    }
    
    public static int Max(int l, int r)
    {
        return Mathf.Max(l,r);
    }

    public static float Max(float l, float r)
    {
        return Mathf.Max(l, r);
    }

    public static int Abs(int i)
    {
        return Mathf.Abs(i);
    }
    
    public static float Abs(float f)
    {
        return Mathf.Abs(f);
    }

    public static float DecimalPlace(float f, int i)
    {
        // A positive i formats with the "N" specifier to i decimals, which rounds, then parses
        // back through ToFloat: 12.3456f with i = 2 becomes "12.35" and then 12.35f. With i of 0
        // or less the value comes back untouched.
        if (i > 0)
        {
            f = ToFloat(f.ToString("N" + i));
        }

        return f;
    }
    
    public static float Pow(float f, float p)
    {
        return Mathf.Pow(f,p);
    }
    
    
// end limit
    
// randam
    public static int Random(int max)
    {
        // Unity's integer Range excludes the upper bound, so the result lies in 0..max-1 and
        // Random(5) never returns 5.
        return UnityEngine.Random.Range(0, max);
    }

    public static int Random(int min, int max)
    {
        // Adding 1 to max makes the upper bound inclusive: Random(1, 6) returns 1 through 6.
        return UnityEngine.Random.Range(min, max+1);
    }

    public static float Random(float min, float max, int i)
    {
        // The float Range includes both ends; the result is then rounded to i decimal places by
        // DecimalPlace.
        float f = UnityEngine.Random.Range(min, max);
        return DecimalPlace(f, i);
    }

    public static int Random100I()
    {
        // Each RandomNNNI helper returns 1 up to its bound inclusive, because Random(int,int) adds
        // one to max.
        return Random(1, 100);
    }

    public static float Random100F(int i = 5)
    {
        // The float variants default to five decimal places.
        return Random(1.0f, 100.0f, i);
    }
    
    public static int Random1000I()
    {
        return Random(1, 1000);
    }
    
    public static float Random1000F(int i = 5)
    {
        return Random(1.0f, 1000.0f, i);
    }
    
    public static int Random10000I()
    {
        return Random(1, 10000);
    }
    
    public static float Random10000F(int i = 5)
    {
        return Random(1.0f, 10000.0f, i);
    }
    
    public static bool RandomTF()
    {
        // Random(0, 1) is inclusive, so 0 and 1 are equally likely.
        int i = Random(0, 1);
        if (i == 0)
        {
            return false;
        }
        return true;
    }
    
    
    public static void RandomSuffle(int begin, int count, ref List<int> ls)
    {
        // Seeding from the clock's ticks means calls made before that clock value changes produce
        // the same order.
        var random = new System.Random(unchecked((int)DateTime.Now.Ticks));
        // deck holds begin..begin+count-1, so begin 5 and count 3 give 5, 6, 7. A negative count
        // makes Enumerable.Range throw.
        var deck = Enumerable.Range(begin, count).ToArray();
        for (var i = 0; i < count; i++)
        {
            // Position i is swapped with a random index in 0..count-1, which may be i itself.
            var t = random.Next(count);
            var s = deck[i];
            deck[i] = deck[t];
            deck[t] = s;
        }
        
        // The shuffled values are appended; ls is not cleared, so earlier contents stay in front.
        for (int i = 0; i < count; i++)
        {
            ls.Add(deck[i]);
        }
        
    }
    
    

    public static void Token(string sr, string token, ref List<string> r)
    {
        // Null or empty input returns at once without clearing r, so the caller's list keeps
        // whatever it held.
        if (sr == null || sr.Length < 1)
        {
            return;
        }

        // Otherwise r is cleared and refilled with the pieces in order.
        r.Clear();

        int b = 0;
        int nLoopCount = 0;
        while (true)
        {
        
        
            // Each pass takes the text from b up to the next token. When no token remains, it
            // takes the rest of the string and stops.
            int e = sr.IndexOf(token, b);
            string t = null;
            if (e == -1)
            {
                t = sr.Substring(b, sr.Length - b);
                r.Add(t);
                break;
            }

            t = sr.Substring(b, e - b);
            r.Add(t);
            // b moves one character past the match, which suits a one-character separator:
            // "a,b,,c" with "," gives "a", "b", "", "c".
            b = e + 1;
            ++nLoopCount;
            // After eleven pieces the loop stops even if more separators follow, and the remaining
            // text is not added.
            if (nLoopCount > 10)
            {
                break;
            }
        }
    }

    public static int ToInt32(string s)
    {
        // Convert.ToInt32 returns 0 for null. It throws FormatException for non-numeric text and
        // OverflowException outside the int range.
        return Convert.ToInt32(s);
    }
    
    public static int CharToInt(string s)
    {
        // Char.Parse needs exactly one character, and the result is its UTF-16 code, not its digit
        // value: "7" gives 55 and "A" gives 65.
        return Char.Parse(s);
    }

    public static float ToFloat(string s)
    {
        // The invariant culture makes "1.5" parse as one and a half regardless of the device's
        // regional settings; null gives 0.
        return  Convert.ToSingle(s, CultureInfo.InvariantCulture);
    }
    // format
    // \d+.\d+,\d+.\d+,\d+.\d+
    public static Vector3 ToVector3(string s)
    {
        // The first and last characters are dropped, so input like "(1.5,2,3)" is expected.
        // Parsing uses the invariant culture, and parts after the third are ignored.
        string v = s.Substring(1, s.Length - 2);
        // Fewer than three comma-separated parts makes the indexing below throw
        // IndexOutOfRangeException.
        string[] a = v.Split(',');

        Vector3 result = new Vector3(float.Parse(a[0], CultureInfo.InvariantCulture), float.Parse(a[1], CultureInfo.InvariantCulture), float.Parse(a[2], CultureInfo.InvariantCulture));
        return result;
    }

    public static void RemoveCloneWord(ref string sr)
    {
        // sr must not be null, since the Length check would throw.
        if (string.Empty == sr || sr.Length == 0 || sr.Contains(CLONE) == false)
        {
            return;
        }
        // Replace removes every occurrence, so "Box(Clone)(Clone)" becomes "Box".
        sr = sr.Replace(CLONE, string.Empty);
    }

    // format
    // 1,1,1,1 / 255
    public static Color ToColor(string sr, char c)
    {
        // Components are read in r, g, b, a order and divided by 255. Empty or missing parts stay
        // at 1, and parts after the fourth are ignored: "255,0,,128" with ',' gives (1, 0, 1,
        // about 0.502).
        string[] a = sr.Split(c);
        if (a.Length == 0)
        {
            return Color.white;
        }

        float r = 1;
        float g = 1;
        float b = 1;
        float a_ = 1;

        for (int i = 0; i < a.Length; i++)
        {
            if (string.IsNullOrEmpty(a[i]))
            {
                continue;
            }
            float v = (Utils.ToFloat(a[i]) / 255);
            if (i == 0)
            {
                r = v;
            }
            else if (i == 1)
            {
                g = v;
            }
            else if (i == 2)
            {
                b = v;
            } 
            else if (i == 3)
            {
                a_ = v;
            }
        }

        return new Color(r,g,b,a_);
    }

    public static Color ToColorPalette(string sr, char c)
    {
        string[] a = sr.Split(c);
        if (a.Length == 0)
        {
            return Color.white;
        }

        float r = 1;
        float g = 1;
        float b = 1;
        float a_ = 1;

        for (int i = 0; i < a.Length; i++)
        {
            if (string.IsNullOrEmpty(a[i]))
            {
                continue;
            }
            // Unlike ToColor, values are not divided by 255, so input is expected in 0..1:
            // "1,0.5,0" gives (1, 0.5, 0, 1).
            float v = Utils.ToFloat(a[i]);
            if (i == 0)
            {
                r = v;
            }
            else if (i == 1)
            {
                g = v;
            }
            else if (i == 2)
            {
                b = v;
            } 
            else if (i == 3)
            {
                a_ = v;
            }
        }

        return new Color(r,g,b,a_);
    }
    
    public static bool ToBool(string sr)
    {
        // bool.Parse accepts "true" or "false" in any letter case, with surrounding whitespace. It
        // throws FormatException for anything else, including "1".
        return bool.Parse(sr);
    }

    public static void SetFps(int i)
    {
        // 0, 1 and 2 select 30, 60 and 120 frames per second, and any other value leaves the
        // settings unchanged. Index 2 turns vSync off so the target rate is not overridden by the
        // display refresh.
        if (i == 0)
        {
            // vSyncCount 2 waits for every second vertical blank, which on a 60 Hz display gives
            // 30 frames per second.
            QualitySettings.vSyncCount = 2;
            Application.targetFrameRate = 30;
        }
        else if (i == 1)
        {
         	QualitySettings.vSyncCount = 1;
         	Application.targetFrameRate = 60;   
        }
        else if (i == 2)
        {
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = 120;
        }
    }

    public static void NeverSleep()
    {
        // Keeps the device screen from dimming or locking while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public static NetVersions NetVersion()
    {
        Version v = Environment.Version;
        // Only the runtime's major version is examined, plus the minor one for major 1; majors
        // above 5 give UNKNOWN.
        switch (v.Major)
        {
            case 1:
                if (v.Minor == 0)
                {
                    return NetVersions.NET10_CS10_VS2002;
                }
                if (v.Minor > 0)
                {
                    return NetVersions.NET11_CS11_VS2003;
                }
                break;
            case 2:
                return NetVersions.NET20_CS20_VS2005;
            case 3:
                return NetVersions.NET35_CS30_VS2008;
            case 4:
                return NetVersions.NET40_CS40_VS2010;
            case 5:
                return NetVersions.NET45_CS50_VS2012;
            default:
                return NetVersions.UNKNOWN;
        }
        return NetVersions.UNKNOWN;
    }

    public static bool IsNetworkEnabled()
    {
        // True for any reachability other than NotReachable. It reports the connection type and
        // does not test whether a host answers.
        return (Application.internetReachability == NetworkReachability.NotReachable) == false ? true : false;
    }
    
// GameObject Util

    public static bool NullCheck(System.Object obj)
    {
        // Returns true when the object is missing, the reverse sense of a validity check. Because
        // the parameter is typed System.Object, this is a plain reference test, and Unity's
        // overloaded equality for destroyed objects is not used.
        if (obj == null)
        {
            Debug.LogWarning("object is nulllllllllllllllllllllllllll");
            return true;
        }
        return false;
    }
    
    public static GameObject Instantiate(string s)
    {
        GameObject go = KSResource.AssetBundleInstantiate(s, false);
        // The implicit bool conversion also treats a destroyed object as false, so the caller
        // receives a real null.
        if (!go)
        {
            return null;
        }
        return go;
    }

    public static GameObject Instantiate(UnityEngine.Object o)
    {
        // The cast gives null when the clone is not a GameObject, and null is then returned.
        GameObject go = UnityEngine.Object.Instantiate(o) as GameObject;
        if (!go)
        {
            return null;
        }
        // Unity appends "(Clone)" to the copy's name; stripping it keeps the name equal to the
        // source's.
        string name = go.name;
        RemoveCloneWord(ref name);
        go.name = name;
        return go;
    }
    
    
    public static GameObject NewGameObject(string name)
    {
        GameObject go = new GameObject(name);
        if (!go)
        {
            return null;
        }
        return go;
    }

    public static GameObject NewGameObject(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        if (!go)
        {
            return null;
        }
        // The local transform is reset so the new object sits at the parent's origin with the
        // parent's rotation and scale.
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }
    
    public static void Attach(Transform c, Transform p) //child parent
    {
        // Assigning parent keeps the world transform. Position and rotation are then zeroed
        // locally, but localScale stays as recalculated to preserve the world scale.
        c.parent = p;
        c.localPosition = Vector3.zero;
        c.localRotation = Quaternion.identity;
    }
    
    public static void Destroy(UnityEngine.Object obj)
    {
        // The bool test skips null and already destroyed objects. Destruction is deferred until
        // the end of the current frame.
        if (obj)
        {
            UnityEngine.Object.Destroy(obj);
        }
    }

    public static void Destroy(UnityEngine.Object obj, float f)
    {
        if (obj)
        {
            // f is the delay in seconds before destruction.
            UnityEngine.Object.Destroy(obj, f);
        }
    }
    
    public static void DestroyImmediate(GameObject go)
    {
        if (go)
        {
            // Destroys within this call rather than at frame end.
            UnityEngine.Object.DestroyImmediate(go);
        }
    }

    public static void DontDestroyOnLoad(GameObject go)
    {
        if (go)
        {
            UnityEngine.Object.DontDestroyOnLoad(go);
        }
    }

    public static void Pause(bool b)
    {
        if (b)
        {
            // A time scale of 0 halts scaled time such as Time.deltaTime-driven motion. Resuming
            // always sets 1, discarding any other scale set before pausing.
            Time.timeScale = 0;    
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    
    /// <summary>
    /// 트랜스폼의 부모로부터 계층구조의 경로을 스트링으로 반환한다. 
    /// </summary>
    public static string Hierarchy(Transform tf)
    {
        if (!tf)
        {
            return null;
        }

        // Names are gathered from tf up to the root, then joined in reverse so the root comes
        // first. Every name, including the last, is followed by "/": a child "Panel" under root
        // "UI" gives "UI/Panel/".
        List<string> hierarchys = new List<string>();
        while (true)
        {
            hierarchys.Add(tf.name);
            if (tf.parent)
            {
                tf = tf.parent;
            }
            else
            {
                break;
            }
        }
        
        string str = string.Empty;
        for (int i = hierarchys.Count - 1; i >= 0; i--)
        {
            str += hierarchys[i] + "/";
        }
        return str;
    }

    public static Transform Nearest(Vector3 v3, ref List<Transform> ls)
    {
        // An empty list returns null.
        if (ls.Count == 0)
        {
            return null;
        }
        float minDist = float.MaxValue;
        Transform nearestObj = null;
        for (int i = 0; i < ls.Count; i++)
        {
            Transform t = ls[i];
            
            // Only activeSelf is tested, so an entry whose own flag is on but whose parent is
            // inactive still counts.
            if (!t.gameObject.activeSelf)
            {
                continue;
            }
            float dist = Vector3.Distance(v3, t.position);
            // Equal distances are not skipped, so among tied entries the later one in the list
            // wins.
            if (dist > minDist)
            {
                continue;
            }
            minDist = dist;
            nearestObj = t;
        }

        return nearestObj;
    }

    public static Transform Nearest(Vector3 v3, float range, ref List<Transform> ls)
    {
        if (ls.Count == 0)
        {
            return null;
        }
        float minDist = float.MaxValue;
        Transform nearestObj = null;
        for (int i = 0; i < ls.Count; i++)
        {
            Transform t = ls[i];
            
            if (!t.gameObject.activeSelf)
            {
                continue;
            }
            float dist = Vector3.Distance(v3, t.position);
            // Entries farther than range are skipped too, so null is returned when no active entry
            // lies within range, bounds inclusive.
            if (dist > minDist || dist > range)
            {
                continue;
            }
            minDist = dist;
            nearestObj = t;
        }

        return nearestObj;
    }

    public static GameObject Nearest(Vector3 v3, float range, ref List<GameObject> ls)
    {
        if (ls.Count == 0)
        {
            return null;
        }
        float minDist = float.MaxValue;
        GameObject nearestObj = null;
        for (int i = 0; i < ls.Count; i++)
        {
            GameObject t = ls[i];
            
            // Null and destroyed entries are skipped in this overload.
            if (t == null)
            {
                continue;
            }
            
            if (!t.activeSelf)
            {
                continue;
            }

            float dist = Vector3.Distance(v3, t.transform.position);
            if (dist > minDist || dist > range)
            {
                continue;
            }

            minDist = dist;
            nearestObj = t;
        }

        return nearestObj;
    }

    public static int NearCount(Vector3 v3, float range, ref List<GameObject> ls)
    {
        // A null or empty list counts as zero; entries at exactly range distance are counted.
        if (ls == null || ls.Count == 0)
        {
            return 0;
        }
        
        int nCount = 0;
        for (int i = 0; i < ls.Count; i++)
        {
            GameObject t = ls[i];
            
            if (!t.activeSelf)
            {
                continue;
            }

            float dist = Vector3.Distance(v3, t.transform.position);
            if (range >= dist)
            {
                ++nCount;
            }
            
        }

        return nCount;
    }

    public static Transform FindChildByName(string name, Transform tf)
    {
        // The search is depth-first, testing the node itself before its children in sibling order.
        // It returns the first exact, case-sensitive match, which may be tf itself.
        if (tf.name == name)
        {
            return tf;
        }
        
        Transform child = null;
        foreach (Transform t in tf)
        {
            child = FindChildByName(name, t);
            if (child)
            {
                return child;
            }
        }
        return null;

    }

    public static Transform FindChildContainName(Transform tf, string name)
    {
        // Matches any name containing the text, testing the node before its children; an empty
        // name matches tf immediately.
        if (tf.name.Contains(name))
        {
            return tf;
        }
        
        Transform child = null;
        foreach (Transform t in tf)
        {
            child = FindChildContainName(t, name);
            if (child)
            {
                return child;
            }
        }
        return null;
    }

    public static Transform[] GetChilds(Transform parent)
    {
        if (!parent)
        {
            return null;
        }

        // The array includes parent itself and by default skips descendants whose GameObject is
        // inactive.
        return parent.GetComponentsInChildren<Transform>();
    }

    public static GameObject FindWithTag(string tag)
    {
        // Returns one active object with the tag, or null; Unity throws if the tag is not defined.
        return GameObject.FindGameObjectWithTag(tag);
    }
    
    public static Transform FindChildWithTag(Transform parent, string tag)
    {
        if (!parent || string.IsNullOrEmpty(tag)) 
        {
            return null;
        }

        // Because GetChilds includes the parent, a tagged parent is returned before any child.
        Transform[] childs = GetChilds(parent);
        foreach (Transform child in childs)
        {
            if (child == null)
            {
                continue;
            }
            if (child.CompareTag(tag) == true)
            {
                return child;
            }
        }

        return null;
    }

    public static List<Transform> GetChildsOf1Lv(Transform t)
    {
        if (!t)
        {
            return null;
        }

        List<Transform> ls = new List<Transform>();
        // Only direct children are listed, in sibling order, including inactive ones.
        for (int i = 0; i < t.childCount; i++)
        {
            ls.Add(t.GetChild(i));
        }
        return ls;
        
    }

    public static void GetChildsOf1Lv(Transform t,ref List<Transform> ls)
    {
        if (!t)
        {
            return;
        }

        // Appends to ls without clearing it.
        for (int i = 0; i < t.childCount; i++)
        {
            ls.Add(t.GetChild(i));
        }
        
    }
    
    public static void CopyPosForward(Transform target, Transform pos)
    {
        target.position = pos.position;
        // Setting forward derives the rotation from the direction with world up, so any roll of
        // pos is not copied.
        target.forward = pos.forward;
    }

    public static void RemoveScript(GameObject g)
    {
        if (!g)
        {
            return;
        }

        MonoBehaviour[] mbs = g.GetComponents<MonoBehaviour>();
        foreach (MonoBehaviour m in mbs)
        {
            // Every MonoBehaviour on the object is destroyed, deferred to frame end; other
            // components such as colliders or renderers stay.
            Destroy(m);
        }
    }

    public static void RemoveScript(GameObject g, Type type, bool del = true)
    {
        if (!g)
        {
            return;
        }

        MonoBehaviour[] mbs = g.GetComponents<MonoBehaviour>();
        foreach (MonoBehaviour m in mbs)
        {
            if (!m)
            {
                continue;
            }
            
          
            // With del true, only scripts whose exact type equals type are removed; with del
            // false, all other scripts are removed and that type is kept. Subclasses do not count
            // as matching.
            if (del)
            {
                if (m.GetType() == type)
                {
                    Destroy(m);
                }
            }
            else
            {
                if (m.GetType() != type)
                {
                    Destroy(m);
                }
            }
           
        }
        
    }

    public static void ChangeDefaultLayerRecursively(Transform obj)
    {
        // Every descendant at any depth ends on the Default layer.
        obj.gameObject.layer = LayerMask.NameToLayer("Default");
        foreach (Transform t in obj)
        {
            t.gameObject.layer = LayerMask.NameToLayer("Default");
            ChangeDefaultLayerRecursively(t);
        }
    }
    
    /// <summary>
    /// 오브젝트가 열려 있다면 true, 닫혀있거나 없다면 false 반환
    /// </summary>
    public static bool isOpen(MonoBehaviour mb)
    {
        if (!mb)
        {
            return false;
        }

        // activeInHierarchy is false when any ancestor is inactive, even if the object's own flag
        // is on.
        return mb.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// 오브젝트가 열려 있다면 true, 닫혀있거나 없다면 false 반환
    /// </summary>
    public static bool isOpen(Transform tf)
    {
        if (!tf)
        {
            return false;
        }

        return tf.gameObject.activeInHierarchy;
    }
    
    /// <summary>
    /// 오브젝트가 열려 있다면 true, 닫혀있거나 없다면 false 반환
    /// </summary>
    public static bool isOpen(GameObject go)
    {
        if (!go)
        {
            return false;
        }

        return go.activeInHierarchy;
    }

    public static bool AddChild(GameObject parent, GameObject child)
    {
        if (child != null && parent != null)
        {
            Transform childTransform = child.transform;
            // Local position and scale are saved and restored after reparenting, so the child
            // keeps the same offset relative to its new parent rather than its world position.
            // Rotation is reset.
            Vector3 v = childTransform.localPosition;
            Vector3 s = childTransform.localScale;
            childTransform.parent = parent.transform;
            childTransform.localPosition = v;
            childTransform.localRotation = Quaternion.identity;
            childTransform.localScale = s;
            // Only the child's own layer is copied, not its descendants'.
            child.layer = parent.layer;
            return true;
        }

        return false;
    }

    public static void RemoveChild(Transform parent)
    {
        // Destroy is deferred, so the children still exist while the loop runs. DetachChildren
        // then unparents them at once, so childCount is 0 before they are gone.
        foreach (Transform t in parent)
        {
            Destroy(t.gameObject);
        }
        
        parent.DetachChildren();
    }

    
    public static GameObject GetGameObject(GameObject goParent, string key)
    {
        
        GameObject go = null;
        if (null != goParent)
        {
            go = goParent;
        }

        if (null != go)
        {
            // Find looks up a direct child by name or by a path such as "Body/Arm"; a null parent
            // gives null.
            Transform transform = go.transform.Find(key);
            if (null != transform)
                return transform.gameObject;

        }
        return null;
    }

    
    

    // end GameObject util

    /// <returns>성공하면 true, 실패하면 false</returns>
    public static bool Write(string filePath, string txt)
    {
        try
        {
            // FileMode.Create replaces any existing file.
            FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            BinaryWriter bWrite = new BinaryWriter(fs);

            // BinaryWriter stores the string as a length prefix followed by UTF-8 bytes. The file
            // is therefore not plain text and is meant to be read back with Read.
            bWrite.Write(txt);
            bWrite.Close();
            return true;
        }

        catch (Exception e)
        {
            // Any exception is logged and reported as false.
            Debug.LogWarning(e.Message);
            return false;
        }
    }
    
    
    public static bool Read(string filePath, out string text)
    {
        
        text = null;
        bool b = File.Exists(filePath);
        if (!b)
        {
            return false;
        }// 파일이 없으면 종료 
        

        try
        {
            // Only FileNotFoundException is caught; other I/O errors propagate to the caller.
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);

           
            if (br == null)
            {
                return false;
            }           

            // ReadString expects the length-prefixed format produced by Write.
            text = br.ReadString();
            br.Close();
            return true;
        }
        catch (FileNotFoundException e)
        {
            Debug.LogWarning(e.Message);
            return false;
        }
    }

    public static bool CheckFile(string fileName)
    {
        // Uses the same path scheme as SaveJson and LoadJson: persistentDataPath, then "/", the
        // name and ".json".
        string p = Application.persistentDataPath + "/" + fileName + ".json";
        bool isExist = File.Exists(p);
        return isExist;
    }
    
    
    /* Returns angle in degrees rotation on Y axis from one direction(fwd) to another (targetDir) */
    public static float ContAngle(Vector3 fwd, Vector3 targetDir)
    {
        float ang = Vector3.Angle(fwd, targetDir);

        // Vector3.Angle gives 0..180, and a counterclockwise target maps it to 360 minus that, so
        // results cover 0..360. For fwd (0,0,1), target (1,0,0) gives 90 and (-1,0,0) gives 270.
        if (AngleDir(fwd, targetDir, Vector3.up) == -1)
        {
            ang = 360f - ang;
            // Subtracting a tiny angle from 360 can leave a value just below 360; this wraps such
            // results to near 0.
            if (ang > 359.9999f)
            {
                ang -= 360.0f;
            }

            return ang;
        }

        return ang;
    }
    
    /* It returns -1 when the angle is counterclock wise, 1 when clock wise and 0 when direction angle is the same */
    private static int AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
    {
        // Cross then Dot with up gives the sign of the turn around up. Parallel or opposite
        // vectors give 0, so an opposite target stays at 180.
        Vector3 perp = Vector3.Cross(fwd, targetDir);
        float dir = Vector3.Dot(perp, up);

        if (dir > 0.0 )
        {
            return 1;
        }
        else if (dir < 0.0)
        {
            return -1;
        }

        return 0;
    }
    
    public static float SetSpriteLabelPosition(UISprite sprite, UILabel label)
    {
        // The label resizes to fit its text and pivots on its right edge, so its width extends
        // leftward from its position.
        label.overflowMethod = UILabel.Overflow.ResizeFreely;
        UIWidget widget = label.GetComponent<UIWidget>();
        widget.pivot = UIWidget.Pivot.Right;
        float lw = widget.localSize.x;
        Vector3 lpos = label.transform.localPosition;
        // The sprite is placed left of the label by the label width plus half its own width. With
        // label x 100, label width 40 and sprite width 20, the sprite goes to x 50 and the return
        // value, sprite x minus half its width, is 40.
        lpos.x -= lw;

        float spriteWidth = sprite.GetComponent<UIWidget>().localSize.x;
        spriteWidth /= 2;
        lpos.x -= spriteWidth;
        
        sprite.transform.localPosition = lpos;

        return (sprite.transform.localPosition.x - spriteWidth);
    }
    
    public static void SaveJson(string fileName, string key, string value)
    {
        // A fresh object holds only this key, so no other keys are carried into what is written.
        JSONClass jsonClass = new JSONClass();
        jsonClass[key] = value;
        string p = Application.persistentDataPath + "/" + fileName + ".json";
        EpicEditorTools.DevTool.Write(p, jsonClass.ToString(), true);
    }
    
    public static string LoadJson(string fileName, string key)
    {
        string p = Application.persistentDataPath + "/" + fileName + ".json";

        string jsonString;
        bool b = EpicEditorTools.DevTool.Read(p, out jsonString);
        
        
        // Returns null when the file cannot be read.
        if (b)
        {
            JSONNode node = JSONNode.Parse(jsonString);
            return node[key];
        }
        return null;
    }
    
    public static int GetHash(string chars)
    {
        // An empty string hashes to 0.
        int hash = 0;
        System.Int32 charsLength = chars.Length;
        System.UInt32 xor = 3988292384; // IEEE
        for (int i = 0; i < charsLength; ++i)
        {
            // xor is rotated left by one bit per character, and hash becomes xor times the
            // previous hash plus the character code, truncated to 32 bits. The first character's
            // hash is just its code, so "A" gives 65.
            xor = (xor << 1) | (xor >> 31);
            hash = (int)((long)xor * hash + chars[i]);
        }
        return hash;
    }
    
}

public class Way
{
    /// <summary>
    /// Grid directions with y up; the diagonals are not normalized, so their length is about 1.414.
    /// </summary>
    public static Vector3 V3NORTH = new Vector3(0, 1, 0);
    public static Vector3 V3NORTHEAST = new Vector3(1,1,0);
    public static Vector3 V3EAST = new Vector3(1, 0, 0);
    public static Vector3 V3EASTSOUTH = new Vector3(1,-1,0);
    public static Vector3 V3SOUTH = new Vector3(0, -1, 0);
    public static Vector3 V3SOUTHWEST = new Vector3(-1,-1,0);
    public static Vector3 V3WEST = new Vector3(-1, 0, 0);
    public static Vector3 V3WESTNORTH = new Vector3(-1,1,0);
    /// <summary>
    /// These two differ only in the sign of x.
    /// </summary>
    public static Vector3 V3WAY2WEST = Vector3.one;
    public static Vector3 V3WAY2EAST = new Vector3(-1, 1, 1);
    
    public static Way2 OppositeWay2(Way2 e)
    {
        // Values other than EAST and WEST return LENGTH.
        switch (e)
        {
            case Way2.EAST:
            {
                return Way2.WEST;
            }
            case Way2.WEST:
            {
                return Way2.EAST;
            }
        }

        return Way2.LENGTH;
    }
    
    public static Way8 OppositeWay8(Way8 e)
    {
        switch (e)
        {
            case Way8.NORTH:
            {
                return Way8.SOUTH;
            }
            case Way8.NORTHEAST:
            {
                return Way8.SOUTHWEST;
            }
            // EAST1 and EAST2 both map to WEST1, just as WEST1 and WEST2 both map to EAST1.
            case Way8.EAST1:
            case Way8.EAST2:
            {
                return Way8.WEST1;
            }
            case Way8.EASTSOUTH:
            {
                return Way8.WESTNORTH;
            }
            case Way8.SOUTH:
            {
                return Way8.NORTH;
            }
            case Way8.SOUTHWEST:
            {
                return Way8.NORTHEAST;
            }
            case Way8.WEST1:
            case Way8.WEST2:
            {
                return Way8.EAST1;
            }
            case Way8.WESTNORTH:
            {
                return Way8.EASTSOUTH;
            }
           
        }

        // Any value not listed returns WESTNORTH.
        return Way8.WESTNORTH;
    }
    
    public static Vector2 DirV2(Way8 e)
    {
        // The Vector3 constants convert to Vector2 by dropping z, which is 0 in all of them;
        // values not listed give Vector2.zero.
        switch (e)
        {
            case Way8.NORTH:
            {
                return V3NORTH;
            }
            case Way8.NORTHEAST:
            {
                return V3NORTHEAST;
            }
            case Way8.EAST1:
            case Way8.EAST2:
            {
                return V3EAST;
            }
            case Way8.EASTSOUTH:
            {
                return V3EASTSOUTH;
            }
            case Way8.SOUTH:
            {
                return V3SOUTH;
            }
            case Way8.SOUTHWEST:
            {
                return V3SOUTHWEST;
            }
            case Way8.WEST1:
            case Way8.WEST2:
            {
                return V3WEST;
            }
            case Way8.WESTNORTH:
            {
                return V3WESTNORTH;
            }
            
        }

        return Vector2.zero;
    }

    public static void Interpolate(Way8 e, ref Vector2 v2)
    {
        // Each case shifts v2 by 0.01 per axis against its direction's vector: NORTH (0,1) lowers
        // y, and EASTSOUTH (1,-1) lowers x and raises y. Values not listed leave v2 unchanged.
        switch (e)
        {
            case Way8.NORTH:
            {
                v2.y -= .01f;
                break;
            }
            case Way8.NORTHEAST:
            {
                v2.x -= .01f;
                v2.y -= .01f;
                break;
            }
            case Way8.EAST1:
            case Way8.EAST2:
            {
                v2.x -= .01f;
                break;
            }
            case Way8.EASTSOUTH:
            {
                v2.x -= .01f;
                v2.y += .01f;
                break;
            }
            case Way8.SOUTH:
            {
                v2.y += .01f;
                break;
            }
            case Way8.SOUTHWEST:
            {
                v2.x += .01f;
                v2.y += .01f;
                break;
            }
            case Way8.WEST1:
            case Way8.WEST2:
            {
                v2.x += .01f;
                break;
            }
            case Way8.WESTNORTH:
            {
                v2.x += .01f;
                v2.y -= .01f;
                break;
            }
        }
    }

    public static bool DirLeft(Way8 e)
    {
        // The four westward values return true and the six others false; any value not listed also
        // returns true.
        switch (e)
        {
            case Way8.NORTH:
            case Way8.NORTHEAST:
            case Way8.EAST1:
            case Way8.EAST2:
            case Way8.EASTSOUTH:
            case Way8.SOUTH:
            {
                return false;
            }
            case Way8.SOUTHWEST:
            case Way8.WEST1:
            case Way8.WEST2:
            case Way8.WESTNORTH:
            {
                return true;
            }
        }

        return true;
    }

}
