// Stand-in for the JSONObject Unity plugin: a JSON value (object, array, string) built by its callers, printed by ToString.
using System.Collections;
using System.Text;

public class JSONObject
{
    public enum Type { NULL, STRING, OBJECT, ARRAY }

    public Type type = Type.NULL;
    /// <summary>The values of an object or array; an object's names are in keys, in the same order.</summary>
    public ArrayList list = new ArrayList();
    public ArrayList keys = new ArrayList();
    public string str;

    public static JSONObject StringType(string value) { return new JSONObject { type = Type.STRING, str = value }; }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        Print(sb);
        return sb.ToString();
    }

    void Print(StringBuilder sb)
    {
        if (type == Type.STRING) { Quote(sb, str); return; }
        if (type != Type.OBJECT && type != Type.ARRAY) { sb.Append("null"); return; }
        sb.Append(type == Type.OBJECT ? '{' : '[');
        for (int i = 0; i < list.Count; i++)
        {
            if (i > 0) sb.Append(',');
            if (type == Type.OBJECT) { Quote(sb, i < keys.Count ? keys[i] as string : ""); sb.Append(':'); }
            JSONObject item = list[i] as JSONObject;
            if (item != null) item.Print(sb); else sb.Append("null");
        }
        sb.Append(type == Type.OBJECT ? '}' : ']');
    }

    static void Quote(StringBuilder sb, string s)
    {
        sb.Append('"');
        foreach (char c in s ?? "")
        {
            if (c == '"' || c == '\\') sb.Append('\\').Append(c);
            else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
            else sb.Append(c);
        }
        sb.Append('"');
    }
}
