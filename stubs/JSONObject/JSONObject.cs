// Stand-in for the "JSONObject" Unity asset (a small JSON tree: parse, build, print), which no
// registry serves. Only the members the scripts call; a value is one node of type NULL, STRING,
// NUMBER, OBJECT, ARRAY or BOOL, an object keeps its field names in `keys` beside `list`.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class JSONObject
{
    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    public Type type = Type.NULL;
    public List<JSONObject> list;
    public List<string> keys;
    public string str;
    public double n;
    public long i;
    public bool useInt;
    public bool b;

    public float f => (float)n;
    public int count => list == null ? -1 : list.Count;
    public int Count => count;

    public JSONObject() { }
    public JSONObject(Type t)
    {
        type = t;
        if (t == Type.OBJECT) keys = new List<string>();
        if (t == Type.OBJECT || t == Type.ARRAY) list = new List<JSONObject>();
    }
    public JSONObject(bool v) { type = Type.BOOL; b = v; }
    public JSONObject(float v) { type = Type.NUMBER; n = v; i = (long)v; }
    public JSONObject(double v) { type = Type.NUMBER; n = v; i = (long)v; }
    public JSONObject(int v) : this((long)v) { }
    public JSONObject(long v) { type = Type.NUMBER; n = v; i = v; useInt = true; }
    /// <summary>Parses JSON text; empty or unreadable text gives a NULL node.</summary>
    public JSONObject(string text)
    {
        if (string.IsNullOrEmpty(text)) return;
        int pos = 0;
        JSONObject parsed = Parse(text, ref pos);
        if (parsed != null) CopyFrom(parsed);
    }

    public static JSONObject CreateStringObject(string s) { return new JSONObject { type = Type.STRING, str = s }; }

    public static implicit operator bool(JSONObject o) { return (object)o != null; }

    public JSONObject this[int index] => list != null && index >= 0 && index < list.Count ? list[index] : null;

    public bool HasField(string name) { return keys != null && keys.Contains(name); }

    public JSONObject GetField(string name)
    {
        if (type != Type.OBJECT || keys == null) return null;
        int k = keys.IndexOf(name);
        return k < 0 ? null : list[k];
    }

    public void AddField(string name, JSONObject obj)
    {
        if (!obj) return;
        if (type != Type.OBJECT)
        {
            if (keys == null) keys = new List<string>();
            if (type == Type.ARRAY) { for (int k = keys.Count; k < list.Count; k++) keys.Add(k.ToString()); }
            else if (list == null) list = new List<JSONObject>();
            type = Type.OBJECT;
        }
        keys.Add(name);
        list.Add(obj);
    }

    public void SetField(string name, JSONObject obj)
    {
        if (HasField(name))
        {
            int k = keys.IndexOf(name);
            list.RemoveAt(k);
            keys.RemoveAt(k);
        }
        AddField(name, obj);
    }
    public void SetField(string name, string v) { SetField(name, CreateStringObject(v)); }
    public void SetField(string name, float v) { SetField(name, new JSONObject(v)); }
    public void SetField(string name, int v) { SetField(name, new JSONObject(v)); }
    public void SetField(string name, bool v) { SetField(name, new JSONObject(v)); }

    public void Add(JSONObject obj)
    {
        if (!obj) return;
        if (type != Type.ARRAY)
        {
            type = Type.ARRAY;
            if (list == null) list = new List<JSONObject>();
        }
        list.Add(obj);
    }
    public void Add(string v) { Add(CreateStringObject(v)); }
    public void Add(float v) { Add(new JSONObject(v)); }

    /// <summary>The JSON text of this node.</summary>
    public override string ToString()
    {
        var sb = new StringBuilder();
        Write(sb);
        return sb.ToString();
    }

    void Write(StringBuilder sb)
    {
        switch (type)
        {
            case Type.STRING: WriteString(sb, str); break;
            case Type.NUMBER:
                sb.Append(useInt ? i.ToString(CultureInfo.InvariantCulture) : n.ToString("R", CultureInfo.InvariantCulture));
                break;
            case Type.BOOL: sb.Append(b ? "true" : "false"); break;
            case Type.OBJECT:
                sb.Append('{');
                for (int k = 0; k < list.Count; k++)
                {
                    if (k > 0) sb.Append(',');
                    WriteString(sb, keys[k]);
                    sb.Append(':');
                    list[k].Write(sb);
                }
                sb.Append('}');
                break;
            case Type.ARRAY:
                sb.Append('[');
                for (int k = 0; k < list.Count; k++)
                {
                    if (k > 0) sb.Append(',');
                    list[k].Write(sb);
                }
                sb.Append(']');
                break;
            default: sb.Append("null"); break;
        }
    }

    static void WriteString(StringBuilder sb, string s)
    {
        sb.Append('"');
        foreach (char c in s ?? string.Empty)
        {
            switch (c)
            {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                default:
                    if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                    else sb.Append(c);
                    break;
            }
        }
        sb.Append('"');
    }

    void CopyFrom(JSONObject o)
    {
        type = o.type; list = o.list; keys = o.keys; str = o.str; n = o.n; i = o.i; useInt = o.useInt; b = o.b;
    }

    static void SkipSpace(string s, ref int p) { while (p < s.Length && char.IsWhiteSpace(s[p])) p++; }

    static JSONObject Parse(string s, ref int p)
    {
        SkipSpace(s, ref p);
        if (p >= s.Length) return null;
        char c = s[p];
        if (c == '{')
        {
            var o = new JSONObject(Type.OBJECT);
            p++;
            SkipSpace(s, ref p);
            if (p < s.Length && s[p] == '}') { p++; return o; }
            while (p < s.Length)
            {
                SkipSpace(s, ref p);
                string name = ReadString(s, ref p);
                SkipSpace(s, ref p);
                if (name == null || p >= s.Length || s[p] != ':') return null;
                p++;
                JSONObject v = Parse(s, ref p);
                if (v == null) return null;
                o.keys.Add(name);
                o.list.Add(v);
                SkipSpace(s, ref p);
                if (p < s.Length && s[p] == ',') { p++; continue; }
                if (p < s.Length && s[p] == '}') { p++; return o; }
                return null;
            }
            return null;
        }
        if (c == '[')
        {
            var a = new JSONObject(Type.ARRAY);
            p++;
            SkipSpace(s, ref p);
            if (p < s.Length && s[p] == ']') { p++; return a; }
            while (p < s.Length)
            {
                JSONObject v = Parse(s, ref p);
                if (v == null) return null;
                a.list.Add(v);
                SkipSpace(s, ref p);
                if (p < s.Length && s[p] == ',') { p++; continue; }
                if (p < s.Length && s[p] == ']') { p++; return a; }
                return null;
            }
            return null;
        }
        if (c == '"')
        {
            string v = ReadString(s, ref p);
            return v == null ? null : CreateStringObject(v);
        }
        if (Word(s, ref p, "true")) return new JSONObject(true);
        if (Word(s, ref p, "false")) return new JSONObject(false);
        if (Word(s, ref p, "null")) return new JSONObject();
        int start = p;
        while (p < s.Length && "+-0123456789.eE".IndexOf(s[p]) >= 0) p++;
        string num = s.Substring(start, p - start);
        if (num.IndexOfAny(new[] { '.', 'e', 'E' }) < 0 && long.TryParse(num, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l))
            return new JSONObject(l);
        if (double.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
            return new JSONObject(d);
        return null;
    }

    static bool Word(string s, ref int p, string w)
    {
        if (string.CompareOrdinal(s, p, w, 0, w.Length) != 0) return false;
        p += w.Length;
        return true;
    }

    static string ReadString(string s, ref int p)
    {
        if (p >= s.Length || s[p] != '"') return null;
        p++;
        var sb = new StringBuilder();
        while (p < s.Length)
        {
            char c = s[p++];
            if (c == '"') return sb.ToString();
            if (c != '\\') { sb.Append(c); continue; }
            if (p >= s.Length) return null;
            char e = s[p++];
            switch (e)
            {
                case 'n': sb.Append('\n'); break;
                case 'r': sb.Append('\r'); break;
                case 't': sb.Append('\t'); break;
                case 'b': sb.Append('\b'); break;
                case 'f': sb.Append('\f'); break;
                case 'u':
                    if (p + 4 > s.Length) return null;
                    sb.Append((char)int.Parse(s.Substring(p, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                    p += 4;
                    break;
                default: sb.Append(e); break;
            }
        }
        return null;
    }
}
