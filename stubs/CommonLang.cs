// Stand-in for CommonLang, the maker's utility library, and for CommonAIServer.ServerUtils, which
// cannot be had here: a small working replacement (collections, atomics, a console logger, time,
// geometry, vectors, copying of dynamic members).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;

namespace CommonLang
{
    public class HashMap<K, V> : Dictionary<K, V>
    {
        public HashMap()
        {
        }

        public HashMap(int capacity) : base(capacity)
        {
        }

        public V Get(K key)
        {
            V v;
            return TryGetValue(key, out v) ? v : default(V);
        }

        public void Put(K key, V value)
        {
            this[key] = value;
        }

        public V RemoveByKey(K key)
        {
            V v;
            if (TryGetValue(key, out v))
            {
                Remove(key);
            }
            return v;
        }
    }

    public static class TimeUtil
    {
        public static long GetTimestampMS()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }

    public static class CMath
    {
        /// <summary>Whether two circles touch or overlap.</summary>
        public static bool intersectRound(float x1, float y1, float r1, float x2, float y2, float r2)
        {
            float dx = x1 - x2;
            float dy = y1 - y2;
            float r = r1 + r2;
            return dx * dx + dy * dy <= r * r;
        }
    }

    /// <summary>Counts of pooled objects, which this stand-in does not pool.</summary>
    public static class ObjectPoolStatus
    {
        public static int TotalActive { get { return 0; } }
        public static int TotalCount { get { return 0; } }
    }
}

namespace CommonLang.Vector
{
    public class Vector2
    {
        public float X { get; set; }
        public float Y { get; set; }

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public class TVector2 : Vector2
    {
        public TVector2(float x, float y) : base(x, y)
        {
        }
    }
}

namespace CommonLang.Concurrent
{
    public class AtomicLong
    {
        private long value;

        public AtomicLong(long v)
        {
            value = v;
        }

        public long Value
        {
            get { return System.Threading.Interlocked.Read(ref value); }
            set { System.Threading.Interlocked.Exchange(ref this.value, value); }
        }
    }

    public class AtomicReference<T> where T : class
    {
        private T value;

        public AtomicReference(T v)
        {
            value = v;
        }

        public T Value
        {
            get { return System.Threading.Volatile.Read(ref value); }
            set { System.Threading.Volatile.Write(ref this.value, value); }
        }
    }
}

namespace CommonLang.Protocol
{
    public interface IMessage
    {
    }
}

namespace CommonLang.Log
{
    public class Logger
    {
        private readonly string name;

        public Logger(string name)
        {
            this.name = name;
        }

        private void write(string level, object msg, Exception e = null)
        {
            if (msg is IDictionary<string, object>)
            {
                var parts = new List<string>();
                foreach (var kv in (IDictionary<string, object>)msg)
                {
                    parts.Add(kv.Key + "=" + kv.Value);
                }
                msg = "{" + string.Join(", ", parts) + "}";
            }
            Console.WriteLine("[{0}] {1}: {2}{3}", level, name, msg, e == null ? "" : " " + e.Message);
        }

        public void Debug(object msg) { write("DEBUG", msg); }
        public void Info(object msg) { write("INFO", msg); }
        public void Warn(object msg) { write("WARN", msg); }
        public void Error(object msg) { write("ERROR", msg); }
        public void Error(string msg, Exception e) { write("ERROR", msg, e); }
    }

    public static class LoggerFactory
    {
        public static Logger GetLogger(string name)
        {
            return new Logger(name);
        }

        public static Logger GetDefLogger()
        {
            return new Logger("default");
        }
    }
}

namespace CommonAIServer
{
    public static class ServerUtils
    {
        /// <summary>
        /// Copies each member of a decoded JSON object or an ExpandoObject onto the same-named
        /// public field or property of dst, converting numbers, enums and arrays.
        /// </summary>
        public static void DynamicToObject(object src, object dst)
        {
            var values = new Dictionary<string, object>();
            if (src is IDictionary<string, object>)
            {
                values = new Dictionary<string, object>((IDictionary<string, object>)src);
            }
            else if (src is DynamicObject)
            {
                dynamic d = src;
                foreach (string name in ((DynamicObject)src).GetDynamicMemberNames())
                {
                    values[name] = d[name];
                }
            }
            foreach (var kv in values)
            {
                FieldInfo f = dst.GetType().GetField(kv.Key);
                PropertyInfo p = dst.GetType().GetProperty(kv.Key);
                if (f != null)
                {
                    f.SetValue(dst, convert(kv.Value, f.FieldType));
                }
                else if (p != null && p.CanWrite)
                {
                    p.SetValue(dst, convert(kv.Value, p.PropertyType));
                }
            }
        }

        private static object convert(object v, Type t)
        {
            if (v == null || t.IsInstanceOfType(v))
            {
                return v;
            }
            if (t.IsEnum)
            {
                return Enum.ToObject(t, Convert.ChangeType(v, Enum.GetUnderlyingType(t)));
            }
            if (t.IsArray && v is IEnumerable)
            {
                var list = new ArrayList();
                foreach (object o in (IEnumerable)v)
                {
                    list.Add(convert(o, t.GetElementType()));
                }
                return list.ToArray(t.GetElementType());
            }
            return Convert.ChangeType(v, t);
        }
    }
}
