// Stand-in for the game's servers: the player's record and lists, read from the seed file and changed by requests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;

namespace GameServer
{
    /// The seed file holds one section per reply class (its fields by name); the section GetInfoRep
    /// is the player, and any reply field its own section lacks is taken from the player.
    public class Record
    {
        public readonly JsonObject Data;
        public JsonObject Player { get { return (JsonObject)Data["GetInfoRep"]; } }

        public Record(string seedFile) { Data = JsonNode.Parse(File.ReadAllText(seedFile)).AsObject(); }

        static JsonNode Get(JsonObject o, string key)
        {
            return o?.FirstOrDefault(kv => string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase)).Value;
        }
        JsonNode Find(string key, string section) { return Get(Data[section] as JsonObject, key) ?? Get(Player, key); }

        /// A field's value from the section, else the player, else the type's empty value.
        public object Value(string key, Type t, string section)
        {
            JsonNode n = Find(key, section);
            return n != null ? Convert(n, t) : t == typeof(string) ? "" : t.IsValueType ? Activator.CreateInstance(t) : t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : null;
        }

        /// Calls each SetX(value) of the object with the section's (or the player's) value for X; a race's
        /// end (an EndRep or ResultRep) carries the raced kart's row, the player's kart worn ("itemKart").
        public void Fill(object o, string section)
        {
            Fill(o, Data[section] as JsonObject, true);
            if (section.EndsWith("EndRep") || section.EndsWith("ResultRep"))
                Fill(o, new JsonObject { ["kartUserItem"] = Player["userItemDic"]?[Player["itemKart"]?.ToString() ?? ""]?.DeepClone() });
        }
        public void Fill(object o, JsonObject data) { Fill(o, data, false); }

        /// The section's "when" row ("field=value": reply fields) that the request matches, e.g. a refused name's code.
        public JsonObject When(object request, string section)
        {
            var rows = Get(Data[section] as JsonObject, "when") as JsonObject;
            return rows?.Where(kv =>
            {
                string[] c = kv.Key.Split('=');
                MethodInfo get = request.GetType().GetMethods().FirstOrDefault(m => m.GetParameters().Length == 0 && string.Equals(m.Name, "Get" + c[0], StringComparison.OrdinalIgnoreCase));
                return string.Equals(get?.Invoke(request, null)?.ToString(), c[1], StringComparison.OrdinalIgnoreCase);
            }).Select(kv => kv.Value as JsonObject).FirstOrDefault();
        }

        void Fill(object o, JsonObject data, bool player)
        {
            foreach (MethodInfo m in o.GetType().GetMethods().Where(m => m.Name.StartsWith("Set") && m.GetParameters().Length == 1))
            {
                string key = m.Name.Substring(3);
                JsonNode n = Get(data, key) ?? (player ? Get(Player, key) ?? List(key) : null);
                if (n != null) m.Invoke(o, new[] { Convert(n, m.GetParameters()[0].ParameterType) });
            }
        }

        /// A list ("fooDic") is one, wherever its section: the first section holding it.
        JsonObject List(string key)
        {
            return key.EndsWith("Dic", StringComparison.OrdinalIgnoreCase) ? Data.Select(kv => Get(kv.Value as JsonObject, key)).OfType<JsonObject>().FirstOrDefault() : null;
        }

        object Convert(JsonNode n, Type t)
        {
            if (n is JsonValue v)
            {
                string s = v.ToString();
                if (s == "now") s = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
                if (t == typeof(bool)) return s == "true" || s == "1";
                return t.IsEnum ? Enum.Parse(t, s) : System.Convert.ChangeType(s, t, System.Globalization.CultureInfo.InvariantCulture);
            }
            if (t.IsGenericType && n is JsonArray a)
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (JsonNode e in a) list.Add(Convert(e, t.GetGenericArguments()[0]));
                return list;
            }
            if (t.IsGenericType && t.GetGenericArguments().Length == 2)
            {
                var dict = (IDictionary)Activator.CreateInstance(t);
                Type[] kv = t.GetGenericArguments();
                foreach (var e in n.AsObject()) dict[System.Convert.ChangeType(e.Key, kv[0])] = Convert(e.Value, kv[1]);
                return dict;
            }
            object o = Activator.CreateInstance(t);
            Fill(o, n.AsObject(), false);
            return o;
        }

        /// What a request changes: UpdateX/ChangeX/FaceX copy their fields into the player's fields
        /// of the same names; DeleteX removes, and ReadX marks read, the row named by its field
        /// "fooIdx" from the list "fooDic". UpgradeX and ExchangeX are below.
        public void Apply(object request)
        {
            string name = request.GetType().Name;
            var fields = request.GetType().GetMethods()
                .Where(m => m.Name.StartsWith("Get") && m.GetParameters().Length == 0 && m.Name != "GetRep" && m.DeclaringType == request.GetType())
                .ToDictionary(m => m.Name.Substring(3), m => m.Invoke(request, null));
            if (name.StartsWith("Update") || name.StartsWith("Change") || name.StartsWith("Face"))
                foreach (var f in fields)
                {
                    string key = Player.Select(kv => kv.Key).FirstOrDefault(k => string.Equals(k, f.Key, StringComparison.OrdinalIgnoreCase));
                    if (key != null && f.Value != null) Player[key] = JsonValue.Create(f.Value.ToString());
                }
            if (name.StartsWith("Accept")) Accept(fields, name.Substring(0, name.Length - 1) + "p");
            // UpgradeX raises by one the star, or the control (type 0) or engine level, of the kart "userItemIdx";
            // ExchangeX adds the kart "itemIdx" as a new row, at level and star 1.
            var karts = (JsonObject)Player["userItemDic"];
            if (name.StartsWith("Upgrade") && fields.TryGetValue("UserItemIdx", out object uid) && karts[uid.ToString()] is JsonObject kart)
            {
                string level = !fields.ContainsKey("UpgradeType") ? "itemStarLevel" : fields["UpgradeType"].ToString() == "0" ? "itemControlLevel" : "itemPowerLevel";
                kart[level] = N(kart[level]) + 1;
            }
            if (name.StartsWith("Exchange") && fields.TryGetValue("ItemIdx", out object idx))
            {
                int key = karts.Select(kv => int.Parse(kv.Key)).DefaultIfEmpty(0).Max() + 1;
                karts[key.ToString()] = new JsonObject { ["key"] = key, ["itemIdx"] = int.Parse(idx.ToString()), ["isActive"] = 1, ["itemLevel"] = 1, ["itemStarLevel"] = 1 };
            }
            if (!name.StartsWith("Delete") && !name.StartsWith("Read")) return;
            foreach (var f in fields.Where(f => f.Key.EndsWith("Idx") && f.Key != "UserIdx"))
                foreach (JsonObject section in Data.Select(kv => kv.Value).OfType<JsonObject>())
                {
                    var list = Get(section, f.Key.Substring(0, f.Key.Length - 3) + "Dic") as JsonObject;
                    string row = f.Value.ToString();
                    if (list == null || !list.ContainsKey(row)) continue;
                    if (name.StartsWith("Delete")) list.Remove(row); else list[row]["isRead"] = true;
                }
        }

        /// AcceptX moves the attachments of the row named by "fooIdx" in "fooDic" (0: each row whose
        /// type is the request's "fooType") to the player: money adds up, power fills the oil (the
        /// reply's power), items go to the bag.
        void Accept(Dictionary<string, object> fields, string reply)
        {
            var idx = fields.FirstOrDefault(f => f.Key.EndsWith("Idx") && f.Key != "UserIdx");
            JsonObject list = idx.Key == null ? null : List(idx.Key.Substring(0, idx.Key.Length - 3) + "Dic");
            string row = idx.Value?.ToString(), type = fields.Where(f => f.Key.EndsWith("Type")).Select(f => f.Value.ToString()).FirstOrDefault();
            foreach (JsonObject mail in (list ?? new JsonObject()).Select(kv => kv.Value).OfType<JsonObject>())
            {
                if (row != "0" ? mail["key"]?.ToString() != row : mail["type"]?.ToString() != type) continue;
                foreach (string money in new[] { "lucci", "silver", "exchange_ticket", "power" })
                {
                    string to = money == "power" ? "oil" : money;
                    Player[to] = N(Player[to]) + N(mail[money]);
                    mail[money] = 0;
                }
                foreach (string bag in new[] { "userItemDic", "userItemCountDic" })
                    foreach (var item in (mail[bag] as JsonObject ?? new JsonObject()).ToList())
                    {
                        var mine = (JsonObject)Player[bag];
                        if (mine[item.Key] != null && bag == "userItemCountDic") mine[item.Key]["itemCount"] = N(mine[item.Key]["itemCount"]) + N(item.Value["itemCount"]);
                        else mine[item.Key] = item.Value.DeepClone();
                        ((JsonObject)mail[bag]).Remove(item.Key);
                    }
            }
            Data[reply] = new JsonObject { ["power"] = Player["oil"].DeepClone() };
        }
        static int N(JsonNode n) { return n == null ? 0 : int.Parse(n.ToString()); }

        /// A "when" row's "player" part: what the player holds after the request (lists merge by row).
        public void Merge(JsonObject into, JsonObject from)
        {
            foreach (var kv in from?.ToList() ?? new List<KeyValuePair<string, JsonNode>>())
                if (kv.Value is JsonObject o && into[kv.Key] is JsonObject i) Merge(i, o); else into[kv.Key] = kv.Value?.DeepClone();
        }
    }
}
